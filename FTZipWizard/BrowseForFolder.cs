using System.IO; 
using System.Windows.Forms;
using Microsoft.Win32; 

namespace FTZipWizard
{
    /// <summary>
    /// Wraps the nested FolderBrowser of FolderNameEditor so callers get a folder browser dialog
    /// without a property grid.
    /// </summary>
    public class BrowseForFolder: System.Windows.Forms.Design.FolderNameEditor
    {   // wrapper for FolderNameEditor class 
        System.Windows.Forms.Design.FolderNameEditor.FolderBrowser bDialog; 
        public BrowseForFolder()
	    {
            bDialog = new System.Windows.Forms.Design.FolderNameEditor.FolderBrowser();
            bDialog.Style = System.Windows.Forms.Design.FolderNameEditor.FolderBrowserStyles.RestrictToFilesystem; 
            bDialog.StartLocation = System.Windows.Forms.Design.FolderNameEditor.FolderBrowserFolder.Recent; 
        } // BrowseForFolder CTOR function
        public enum fbFolder {Desktop = 0, Favorites = 6, MyComputer = 17, MyDocuments = 5, MyPictures = 39, NetAndDialUpConnections = 49, NetworkNeighborhood = 18, Printers = 4, Recent = 8, SendTo = 9, StartMenu = 11, Templates = 21}; 
        public string browseDialog(string sTitle)
	    {
            bDialog.Description = sTitle; 
            // These settings replace the ones made in the constructor, so every browse starts at
            // My Computer with the domain restriction.
            bDialog.StartLocation = System.Windows.Forms.Design.FolderNameEditor.FolderBrowserFolder.MyComputer; 
            bDialog.Style = System.Windows.Forms.Design.FolderNameEditor.FolderBrowserStyles.RestrictToDomain; 
            try
            {
                if(bDialog.ShowDialog() != DialogResult.OK)
                    return("");     // cancelled: no folder was chosen
            }
            catch (System.NotImplementedException)
            {   // Mono has no FolderBrowser: its FolderBrowserDialog asks instead
                FolderBrowserDialog fbDialog = new FolderBrowserDialog();
                fbDialog.Description = sTitle;
                return(fbDialog.ShowDialog() == DialogResult.OK ? fbDialog.SelectedPath : "");
            }
            return(bDialog.DirectoryPath); 
        } // browseDialog  function

        /// <summary>
        /// Runs on the finalizer thread, and only if the object is collected.
        /// </summary>
        ~BrowseForFolder()
        {   // release the dialog object when collected
            bDialog.Dispose(); 
        } // ~BrowseForFolder() finalizer

        public static long Size(string inputDirName)
	    {   // calculate size, in kilobytes, of directory (recursive)
            DirectoryInfo dirInfo = new DirectoryInfo(inputDirName); 
            long size =0; 

                // add up file sizes
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
                size += fileInfo.Length; 
                // add up subdir sizes
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                size += SizeRec(subDirInfo);
            // Bytes are divided only once, here, so partial kilobytes from different files add up;
            // e.g. 1500 + 1500 bytes give 2 KB, not 2.
            return(size/1024); 
        } // Size() function
        /// <summary>
        /// Returns bytes, not kilobytes, so totals can be summed up the tree.
        /// </summary>
        private static long SizeRec(DirectoryInfo dirInfo)
        {   // recursive, worker funtion
            long size =0; 

                // add up file sizes
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
                size += fileInfo.Length; 
                // add up subdir sizes
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                size += SizeRec(subDirInfo);
            return(size); 
        } // SizeRec() function 
    } // BrowseForFolder class
} // FTZipWizard namespace
