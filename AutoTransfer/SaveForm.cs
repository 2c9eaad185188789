/*
 * Shows a download ticket's details and runs a block-based download of that file. It works either
 * interactively or, through the second constructor, unattended with a preset folder, file name and
 * password, logging to the console. Loading the form runs the Start/Continue handler at once: it
 * asks the proxy for a file header, sizes blocks from it, picks a FileSaver and runs its SaveFile
 * on a worker thread. The save button's text acts as the state: Start or Continue, then Pause and
 * Resume once a saver is wired, while the cancel button switches between Cancel and Close. RC and
 * RC_MSG hold the outcome, and every close goes through cancelButton_Click until CloseApp sets the
 * stop flag.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
	  
namespace AutoTransfer
{	
	public class SaveForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Smallest block size in bytes (2 KB); CalBlockSize starts here and doubles it.
		/// </summary>
		private static readonly int MINI_BLOCKSIZE = 2*1024;

		/// <summary>
		/// Tick count taken just before the header request; while it is still zero,
		/// UpdateProgressOnScreen shows no transfer rate.
		/// </summary>
		private long m_startTransferTicks = 0;
		/// <summary>
		/// Current block size in bytes, recomputed by CalBlockSize from each header. It converts
		/// block counts to KB and tells how many whole blocks an earlier partial file already
		/// holds.
		/// </summary>
		private int m_blockSize = MINI_BLOCKSIZE; 
		/// <summary>
		/// cancelButton_Click compares the cancel button's text with these two values to choose
		/// between confirming a cancel and simply exiting.
		/// </summary>
		private static readonly string CANCEL_STRING = "Cancel";
		private static readonly string CLOSE_STRING = "Close";
		/// <summary>
		/// These are const so they can serve as case labels in saveButton_Click, where the save
		/// button's current text selects the action.
		/// </summary>
		private const string CONTINUE_STRING = "Continue";
		private const string DOWNLOAD_STRING = "Start";
		private const string PAUSE_STRING = "Pause";
		private const string RESUME_STRING = "Resume";

		/// <summary>
		/// UpdateScreen compares incoming status text with the two completion strings exactly; any
		/// other wording will not switch the buttons to the finished state.
		/// </summary>
		internal static readonly string DOWNLOAD_COMPLETED = "Download Completed";
		internal static readonly string DOWNLOAD_COMPLETED_BEFORE = "The download has already completed.";
		internal static readonly string DOWNLOAD_CANCELLED = "Download Cancelled";
		internal static readonly string UNABLE_DOWNLOAD = "Unable to download";
		internal static readonly string CONTACT_SUPPORT = "Unable to download.  Please contact LanviTra Networks' support.";
		
		/// <summary>
		/// Bound to the current saver's cancel, pause and resume methods by setProperties; they
		/// stay null until a download has started.
		/// </summary>
		private DelegateCancelDownload m_delegateCancelDownload;
		private DelegatePause m_delegatePause;
		private DelegateResume m_delegateResume;

		/// <summary>
		/// Split on '?' in saveButton_Click: segment 2 holds the ticket, and segments 3 and 4, when
		/// present, hold the receiver email and numeric id.
		/// </summary>
		private string m_ticketURL;

		/// <summary>
		/// Header behind the labels; it is replaced by the header returned when a download starts,
		/// and its BririRoID is what SaveForm_Closed cancels.
		/// </summary>
		private DownloadPage.FileHeader m_fileHeader;
		private Thread m_saveThread;
		private FileSaver m_saver;
		private string m_receiverEmail;
		private long m_receiverCustomerID;

		/// <summary>
		/// True only after the second constructor. It switches message boxes to console lines,
		/// skips the file dialogs and makes errors end the application.
		/// </summary>
		public bool bAutoSave = false;
		private string m_destPath = "";
		/// <summary>
		/// Set by CloseApp; while false, SaveForm_Closing refuses the close and routes it through
		/// cancelButton_Click.
		/// </summary>
		private bool bStopXfer = false;
		private string m_destFileName = "";
		/// <summary>
		/// Password supplied by the unattended caller; saveButton_Click uses it in place of the
		/// text box when bAutoSave is set.
		/// </summary>
		private string m_FTPassword = "";
		public bool m_closeapp = false;
		public bool m_overwrite = false;
		/// <summary>
		/// Outcome code, starting at SUCCESS; user cancel, file errors and header error codes
		/// overwrite it, and callers read it through RC.
		/// </summary>
		protected TransferError m_rc = TransferError.SUCCESS;
		protected string m_rc_msg = "";

		private System.Windows.Forms.Label totalTransferredlabel;
		private System.Windows.Forms.Label transferRateLabel;
		private System.Windows.Forms.Button aboutButton;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Button cancelButton;
		internal System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label fileNameTextLabel;
		private System.Windows.Forms.Label fileSizeTextLabel;
		private System.Windows.Forms.Label descriptionTextLabel;
		private System.Windows.Forms.Label expiresTextLabel;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.Label fileSizeLabel;
		private System.Windows.Forms.Label expiresLabel;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.Label fromLabel;
		private System.Windows.Forms.Label fromTextLabel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label LocationTextLabel;
		private System.Windows.Forms.TextBox tbLocation;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblStatus;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Interactive setup: copies the header into the labels, shows the password field only for
		/// protected files and labels the save button Continue or Start.
		/// </summary>
		public SaveForm(String ticketURL_, DownloadPage.FileHeader fileHeader_, bool isContinue_ )
		{	
			InitializeComponent( );
			
			m_ticketURL = ticketURL_;	

			saveButton.Text = isContinue_ ? CONTINUE_STRING : DOWNLOAD_STRING;

			m_fileHeader = fileHeader_;
			descriptionLabel.Text = m_fileHeader.Description;
			fileNameLabel.Text = m_fileHeader.Name;
			fileSizeLabel.Text = m_fileHeader.Size.ToString() + " bytes";
			expiresLabel.Text = m_fileHeader.ExpirationDate.ToString();
			fromLabel.Text = m_fileHeader.Signature;

			passwordLabel.Visible = fileHeader_.IsPasswordProtected;
			passwordTextBox.Visible = fileHeader_.IsPasswordProtected;
			m_receiverEmail = fileHeader_.BririRoID.ReceiverEmailAddress;
			m_receiverCustomerID = fileHeader_.BririRoID.ReceiverCustomerID;
		}

		/// <summary>
		/// Unattended setup: the same label work as the interactive constructor, plus the
		/// destination, password and flags that drive the automatic path.
		/// </summary>
		public SaveForm(String ticketURL_, DownloadPage.FileHeader fileHeader_, bool isContinue_, string destPath_, string destFileName_, string password_, bool closeapp_, bool overwrite_)
		{	
			InitializeComponent( );
			
			m_ticketURL = ticketURL_;	
			saveButton.Text = isContinue_ ? CONTINUE_STRING : DOWNLOAD_STRING;

			m_fileHeader = fileHeader_;
			descriptionLabel.Text = m_fileHeader.Description;
			fileNameLabel.Text = m_fileHeader.Name;
			fileSizeLabel.Text = m_fileHeader.Size.ToString() + " bytes";
			expiresLabel.Text = m_fileHeader.ExpirationDate.ToString();
			fromLabel.Text = m_fileHeader.Signature;

			passwordLabel.Visible = fileHeader_.IsPasswordProtected;
			passwordTextBox.Visible = fileHeader_.IsPasswordProtected;
			m_receiverEmail = fileHeader_.BririRoID.ReceiverEmailAddress;
			m_receiverCustomerID = fileHeader_.BririRoID.ReceiverCustomerID;

			// Trims the folder and adds a trailing backslash so that plain concatenation with a
			// file name forms a full path, e.g. "C:\In " becomes "C:\In\".
			destPath_ = destPath_.Trim();
			if (!destPath_.EndsWith(@"\"))
				destPath_ += @"\";

			m_destPath = destPath_;
			bAutoSave = true;
			m_destFileName = destFileName_;
			m_FTPassword = password_;
			m_closeapp = closeapp_;
			m_overwrite = overwrite_;
		}

		protected override void Dispose( bool disposing )
		{
				if( disposing )
				{
						if(components != null)
						{
							components.Dispose();
					}
				}
				base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveForm));
			this.totalTransferredlabel = new System.Windows.Forms.Label();
			this.transferRateLabel = new System.Windows.Forms.Label();
			this.aboutButton = new System.Windows.Forms.Button();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			this.fileNameTextLabel = new System.Windows.Forms.Label();
			this.fileSizeTextLabel = new System.Windows.Forms.Label();
			this.descriptionTextLabel = new System.Windows.Forms.Label();
			this.expiresTextLabel = new System.Windows.Forms.Label();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.fileSizeLabel = new System.Windows.Forms.Label();
			this.expiresLabel = new System.Windows.Forms.Label();
			this.fromLabel = new System.Windows.Forms.Label();
			this.fromTextLabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbLocation = new System.Windows.Forms.TextBox();
			this.LocationTextLabel = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// totalTransferredlabel
			// 
			this.totalTransferredlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.totalTransferredlabel.Location = new System.Drawing.Point(204, 76);
			this.totalTransferredlabel.Name = "totalTransferredlabel";
			this.totalTransferredlabel.Size = new System.Drawing.Size(172, 14);
			this.totalTransferredlabel.TabIndex = 26;
			this.totalTransferredlabel.Text = "Received: 0KB";
			// 
			// transferRateLabel
			// 
			this.transferRateLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.transferRateLabel.Location = new System.Drawing.Point(12, 76);
			this.transferRateLabel.Name = "transferRateLabel";
			this.transferRateLabel.Size = new System.Drawing.Size(164, 14);
			this.transferRateLabel.TabIndex = 25;
			this.transferRateLabel.Text = "Transfer rate: 0KB/s";
			// 
			// aboutButton
			// 
			this.aboutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.aboutButton.Location = new System.Drawing.Point(200, 212);
			this.aboutButton.Name = "aboutButton";
			this.aboutButton.Size = new System.Drawing.Size(56, 20);
			this.aboutButton.TabIndex = 6;
			this.aboutButton.Text = "About";
			this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(104, 380);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
			this.passwordTextBox.TabIndex = 1;
			this.passwordTextBox.Text = "";
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(44, 380);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(57, 16);
			this.passwordLabel.TabIndex = 18;
			this.passwordLabel.Text = "Password:";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(336, 212);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(56, 20);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(268, 212);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(56, 20);
			this.saveButton.TabIndex = 3;
			this.saveButton.Text = "Start";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// statusLabel
			// 
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusLabel.Location = new System.Drawing.Point(0, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(324, 16);
			this.statusLabel.TabIndex = 17;
			this.statusLabel.Text = "<status>";
			// 
			// fileNameTextLabel
			// 
			this.fileNameTextLabel.AutoSize = true;
			this.fileNameTextLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fileNameTextLabel.Location = new System.Drawing.Point(8, 44);
			this.fileNameTextLabel.Name = "fileNameTextLabel";
			this.fileNameTextLabel.Size = new System.Drawing.Size(39, 16);
			this.fileNameTextLabel.TabIndex = 27;
			this.fileNameTextLabel.Text = "Name:";
			this.fileNameTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fileSizeTextLabel
			// 
			this.fileSizeTextLabel.AutoSize = true;
			this.fileSizeTextLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fileSizeTextLabel.Location = new System.Drawing.Point(252, 44);
			this.fileSizeTextLabel.Name = "fileSizeTextLabel";
			this.fileSizeTextLabel.Size = new System.Drawing.Size(31, 16);
			this.fileSizeTextLabel.TabIndex = 28;
			this.fileSizeTextLabel.Text = "Size:";
			this.fileSizeTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// descriptionTextLabel
			// 
			this.descriptionTextLabel.AutoSize = true;
			this.descriptionTextLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.descriptionTextLabel.Location = new System.Drawing.Point(8, 24);
			this.descriptionTextLabel.Name = "descriptionTextLabel";
			this.descriptionTextLabel.Size = new System.Drawing.Size(70, 16);
			this.descriptionTextLabel.TabIndex = 29;
			this.descriptionTextLabel.Text = "Description:";
			this.descriptionTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// expiresTextLabel
			// 
			this.expiresTextLabel.AutoSize = true;
			this.expiresTextLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.expiresTextLabel.Location = new System.Drawing.Point(208, 64);
			this.expiresTextLabel.Name = "expiresTextLabel";
			this.expiresTextLabel.Size = new System.Drawing.Size(49, 16);
			this.expiresTextLabel.TabIndex = 30;
			this.expiresTextLabel.Text = "Expires:";
			this.expiresTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.descriptionLabel.Location = new System.Drawing.Point(88, 24);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(124, 16);
			this.descriptionLabel.TabIndex = 31;
			this.descriptionLabel.Text = "<BririRo description>";
			this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fileNameLabel.Location = new System.Drawing.Point(56, 45);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(192, 14);
			this.fileNameLabel.TabIndex = 32;
			this.fileNameLabel.Text = "<file name>";
			this.fileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fileSizeLabel
			// 
			this.fileSizeLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fileSizeLabel.Location = new System.Drawing.Point(284, 45);
			this.fileSizeLabel.Name = "fileSizeLabel";
			this.fileSizeLabel.Size = new System.Drawing.Size(104, 14);
			this.fileSizeLabel.TabIndex = 33;
			this.fileSizeLabel.Text = "12341234 bytes";
			this.fileSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// expiresLabel
			// 
			this.expiresLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.expiresLabel.Location = new System.Drawing.Point(260, 65);
			this.expiresLabel.Name = "expiresLabel";
			this.expiresLabel.Size = new System.Drawing.Size(128, 14);
			this.expiresLabel.TabIndex = 34;
			this.expiresLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fromLabel
			// 
			this.fromLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fromLabel.Location = new System.Drawing.Point(56, 65);
			this.fromLabel.Name = "fromLabel";
			this.fromLabel.Size = new System.Drawing.Size(148, 14);
			this.fromLabel.TabIndex = 37;
			this.fromLabel.Text = "<sender name>";
			this.fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fromTextLabel
			// 
			this.fromTextLabel.AutoSize = true;
			this.fromTextLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fromTextLabel.Location = new System.Drawing.Point(8, 64);
			this.fromTextLabel.Name = "fromTextLabel";
			this.fromTextLabel.Size = new System.Drawing.Size(46, 16);
			this.fromTextLabel.TabIndex = 36;
			this.fromTextLabel.Text = "Sender:";
			this.fromTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.fromTextLabel,
																																						this.fromLabel,
																																						this.expiresTextLabel,
																																						this.expiresLabel,
																																						this.fileNameTextLabel,
																																						this.fileSizeTextLabel,
																																						this.fileNameLabel,
																																						this.fileSizeLabel,
																																						this.descriptionTextLabel,
																																						this.descriptionLabel});
			this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(4, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(392, 88);
			this.groupBox2.TabIndex = 40;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Ticket details";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.lblStatus,
																																						this.panel1,
																																						this.tbLocation,
																																						this.LocationTextLabel,
																																						this.transferRateLabel,
																																						this.totalTransferredlabel});
			this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(4, 104);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(392, 100);
			this.groupBox3.TabIndex = 41;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Transfer details:";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(4, 48);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(43, 16);
			this.lblStatus.TabIndex = 28;
			this.lblStatus.Text = "Status:";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.statusLabel});
			this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panel1.Location = new System.Drawing.Point(60, 44);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(328, 20);
			this.panel1.TabIndex = 27;
			// 
			// tbLocation
			// 
			this.tbLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbLocation.Location = new System.Drawing.Point(60, 20);
			this.tbLocation.Name = "tbLocation";
			this.tbLocation.ReadOnly = true;
			this.tbLocation.Size = new System.Drawing.Size(328, 20);
			this.tbLocation.TabIndex = 1;
			this.tbLocation.Text = "";
			// 
			// LocationTextLabel
			// 
			this.LocationTextLabel.AutoSize = true;
			this.LocationTextLabel.Location = new System.Drawing.Point(4, 24);
			this.LocationTextLabel.Name = "LocationTextLabel";
			this.LocationTextLabel.Size = new System.Drawing.Size(55, 16);
			this.LocationTextLabel.TabIndex = 0;
			this.LocationTextLabel.Text = "Location:";
			// 
			// SaveForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(398, 240);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.groupBox3,
																																	this.groupBox2,
																																	this.aboutButton,
																																	this.passwordTextBox,
																																	this.passwordLabel,
																																	this.cancelButton,
																																	this.saveButton});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SaveForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scheduler";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SaveForm_Closing);
			this.Load += new System.EventHandler(this.SaveForm_Load);
			this.Closed += new System.EventHandler(this.SaveForm_Closed);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		internal DownloadPage.FileHeader TransferFileHeader
		{
			get { return m_fileHeader; }
			set { m_fileHeader = value; }
		}

		internal string FileName
		{
			// Reads the name from whatever header is current, so it follows the replacement made
			// when a download starts.
			get { return m_fileHeader.Name; }
		}

		internal int BlockSize
		{	
			get	{ return m_blockSize; }
		}

		/// <summary>
		/// Converts the counters to long, shows KB received out of the total and, once a start time
		/// exists, a rate in KB/s. Any exception, such as a failed conversion or a zero time
		/// difference, is swallowed and the labels keep their old text.
		/// </summary>
		internal void UpdateProgressOnScreen(object block_, object startBlock_ )
		{
			long currentTicks = DateTime.Now.Ticks;
			try
			{
				long block = Convert.ToInt64(block_);
				long startBlock = Convert.ToInt64(startBlock_);

				// Below the last block, the received amount is block count times block size, e.g.
				// 10 blocks of 4096 bytes show 40KB; from NumberOfBlocks on, the exact file size
				// is shown instead.
				if(block < m_fileHeader.NumberOfBlocks)
					totalTransferredlabel.Text = "Received: " + (block * m_blockSize / 1024) + "KB  of " + m_fileHeader.Size / 1024 + "KB";
				else
					totalTransferredlabel.Text = "Received: " + m_fileHeader.Size / 1024 + "KB  of " + m_fileHeader.Size / 1024 + "KB";			
			
				// Ticks are 100 ns units, so dividing by 100000 gives hundredths of a second.
				long timeDiff = (currentTicks - m_startTransferTicks) / 100000;

				if(m_startTransferTicks > 0)
				{
					// KB since startBlock per hundredth of a second; the next two lines scale it
					// by 100 to KB/s and cut it to two decimals. Example: 4 KB blocks, block 9 and
					// startBlock 0 give 40 KB; over a timeDiff of 200 that is 0.2, then 2000, then
					// 20 KB/s.
					double rate = (((double)(m_blockSize / 1024)) * (block + 1 - startBlock))/(timeDiff);
					long ratel = (long)(rate * 10000);
					rate = ((double)(ratel))/100;	
		  			transferRateLabel.Text = "Transfer Rate: " + rate + "KB/s";
				}
			}
			catch (Exception) {}
		}

		
		/// <summary>
		/// Finished state: Start/Pause can no longer be pressed, and the cancel button reads Close,
		/// so clicking it exits without a confirmation.
		/// </summary>
		internal void UpdateButtons()
		{
			saveButton.Enabled = false;
			cancelButton.Text = CLOSE_STRING;
			
		}

		/// <summary>
		/// Shows the status in the label and title bar and switches the buttons when it equals
		/// either completion string.
		/// </summary>
		internal void UpdateScreen(object done_)
		{	
			statusLabel.Text = done_.ToString();
			this.Text = "Scheduler - " + done_.ToString();

			if(statusLabel.Text.Equals(DOWNLOAD_COMPLETED) || statusLabel.Text.Equals(DOWNLOAD_COMPLETED_BEFORE))
				UpdateButtons();
			
		}

		/// <summary>
		/// Close mode exits directly. Cancel mode exits at once if no download was wired yet, and
		/// otherwise pauses the saver and asks for confirmation.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if(cancelButton.Text.Equals(CANCEL_STRING))
			{
				// The save button still reads Start or Continue only before setProperties has run,
				// so there is no saver to pause or cancel.
				if(saveButton.Text.Equals(DOWNLOAD_STRING) || saveButton.Text.Equals(CONTINUE_STRING))
				{
					CloseApp( );
					return;
				}

				MessageBoxButtons button = MessageBoxButtons.YesNo;
				// Invoke runs the saver's pause on the UI thread and waits, so the transfer is
				// held while the confirmation box is open.
				Invoke(m_delegatePause, null);

				DialogResult r = MessageBox.Show(this, "The Advanced Download will let you continue downloading this file later, if the BririRo is still available.  Just remember where you saved the start of the file!" + System.Environment.NewLine  +  System.Environment.NewLine + "Click Yes to cancel this download.", "Confirm", button);

				// Yes cancels the saver, records USER_CANCEL and exits; No resumes the paused
				// saver.
				if(r == DialogResult.Yes)
				{
					Invoke(m_delegateCancelDownload, null);
					Console.WriteLine("{0} {1}  User cancelled transfer.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
					m_rc = TransferError.USER_CANCEL;
					m_rc_msg = "User cancelled transfer";
					CloseApp( );
            		}//if
				else
					Invoke(m_delegateResume, null);

			}//if
			else
				CloseApp( );
		}//cancelButton_Click

		/// <summary>
		/// The flag must be set before Application.Exit so that SaveForm_Closing lets the form
		/// close instead of routing back into cancelButton_Click.
		/// </summary>
		private void CloseApp()
		{
			bStopXfer = true;
			Application.Exit();
		}
		
		
		private void aboutButton_Click(object sender, System.EventArgs e)
		{	
			new About().Show();
		}
		
		/// <summary>
		/// Dispatches on the save button's text: Continue resumes into an existing partial file,
		/// Start begins a new one, and Pause and Resume drive the running saver. Any exception is
		/// logged or shown, and in unattended mode it ends the application.
		/// </summary>
		private void saveButton_Click(object sender, System.EventArgs e)
		{
			try 
			{
				DownloadPage.FileHeader fileHeader = null;
				// A fresh download requests from block 1; the Continue path replaces this with the
				// block count of the partial file.
				long startBlock = 1;
				string password = m_FTPassword; 
				if(!bAutoSave)
					password = passwordTextBox.Text;
				string[] ticketParameters = m_ticketURL.Split('?');
				
				DownloadPage.ReceiverSignature signature = new DownloadPage.ReceiverSignature();
				
				// With more than three segments, the receiver email and id are parsed into the
				// signature; otherwise the signature keeps its defaults.
				if(ticketParameters.Length > 3)
				{
		  			signature.ReceiverEmailAddress = ticketParameters[3];
					signature.ReceiverCustomerID = long.Parse(ticketParameters[4]);
				}//if

				// The ticket is the text after "ft=", in any case, in the third '?' segment of the
				// URL. If that segment does not contain it, IndexOf returns -1 and the whole segment
				// is used from position 2.
				string ticket = ticketParameters[2].Substring(ticketParameters[2].ToLower().IndexOf("ft=") + 3);

				// The rate timer starts here, before the header request and any file dialog, so
				// the first rates shown include that time.
				m_startTransferTicks = DateTime.Now.Ticks;

				// Asserts unrestricted file I/O permission under code access security for the file
				// dialogs and savers created below.
				new FileIOPermission(PermissionState.Unrestricted).Assert();

				statusLabel.Text = "Contacting the sender's machine.  Please wait...";
			
				switch(saveButton.Text)
				{
					// First asks for an info-only header to learn the size and block count, then
					// lets the user pick the partial file.
					case CONTINUE_STRING:
						// Continue button, pick a previous file.
						fileHeader = GetFileHeader(ticket, startBlock, password, true, signature);

						if(fileHeader == null)
		  					return;

		  				if(fileHeader.ErrorCode != (int) Common.ErrorCodes.SUCCESS)
						{
							MessageBox.Show(this, fileHeader.ErrorMessage);
							return;
						}
						
						// Must precede the division below, because BlockSize comes from this call.
						CalBlockSize(fileHeader.Size, fileHeader.NumberOfBlocks);

						OpenFileDialog openFileDialog = new OpenFileDialog();
						openFileDialog.RestoreDirectory = true;

						DialogResult rc = openFileDialog.ShowDialog(this);

						if(rc == DialogResult.OK)
						{
						    m_saver = new ContinueSaver(this, openFileDialog);
							Stream previousFileStream = openFileDialog.OpenFile();

							// Counts the whole blocks already saved, e.g. 10000 bytes with
							// 4096-byte blocks gives 2; a partial trailing block is dropped.
							startBlock = previousFileStream.Length / BlockSize;
								
							previousFileStream.Close();

							// Zero means the chosen file is shorter than one block, so there is
							// nothing to continue from.
							if(startBlock > 0)
							{
								//the fileHeader for the start 
								fileHeader = GetFileHeader(ticket, startBlock, password, false, signature);
								m_fileHeader = fileHeader;

								if(fileHeader.ErrorCode == (int) Common.ErrorCodes.SUCCESS)
									StartDownload();
								else
									DisplayError(fileHeader);
							}
							else
								MessageBox.Show(this, "The previously saved file does not match the file you are trying to download.  Please download from the beginning.");

						}//if	
						else
							statusLabel.Text = DOWNLOAD_CANCELLED;

						break;
					// New download: one header request from block 1; a null result means the user
					// or the unattended mode gave up contacting the sender.
					case DOWNLOAD_STRING:
						fileHeader = GetFileHeader(ticket, startBlock, password, false, signature);

						if(fileHeader == null)
							return;

						CalBlockSize( fileHeader.Size, fileHeader.NumberOfBlocks);

						if(fileHeader.ErrorCode == (int) Common.ErrorCodes.SUCCESS)
						{
							SaveFileDialog saveFileDialog_ = new SaveFileDialog();
							saveFileDialog_.FileName = fileHeader.Name;
							saveFileDialog_.RestoreDirectory = true;

							m_fileHeader = fileHeader;
			
							// Unattended path: no dialog is shown. The target is the destination
							// folder plus the given name, or else the file-name part of the
							// header's name, e.g. "C:\In\" and "a\b.txt" give "C:\In\b.txt".
							if(bAutoSave)
							{
								if (m_destFileName.Trim().Length == 0)
									saveFileDialog_.FileName = m_destPath + Path.GetFileName(fileNameLabel.Text);
								else
								{
									saveFileDialog_.FileName = m_destPath + m_destFileName.Trim();
									fileNameLabel.Text = saveFileDialog_.FileName;
								}

								tbLocation.Text = saveFileDialog_.FileName;

								// If the StartSaver cannot be built from that path, the result is
								// recorded as a file I/O error and the application is asked to
								// exit.
								try
								{
									m_saver = new StartSaver(this, saveFileDialog_);
								}
								catch
								{
									m_rc = TransferError.FILE_IO_ERROR ;
									m_rc_msg = "File IO error.  Please make sure the file can be accessed.";
									Application.Exit();
								}
					
								Console.WriteLine("{0} {1}  Activating BririRo: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),fileHeader.BririRoID.FileID.ToString());
								Console.WriteLine("{0} {1}  From: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),fromLabel.Text);
								Console.WriteLine("{0} {1}  Transfer to: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),tbLocation.Text);
								StartDownload();//otherwise, start automatically
		  					}//if
							else
							{
								rc = saveFileDialog_.ShowDialog(this);
							
								if(rc == DialogResult.OK)
								{
									m_saver = new StartSaver(this, saveFileDialog_);
									StartDownload();
							  	}//if
								else
								{
									// The user dismissed the save dialog, so the proxy's
									// CancelDownload is called with the header's id.
									AdvancedDownloaderProxy proxy = new AdvancedDownloaderProxy(); 
									proxy.CancelDownload(fileHeader.BririRoID);
									statusLabel.Text = DOWNLOAD_CANCELLED;
								}
							}
		  				}
		  				else//if there is an error
		  				{
							DisplayError(fileHeader);

							// Maps the server error code onto the TransferError reported through
							// RC; codes not listed become ERROR.
							switch ( (Common.ErrorCodes) fileHeader.ErrorCode )
							{
								case Common.ErrorCodes.CANCELED_BRIRIRO:	m_rc = TransferError.FT_CANCELLED;		break;
								case Common.ErrorCodes.EXPIRED_BRIRIRO :	m_rc = TransferError.FT_EXPIRED;		break;
								case Common.ErrorCodes.ISSUER_BUSY:			m_rc = TransferError.ISSUER_BUSY;		break;
								case Common.ErrorCodes.LIMIT_BRIRIRO:	m_rc = TransferError.FT_LIMIT;			break;
								case Common.ErrorCodes.MISSING_BRIRIRO :	m_rc = TransferError.FT_MISSING;		break;
								case Common.ErrorCodes.PW_LOCKED_BRIRIRO:m_rc = TransferError.FT_PW_LOCKED;		break;
								case Common.ErrorCodes.QUOTA_LIMIT:			m_rc = TransferError.ISSUER_LOW_FUNDS;	break;
								case Common.ErrorCodes.WRONGPW_BRIRIRO:	m_rc = TransferError.FT_BAD_PW;			break;
								default:									m_rc = TransferError.ERROR;				break;
							}

							// In unattended mode an error response ends the run after DisplayError
							// has logged it.
							if(bAutoSave)
								Application.Exit();
						}//else

						break;
					// Pause and Resume toggle the saver through the delegates from setProperties
					// and swap the button text to the opposite action.
					case PAUSE_STRING:
						Invoke(m_delegatePause, null);
						Console.WriteLine("{0} {1}  User paused transfer.  Waiting for resume...", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						saveButton.Text = RESUME_STRING;
						break;
					case RESUME_STRING:
						Invoke(m_delegateResume, null);
						Console.WriteLine("{0} {1}  User resumed transfer.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						saveButton.Text = PAUSE_STRING;
						break;
					// Reached for any button text outside the four known actions.
					default:
						if(bAutoSave)
							Console.WriteLine("{0} {1}  An error occurred during download", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						else
							MessageBox.Show(this, "An error occured during download.  Please contact LanviTra Networks");
						break;
				}//switch
			}//try
			catch (Exception ex)
			{
				if(bAutoSave)
					Console.WriteLine("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"), ex.ToString());
				else
					MessageBox.Show(this, ex.ToString());

				if(bAutoSave)
					Application.Exit();
			}
		}//saveButton_Click

		/// <summary>
		/// setProperties must run first so the pause, resume and cancel delegates point at m_saver
		/// before its SaveFile starts on a new thread.
		/// </summary>
		private void StartDownload()
		{
			
			setProperties(m_saver);
			m_saveThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_saver.SaveFile));
			m_saveThread.Start();
		}//StartDownload

		/// <summary>
		/// Unattended mode logs the server's message and stores it in m_rc_msg. Interactive mode
		/// shows it in a box and re-enables the save button so the user can try again.
		/// </summary>
		private void DisplayError(DownloadPage.FileHeader fileHeader_)
		{
			if(bAutoSave)
			{
				switch ((Common.ErrorCodes) fileHeader_.ErrorCode )
				{	
					case Common.ErrorCodes.MISSING_BRIRIRO:			   //BririRo 'issuer' not found for download - CANCELED, EXPIRED or COMPLETED
					case Common.ErrorCodes.LIMIT_BRIRIRO:			   //This BririRo had reached its' DOWNLOAD LIMIT  
					case Common.ErrorCodes.WRONGPW_BRIRIRO:			   //Wrong password used
					case Common.ErrorCodes.PW_LOCKED_BRIRIRO:		   //BririRo password has been disabled by creator
					case Common.ErrorCodes.ISSUER_BUSY:					   //AutoTransfer has reached it's concurrency limit OR BririRo currently in use
					case Common.ErrorCodes.QUOTA_LIMIT:					   //BririRo issuer has no available quota 		
					case Common.ErrorCodes.NETWORK_EXCEPTION:			   //AT CONTRACTION - Unable to connect to BririRo 'issuer'
					case Common.ErrorCodes.SYSTEM_DISABLED:				   //System disabled by BririRo 'issuer' (not yet used)
					case Common.ErrorCodes.CANCELED_BRIRIRO:
					case Common.ErrorCodes.IO_EXCEPTION:				   //AT CONTRACTION - Error reading BririRo 'issuer' meta information
					case Common.ErrorCodes.AT_VERSION_OLD:				   //Sorry, this version of AT has been disabled - your version is outdated
					{	
						m_rc_msg = fileHeader_.ErrorMessage;
						Console.WriteLine("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),fileHeader_.ErrorMessage );
						break;
					}

					// Here the server's message is placed inside a sentence about expiry, not
					// logged on its own.
					case Common.ErrorCodes.EXPIRED_BRIRIRO:			   //The BririRo 'issuer' has EXPIRED
					{	
						m_rc_msg = fileHeader_.ErrorMessage;
						Console.WriteLine("{0} {1}  This BririRo expired {2}.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),fileHeader_.ErrorMessage );
						break;
					}

					// A fixed sentence is logged for this code, but the server's message is still
					// stored for RC_MSG.
					case Common.ErrorCodes.RSA:				   //AT CONTRACTION - Issuer only accepts RECEIVER_PAYS or RECEIVER SIGNS BririRos from AT 
					{	
						m_rc_msg = fileHeader_.ErrorMessage;
						Console.WriteLine("{0} {1}  Sorry, AutoTransfer doesn't support Receiver Signs or Receiver Pays BririRos.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						break;
					}

					case Common.ErrorCodes.BRIRIRO_DISABLED:			   //FT_DISABLED - BririRo has not been activated 
					case Common.ErrorCodes.ALLOW_WEBCLIENT_DISABLED:	   //BririRo 'issuer' 'allowWebClient' flag is FALSE
					case Common.ErrorCodes.ANONYMOUS:					   //BririRo 'issuer does not allow anonymous transfers
					case Common.ErrorCodes.TIMEOUT:						   //AT CONTRACTION - Timeout when communicating with BririRo 'issuer'
					case Common.ErrorCodes.BAD_DATE_FORMAT:				   //AT CONTRACTION - problem with the date format returned from the 'issuer'
					case Common.ErrorCodes.NON_EXISTENT_EMAIL_ADDRESS:	   //Non existent email address for RECEIVER PAYS BririRos
					case Common.ErrorCodes.INSUFFICIENT_FUNDS:			   //Insufficient funds to activate RECEIVER PAYS BririRos
					case Common.ErrorCodes.INACTIVE_ACCOUNT:			   //Receiver Pays BririRos should be activated from an inactive account
					case Common.ErrorCodes.IP_ADDRESS_NOT_ALLOWED:		   //BririRo 'issuer' only accepts transfers from specific IP address
					case Common.ErrorCodes.RECEIVER_ID_INVALID:			   //For Receiver Signs BririRos: Receiver ID invalid
					case Common.ErrorCodes.DOWNLOAD_LIMIT_EXCEEDED:		   //For Receiver Signs BririRos: Download Limit Exceeded
					case Common.ErrorCodes.INVALID_ACCOUNT:
					case Common.ErrorCodes.ACCOUNT_DISABLED:
					{
						m_rc_msg = fileHeader_.ErrorMessage;
						Console.WriteLine("{0} {1}  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"),fileHeader_.ErrorMessage );
						break;
					}

					// Unknown codes in unattended mode leave m_rc_msg unchanged; they set a
					// support message in the status label and re-enable the save button.
					default							        : 
					{
						
						statusLabel.Text = "Unable to download.  Please contact LanviTra Networks support.";  
						saveButton.Enabled = true;
						Console.WriteLine("{0} {1}  Unknown error occurred when contacting sender's machine.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						break;
					}
				}//switch
			}//if
			//---------------------------------------------------------
			else
			{
				// Interactively, every known code is handled the same way: the status is cleared,
				// the save button re-enabled and the server's message shown.
				switch ((Common.ErrorCodes) fileHeader_.ErrorCode )
				{	
					case Common.ErrorCodes.MISSING_BRIRIRO:			   //BririRo 'issuer' not found for download - CANCELED, EXPIRED or COMPLETED
					case Common.ErrorCodes.EXPIRED_BRIRIRO:			   //The BririRo 'issuer' has EXPIRED
					case Common.ErrorCodes.LIMIT_BRIRIRO:			   //This BririRo had reached its' DOWNLOAD LIMIT  
					case Common.ErrorCodes.WRONGPW_BRIRIRO:			   //Wrong password used
					case Common.ErrorCodes.PW_LOCKED_BRIRIRO:		   //BririRo password has been disabled by creator
					case Common.ErrorCodes.ISSUER_BUSY:					   //AutoTransfer has reached it's concurrency limit OR BririRo currently in use
					case Common.ErrorCodes.QUOTA_LIMIT:					   //BririRo issuer has no available quota
					case Common.ErrorCodes.NETWORK_EXCEPTION:			   //AT CONTRACTION - Unable to connect to BririRo 'issuer'
					case Common.ErrorCodes.SYSTEM_DISABLED:				   //System disabled by BririRo 'issuer' (not yet used)
					case Common.ErrorCodes.CANCELED_BRIRIRO:
					case Common.ErrorCodes.IO_EXCEPTION:				   //AT CONTRACTION - Error reading BririRo 'issuer' meta information
					case Common.ErrorCodes.AT_VERSION_OLD:				   //Sorry, this version of AT has been disabled - your version is outdated
					case Common.ErrorCodes.RSA:				   //AT CONTRACTION - Issuer only accepts RECEIVER_PAYS or RECEIVER SIGNS BririRos from AT 
					case Common.ErrorCodes.BRIRIRO_DISABLED:			   //FT_DISABLED - BririRo has not been activated 
					case Common.ErrorCodes.ALLOW_WEBCLIENT_DISABLED:	   //BririRo 'issuer' 'allowWebClient' flag is FALSE
					case Common.ErrorCodes.ANONYMOUS:					   //BririRo 'issuer does not allow anonymous transfers
					case Common.ErrorCodes.TIMEOUT:						   //AT CONTRACTION - Timeout when communicating with BririRo 'issuer'
					case Common.ErrorCodes.BAD_DATE_FORMAT:				   //AT CONTRACTION - problem with the date format returned from the 'issuer'
					case Common.ErrorCodes.NON_EXISTENT_EMAIL_ADDRESS:	   //Non existent email address for RECEIVER PAYS BririRos
					case Common.ErrorCodes.INSUFFICIENT_FUNDS:			   //Insufficient funds to activate RECEIVER PAYS BririRos
					case Common.ErrorCodes.INACTIVE_ACCOUNT:			   //Receiver Pays BririRos should be activated from an inactive account
					case Common.ErrorCodes.IP_ADDRESS_NOT_ALLOWED:		   //BririRo 'issuer' only accepts transfers from specific IP address
					case Common.ErrorCodes.RECEIVER_ID_INVALID:			   //For Receiver Signs BririRos: Receiver ID invalid
					case Common.ErrorCodes.DOWNLOAD_LIMIT_EXCEEDED:		   //For Receiver Signs BririRos: Download Limit Exceeded
					case Common.ErrorCodes.INVALID_ACCOUNT:
					case Common.ErrorCodes.ACCOUNT_DISABLED:
					{
						statusLabel.ResetText();  
						saveButton.Enabled = true;
						MessageBox.Show(this, fileHeader_.ErrorMessage, "Unable to download");
						break;
					}

					default   												: 
					{
						
						statusLabel.Text = "Unable to download.  Please contact LanviTra Networks support.";  
						saveButton.Enabled = true;
						MessageBox.Show(this, "Unknown error occurred when contacting sender's machine.  Please contact LanviTra Networks support.", "Error");
						break;
					}
				}//switch
			}//else

				
		}//DisplayError

		/// <summary>
		/// Doubles from 2 KB until the size reaches the file size divided by the block count, using
		/// integer division. Example: 100000 bytes in 10 blocks gives 10000, so 2048 becomes 4096,
		/// 8192 and then 16384. The result is also stored in m_blockSize.
		/// </summary>
		private long CalBlockSize( long fileSize, long totalBlockNumber)
		{
			m_blockSize = MINI_BLOCKSIZE;
			
			while ( m_blockSize < fileSize/ totalBlockNumber)
				m_blockSize *= 2;
			
			return m_blockSize;
		}//CalBlockSize

		/// <summary>
		/// Repeats the proxy call until a header arrives. A WebException counts as a failure; other
		/// exceptions reach the caller. Unattended mode gives up after the first failure, while
		/// interactive mode asks whether to retry. A null return means it gave up and the status
		/// already reads cancelled.
		/// </summary>
		private DownloadPage.FileHeader GetFileHeader(string ticket_, long startBlock_, string password_, bool isInfoOnly_, DownloadPage.ReceiverSignature signature_)
		{
			DownloadPage.FileHeader fileHeader = null;

			while(fileHeader == null)
			{
				try
				{
					AdvancedDownloaderProxy proxy = new AdvancedDownloaderProxy();
					fileHeader = proxy.ReceiveFileHeader(ticket_, startBlock_, password_, isInfoOnly_, signature_);
				}
				catch(WebException)
				{
				}//catch

				if(fileHeader == null)
				{
					if(bAutoSave)
					{
						Console.WriteLine("{0} {1}  Unable to contact the sender machine.  Please try again later.", DateTime.Now.ToShortDateString(), DateTime.Now.ToString("hh:mm:ss"));
						statusLabel.Text = DOWNLOAD_CANCELLED; 
						break;
					}
					else
					{
						DialogResult retry = MessageBox.Show(this, "Unable to contact the sender machine.  Do you want to retry?", "Retry", MessageBoxButtons.YesNo);
						if(retry == DialogResult.No)
						{
							statusLabel.Text = DOWNLOAD_CANCELLED; 
							break;
						}//if

					}
				}//if
			
			}//while

			return fileHeader;
		}//GetFileHeader

		/// <summary>
		/// Binds the control delegates to this saver and puts the buttons into the running state,
		/// Pause and Cancel.
		/// </summary>
		private void setProperties(FileSaver saver_)
		{		
			m_delegateCancelDownload = new DelegateCancelDownload(saver_.CancelDownload);
			m_delegatePause = new DelegatePause(saver_.PauseDownload);
			m_delegateResume = new DelegateResume(saver_.ResumeDownload);	
			
			saveButton.Text = PAUSE_STRING;
			cancelButton.Text = CANCEL_STRING;
		}

		/// <summary>
		/// A saver still downloading or paused when the form closes is reported to the server as
		/// cancelled, so the ticket is released.
		/// </summary>
		private void SaveForm_Closed(object sender, System.EventArgs e)
		{
			// if these have not been set to complete, then set them as Cancelled
			if(m_saver != null && (m_saver.State == DownloadStates.DOWNLOADING || m_saver.State == DownloadStates.PAUSED))
			{
				AdvancedDownloaderProxy proxy = new AdvancedDownloaderProxy();
				proxy.CancelDownload(m_fileHeader.BririRoID);
			}//if
		}//SaveForm_Closed

		/// <summary>
		/// Outcome for the code that shows this form, read after the run ends.
		/// </summary>
		public TransferError RC
		{
			get {  return m_rc; }
			set {  m_rc = value; }
		}
		public string RC_MSG
		{
			get {  return m_rc_msg; }
			set {  m_rc_msg = value; }
		}

		/// <summary>
		/// Starts at once on load, so unattended runs need no click and interactive users see the
		/// header request and file dialog right away.
		/// </summary>
		private void SaveForm_Load(object sender, System.EventArgs e)
		{
			saveButton_Click(sender,EventArgs.Empty);
		}

		/// <summary>
		/// Each close attempt before CloseApp is refused and handled like a Cancel click, so
		/// closing the window gets the same confirmation and cancel handling.
		/// </summary>
		private void SaveForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!bStopXfer)
			{
				e.Cancel = true;
				
				cancelButton_Click(sender,EventArgs.Empty);
			}
		}
	}
}
