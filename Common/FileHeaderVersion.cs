namespace Common
{
    /// <summary>
    /// Versions of the file header for the LandaVan
    /// </summary>
    /// 
    public enum FileHeaderVersion
    {
        ORIGINAL_FILE_HEADER = 100,
        LIVE_FILE_HEADER = 110,    
    }
}
