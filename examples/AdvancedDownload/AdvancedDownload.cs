using System;
using System.Windows.Forms;
using AutoTransfer;

namespace AdvancedDownload
{
	/// <summary>
	/// Example of AutoTransfer's window for a person, doing the download page's part and no more:
	/// AdvancedDownload &lt;link&gt; [continue]
	/// </summary>
	internal class AdvancedDownload
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if(args.Length < 1)
			{
				Console.WriteLine("Usage: AdvancedDownload.exe <link> [continue]");
				return 3;
			}
			string link = args[0];
			bool isContinue = args.Length > 1 && args[1] == "continue";

			// As StartAutoTransfer does: the service sits beside the ticket holder script, and the
			// header is asked for information only.
			string url = link.ToLower();
			url = url.Substring(0, url.IndexOf("d.aspx")) + "AdvancedT.asmx";
			AdvancedDownloaderProxy.SetProxyURL(url);
			DownloadPage.FileHeader header = new AdvancedDownloaderProxy().ReceiveFileHeader(
				link.Substring(link.IndexOf("ft=") + 3), -1, null, true, new DownloadPage.ReceiverSignature());
			if(header.ErrorCode != (int) Common.ErrorCodes.SUCCESS)
			{
				Console.WriteLine(header.ErrorMessage);
				return 1;
			}

			// The page hands the window its own address with the link after it.
			Application.Run(new SaveForm(url + "?" + link, header, isContinue));
			return 0;
		}
	}
}
