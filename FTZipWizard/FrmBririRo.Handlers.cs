/*
 * Runs a multi-step wizard that zips the chosen files and folders into one archive, makes a ticket
 * for it through the BririRo records, and offers its link by mail or drag. Only one step's panel
 * shows at a time. The Next, Back and Finish handlers move through the steps, and each checks the
 * step being left with StepIsValid before going on. MakeTicket does the work and ends on the done
 * step or the error step. m_inst and m_pref are opened on load and written back and disposed on
 * closing; MakeTicket and the send handler depend on both.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using FendaLix.AccessDB;
using Xceed.Zip;

namespace FTZipWizard
{
	/// <summary>
	/// The wizard's steps: one panel each, numbered as the panels are. The default path goes from
	/// the options (3) straight to the ticket; the advanced one through password (4), maximum
	/// downloads (5), expiry (7), receiver (8) and names (9). Working (10) makes the ticket, done
	/// (11) shows its link, and error (100) says what failed.
	/// </summary>
	public partial class FrmBririRo : System.Windows.Forms.Form
	{
		/// <summary>
		/// These limits are enforced twice: KeyPress handlers block typing past them, and
		/// StepIsValid or Validating refuse longer text that arrives some other way, such as by
		/// pasting.
		/// </summary>
		private const int MAX_DESCRIPTION = 99;	// as BririRo checks them
		private const int MAX_PASSWORD = 50;
		private const int MAX_NAME = 32;

		private void FrmBririRo_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If opening either record throws, m_pref stays null and the wizard starts on the
				// error step, so the closing handler checks it before saving.
				m_inst = new tblApplInstance(m_strconn, THISAPP);
				m_pref = new tblUserPref(m_strconn, m_inst.ApplicationInstanceID);
				rbDefault.Checked = m_pref.W_DefaultOptions;
				rbAdvanced.Checked = !m_pref.W_DefaultOptions;
				chkPasswordMask.Checked = m_pref.W_MaskPassword;
				txtFirstName.Text = m_pref.W_FirstName;
				txtLastName.Text = m_pref.W_LastName;
				dtpExpDate.Value = DateTime.Today.AddDays(14);
				// The default expiry is the last second of the day 14 days ahead, the same value
				// MakeTicket uses on the default path.
				dtpExpTime.Value = DateTime.Today + new TimeSpan(23, 59, 59);
				nudMaxDownloads.Value = 5;
				rbNone.Checked = true;
				RemoveFileButtom.Enabled = false;
				ShowStep(0);
			}
			catch (Exception ex)
			{
				ShowError("The LandaVan installation could not be opened: " + ex.Message);
			}
		}

		private void FrmBririRo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Preferences are saved only if loading succeeded. A name longer than MAX_NAME
				// keeps the earlier stored value, and any failure while saving is ignored so the
				// form still closes.
				if (m_pref != null)
				{
					m_pref.W_DefaultOptions = rbDefault.Checked;
					m_pref.W_MaskPassword = chkPasswordMask.Checked;
					if (txtFirstName.Text.Length <= MAX_NAME)
						m_pref.W_FirstName = txtFirstName.Text;
					if (txtLastName.Text.Length <= MAX_NAME)
						m_pref.W_LastName = txtLastName.Text;
				}
			}
			catch (Exception)
			{
			}
			if (m_inst != null)
				m_inst.Dispose();
		}

		/// <summary>Shows the panel of the step and sets the buttons for it.</summary>
		private void ShowStep(int step)
		{
			m_step = step;
			// Each step's panel must be named "panel" plus its number. panButtons is left out so
			// the buttons stay visible on every step.
			foreach (Control control in this.Controls)
				if (control is Panel && control != panButtons)
					control.Visible = control.Name == "panel" + step;
			// Steps 0 to 9 take input. Working (10), done (11) and error (100) disable Next and
			// Back; at 10 every button is off, so nothing can be clicked while DoEvents runs.
			bool input = step >= 0 && step <= 9;
			cmdPrev.Enabled = input && step > 0;
			// On step 2 Next starts disabled while the description is blank;
			// txtDescription_TextChanged keeps it current as the user types.
			cmdNext.Enabled = input && step != 9 && (step != 2 || txtDescription.Text.Trim().Length > 0);
			cmdEnter.Enabled = step == 9 || step == 11 || step == 100;
			cmdHelp.Enabled = step != 10;
			cmdEnter.Text = step == 11 || step == 100 ? "Close" : "Finish";
		}

		private void ShowError(string message)
		{
			lblErrorText.Text = message;
			ShowStep(100);
		}

		/// <summary>
		/// Shows the message and returns false, so a check can end with return Refuse(...) and a
		/// Validating handler can set Cancel from its negation.
		/// </summary>
		private bool Refuse(string message)
		{
			MessageBox.Show(this, message, this.Text);
			return false;
		}

		/// <summary>Checks the input of the step shown before the wizard leaves it forward.</summary>
		private bool StepIsValid()
		{
			// Only the step being left is checked. On the default path steps 4 to 9 are never
			// shown, so their checks never run.
			switch (m_step)
			{
				case 1:
					if (lvOpen.Items.Count == 0)
						return Refuse("Choose at least one file or folder to send.");
					break;
				case 2:
					if (txtDescription.Text.Trim().Length == 0)
						return Refuse("The description is required.");
					if (txtDescription.Text.Length > MAX_DESCRIPTION)
						return Refuse("The description has " + MAX_DESCRIPTION + " characters at most.");
					break;
				case 4:
					if (txtPassword.Text.Length > MAX_PASSWORD)
						return Refuse("The password has " + MAX_PASSWORD + " characters at most.");
					break;
				case 5:
					if (nudMaxDownloads.Value < 1 || nudMaxDownloads.Value > 10000)
						return Refuse("Choose from 1 to 10000 downloads.");
					break;
				case 7:
					// When the ticket never expires, the time check is skipped.
					if (!checkBoxNeverExpires.Checked && Expiry().AddHours(1) < DateTime.Now)
						return Refuse("The expiry must be at least one hour from now.");
					break;
				case 9:
					if (txtFirstName.Text.Length > MAX_NAME || txtLastName.Text.Length > MAX_NAME)
						return Refuse("Each name has " + MAX_NAME + " characters at most.");
					break;
			}
			return true;
		}

		private DateTime Expiry()
		{
			if (checkBoxNeverExpires.Checked)
				return DateTime.MaxValue.Date + new TimeSpan(23, 59, 59);
			return dtpExpDate.Value.Date + dtpExpTime.Value.TimeOfDay;
		}

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			if (!StepIsValid())
				return;
			switch (m_step)
			{
				// Step 3 forks. With the default options, Next makes the ticket at once; otherwise
				// it goes to the password step.
				case 3:
					if (rbDefault.Checked)
						MakeTicket();
					else
						ShowStep(4);
					break;
				case 5:
					// There is no step 6, so step 5 leads straight to 7; cmdPrev_Click mirrors
					// this by going from 7 back to 5.
					ShowStep(7);
					break;
				default:
					ShowStep(m_step + 1);
					break;
			}
		}

		private void cmdPrev_Click(object sender, System.EventArgs e)
		{
			ShowStep(m_step == 7 ? 5 : m_step - 1);
		}

		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// Finish is enabled only on step 9, so it validates the names before making the
			// ticket. On done or error, the same button reads Close.
			if (m_step == 11 || m_step == 100)
				this.Close();
			else if (StepIsValid())
				MakeTicket();
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			string help;
			switch (m_step)
			{
				case 0: help = "The wizard zips the files and folders you choose into one archive and makes a ticket, a download link, for it."; break;
				case 1: help = "Add files with Add files... and folders with Add folder...; Remove takes out the selected entry. The size is in kilobytes."; break;
				case 2: help = "The receiver sees this description on the download page. It is required and has 99 characters at most."; break;
				case 3: help = "The default options make a ticket with no password, 5 downloads and an expiry 14 days ahead. The advanced options let you choose each."; break;
				case 4: help = "The receiver must give this password to download; leave it empty for none. A masked password shows as asterisks in the ticket list."; break;
				case 5: help = "After this many completed downloads the ticket closes: from 1 to 10000."; break;
				case 7: help = "The ticket closes at this date and time, at least one hour from now, unless it never expires."; break;
				case 8: help = "None lets anyone with the link download; Sign makes the receiver sign for the files; Pay makes the receiver pay, and sign as well."; break;
				case 9: help = "The name the receiver sees as the sender's: 32 characters at most each."; break;
				case 11: help = "Send opens your mail program with the link in a new mail; you may also drag the ticket picture into a mail or a document."; break;
				default: help = "The ticket could not be made: the message says why. Close the wizard and try again."; break;
			}
			MessageBox.Show(this, help, "Help");
		}

		private void AddEntry(string name, string folder, long sizeKB, string path)
		{
			// Entries are matched by the full path in Tag, so a file or folder added twice appears
			// once. MakeTicket later reads the same Tag as the path to zip.
			foreach (ListViewItem item in lvOpen.Items)
				if ((string) item.Tag == path)
					return;
			ListViewItem entry = new ListViewItem(new string[] { name, folder, sizeKB.ToString() });
			entry.Tag = path;
			lvOpen.Items.Add(entry);
		}

		private void cmdFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Multiselect = true;
			if (m_pref.W_LastPath.Length > 0 && Directory.Exists(m_pref.W_LastPath))
				openFileDialog.InitialDirectory = m_pref.W_LastPath;
			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			foreach (string file in openFileDialog.FileNames)
			{
				FileInfo fileInfo = new FileInfo(file);
				// Integer division truncates the size: 1500 bytes shows as 1 and 1023 bytes as 0.
				AddEntry(fileInfo.Name, fileInfo.DirectoryName, fileInfo.Length / 1024, fileInfo.FullName);
				// After a multiple selection, the remembered folder is that of the last file, and
				// it becomes the dialog's starting folder next time.
				m_pref.W_LastPath = fileInfo.DirectoryName;
			}
		}

		private void CMDDirectorySelect_Click(object sender, System.EventArgs e)
		{
			string folder = new BrowseForFolder().browseDialog("Choose a folder to send");
			if (folder == null || !Directory.Exists(folder))
				return;
			DirectoryInfo dirInfo = new DirectoryInfo(folder);
			// A drive root has no parent, so its folder column is empty.
			AddEntry(dirInfo.Name, dirInfo.Parent == null ? "" : dirInfo.Parent.FullName, BrowseForFolder.Size(folder), dirInfo.FullName);
			m_pref.W_LastPath = dirInfo.FullName;
		}

		private void RemoveFileButtom_Click(object sender, System.EventArgs e)
		{
			// Removal acts only when exactly one entry is selected, matching the rule that enables
			// the button.
			if (lvOpen.SelectedItems.Count == 1)
				lvOpen.Items.Remove(lvOpen.SelectedItems[0]);
		}

		private void lvOpen_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RemoveFileButtom.Enabled = lvOpen.SelectedItems.Count == 1;
		}

		private void txtDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// A printable key is refused once the text, not counting the selected characters that
			// the key would replace, is already at the limit. For example, with 99 characters of
			// which 5 are selected, 94 < 99 and the key is accepted. Control keys such as
			// Backspace always pass.
			if (!Char.IsControl(e.KeyChar) && txtDescription.Text.Length - txtDescription.SelectionLength >= MAX_DESCRIPTION)
				e.Handled = true;
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (m_step == 2)
				cmdNext.Enabled = txtDescription.Text.Trim().Length > 0;
		}

		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsControl(e.KeyChar) && txtPassword.Text.Length - txtPassword.SelectionLength >= MAX_PASSWORD)
				e.Handled = true;
		}

		private void chkPasswordMask_CheckedChanged(object sender, System.EventArgs e)
		{
			// A PasswordChar of '\0' shows the text in plain form.
			txtPassword.PasswordChar = chkPasswordMask.Checked ? '*' : '\0';
		}

		private void nudMaxDownloads_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and control keys are accepted, so a minus sign or decimal separator
			// cannot be typed.
			if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
				e.Handled = true;
		}

		private void nudMaxDownloads_ValueChanged(object sender, System.EventArgs e)
		{
			if (nudMaxDownloads.Value < 1)
				nudMaxDownloads.Value = 1;
		}

		private void nudMaxDownloads_Leave(object sender, System.EventArgs e)
		{
			// Typed text counts once the box is left: out of range it is brought back to 1 to 10000.
			decimal typed;
			// Text that is not a number counts as below 1. For example, "abc" or "0" becomes 1,
			// and "20000" is capped at the box's Maximum.
			if (!Decimal.TryParse(nudMaxDownloads.Text, out typed) || typed < 1)
				typed = 1;
			nudMaxDownloads.Value = Math.Min(typed, nudMaxDownloads.Maximum);
		}

		private void ShowExpiry()
		{
			// The "f" format gives the long date with the short time.
			lbl7d.Text = checkBoxNeverExpires.Checked ? "The ticket never expires." : "The ticket expires on " + Expiry().ToString("f") + ".";
		}

		private void dtpExpDate_ValueChanged(object sender, System.EventArgs e)
		{
			ShowExpiry();
		}

		private void dtpExpTime_ValueChanged(object sender, System.EventArgs e)
		{
			ShowExpiry();
		}

		private void checkBoxNeverExpires_CheckedChanged(object sender, System.EventArgs e)
		{
			dtpExpDate.Enabled = !checkBoxNeverExpires.Checked;
			dtpExpTime.Enabled = !checkBoxNeverExpires.Checked;
			ShowExpiry();
		}

		private void txtFirstName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtFirstName.Text.Length > MAX_NAME)
				e.Cancel = !Refuse("The first name has " + MAX_NAME + " characters at most.");
		}

		private void txtLastName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtLastName.Text.Length > MAX_NAME)
				e.Cancel = !Refuse("The last name has " + MAX_NAME + " characters at most.");
		}

		/// <summary>
		/// Zips the entries into one archive in the file store and makes the ticket for it, with the
		/// options chosen or, on the default path, BririRo's defaults.
		/// </summary>
		private void MakeTicket()
		{
			ShowStep(10);
			pbarWait.Minimum = 0;
			// There is one tick per entry, one after the file record and one after the ticket, so
			// Value ends exactly at Maximum. For example, 3 entries give Maximum 5.
			pbarWait.Maximum = lvOpen.Items.Count + 2;
			pbarWait.Value = 0;
			Application.DoEvents();		// the working step shows before the first file is zipped
			try
			{
				// The name comes from the current tick count. Every entry is zipped into this same
				// path in the file store.
				string zipFile = Path.Combine(m_pref.FileStorageDir, "FT" + DateTime.Now.Ticks + ".zip");
				foreach (ListViewItem item in lvOpen.Items)
				{
					QuickZip.Zip(zipFile, (string) item.Tag);
					Step();
				}
				tblFile zipped = new tblFile(m_strconn, m_inst.ApplicationInstanceID, m_pref.FileStorageDir, zipFile, "ZipFile");
				Step();

				tblBririRo ticket;
				// On the default path the names come from m_pref.FirstName and m_pref.LastName,
				// not from the name boxes. The ticket has 5 downloads, no password and no receiver
				// signing or payment.
				if (rbDefault.Checked)
					ticket = new tblBririRo(m_strconn, m_inst.ApplicationInstanceID, zipped, txtDescription.Text, 5,
						DateTime.Today.AddDays(14) + new TimeSpan(23, 59, 59), "", false, m_pref.FirstName, m_pref.LastName, false, false);
				else
					ticket = new tblBririRo(m_strconn, m_inst.ApplicationInstanceID, zipped, txtDescription.Text,
						(int) nudMaxDownloads.Value, Expiry(), txtPassword.Text, chkPasswordMask.Checked,
						txtFirstName.Text, txtLastName.Text, rbReceiverSig.Checked || rbReceiverPay.Checked, rbReceiverPay.Checked);
				Step();
				m_link = ticket.DownloadLink;
				lbl11b.Text = m_link;
				ShowStep(11);
			}
			catch (Exception ex)
			{
				// An exception from zipping or from either record moves the wizard to the error
				// step. The zip file already written is not removed here.
				ShowError("The ticket could not be made: " + ex.Message);
			}
		}

		private void Step()
		{
			pbarWait.Value++;
			// DoEvents repaints the progress bar between steps of the blocking work.
			Application.DoEvents();
		}

		/// <summary>Opens the mail client on a mail with the link.</summary>
		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				tblLandaVan landaVan = new tblLandaVan(m_strconn, m_inst.ApplicationInstanceID);
				// Subject and body are percent-escaped for the mailto URI, and the link is
				// appended to the body after a space.
				string mailto = "mailto:?subject=" + Uri.EscapeDataString(landaVan.EmailSubject) +
					"&body=" + Uri.EscapeDataString(landaVan.EmailBody + " " + m_link);
				try
				{
					System.Diagnostics.Process.Start(mailto);
				}
				catch (Win32Exception)
				{	// Mono's shell execute finds the desktop's opener but does not run it: run it here
					System.Diagnostics.Process.Start("xdg-open", "\"" + mailto + "\"");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "The mail program could not be opened: " + ex.Message, this.Text);
			}
		}

		/// <summary>Pressing the ticket picture starts a drag of the link.</summary>
		private void pbDnDTicket_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The drag starts only once MakeTicket has set a link.
			if (m_link.Length > 0)
				pbDnDTicket.DoDragDrop(m_link, DragDropEffects.Copy | DragDropEffects.Link);
		}
	}
}
