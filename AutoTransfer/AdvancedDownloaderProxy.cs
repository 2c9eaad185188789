using System;
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;

/// <summary>
/// Summary description for AdvancedDownloaderProxy.
/// </summary>

namespace AutoTransfer
{
	 /// <summary>
    /// Summary description for AdvancedDownloaderProxy.
    /// </summary>
    /// 
    public class AdvancedDownloaderProxy: DownloadPage.AdvancedT
    {
        /// <summary>
        /// Must be called before any proxy is created; the URL is shared by every instance.
        /// </summary>
        public static void SetProxyURL(string url){proxyURL = url;}
						
        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedDownloaderProxy():base()
        {
            // Creating a proxy before SetProxyURL fails here rather than calling a default
            // address.
            if (proxyURL == null)
                throw new NullReferenceException("Proxy URL is not defined.");
            this.Url = proxyURL;
        }
    
        private static string proxyURL = null; 
    }
}
