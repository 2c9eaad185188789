using System;
using System.Windows.Forms;
using System.IO;
using AutoTransfer;
using Common;

namespace StartAutoTransfer
{
    class StartAutoTransfer
    {
	const string USAGE = "Usage: startautotransfer.exe <options> BririRo DestinationPath\nWhere <options> are: \n" +
	                     "                     -p <BririRo password> --- The BririRo password.\n" +
			     "                     -f <new file name> --- Save file with this new name.\n" +
			     "                     -o --- Overwrite the file if it exists.\n" +
			     "                     -c --- Close transfer window.";

        const string PROXYAPP = "AdvancedT.asmx";
	const string FTAPP = "d.aspx";

        [STAThread]
        static int Main(string[] args)
        {
	    string dp = @"\";       // DEFAULT assumes "current directory" is root of drive	    
	    
	    string ft = "";
	    bool bCloseTransfer = false;
	    bool bOverwriteFile = false;
	    string sNewFileName = "";
	    string sBririRoPassword = "";
	    string url = "";

	    // Make sure we have at least two args, 
	    //    startautotransfer.exe <BririRo> <destination path>
	    // or startautotransfer.exe <options> <BririRo> <destination path>
	    if (args.Length < 2)
	    {
		Console.WriteLine ("{0}", USAGE);
		return (int) TransferError.BAD_ARGS;
	    }

	    Console.WriteLine ("{0} {1}  * * * Product: LandaVan AutoTransfer         * * *", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
	    Console.WriteLine ("{0} {1}  * * * Version: {2}                   * * *", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), Application.ProductVersion);
	    Console.WriteLine ("{0} {1}  * * * Copyright 2003 Sample Systems Ltd.        * * *", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));

