namespace ZalsaTra {
    
    
    /// <summary>
    /// The courier service's request status; names and values are those of
    /// Common.RequestWaitingStatus.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public enum GetRequestStatus {
        
        GENERAL_ERROR = 0,
        
        NOT_CONNECTED = 1,
        
        REQUESTED = 2,
        
        HEATBEAT_SUCCESSFUL = 3,
        
        COURIER_SERVER_DOWN = 4,
    }
}
