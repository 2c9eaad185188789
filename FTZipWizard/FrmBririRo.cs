/*
 * A wizard form and its program entry point. Main lets only one copy run and requires the
 * installation directory as its first argument. It hands that directory to the constructor, which
 * builds the connection string for the installation's database. InitializeComponent creates every
 * control and loads its properties from the form's resources, then passes further setup to four
 * helper methods in a fixed order. The fields below hold per-run state: the step shown, the
 * instance and preference records, and the link of the ticket made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FendaLix.AccessDB;
using System.Data;
using Xceed.Zip;
using System.Security;


namespace FTZipWizard
{
	public partial class FrmBririRo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each panel is one wizard step. In InitializeComponent, panel0, panel1 and panel4 each
		/// receive labels whose names carry that panel's number, such as lbl1a or lbl4Title.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button CMDDirectorySelect;
		private System.Windows.Forms.Button RemoveFileButtom;
		/// <summary>
		/// Shows the chosen files in three columns: name, directory and size. InitializeComponent
		/// turns off multiselect and turns on full row select, so at most one whole row is selected
		/// at a time.
		/// </summary>
		private System.Windows.Forms.ListView lvOpen;
		private System.Windows.Forms.ColumnHeader colhFileName;
		private System.Windows.Forms.ColumnHeader colhDirectory;
		private System.Windows.Forms.ColumnHeader colhSize;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Label lbl1b;
		private System.Windows.Forms.Button cmdFile;
		private System.Windows.Forms.Label lbl1a;
		private System.Windows.Forms.Label lbl1Title;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Label lbl0b;
		private System.Windows.Forms.Label lbl0a;
		private System.Windows.Forms.Label lbl0Title;
		private System.Windows.Forms.Label lbl0c;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.CheckBox chkPasswordMask;
		private System.Windows.Forms.Label lbl4b;
		private System.Windows.Forms.Label lbl4c;
		private System.Windows.Forms.Label lbl4a;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lbl4Title;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Label lbl2b;
		private System.Windows.Forms.Label lbl2c;
		private System.Windows.Forms.Label lbl2a;
		private System.Windows.Forms.Label lbl2Title;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Panel panButtons;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.Button cmdPrev;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Label lbl5b;
		private System.Windows.Forms.Label lbl5a;
		private System.Windows.Forms.NumericUpDown nudMaxDownloads;
		private System.Windows.Forms.Label lbl5c;
		private System.Windows.Forms.Label lbl5Title;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label lbl9d;
		private System.Windows.Forms.Label lbl9c;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lbl9b;
		private System.Windows.Forms.Label lbl9a;
		private System.Windows.Forms.Label lbl9Title;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Label lbl3b;
		private System.Windows.Forms.Label lbl3a;
		private System.Windows.Forms.RadioButton rbAdvanced;
		private System.Windows.Forms.RadioButton rbDefault;
		private System.Windows.Forms.Label lbl3Title;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label lbl11f;
		private System.Windows.Forms.Label lbl11e;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.PictureBox pbFCIcon;
		private System.Windows.Forms.Label lblHotmailWarning;
		private System.Windows.Forms.Label lbl11b;
		private System.Windows.Forms.Label lbl11a;
		private System.Windows.Forms.Label lbl11Title;
		private System.Windows.Forms.Label lbl11c;
		private System.Windows.Forms.Label lbl11d;
		private System.Windows.Forms.PictureBox pbDnDTicket;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ProgressBar pbarWait;
		private System.Windows.Forms.Label lbl10a;
		private System.Windows.Forms.Label lbl10Title;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.CheckBox checkBoxNeverExpires;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Label lbl7c;
		private System.Windows.Forms.Label lbl7b;
		private System.Windows.Forms.Label lbl7a;
		private System.Windows.Forms.Label lbl7e;
		private System.Windows.Forms.Label lbl7d;
		/// <summary>
		/// The expiry date and the expiry time are picked in two separate controls.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtpExpDate;
		private System.Windows.Forms.DateTimePicker dtpExpTime;
		private System.Windows.Forms.Label lbl7Title;
		private System.Windows.Forms.Panel panel100;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label lbl100b;
		private System.Windows.Forms.Label lblErrorText;
		private System.Windows.Forms.Label lbl100a;
		private System.Windows.Forms.Label lbl100Title;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.RadioButton rbReceiverPay;
		private System.Windows.Forms.RadioButton rbReceiverSig;
		private System.Windows.Forms.RadioButton rbNone;
		private System.Windows.Forms.Label lbl8c;
		private System.Windows.Forms.Label lbl8a;
		private System.Windows.Forms.Label lbl8Title;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used as the caption of the usage message box in Main.
		/// </summary>
		private const string THISAPP = "FTZipWizard";
		/// <summary>
		/// Only the file name; the constructor joins it to the directory given on the command line.
		/// </summary>
		private const string FCDBNAME = "CFC.mdb";
		private string m_strconn;			// connection string of the LandaVan installation's CFC.mdb
		private tblApplInstance m_inst;		// this run's application instance
		private tblUserPref m_pref;			// the user's preferences, read at load and saved at closing
		/// <summary>
		/// Starts at -1, which matches none of the panel numbers (0 upward), so no step counts as
		/// shown before the first one is chosen.
		/// </summary>
		private int m_step = -1;			// the step shown: the number of its panel
		/// <summary>
		/// Starts as an empty string rather than null, so the link can be read before a ticket
		/// exists.
		/// </summary>
		private string m_link = "";			// the download link of the ticket made

		/// <summary>
		/// InitializeComponent must run first, so every control field is set before anything else
		/// touches it. The constructor only builds the connection string; it does not open the
		/// database.
		/// </summary>
		public FrmBririRo(string landaVanDir)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Path.Combine adds a separator only when the directory lacks one. For example, C:\LV
			// and C:\LV\ both give C:\LV\CFC.mdb. The Jet 4.0 OLE DB provider is the one that
			// reads Access .mdb files.
			m_strconn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.IO.Path.Combine(landaVanDir, FCDBNAME);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose. The finalizer path,
			// with disposing set to false, must not touch other objects.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point: FTZipWizard.exe &lt;LandaVan installation directory&gt;. One instance
		/// runs at a time; a second start ends at once.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// The current process's own name is used, so a second start of this program finds the
			// first one. Under Mono, AppInstance also matches the program by its command line.
			AppInstance appInstance = new AppInstance(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
			// Another copy is already running, so this one ends without showing any window.
			if (appInstance.InstanceExist() != null)
				return;
			// Without the directory there is nothing to build the connection string from, so a
			// usage message is shown and the program ends.
			if (args.Length < 1)
			{
				MessageBox.Show("Usage: FTZipWizard.exe <LandaVan installation directory>", THISAPP);
				return;
			}
			// Only the first argument is used; any others are ignored.
			Application.Run(new FrmBririRo(args[0]));
		}

        /// <summary>
        /// Control properties load from the form's resources; setup continues in
        /// InitializeDescriptionDownloadsStepsAndButtons through InitializeReceiverStepAndForm.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmBririRo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CMDDirectorySelect = new System.Windows.Forms.Button();
            this.RemoveFileButtom = new System.Windows.Forms.Button();
            this.lvOpen = new System.Windows.Forms.ListView();
            this.colhFileName = new System.Windows.Forms.ColumnHeader();
            this.colhDirectory = new System.Windows.Forms.ColumnHeader();
            this.colhSize = new System.Windows.Forms.ColumnHeader();
            this.button7 = new System.Windows.Forms.Button();
            this.lbl1b = new System.Windows.Forms.Label();
            this.cmdFile = new System.Windows.Forms.Button();
            this.lbl1a = new System.Windows.Forms.Label();
            this.lbl1Title = new System.Windows.Forms.Label();
            this.panel0 = new System.Windows.Forms.Panel();
            this.button6 = new System.Windows.Forms.Button();
            this.lbl0b = new System.Windows.Forms.Label();
            this.lbl0a = new System.Windows.Forms.Label();
            this.lbl0Title = new System.Windows.Forms.Label();
            this.lbl0c = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button10 = new System.Windows.Forms.Button();
            this.chkPasswordMask = new System.Windows.Forms.CheckBox();
            this.lbl4b = new System.Windows.Forms.Label();
            this.lbl4c = new System.Windows.Forms.Label();
            this.lbl4a = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lbl4Title = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button8 = new System.Windows.Forms.Button();
            this.lbl2b = new System.Windows.Forms.Label();
            this.lbl2c = new System.Windows.Forms.Label();
            this.lbl2a = new System.Windows.Forms.Label();
            this.lbl2Title = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.panButtons = new System.Windows.Forms.Panel();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdPrev = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.cmdEnter = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button11 = new System.Windows.Forms.Button();
            this.lbl5b = new System.Windows.Forms.Label();
            this.lbl5a = new System.Windows.Forms.Label();
            this.nudMaxDownloads = new System.Windows.Forms.NumericUpDown();
            this.lbl5c = new System.Windows.Forms.Label();
            this.lbl5Title = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.lbl9d = new System.Windows.Forms.Label();
            this.lbl9c = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lbl9b = new System.Windows.Forms.Label();
            this.lbl9a = new System.Windows.Forms.Label();
            this.lbl9Title = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button9 = new System.Windows.Forms.Button();
            this.lbl3b = new System.Windows.Forms.Label();
            this.lbl3a = new System.Windows.Forms.Label();
            this.rbAdvanced = new System.Windows.Forms.RadioButton();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.lbl3Title = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.lbl11f = new System.Windows.Forms.Label();
            this.lbl11e = new System.Windows.Forms.Label();
            this.cmdSend = new System.Windows.Forms.Button();
            this.pbFCIcon = new System.Windows.Forms.PictureBox();
            this.lblHotmailWarning = new System.Windows.Forms.Label();
            this.lbl11b = new System.Windows.Forms.Label();
            this.lbl11a = new System.Windows.Forms.Label();
            this.lbl11Title = new System.Windows.Forms.Label();
            this.lbl11c = new System.Windows.Forms.Label();
            this.lbl11d = new System.Windows.Forms.Label();
            this.pbDnDTicket = new System.Windows.Forms.PictureBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.pbarWait = new System.Windows.Forms.ProgressBar();
            this.lbl10a = new System.Windows.Forms.Label();
            this.lbl10Title = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkBoxNeverExpires = new System.Windows.Forms.CheckBox();
            this.button13 = new System.Windows.Forms.Button();
            this.lbl7c = new System.Windows.Forms.Label();
            this.lbl7b = new System.Windows.Forms.Label();
            this.lbl7a = new System.Windows.Forms.Label();
            this.lbl7e = new System.Windows.Forms.Label();
            this.lbl7d = new System.Windows.Forms.Label();
            this.dtpExpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpExpTime = new System.Windows.Forms.DateTimePicker();
            this.lbl7Title = new System.Windows.Forms.Label();
            this.panel100 = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.lbl100b = new System.Windows.Forms.Label();
            this.lblErrorText = new System.Windows.Forms.Label();
            this.lbl100a = new System.Windows.Forms.Label();
            this.lbl100Title = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel8 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.rbReceiverPay = new System.Windows.Forms.RadioButton();
            this.rbReceiverSig = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.lbl8c = new System.Windows.Forms.Label();
            this.lbl8a = new System.Windows.Forms.Label();
            this.lbl8Title = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel0.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panButtons.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloads)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel100.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.CMDDirectorySelect);
            this.panel1.Controls.Add(this.RemoveFileButtom);
            this.panel1.Controls.Add(this.lvOpen);
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.lbl1b);
            this.panel1.Controls.Add(this.cmdFile);
            this.panel1.Controls.Add(this.lbl1a);
            this.panel1.Controls.Add(this.lbl1Title);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // CMDDirectorySelect
            // 
            this.CMDDirectorySelect.AccessibleDescription = resources.GetString("CMDDirectorySelect.AccessibleDescription");
            this.CMDDirectorySelect.AccessibleName = resources.GetString("CMDDirectorySelect.AccessibleName");
            this.CMDDirectorySelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CMDDirectorySelect.Anchor")));
            this.CMDDirectorySelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CMDDirectorySelect.BackgroundImage")));
            this.CMDDirectorySelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CMDDirectorySelect.Dock")));
            this.CMDDirectorySelect.Enabled = ((bool)(resources.GetObject("CMDDirectorySelect.Enabled")));
            this.CMDDirectorySelect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CMDDirectorySelect.FlatStyle")));
            this.CMDDirectorySelect.Font = ((System.Drawing.Font)(resources.GetObject("CMDDirectorySelect.Font")));
            this.CMDDirectorySelect.Image = ((System.Drawing.Image)(resources.GetObject("CMDDirectorySelect.Image")));
            this.CMDDirectorySelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CMDDirectorySelect.ImageAlign")));
            this.CMDDirectorySelect.ImageIndex = ((int)(resources.GetObject("CMDDirectorySelect.ImageIndex")));
            this.CMDDirectorySelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CMDDirectorySelect.ImeMode")));
            this.CMDDirectorySelect.Location = ((System.Drawing.Point)(resources.GetObject("CMDDirectorySelect.Location")));
            this.CMDDirectorySelect.Name = "CMDDirectorySelect";
            this.CMDDirectorySelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CMDDirectorySelect.RightToLeft")));
            this.CMDDirectorySelect.Size = ((System.Drawing.Size)(resources.GetObject("CMDDirectorySelect.Size")));
            this.CMDDirectorySelect.TabIndex = ((int)(resources.GetObject("CMDDirectorySelect.TabIndex")));
            this.CMDDirectorySelect.Text = resources.GetString("CMDDirectorySelect.Text");
            this.CMDDirectorySelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CMDDirectorySelect.TextAlign")));
            this.toolTip1.SetToolTip(this.CMDDirectorySelect, resources.GetString("CMDDirectorySelect.ToolTip"));
            this.CMDDirectorySelect.Visible = ((bool)(resources.GetObject("CMDDirectorySelect.Visible")));
            this.CMDDirectorySelect.Click += new System.EventHandler(this.CMDDirectorySelect_Click);
            // 
            // RemoveFileButtom
            // 
            this.RemoveFileButtom.AccessibleDescription = resources.GetString("RemoveFileButtom.AccessibleDescription");
            this.RemoveFileButtom.AccessibleName = resources.GetString("RemoveFileButtom.AccessibleName");
            this.RemoveFileButtom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RemoveFileButtom.Anchor")));
            this.RemoveFileButtom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RemoveFileButtom.BackgroundImage")));
            this.RemoveFileButtom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RemoveFileButtom.Dock")));
            this.RemoveFileButtom.Enabled = ((bool)(resources.GetObject("RemoveFileButtom.Enabled")));
            this.RemoveFileButtom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("RemoveFileButtom.FlatStyle")));
            this.RemoveFileButtom.Font = ((System.Drawing.Font)(resources.GetObject("RemoveFileButtom.Font")));
            this.RemoveFileButtom.Image = ((System.Drawing.Image)(resources.GetObject("RemoveFileButtom.Image")));
            this.RemoveFileButtom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RemoveFileButtom.ImageAlign")));
            this.RemoveFileButtom.ImageIndex = ((int)(resources.GetObject("RemoveFileButtom.ImageIndex")));
            this.RemoveFileButtom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RemoveFileButtom.ImeMode")));
            this.RemoveFileButtom.Location = ((System.Drawing.Point)(resources.GetObject("RemoveFileButtom.Location")));
            this.RemoveFileButtom.Name = "RemoveFileButtom";
            this.RemoveFileButtom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RemoveFileButtom.RightToLeft")));
            this.RemoveFileButtom.Size = ((System.Drawing.Size)(resources.GetObject("RemoveFileButtom.Size")));
            this.RemoveFileButtom.TabIndex = ((int)(resources.GetObject("RemoveFileButtom.TabIndex")));
            this.RemoveFileButtom.Text = resources.GetString("RemoveFileButtom.Text");
            this.RemoveFileButtom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RemoveFileButtom.TextAlign")));
            this.toolTip1.SetToolTip(this.RemoveFileButtom, resources.GetString("RemoveFileButtom.ToolTip"));
            this.RemoveFileButtom.Visible = ((bool)(resources.GetObject("RemoveFileButtom.Visible")));
            this.RemoveFileButtom.Click += new System.EventHandler(this.RemoveFileButtom_Click);
            // 
            // lvOpen
            // 
            this.lvOpen.AccessibleDescription = resources.GetString("lvOpen.AccessibleDescription");
            this.lvOpen.AccessibleName = resources.GetString("lvOpen.AccessibleName");
            this.lvOpen.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvOpen.Alignment")));
            this.lvOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvOpen.Anchor")));
            this.lvOpen.AutoArrange = false;
            this.lvOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvOpen.BackgroundImage")));
            this.lvOpen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colhFileName,
            this.colhDirectory,
            this.colhSize});
            this.lvOpen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvOpen.Dock")));
            this.lvOpen.Enabled = ((bool)(resources.GetObject("lvOpen.Enabled")));
            this.lvOpen.Font = ((System.Drawing.Font)(resources.GetObject("lvOpen.Font")));
            this.lvOpen.FullRowSelect = true;
            this.lvOpen.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvOpen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvOpen.ImeMode")));
            this.lvOpen.LabelWrap = ((bool)(resources.GetObject("lvOpen.LabelWrap")));
            this.lvOpen.Location = ((System.Drawing.Point)(resources.GetObject("lvOpen.Location")));
            this.lvOpen.MultiSelect = false;
            this.lvOpen.Name = "lvOpen";
            this.lvOpen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvOpen.RightToLeft")));
            this.lvOpen.Size = ((System.Drawing.Size)(resources.GetObject("lvOpen.Size")));
            this.lvOpen.TabIndex = ((int)(resources.GetObject("lvOpen.TabIndex")));
            this.lvOpen.Text = resources.GetString("lvOpen.Text");
            this.toolTip1.SetToolTip(this.lvOpen, resources.GetString("lvOpen.ToolTip"));
            this.lvOpen.View = System.Windows.Forms.View.Details;
            this.lvOpen.Visible = ((bool)(resources.GetObject("lvOpen.Visible")));
            this.lvOpen.SelectedIndexChanged += new System.EventHandler(this.lvOpen_SelectedIndexChanged);
            // 
            // colhFileName
            // 
            this.colhFileName.Text = resources.GetString("colhFileName.Text");
            this.colhFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhFileName.TextAlign")));
            this.colhFileName.Width = ((int)(resources.GetObject("colhFileName.Width")));
            // 
            // colhDirectory
            // 
            this.colhDirectory.Text = resources.GetString("colhDirectory.Text");
            this.colhDirectory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhDirectory.TextAlign")));
            this.colhDirectory.Width = ((int)(resources.GetObject("colhDirectory.Width")));
            // 
            // colhSize
            // 
            this.colhSize.Text = resources.GetString("colhSize.Text");
            this.colhSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhSize.TextAlign")));
            this.colhSize.Width = ((int)(resources.GetObject("colhSize.Width")));
            // 
            // button7
            // 
            this.button7.AccessibleDescription = resources.GetString("button7.AccessibleDescription");
            this.button7.AccessibleName = resources.GetString("button7.AccessibleName");
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button7.Anchor")));
            this.button7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button7.BackgroundImage")));
            this.button7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button7.Dock")));
            this.button7.Enabled = ((bool)(resources.GetObject("button7.Enabled")));
            this.button7.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button7.FlatStyle")));
            this.button7.Font = ((System.Drawing.Font)(resources.GetObject("button7.Font")));
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button7.ImageAlign")));
            this.button7.ImageIndex = ((int)(resources.GetObject("button7.ImageIndex")));
            this.button7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button7.ImeMode")));
            this.button7.Location = ((System.Drawing.Point)(resources.GetObject("button7.Location")));
            this.button7.Name = "button7";
            this.button7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button7.RightToLeft")));
            this.button7.Size = ((System.Drawing.Size)(resources.GetObject("button7.Size")));
            this.button7.TabIndex = ((int)(resources.GetObject("button7.TabIndex")));
            this.button7.Text = resources.GetString("button7.Text");
            this.button7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button7.TextAlign")));
            this.toolTip1.SetToolTip(this.button7, resources.GetString("button7.ToolTip"));
            this.button7.Visible = ((bool)(resources.GetObject("button7.Visible")));
            // 
            // lbl1b
            // 
            this.lbl1b.AccessibleDescription = resources.GetString("lbl1b.AccessibleDescription");
            this.lbl1b.AccessibleName = resources.GetString("lbl1b.AccessibleName");
            this.lbl1b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1b.Anchor")));
            this.lbl1b.AutoSize = ((bool)(resources.GetObject("lbl1b.AutoSize")));
            this.lbl1b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1b.Dock")));
            this.lbl1b.Enabled = ((bool)(resources.GetObject("lbl1b.Enabled")));
            this.lbl1b.Font = ((System.Drawing.Font)(resources.GetObject("lbl1b.Font")));
            this.lbl1b.Image = ((System.Drawing.Image)(resources.GetObject("lbl1b.Image")));
            this.lbl1b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1b.ImageAlign")));
            this.lbl1b.ImageIndex = ((int)(resources.GetObject("lbl1b.ImageIndex")));
            this.lbl1b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1b.ImeMode")));
            this.lbl1b.Location = ((System.Drawing.Point)(resources.GetObject("lbl1b.Location")));
            this.lbl1b.Name = "lbl1b";
            this.lbl1b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1b.RightToLeft")));
            this.lbl1b.Size = ((System.Drawing.Size)(resources.GetObject("lbl1b.Size")));
            this.lbl1b.TabIndex = ((int)(resources.GetObject("lbl1b.TabIndex")));
            this.lbl1b.Text = resources.GetString("lbl1b.Text");
            this.lbl1b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1b.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl1b, resources.GetString("lbl1b.ToolTip"));
            this.lbl1b.Visible = ((bool)(resources.GetObject("lbl1b.Visible")));
            // 
            // cmdFile
            // 
            this.cmdFile.AccessibleDescription = resources.GetString("cmdFile.AccessibleDescription");
            this.cmdFile.AccessibleName = resources.GetString("cmdFile.AccessibleName");
            this.cmdFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdFile.Anchor")));
            this.cmdFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdFile.BackgroundImage")));
            this.cmdFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdFile.Dock")));
            this.cmdFile.Enabled = ((bool)(resources.GetObject("cmdFile.Enabled")));
            this.cmdFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdFile.FlatStyle")));
            this.cmdFile.Font = ((System.Drawing.Font)(resources.GetObject("cmdFile.Font")));
            this.cmdFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdFile.Image")));
            this.cmdFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFile.ImageAlign")));
            this.cmdFile.ImageIndex = ((int)(resources.GetObject("cmdFile.ImageIndex")));
            this.cmdFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdFile.ImeMode")));
            this.cmdFile.Location = ((System.Drawing.Point)(resources.GetObject("cmdFile.Location")));
            this.cmdFile.Name = "cmdFile";
            this.cmdFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdFile.RightToLeft")));
            this.cmdFile.Size = ((System.Drawing.Size)(resources.GetObject("cmdFile.Size")));
            this.cmdFile.TabIndex = ((int)(resources.GetObject("cmdFile.TabIndex")));
            this.cmdFile.Text = resources.GetString("cmdFile.Text");
            this.cmdFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFile.TextAlign")));
            this.toolTip1.SetToolTip(this.cmdFile, resources.GetString("cmdFile.ToolTip"));
            this.cmdFile.Visible = ((bool)(resources.GetObject("cmdFile.Visible")));
            this.cmdFile.Click += new System.EventHandler(this.cmdFile_Click);
            // 
            // lbl1a
            // 
            this.lbl1a.AccessibleDescription = resources.GetString("lbl1a.AccessibleDescription");
            this.lbl1a.AccessibleName = resources.GetString("lbl1a.AccessibleName");
            this.lbl1a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1a.Anchor")));
            this.lbl1a.AutoSize = ((bool)(resources.GetObject("lbl1a.AutoSize")));
            this.lbl1a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1a.Dock")));
            this.lbl1a.Enabled = ((bool)(resources.GetObject("lbl1a.Enabled")));
            this.lbl1a.Font = ((System.Drawing.Font)(resources.GetObject("lbl1a.Font")));
            this.lbl1a.Image = ((System.Drawing.Image)(resources.GetObject("lbl1a.Image")));
            this.lbl1a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1a.ImageAlign")));
            this.lbl1a.ImageIndex = ((int)(resources.GetObject("lbl1a.ImageIndex")));
            this.lbl1a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1a.ImeMode")));
            this.lbl1a.Location = ((System.Drawing.Point)(resources.GetObject("lbl1a.Location")));
            this.lbl1a.Name = "lbl1a";
            this.lbl1a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1a.RightToLeft")));
            this.lbl1a.Size = ((System.Drawing.Size)(resources.GetObject("lbl1a.Size")));
            this.lbl1a.TabIndex = ((int)(resources.GetObject("lbl1a.TabIndex")));
            this.lbl1a.Text = resources.GetString("lbl1a.Text");
            this.lbl1a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1a.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl1a, resources.GetString("lbl1a.ToolTip"));
            this.lbl1a.Visible = ((bool)(resources.GetObject("lbl1a.Visible")));
            // 
            // lbl1Title
            // 
            this.lbl1Title.AccessibleDescription = resources.GetString("lbl1Title.AccessibleDescription");
            this.lbl1Title.AccessibleName = resources.GetString("lbl1Title.AccessibleName");
            this.lbl1Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1Title.Anchor")));
            this.lbl1Title.AutoSize = ((bool)(resources.GetObject("lbl1Title.AutoSize")));
            this.lbl1Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1Title.Dock")));
            this.lbl1Title.Enabled = ((bool)(resources.GetObject("lbl1Title.Enabled")));
            this.lbl1Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl1Title.Font")));
            this.lbl1Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl1Title.Image")));
            this.lbl1Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1Title.ImageAlign")));
            this.lbl1Title.ImageIndex = ((int)(resources.GetObject("lbl1Title.ImageIndex")));
            this.lbl1Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1Title.ImeMode")));
            this.lbl1Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl1Title.Location")));
            this.lbl1Title.Name = "lbl1Title";
            this.lbl1Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1Title.RightToLeft")));
            this.lbl1Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl1Title.Size")));
            this.lbl1Title.TabIndex = ((int)(resources.GetObject("lbl1Title.TabIndex")));
            this.lbl1Title.Text = resources.GetString("lbl1Title.Text");
            this.lbl1Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1Title.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl1Title, resources.GetString("lbl1Title.ToolTip"));
            this.lbl1Title.Visible = ((bool)(resources.GetObject("lbl1Title.Visible")));
            // 
            // panel0
            // 
            this.panel0.AccessibleDescription = resources.GetString("panel0.AccessibleDescription");
            this.panel0.AccessibleName = resources.GetString("panel0.AccessibleName");
            this.panel0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel0.Anchor")));
            this.panel0.AutoScroll = ((bool)(resources.GetObject("panel0.AutoScroll")));
            this.panel0.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel0.AutoScrollMargin")));
            this.panel0.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel0.AutoScrollMinSize")));
            this.panel0.BackColor = System.Drawing.Color.Transparent;
            this.panel0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel0.BackgroundImage")));
            this.panel0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel0.Controls.Add(this.button6);
            this.panel0.Controls.Add(this.lbl0b);
            this.panel0.Controls.Add(this.lbl0a);
            this.panel0.Controls.Add(this.lbl0Title);
            this.panel0.Controls.Add(this.lbl0c);
            this.panel0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel0.Dock")));
            this.panel0.Enabled = ((bool)(resources.GetObject("panel0.Enabled")));
            this.panel0.Font = ((System.Drawing.Font)(resources.GetObject("panel0.Font")));
            this.panel0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel0.ImeMode")));
            this.panel0.Location = ((System.Drawing.Point)(resources.GetObject("panel0.Location")));
            this.panel0.Name = "panel0";
            this.panel0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel0.RightToLeft")));
            this.panel0.Size = ((System.Drawing.Size)(resources.GetObject("panel0.Size")));
            this.panel0.TabIndex = ((int)(resources.GetObject("panel0.TabIndex")));
            this.panel0.Text = resources.GetString("panel0.Text");
            this.toolTip1.SetToolTip(this.panel0, resources.GetString("panel0.ToolTip"));
            this.panel0.Visible = ((bool)(resources.GetObject("panel0.Visible")));
            // 
            // button6
            // 
            this.button6.AccessibleDescription = resources.GetString("button6.AccessibleDescription");
            this.button6.AccessibleName = resources.GetString("button6.AccessibleName");
            this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button6.Anchor")));
            this.button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button6.BackgroundImage")));
            this.button6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button6.Dock")));
            this.button6.Enabled = ((bool)(resources.GetObject("button6.Enabled")));
            this.button6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button6.FlatStyle")));
            this.button6.Font = ((System.Drawing.Font)(resources.GetObject("button6.Font")));
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button6.ImageAlign")));
            this.button6.ImageIndex = ((int)(resources.GetObject("button6.ImageIndex")));
            this.button6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button6.ImeMode")));
            this.button6.Location = ((System.Drawing.Point)(resources.GetObject("button6.Location")));
            this.button6.Name = "button6";
            this.button6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button6.RightToLeft")));
            this.button6.Size = ((System.Drawing.Size)(resources.GetObject("button6.Size")));
            this.button6.TabIndex = ((int)(resources.GetObject("button6.TabIndex")));
            this.button6.Text = resources.GetString("button6.Text");
            this.button6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button6.TextAlign")));
            this.toolTip1.SetToolTip(this.button6, resources.GetString("button6.ToolTip"));
            this.button6.Visible = ((bool)(resources.GetObject("button6.Visible")));
            // 
            // lbl0b
            // 
            this.lbl0b.AccessibleDescription = resources.GetString("lbl0b.AccessibleDescription");
            this.lbl0b.AccessibleName = resources.GetString("lbl0b.AccessibleName");
            this.lbl0b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0b.Anchor")));
            this.lbl0b.AutoSize = ((bool)(resources.GetObject("lbl0b.AutoSize")));
            this.lbl0b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0b.Dock")));
            this.lbl0b.Enabled = ((bool)(resources.GetObject("lbl0b.Enabled")));
            this.lbl0b.Font = ((System.Drawing.Font)(resources.GetObject("lbl0b.Font")));
            this.lbl0b.Image = ((System.Drawing.Image)(resources.GetObject("lbl0b.Image")));
            this.lbl0b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0b.ImageAlign")));
            this.lbl0b.ImageIndex = ((int)(resources.GetObject("lbl0b.ImageIndex")));
            this.lbl0b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0b.ImeMode")));
            this.lbl0b.Location = ((System.Drawing.Point)(resources.GetObject("lbl0b.Location")));
            this.lbl0b.Name = "lbl0b";
            this.lbl0b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0b.RightToLeft")));
            this.lbl0b.Size = ((System.Drawing.Size)(resources.GetObject("lbl0b.Size")));
            this.lbl0b.TabIndex = ((int)(resources.GetObject("lbl0b.TabIndex")));
            this.lbl0b.Text = resources.GetString("lbl0b.Text");
            this.lbl0b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0b.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl0b, resources.GetString("lbl0b.ToolTip"));
            this.lbl0b.Visible = ((bool)(resources.GetObject("lbl0b.Visible")));
            // 
            // lbl0a
            // 
            this.lbl0a.AccessibleDescription = resources.GetString("lbl0a.AccessibleDescription");
            this.lbl0a.AccessibleName = resources.GetString("lbl0a.AccessibleName");
            this.lbl0a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0a.Anchor")));
            this.lbl0a.AutoSize = ((bool)(resources.GetObject("lbl0a.AutoSize")));
            this.lbl0a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0a.Dock")));
            this.lbl0a.Enabled = ((bool)(resources.GetObject("lbl0a.Enabled")));
            this.lbl0a.Font = ((System.Drawing.Font)(resources.GetObject("lbl0a.Font")));
            this.lbl0a.Image = ((System.Drawing.Image)(resources.GetObject("lbl0a.Image")));
            this.lbl0a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0a.ImageAlign")));
            this.lbl0a.ImageIndex = ((int)(resources.GetObject("lbl0a.ImageIndex")));
            this.lbl0a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0a.ImeMode")));
            this.lbl0a.Location = ((System.Drawing.Point)(resources.GetObject("lbl0a.Location")));
            this.lbl0a.Name = "lbl0a";
            this.lbl0a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0a.RightToLeft")));
            this.lbl0a.Size = ((System.Drawing.Size)(resources.GetObject("lbl0a.Size")));
            this.lbl0a.TabIndex = ((int)(resources.GetObject("lbl0a.TabIndex")));
            this.lbl0a.Text = resources.GetString("lbl0a.Text");
            this.lbl0a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0a.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl0a, resources.GetString("lbl0a.ToolTip"));
            this.lbl0a.Visible = ((bool)(resources.GetObject("lbl0a.Visible")));
            // 
            // lbl0Title
            // 
            this.lbl0Title.AccessibleDescription = resources.GetString("lbl0Title.AccessibleDescription");
            this.lbl0Title.AccessibleName = resources.GetString("lbl0Title.AccessibleName");
            this.lbl0Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0Title.Anchor")));
            this.lbl0Title.AutoSize = ((bool)(resources.GetObject("lbl0Title.AutoSize")));
            this.lbl0Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0Title.Dock")));
            this.lbl0Title.Enabled = ((bool)(resources.GetObject("lbl0Title.Enabled")));
            this.lbl0Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl0Title.Font")));
            this.lbl0Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl0Title.Image")));
            this.lbl0Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0Title.ImageAlign")));
            this.lbl0Title.ImageIndex = ((int)(resources.GetObject("lbl0Title.ImageIndex")));
            this.lbl0Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0Title.ImeMode")));
            this.lbl0Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl0Title.Location")));
            this.lbl0Title.Name = "lbl0Title";
            this.lbl0Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0Title.RightToLeft")));
            this.lbl0Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl0Title.Size")));
            this.lbl0Title.TabIndex = ((int)(resources.GetObject("lbl0Title.TabIndex")));
            this.lbl0Title.Text = resources.GetString("lbl0Title.Text");
            this.lbl0Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0Title.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl0Title, resources.GetString("lbl0Title.ToolTip"));
            this.lbl0Title.Visible = ((bool)(resources.GetObject("lbl0Title.Visible")));
            // 
            // lbl0c
            // 
            this.lbl0c.AccessibleDescription = resources.GetString("lbl0c.AccessibleDescription");
            this.lbl0c.AccessibleName = resources.GetString("lbl0c.AccessibleName");
            this.lbl0c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0c.Anchor")));
            this.lbl0c.AutoSize = ((bool)(resources.GetObject("lbl0c.AutoSize")));
            this.lbl0c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0c.Dock")));
            this.lbl0c.Enabled = ((bool)(resources.GetObject("lbl0c.Enabled")));
            this.lbl0c.Font = ((System.Drawing.Font)(resources.GetObject("lbl0c.Font")));
            this.lbl0c.Image = ((System.Drawing.Image)(resources.GetObject("lbl0c.Image")));
            this.lbl0c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0c.ImageAlign")));
            this.lbl0c.ImageIndex = ((int)(resources.GetObject("lbl0c.ImageIndex")));
            this.lbl0c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0c.ImeMode")));
            this.lbl0c.Location = ((System.Drawing.Point)(resources.GetObject("lbl0c.Location")));
            this.lbl0c.Name = "lbl0c";
            this.lbl0c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0c.RightToLeft")));
            this.lbl0c.Size = ((System.Drawing.Size)(resources.GetObject("lbl0c.Size")));
            this.lbl0c.TabIndex = ((int)(resources.GetObject("lbl0c.TabIndex")));
            this.lbl0c.Text = resources.GetString("lbl0c.Text");
            this.lbl0c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0c.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl0c, resources.GetString("lbl0c.ToolTip"));
            this.lbl0c.Visible = ((bool)(resources.GetObject("lbl0c.Visible")));
            // 
            // panel4
            // 
            this.panel4.AccessibleDescription = resources.GetString("panel4.AccessibleDescription");
            this.panel4.AccessibleName = resources.GetString("panel4.AccessibleName");
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel4.Anchor")));
            this.panel4.AutoScroll = ((bool)(resources.GetObject("panel4.AutoScroll")));
            this.panel4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMargin")));
            this.panel4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMinSize")));
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.button10);
            this.panel4.Controls.Add(this.chkPasswordMask);
            this.panel4.Controls.Add(this.lbl4b);
            this.panel4.Controls.Add(this.lbl4c);
            this.panel4.Controls.Add(this.lbl4a);
            this.panel4.Controls.Add(this.txtPassword);
            this.panel4.Controls.Add(this.lbl4Title);
            this.panel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel4.Dock")));
            this.panel4.Enabled = ((bool)(resources.GetObject("panel4.Enabled")));
            this.panel4.Font = ((System.Drawing.Font)(resources.GetObject("panel4.Font")));
            this.panel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel4.ImeMode")));
            this.panel4.Location = ((System.Drawing.Point)(resources.GetObject("panel4.Location")));
            this.panel4.Name = "panel4";
            this.panel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel4.RightToLeft")));
            this.panel4.Size = ((System.Drawing.Size)(resources.GetObject("panel4.Size")));
            this.panel4.TabIndex = ((int)(resources.GetObject("panel4.TabIndex")));
            this.panel4.Text = resources.GetString("panel4.Text");
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            this.panel4.Visible = ((bool)(resources.GetObject("panel4.Visible")));
            // 
            // button10
            // 
            this.button10.AccessibleDescription = resources.GetString("button10.AccessibleDescription");
            this.button10.AccessibleName = resources.GetString("button10.AccessibleName");
            this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button10.Anchor")));
            this.button10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button10.BackgroundImage")));
            this.button10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button10.Dock")));
            this.button10.Enabled = ((bool)(resources.GetObject("button10.Enabled")));
            this.button10.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button10.FlatStyle")));
            this.button10.Font = ((System.Drawing.Font)(resources.GetObject("button10.Font")));
            this.button10.Image = ((System.Drawing.Image)(resources.GetObject("button10.Image")));
            this.button10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button10.ImageAlign")));
            this.button10.ImageIndex = ((int)(resources.GetObject("button10.ImageIndex")));
            this.button10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button10.ImeMode")));
            this.button10.Location = ((System.Drawing.Point)(resources.GetObject("button10.Location")));
            this.button10.Name = "button10";
            this.button10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button10.RightToLeft")));
            this.button10.Size = ((System.Drawing.Size)(resources.GetObject("button10.Size")));
            this.button10.TabIndex = ((int)(resources.GetObject("button10.TabIndex")));
            this.button10.Text = resources.GetString("button10.Text");
            this.button10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button10.TextAlign")));
            this.toolTip1.SetToolTip(this.button10, resources.GetString("button10.ToolTip"));
            this.button10.Visible = ((bool)(resources.GetObject("button10.Visible")));
            // 
            // chkPasswordMask
            // 
            this.chkPasswordMask.AccessibleDescription = resources.GetString("chkPasswordMask.AccessibleDescription");
            this.chkPasswordMask.AccessibleName = resources.GetString("chkPasswordMask.AccessibleName");
            this.chkPasswordMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkPasswordMask.Anchor")));
            this.chkPasswordMask.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkPasswordMask.Appearance")));
            this.chkPasswordMask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPasswordMask.BackgroundImage")));
            this.chkPasswordMask.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPasswordMask.CheckAlign")));
            this.chkPasswordMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkPasswordMask.Dock")));
            this.chkPasswordMask.Enabled = ((bool)(resources.GetObject("chkPasswordMask.Enabled")));
            this.chkPasswordMask.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkPasswordMask.FlatStyle")));
            this.chkPasswordMask.Font = ((System.Drawing.Font)(resources.GetObject("chkPasswordMask.Font")));
            this.chkPasswordMask.Image = ((System.Drawing.Image)(resources.GetObject("chkPasswordMask.Image")));
            this.chkPasswordMask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPasswordMask.ImageAlign")));
            this.chkPasswordMask.ImageIndex = ((int)(resources.GetObject("chkPasswordMask.ImageIndex")));
            this.chkPasswordMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkPasswordMask.ImeMode")));
            this.chkPasswordMask.Location = ((System.Drawing.Point)(resources.GetObject("chkPasswordMask.Location")));
            this.chkPasswordMask.Name = "chkPasswordMask";
            this.chkPasswordMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkPasswordMask.RightToLeft")));
            this.chkPasswordMask.Size = ((System.Drawing.Size)(resources.GetObject("chkPasswordMask.Size")));
            this.chkPasswordMask.TabIndex = ((int)(resources.GetObject("chkPasswordMask.TabIndex")));
            this.chkPasswordMask.Text = resources.GetString("chkPasswordMask.Text");
            this.chkPasswordMask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPasswordMask.TextAlign")));
            this.toolTip1.SetToolTip(this.chkPasswordMask, resources.GetString("chkPasswordMask.ToolTip"));
            this.chkPasswordMask.Visible = ((bool)(resources.GetObject("chkPasswordMask.Visible")));
            this.chkPasswordMask.CheckedChanged += new System.EventHandler(this.chkPasswordMask_CheckedChanged);
            // 
            // lbl4b
            // 
            this.lbl4b.AccessibleDescription = resources.GetString("lbl4b.AccessibleDescription");
            this.lbl4b.AccessibleName = resources.GetString("lbl4b.AccessibleName");
            this.lbl4b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl4b.Anchor")));
            this.lbl4b.AutoSize = ((bool)(resources.GetObject("lbl4b.AutoSize")));
            this.lbl4b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl4b.Dock")));
            this.lbl4b.Enabled = ((bool)(resources.GetObject("lbl4b.Enabled")));
            this.lbl4b.Font = ((System.Drawing.Font)(resources.GetObject("lbl4b.Font")));
            this.lbl4b.Image = ((System.Drawing.Image)(resources.GetObject("lbl4b.Image")));
            this.lbl4b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4b.ImageAlign")));
            this.lbl4b.ImageIndex = ((int)(resources.GetObject("lbl4b.ImageIndex")));
            this.lbl4b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl4b.ImeMode")));
            this.lbl4b.Location = ((System.Drawing.Point)(resources.GetObject("lbl4b.Location")));
            this.lbl4b.Name = "lbl4b";
            this.lbl4b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl4b.RightToLeft")));
            this.lbl4b.Size = ((System.Drawing.Size)(resources.GetObject("lbl4b.Size")));
            this.lbl4b.TabIndex = ((int)(resources.GetObject("lbl4b.TabIndex")));
            this.lbl4b.Text = resources.GetString("lbl4b.Text");
            this.lbl4b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4b.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl4b, resources.GetString("lbl4b.ToolTip"));
            this.lbl4b.Visible = ((bool)(resources.GetObject("lbl4b.Visible")));
            // 
            // lbl4c
            // 
            this.lbl4c.AccessibleDescription = resources.GetString("lbl4c.AccessibleDescription");
            this.lbl4c.AccessibleName = resources.GetString("lbl4c.AccessibleName");
            this.lbl4c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl4c.Anchor")));
            this.lbl4c.AutoSize = ((bool)(resources.GetObject("lbl4c.AutoSize")));
            this.lbl4c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl4c.Dock")));
            this.lbl4c.Enabled = ((bool)(resources.GetObject("lbl4c.Enabled")));
            this.lbl4c.Font = ((System.Drawing.Font)(resources.GetObject("lbl4c.Font")));
            this.lbl4c.Image = ((System.Drawing.Image)(resources.GetObject("lbl4c.Image")));
            this.lbl4c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4c.ImageAlign")));
            this.lbl4c.ImageIndex = ((int)(resources.GetObject("lbl4c.ImageIndex")));
            this.lbl4c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl4c.ImeMode")));
            this.lbl4c.Location = ((System.Drawing.Point)(resources.GetObject("lbl4c.Location")));
            this.lbl4c.Name = "lbl4c";
            this.lbl4c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl4c.RightToLeft")));
            this.lbl4c.Size = ((System.Drawing.Size)(resources.GetObject("lbl4c.Size")));
            this.lbl4c.TabIndex = ((int)(resources.GetObject("lbl4c.TabIndex")));
            this.lbl4c.Text = resources.GetString("lbl4c.Text");
            this.lbl4c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4c.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl4c, resources.GetString("lbl4c.ToolTip"));
            this.lbl4c.Visible = ((bool)(resources.GetObject("lbl4c.Visible")));
            // 
            // lbl4a
            // 
            this.lbl4a.AccessibleDescription = resources.GetString("lbl4a.AccessibleDescription");
            this.lbl4a.AccessibleName = resources.GetString("lbl4a.AccessibleName");
            this.lbl4a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl4a.Anchor")));
            this.lbl4a.AutoSize = ((bool)(resources.GetObject("lbl4a.AutoSize")));
            this.lbl4a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl4a.Dock")));
            this.lbl4a.Enabled = ((bool)(resources.GetObject("lbl4a.Enabled")));
            this.lbl4a.Font = ((System.Drawing.Font)(resources.GetObject("lbl4a.Font")));
            this.lbl4a.Image = ((System.Drawing.Image)(resources.GetObject("lbl4a.Image")));
            this.lbl4a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4a.ImageAlign")));
            this.lbl4a.ImageIndex = ((int)(resources.GetObject("lbl4a.ImageIndex")));
            this.lbl4a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl4a.ImeMode")));
            this.lbl4a.Location = ((System.Drawing.Point)(resources.GetObject("lbl4a.Location")));
            this.lbl4a.Name = "lbl4a";
            this.lbl4a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl4a.RightToLeft")));
            this.lbl4a.Size = ((System.Drawing.Size)(resources.GetObject("lbl4a.Size")));
            this.lbl4a.TabIndex = ((int)(resources.GetObject("lbl4a.TabIndex")));
            this.lbl4a.Text = resources.GetString("lbl4a.Text");
            this.lbl4a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4a.TextAlign")));
            this.toolTip1.SetToolTip(this.lbl4a, resources.GetString("lbl4a.ToolTip"));
            this.lbl4a.Visible = ((bool)(resources.GetObject("lbl4a.Visible")));
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
            this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
            this.InitializeDescriptionDownloadsStepsAndButtons();
            this.InitializeNamesOptionsAndLinkSteps();
            this.InitializeWorkingExpiryAndErrorSteps();
            this.InitializeReceiverStepAndForm();
        }
    }
}
