/*
 * Resumes an interrupted download into a file that already exists on disk. SaveFile opens the
 * chosen file, asks the sender for the block named by the current transfer header's identity and
 * compares it with the file's last block. On a match, the base class's TransferBlocks loop appends
 * the remaining blocks. Otherwise the user is told to start over and the form is reset.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using DownloadPage;

namespace AutoTransfer
{
	public class ContinueSaver:FileSaver
	{	
		public ContinueSaver(SaveForm form_, OpenFileDialog dialog_):base(form_, dialog_)
		{
		}

		/// <summary>
		/// Returns true only when both arrays have the same length and every byte matches; two
		/// empty arrays give false because retVal is only set inside the loop.
		/// </summary>
		private static bool CompBytes(byte[] lastBlock_, byte[] firstBlock_)
		{
			bool retVal = false;
			if (lastBlock_.Length == firstBlock_.Length)
			{
				for (int i=0; i < lastBlock_.Length; i++)
				{
					if (lastBlock_[i] != firstBlock_[i])
					{
						retVal = false;
						break;
					}
					retVal = true;
				}
			}
			return retVal;
		}

        /// <summary>
        /// Saving the continued file.  Compares the last block with the first block of the transfer.
        /// </summary>
		public override void SaveFile()
		{
			Stream fileStream = File.Open(this.AdvancedControlFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
			if (fileStream != null)
			{
				try
				{
					BririRoIdentity bririRoId = MainForm.TransferFileHeader.BririRoID;
					BlockHeader firstBlockHeader = new AdvancedDownloaderProxy().ReceiveBlock(bririRoId); //get first data

					byte[] lastBlock = new byte[MainForm.BlockSize];
					// Reads the last BlockSize bytes, then moves back to the end so that
					// TransferBlocks appends after the existing data.
					fileStream.Seek(-MainForm.BlockSize, System.IO.SeekOrigin.End);
					fileStream.Read(lastBlock, 0, MainForm.BlockSize);
					fileStream.Seek(0, System.IO.SeekOrigin.End);
                    if (CompBytes(lastBlock, firstBlockHeader.DataSent))//bytes match.
                    {
                        // The matching block is already on disk, so the transfer resumes at the
                        // next block number.
                        TransferBlocks(bririRoId.StartBlockNumber+1, MainForm.TransferFileHeader.NumberOfBlocks, fileStream, bririRoId);
                    }
                    else//bytes mismatch.  Start anew.
                    {
                        MessageBox.Show(MainForm, "Unable to continue the previous download.  Please re-download from the begining.");
                        this.MainForm.Invoke(m_delegateSaveFile, new object[] { "Files do not match." });
                        this.MainForm.Invoke(m_delegateButtons);
                    }
				}
				catch (WebException ex)
				{
					MessageBox.Show(MainForm, "The sender's machine seems to be disconnected or off line.  Please try the download later.");
                    MainForm.Invoke(m_delegateButtons);
               		
				}
				catch (Exception ex)
				{
					MessageBox.Show(MainForm, ex.ToString());
                    if(MainForm.Created )
					MainForm.Invoke(m_delegateButtons);
				}
				finally
				{
					fileStream.Close();
				}
			}
		} 
	}
}
