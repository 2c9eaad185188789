using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoTransfer
{
	/// <summary>
	/// About Form of AutoTransfer Utility
	/// </summary>
	public partial class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbProductDetails;
		private System.Windows.Forms.TextBox tbProductDetails;
		private System.Windows.Forms.TextBox tbWarning;
		private System.Windows.Forms.Label lbWarning;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// About Form of AutoTransfer Utility
		/// </summary>
		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when the finalizer
			// calls with false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form releases its own resources in both cases, so this call must stay
			// outside the check.
			base.Dispose( disposing );
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Product name and version are read from the assembly at load time, so the box always
		/// shows the running build.
		/// </summary>
		private void About_Load(object sender, System.EventArgs e)
		{

			// Set product details
			string [] lines = {"Name: " + Application.ProductName, "Version: " + Application.ProductVersion};
			tbProductDetails.Lines = lines;

			// Set warning
			tbWarning.Text = "";
			tbWarning.AppendText("Copyright © 2001-2003 LanviTra Networks Corporation.  This computer program is protected by copyright law and international treaties.  Unauthorized reproduction or distribution of this program, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law.");
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
