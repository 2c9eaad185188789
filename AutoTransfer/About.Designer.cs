namespace AutoTransfer
{
	partial class About
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbProductDetails = new System.Windows.Forms.Label();
			this.tbProductDetails = new System.Windows.Forms.TextBox();
			this.tbWarning = new System.Windows.Forms.TextBox();
			this.lbWarning = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(72, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "LandaVan AutoTransfer";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(72, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(300, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "LanviTra Networks Corporation";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(72, 58);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(300, 18);
			this.linkLabel1.TabIndex = 3;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.lanvitra.example";
			// 
			// lbProductDetails
			// 
			this.lbProductDetails.Location = new System.Drawing.Point(12, 86);
			this.lbProductDetails.Name = "lbProductDetails";
			this.lbProductDetails.Size = new System.Drawing.Size(360, 16);
			this.lbProductDetails.TabIndex = 4;
			this.lbProductDetails.Text = "Product details:";
			// 
			// tbProductDetails
			// 
			this.tbProductDetails.Location = new System.Drawing.Point(12, 104);
			this.tbProductDetails.Multiline = true;
			this.tbProductDetails.Name = "tbProductDetails";
			this.tbProductDetails.ReadOnly = true;
			this.tbProductDetails.Size = new System.Drawing.Size(360, 40);
			this.tbProductDetails.TabIndex = 5;
			// 
			// lbWarning
			// 
			this.lbWarning.Location = new System.Drawing.Point(12, 152);
			this.lbWarning.Name = "lbWarning";
			this.lbWarning.Size = new System.Drawing.Size(360, 16);
			this.lbWarning.TabIndex = 6;
			this.lbWarning.Text = "Warning:";
			// 
			// tbWarning
			// 
			this.tbWarning.Location = new System.Drawing.Point(12, 170);
			this.tbWarning.Multiline = true;
			this.tbWarning.Name = "tbWarning";
			this.tbWarning.ReadOnly = true;
			this.tbWarning.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbWarning.Size = new System.Drawing.Size(360, 72);
			this.tbWarning.TabIndex = 7;
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(297, 252);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 8;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// About
			// 
			this.AcceptButton = this.bOK;
			this.ClientSize = new System.Drawing.Size(384, 286);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.lbProductDetails);
			this.Controls.Add(this.tbProductDetails);
			this.Controls.Add(this.lbWarning);
			this.Controls.Add(this.tbWarning);
			this.Controls.Add(this.bOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About AutoTransfer";
			this.Load += new System.EventHandler(this.About_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