	    // Validate destination path
	    try 
	    {
		// Destination path must be last param
		dp = args[args.Length-1];

		// Remove any embedded quotes
		dp = dp.Replace("\"", "");

		// No trailing backslash, remove it
		if (dp.Substring(dp.Length-1,1) == @"\")
		    dp = dp.Substring(0,dp.Length-1);

	    	DirectoryInfo di = new DirectoryInfo(dp);
	    	if (!di.Exists)
	    	{
		    Console.WriteLine ("{0} {1}  {2} destination directory does not exist", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), di.FullName);
		    return (int) TransferError.FILE_MISSING_DIR;
	    	}
	    } catch {
		Console.WriteLine ("{0} {1}  Destination path is invalid.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
		return (int) TransferError.FILE_MISSING_DIR;
	    }

	    // get params
	    if (args[0].IndexOf("-") >= 0)
	    {
	        // Start at first option, and then skip last two args since they are
		// the bririro and destination path
		for (int i=0; i<args.Length-2; i++)
		{
		    if (args[i].ToLower() == "-c")
		 	bCloseTransfer = true;
		    else if (args[i].ToLower() == "-o")
			bOverwriteFile = true;
		    else if (args[i].ToLower().StartsWith("-f"))
		    {
			if (args[i].Length == 2)
			    // file name is a space away: -f filename
			    sNewFileName = args[i+1];
			else
			    // file name is right next to -f: -ffilename
			    sNewFileName = args[i].Substring(2);
		    }
		    else if (args[i].ToLower().StartsWith("-p"))
		    {
			if (args[i].Length == 2)
			    // bririro password is a space away: -p <ft_password>
			    sBririRoPassword = args[i+1];
			else
			    // bririro password is right next to -p: -p<ft_password>
			    sBririRoPassword = args[i].Substring(2);
		    }
		}
	    }

	    // Constructing the download proxy URL
	    ft = args[args.Length-2]; 
	    url = ft.ToLower();
	    // A link without the page or the ticket id is no BririRo link
	    if (url.IndexOf (FTAPP) < 0 || url.IndexOf ("ft=") < 0)
	    {
		Console.WriteLine ("{0}", USAGE);
		return (int) TransferError.BAD_ARGS;
	    }
	    url = url.Substring (0, url.IndexOf (FTAPP)) + PROXYAPP;

	    DownloadPage.FileHeader fh;
	    DownloadPage.ReceiverSignature sig;
	    
	    try
	    {
		// First, get the file header
		// We'll pass this on to frmSaveTo
		AdvancedDownloaderProxy.SetProxyURL (url);
	    	sig = new DownloadPage.ReceiverSignature();
	    	string sid = ft.Substring(ft.ToLower().IndexOf ("ft=") + 3);
	    	Console.WriteLine("{0} {1}  Contacting BririRo issuer.  Please wait...", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));

		// Don't pass password when we first request FileHeader.
	    	fh = new AdvancedDownloaderProxy().ReceiveFileHeader (sid,-1 /* don't know len yet */,
								   null, 
			                                           true, sig);
		// Make sure caller doesn't want a rename
		if (sNewFileName.Length == 0)
		{
		    if (!bOverwriteFile)
		    {
			// Filename is same as sender's name
			FileInfo fi = new FileInfo (dp + @"\" + fh.Name);
			if (fi.Exists)
			{
			    Console.WriteLine ("{0} {1}  Destination file already exists, use the overwrite option -o", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
			    return (int) TransferError.FILE_EXISTS;
			}
		    }
		} else {
		    // file is Renamed
		    if (!bOverwriteFile)
		    {
			// Filename is the new name
			FileInfo fi = new FileInfo (dp + @"\" + sNewFileName);
			if (fi.Exists)
			{
			    Console.WriteLine ("{0} {1}  Destination file already exists, use the overwrite option -o", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
			    return (int) TransferError.FILE_EXISTS;
			}
		    }
		}
	    } catch (System.Net.WebException) {
		fh = null;
	    } catch (Exception e) {
		Console.WriteLine ("{0} {1}  Error: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), e.ToString());
		return (int) TransferError.ERROR;
	    }
	    
	    // Setup the transfer envirnonment
	    SaveForm frmSaveTo;	
	    if (fh == null)
	    {
		Console.WriteLine("{0} {1}  Sorry, the person who sent you this BririRo has disconnected their computer or turned it off.  Please try again later.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss")); 
		return (int) TransferError.ISSUER_OFFLINE;
	    } else {
		if (fh.ErrorCode != (int) ErrorCodes.SUCCESS)
		{
		    switch ((ErrorCodes)fh.ErrorCode)
		    {
		    case ErrorCodes.RESERVED: // for some reason, expired ft is coming back a 102
			Console.WriteLine ("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.FT_CANCELLED;
		    case ErrorCodes.Expired:   // BririRo has expired
			Console.WriteLine ("{0} {1}  Sorry, this BririRo expired {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.FT_EXPIRED;
		    case ErrorCodes.AccessLimit:  // BririRo download count exceeded
			Console.WriteLine ("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.ISSUER_BUSY;
		    case ErrorCodes.BlackListFT:  // BririRo is black listed
			Console.WriteLine ("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.FT_LIMIT;
		    case ErrorCodes.NotExist:    // BririRo is removed
			Console.WriteLine ("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.FT_MISSING;
		    case ErrorCodes.NeedsPassword:
			Console.WriteLine ("{0} {1}  Sorry, this BririRo is password locked.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
			return (int) TransferError.FT_PW_LOCKED;
		    default:
			Console.WriteLine ("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), fh.ErrorMessage);
			return (int) TransferError.ERROR;
		    }
		}

		string sftpwd = "";
		if (fh.IsPasswordProtected)
		    sftpwd = sBririRoPassword;

		frmSaveTo = new SaveForm (@"junk?" + ft, fh, false, dp, sNewFileName, sftpwd, bCloseTransfer, bOverwriteFile);
		Application.Run (frmSaveTo);
		return (int) frmSaveTo.RC;
	    }
	}
    }

}
