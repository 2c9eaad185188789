using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoTransfer
{
	//===========================================================
	/// <summary>
	/// Handle the data downloading.  Opens the file chosen in the
	/// save dialog and transfers all blocks into it, starting
	/// with the first block.
	/// </summary>
	//===========================================================
	public class StartSaver : FileSaver
	{
		//............................................
		public StartSaver(SaveForm form_, SaveFileDialog dialog_)
            : base(form_, dialog_)
		{
		}

		//............................................
		public override void SaveFile()
		{
			System.Security.Permissions.FileDialogPermission savePermission =
				new System.Security.Permissions.FileDialogPermission(
					System.Security.Permissions.PermissionState.Unrestricted);
			// Asserting the dialog permission lets OpenFile run even when callers further up the
			// stack lack file-dialog permission.
			savePermission.Assert();

			System.IO.Stream stream = null;

			try
			{
				// If opening fails, stream stays null and no blocks are transferred.
				stream = ((SaveFileDialog)AdvancedControlFileDialog).OpenFile();
			}
			catch
			{
				try
				{
					// In auto-save mode there is no user to tell, so the failure becomes the exit
					// code and message and the app exits; otherwise the failure is silently
					// ignored.
					if (MainForm.bAutoSave)
					{
						MainForm.RC = TransferError.FILE_IO_ERROR;
						MainForm.RC_MSG = "File IO error.  Please make sure the file can be accessed.";
                        
						Application.Exit();
					}
				}
				catch { }
			}


			if (stream != null)
			{
				try
				{
                    DownloadPage.BririRoIdentity bririRoId = MainForm.TransferFileHeader.BririRoID;
                    long numBlocks = MainForm.TransferFileHeader.NumberOfBlocks;


                    // Block numbering starts at 1, so the range runs from the first block to the
                    // header's block count inclusive.
                    TransferBlocks(1, numBlocks, stream, bririRoId);

				}
				catch (System.Net.WebException)
				{
					// A WebException during the transfer is taken to mean the sender went offline,
					// unlike other failures, which are only logged.
					MessageBox.Show(MainForm, "The sender's machine seems to be disconnected or off line.  Please try the download later.");

					// Button state is restored through Invoke because this may run off the UI
					// thread.
					MainForm.Invoke(m_delegateButtons);
				}
				catch (Exception e)
				{
					try
					{
						Console.WriteLine("{0} {1}  StartSaver exception: {2}",
									DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), e.ToString());
						
						
						// Invoke would throw if the form's handle was never created, so the
						// buttons are reset only on a created form.
						if (MainForm.Created)
							MainForm.Invoke(m_delegateButtons);
					}
					catch (Exception ex)
					{
						Console.WriteLine("{0} {1}  Subsequent exception: {2}",
									DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), ex.ToString());
					}
				}
				finally
				{
					try
					{
						// Close runs on every path; its own failure is swallowed so it cannot
						// replace the transfer error.
						stream.Close();
					} catch {}
				}
			}
		} // SaveFile
	}



	//=========================================
	/// <summary>
	/// Delegates for transferring downloaded content to front buffer, when
	/// the down buffer is full enough to copy
	/// </summary>
	internal delegate void DelegateSaveFile(Object obj);

	//=========================================
	/// <summary>
	/// Delegates for updating the UI, transferring control to thread
	/// that hosts the web control
	/// </summary>
	internal delegate void DelegateButtons();

	internal delegate void DelegatePause();
	internal delegate void DelegateResume();
	internal delegate void DelegateCancelDownload();

	internal delegate void DelegateProgress(Object blocknum, Object startBlock);

	//===========================================================
	/// <summary>
	/// List of error codes for Transfer app when exiting
	/// </summary>
	//===========================================================
	public enum TransferError
	{
		SUCCESS = 0,
		ERROR = 1,
		BAD_ARGS = 3,
		USER_CANCEL = 4,
		ISSUER_OFFLINE = 10,
		ISSUER_LOW_FUNDS = 11,
		ISSUER_PROBLEM = 12,
		ISSUER_BUSY = 13,
		FT_BAD_PW = 20,
		FT_EXPIRED = 21,
		FT_PW_LOCKED = 22,
		FT_MISSING = 23,
		FT_CANCELLED = 24,
		FT_LIMIT = 25,
		FILE_EXISTS = 30,
		FILE_MISSING_DIR = 31,
		FILE_IO_ERROR = 32
	}




	//===========================================================
	/// <summary>
	/// DownloadStates is used by top-level app to set the button state
	/// after the download has iterated through all the blocks, or been
	/// instructed to quit.
	/// </summary>
	//===========================================================
	public enum DownloadStates : int		{
										DOWNLOADING, 
										CANCELLED, 
										PAUSED, 
										COMPLETED
									}

}
