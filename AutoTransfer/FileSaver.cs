/*
 * Downloads a file block by block from a remote sender and writes it to a stream, leaving it to
 * subclasses to open the stream and start the transfer in SaveFile. TransferBlocks walks the block
 * numbers and calls SaveBlock for each one. SaveBlock waits while the download is paused, fetches
 * the block through the proxy with retries, writes it and reports progress. When a block cannot be
 * fetched, the user is asked to retry, which requests a fresh file header and first block. The
 * volatile state, changed by Pause, Resume and Cancel, is read by the loop, and FinishDownload
 * reports the final state to the sender.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using DownloadPage;
using Common;
using System.Web;
using System.Web.Services;

/// <summary>
/// Summary description for FileSaver.
/// </summary>
namespace AutoTransfer
{
	public abstract class FileSaver
	{
		private FileDialog m_dialog;
		private string m_ticket;
		private string m_password;
		private SaveForm m_form;
        /// <summary>
        /// Read by the transfer loop and written by PauseDownload, ResumeDownload and
        /// CancelDownload; volatile so the loop sees each change on its next check.
        /// </summary>
        private volatile DownloadStates m_state;
        /// <summary>
        /// Both are set by TransferBlocks before any block is saved; SaveBlock uses them for the
        /// percentage and the progress call.
        /// </summary>
        private long m_startBlockNumber;
        private long m_totalBlockCount;

        /// <summary>
        /// Monitor used only for pausing: SaveBlock waits on it and ResumeDownload pulses it.
        /// </summary>
        private object m_lock = new object();

        internal DelegateSaveFile m_delegateSaveFile;
        internal DelegateProgress    m_delegateProgress;
        internal DelegateButtons m_delegateButtons;

        /// <summary>
        /// Saving the files.
        /// </summary>
        public abstract void SaveFile();
        
        internal string Ticket { get { return m_ticket; } set { m_ticket = value; } }
        internal string password { get { return m_password; } set { m_password = value; } }

        public DownloadStates State { get { return m_state; } set { m_state = value; } }

        internal FileSaver(SaveForm form_, FileDialog dialog_)
        {
            m_dialog = dialog_;
            m_form = form_;

            // The form's update methods are wrapped in delegates so they can be run through
            // Form.Invoke on the form's own thread.
            m_delegateSaveFile = new DelegateSaveFile(m_form.UpdateScreen);
            m_delegateProgress = new DelegateProgress(m_form.UpdateProgressOnScreen);
            m_delegateButtons = new DelegateButtons(m_form.UpdateButtons);

            // Starting in DOWNLOADING lets the TransferBlocks loop condition pass on its first
            // block.
            m_state = DownloadStates.DOWNLOADING;
        }



        internal SaveForm MainForm { get { return m_form; } }

        internal void FinishDownload(BririRoIdentity bririRoId_)
        {
            Console.WriteLine("{0} {1}  Transfer completed with status: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), this.m_state.ToString());
            // Only CANCELLED and COMPLETED do anything here; any other state, such as DOWNLOADING
            // after a failed block, is only logged. Network errors from the sender are swallowed
            // so that the screen update still runs.
            switch (this.State)
            {
                case DownloadStates.CANCELLED:
                    try
                    {
                        new AdvancedDownloaderProxy().CancelDownload(bririRoId_);
                    }
                    catch (WebException ex) { }
                    try
                    {
                        m_form.Invoke(m_delegateSaveFile, new object[] { SaveForm.DOWNLOAD_CANCELLED });
                    }
                    catch { }
                    break;

                case DownloadStates.COMPLETED:
                    try
                    {
                        new AdvancedDownloaderProxy().CompeteDownload(bririRoId_);
                    }
                    catch (WebException ex) { }

                    try
                    {
                        m_form.Invoke(m_delegateSaveFile, new object[] { SaveForm.DOWNLOAD_COMPLETED });
                    }
                    catch { }

                    // After a completed download the form closes itself only when both the
                    // auto-save and close-application flags are set.
                    if (MainForm.bAutoSave && MainForm.m_closeapp) MainForm.Close();
                    break;
            }    
        }

        /// <summary>
        /// Saving a block
        /// </summary>
        /// <returns>true if operation is successful</returns>
        internal bool SaveBlock(Stream stream, BririRoIdentity bririRoId, long i)
        {
            bool flagOK = false;
            // Waits in 5-second slices and rechecks the state after each one. CancelDownload does
            // not pulse the lock, so a cancel during a pause is noticed within about 5 seconds.
            while (m_state == DownloadStates.PAUSED)
            {
                lock(m_lock)
                {
                 Monitor.Wait(m_lock, 5000); 
                }
            }
            
            // Any state other than DOWNLOADING, such as CANCELLED, skips the fetch and returns
            // false.
            if (m_state == DownloadStates.DOWNLOADING) 
            {

                BlockHeader blockHeader = null;
                try
                {
                    // The requested block number is written into the identity before the calls.
                    // Each attempt uses a new proxy, and a WebException counts as a failed
                    // attempt. Because retries never exceeds 10 inside the loop, the 8-second
                    // sleep follows every failed attempt, so 10 failures take about 80 seconds.
                    int retries = 0;
                    //try again for 10 times.
                    bririRoId.StartBlockNumber = (int)i;
                    while (blockHeader == null && retries < 10)
                    {
                        retries++;
                        try
                        {
                            blockHeader = new AdvancedDownloaderProxy().ReceiveBlock(bririRoId);
                        }
                        catch (WebException ex) { }

                        if (blockHeader == null && retries < 15)
                            System.Threading.Thread.Sleep(8000);
                    }
                }
                catch (Exception)
                {
                }

                if (blockHeader != null)
                {
                    stream.Write(blockHeader.DataSent, 0, blockHeader.DataSent.Length);
                    flagOK = true;

                    // The percentage is the block number over the total block count; for example,
                    // block 50 of 200 gives 25.00, and the last block gives 100.
                    double perc = (double)i * 100 / m_totalBlockCount;
                    if (this.m_form.Created)//sometimes the window has not been created yet therefore creating the file fails
                    {
                        m_form.Invoke(m_delegateSaveFile,
                                      new object[] { "Downloading...  " + perc.ToString("f") + "% done.  " });
                        m_form.Invoke( m_delegateProgress,
                                      new object[] { i, m_startBlockNumber });
                    }
                }
            }
            return flagOK;
        }            

        /// <summary>
        /// Transfers blocks from sender and saves it on the local.
        /// </summary>
        /// <param name="start_">Beginning block</param>
        /// <param name="total">Total number of blocks</param>
        /// <param name="fileStream_">Stream to save</param>
        internal void TransferBlocks(long start_, long total_, Stream stream_, BririRoIdentity bririRoId_)
        {
            // Saves blocks start_ through total_ inclusive. It stops when a block finally fails or
            // when the state leaves DOWNLOADING and PAUSED.
            m_startBlockNumber = start_;
            m_totalBlockCount = total_;
            bool flagOK = true;
            bool finished = false;
            bool cancelled = false; 
            for (long i = start_; i <= total_ && flagOK && (m_state == DownloadStates.DOWNLOADING || m_state == DownloadStates.PAUSED); i++)
            {
                flagOK = SaveBlock(stream_, bririRoId_, i);
                cancelled = flagOK || m_state == DownloadStates.CANCELLED;

                //when a block could not be retrieved due to error, the receiver still wants to download continue to download file. Therefore
                //it tries to re-download the first block
                //The sender's machine can still continutes on sending the block, but the downloader machine is sending a new request instead of the
                //next block.  When the downloader wants to download again he retrieves the header of the file.
                
                //flagOK contains the value when block is downloaded without any problems
                if (!flagOK)
                {
                    // A failed block first gets one more full SaveBlock attempt, with up to 10
                    // more tries. After that, the user is asked repeatedly whether to reconnect
                    // until a first block is written or the user declines.
                    if (m_state == DownloadStates.DOWNLOADING || m_state == DownloadStates.PAUSED)
                    {
                        //try again to download the block
                        flagOK = SaveBlock(stream_, bririRoId_, i);
                        if (!flagOK)
                        {
                            FileSaver.SaveFirstBlockStatus status = FileSaver.SaveFirstBlockStatus.FAIL;

                            do
                            {
                                status = SaveFirstBlockHeader(stream_, ref bririRoId_);
                            }
                            while (status == FileSaver.SaveFirstBlockStatus.FAIL);
                            // On CANCEL flagOK stays false, so the loop ends after this block; the
                            // download is cancelled and the buttons reset.
                            if (status == FileSaver.SaveFirstBlockStatus.SUCCESS)
                                flagOK = true;
                            else
                            {
                                State = DownloadStates.CANCELLED;
                                m_form.Invoke(m_delegateButtons);
                            }

                        }
                    }
                }

                // Set only when the last block number was saved successfully; for example, with
                // total_ = 200, only a successful i = 200 marks the download finished.
                finished = flagOK && i == total_;
            }

            // Flushes the stream before the sender is told about the outcome.
            stream_.Flush();
            // Only a loop that saved the last block marks the download complete; FinishDownload
            // runs either way.
            if (finished) State = DownloadStates.COMPLETED;
            FinishDownload(bririRoId_);//we add this line before the previous is true, it seems completeddownload has to be called anyway
        }

        /// <summary>
        /// SUCCESS means a first block was written, FAIL means the user chose to retry but nothing
        /// was fetched, and CANCEL means the user declined.
        /// </summary>
        private enum SaveFirstBlockStatus {SUCCESS, FAIL, CANCEL};
        /// <summary>
        /// Retries to save the block.
        /// </summary>
        private SaveFirstBlockStatus SaveFirstBlockHeader(Stream stream_, ref BririRoIdentity bririRoId_)
        {
            SaveFirstBlockStatus status = SaveFirstBlockStatus.FAIL;

                // On Yes, the first block of a newly requested file header is written to the
                // stream and the transfer loop then continues with the next block number.
                DialogResult dialogresult = MessageBox.Show(m_form, "The download is interepted on the internet.  Do you want to retry?", "Retry", MessageBoxButtons.YesNo);
                if (dialogresult == DialogResult.Yes) 
                {
                    BlockHeader blockHeader = GetFirstBlockHeader(ref bririRoId_);
                    if (blockHeader != null)  
                    {
                        stream_.Write(blockHeader.DataSent, 0, blockHeader.DataSent.Length); 
                        status = SaveFirstBlockStatus.SUCCESS;
                    }
                }
                else
                    status = SaveFirstBlockStatus.CANCEL;

            return status;
        }

        /// <summary>
        /// Retrieves the first block over and over..(when the download is interupted)
        /// </summary>
        /// <param name="bririRoId"></param>
        /// <returns></returns>
        internal BlockHeader GetFirstBlockHeader(ref BririRoIdentity bririRoId)
        {
            // Returns null on every path except a successful header followed by a successful block
            // fetch.
            BlockHeader firstBlockHeader = null;

            m_form.Invoke(m_delegateSaveFile, new object[] { "Try to reconnect the sender.  It may take several minutes.  Please wait..." });

            //get first data
            bririRoId.PreviousUniqueID = bririRoId.UniqueID;
            FileHeader newFileHeader= null;
            try
            {
                newFileHeader = new AdvancedDownloaderProxy().ReceiveFileHeader(ref bririRoId);
            }
            catch (WebException ex) {}
            // The form's header is replaced even when the request failed and the value is null.
            m_form.TransferFileHeader =  newFileHeader;

            if (newFileHeader == null)
                return firstBlockHeader;

            switch (((ErrorCodes)(newFileHeader.ErrorCode)))
            {
                case ErrorCodes.SUCCESS:
                    try
                    {
                        firstBlockHeader = new AdvancedDownloaderProxy().ReceiveBlock(bririRoId); 
                    }
                    catch (WebException ex) { }    
                    break;
                //received error from sender
                case ErrorCodes.INVALID_USER_NAME:
                case ErrorCodes.INVALID_PASSWORD:
                case ErrorCodes.INVALID_PRODUCT_KEY:
                case ErrorCodes.EXPIRED_KEY:
                case ErrorCodes.EXCEED_MAX_CHANNEL:
                case ErrorCodes.NOT_A_REGISTERED_PC:
                case ErrorCodes.NEED_NOT_A_EX_PLUS:
                case ErrorCodes.REQ_CLIENT_LATEST_VERSION:
                case ErrorCodes.INVALID_BLOCK_NUMBER:
                case ErrorCodes.EXCEED_MAX_AC_PER_ADS:
                case ErrorCodes.EXCEED_MAX_AC_PER_FILE:
                case ErrorCodes.ABORT_DOWNLOAD:
                case ErrorCodes.TICKET_IS_EXPIRED:
                case ErrorCodes.INSTALLED_PC_FORCED_OFF:
                case ErrorCodes.NON_ACTIVATED_USER:
                case ErrorCodes.EXPIRED_ARCHIVED_FILE:
                case ErrorCodes.EXCEED_MAX_FILE_EX_PLUS:
                    m_form.Invoke(m_delegateSaveFile, new object[] { SaveForm.UNABLE_DOWNLOAD });
                    m_form.Invoke(m_delegateButtons);
                    MessageBox.Show(m_form, newFileHeader.ErrorMessage, "Unable to download");
                    break;

                default:
                    // Any error code not listed above is reported as unknown.
                    m_form.Invoke(m_delegateSaveFile, new object[] { SaveForm.CONTACT_SUPPORT });
                    m_form.Invoke(m_delegateButtons);
                    MessageBox.Show(m_form, "Unknown error occured when contacting sender's machine.  Please contact LanviTra Networks support.", "Error");
                    break;
            }

            return firstBlockHeader;
        }

        /// <summary>
        /// Cancel Downloading
        /// </summary>
        internal void CancelDownload()
        {
            // Takes effect when the loop or SaveBlock next reads the state.
            m_state = DownloadStates.CANCELLED;
        }

        /// <summary>
        /// Takes effect at the next SaveBlock call, which then waits until the state changes.
        /// </summary>
        internal void PauseDownload()
        {
            m_state = DownloadStates.PAUSED;
        }
        internal void ResumeDownload()
        {
            // Changing the state under the lock and then calling PulseAll wakes any SaveBlock
            // waiting in a pause without waiting for its 5-second timeout.
            lock (m_lock)
            {
            m_state = DownloadStates.DOWNLOADING;
            Monitor.PulseAll(m_lock);
            }
        }

        internal FileDialog AdvancedControlFileDialog  { get { return m_dialog; } } 
	}
}
