/*
 * Drives the FrmBririRo ticket wizard through a Person, which presses buttons by caption, types
 * into named controls, reads control properties and waits on conditions, all inside Person.Use.
 * Most tests walk the panels to the final one (panel11), take the link shown in lbl11b, and decode
 * the ticket id from the link's ft= argument to read the stored row. The cases cover the default
 * path that zips the picked files and folder, the advanced options, the Send button's mailto, a
 * second start of the program, and the checks each step makes before letting the user go on.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Common;
using FendaLix.AccessDB;
using FTZipWizard;
using Xunit;

namespace FrontEnd.Tests
{
	public class WizardTests
	{
		private const string NEXT = "Next >";

		/// <summary>Two files and a folder picked on the files step, the wizard on its description step.</summary>
		private static void PickFiles(Person person, LandaVanFolder lv, out string folder)
		{
			// The first Next leaves the opening panel for the files step.
			person.Press(NEXT);
			foreach (string name in new[] { "a.txt", "b.txt" })
			{
				person.Press("Add files...");
				person.ChooseFile("Open", lv.NewFile(name, "text of " + name), "Open");
				// Each add waits until the list has grown to 1 and then 2 items before the next
				// add starts.
				person.WaitFor(() => person.Read("lvOpen", c => ((ListView) c).Items.Count) == (name == "a.txt" ? 1 : 2));
			}
			folder = Path.GetDirectoryName(lv.NewFile("c.txt", "text of c.txt"));
			// A second file is written into c.txt's folder, so the folder adds two entries to the
			// archive.
			File.WriteAllText(Path.Combine(folder, "d.txt"), "text of d.txt");
			person.Press("Add folder...");
			person.ChooseFolder(folder);
			// The whole folder counts as one item in the list.
			person.WaitFor(() => person.Read("lvOpen", c => ((ListView) c).Items.Count) == 3);
			person.Press(NEXT);
			person.WaitFor(() => person.Read("panel2", c => c.Visible));
		}

		/// <summary>The files picked and the description given, the default path makes the ticket: its link.</summary>
		private static string DefaultTicket(Person person, LandaVanFolder lv, string description, out string folder)
		{
			PickFiles(person, lv, out folder);
			person.Type("txtDescription", description);
			person.Press(NEXT);
			// The default choice skips every option step: one more Next makes the ticket and shows
			// panel11.
			person.Check("rbDefault");
			person.Press(NEXT);
			person.WaitFor(() => person.Read("panel11", c => c.Visible));
			return person.Text("lbl11b");
		}

		private static tblBririRo Ticket(LandaVanFolder lv, string link)
		{
			// The text after "ft=" is the ticket's DownloadArg. Its ftid is the ticket id, cast to
			// int for the lookup.
			return lv.Ticket((int) new BririRoKey(link.Substring(link.IndexOf("ft=") + 3)).ftid);
		}

		[Fact]
		public void TheDefaultPathZipsFilesAndFolderIntoOneArchiveWithATicket()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string link = null, folder = null;
				Person.Use(() => new FrmBririRo(lv.Dir), person =>
				{
					link = DefaultTicket(person, lv, "Three things", out folder);
					person.Press("Close");
				});
				tblBririRo ticket = Ticket(lv, link);
				Assert.Equal("Three things", ticket.Description);
				Assert.Equal(5, ticket.MaxDownloads);
				Assert.Equal(DateTime.Today.AddDays(14) + new TimeSpan(23, 59, 59), ticket.ExpiryDateTime);
				Assert.Equal("Sam", ticket.FirstName);
				string archive = lv.FileOf(ticket.File_ID).SavedName;
				Assert.Equal(lv.Store, Path.GetDirectoryName(archive));
				// The archive is the only file in the store.
				Assert.Single(Directory.GetFiles(lv.Store));
				using (ZipArchive zip = ZipFile.OpenRead(archive))
				{
					string name = Path.GetFileName(folder);
					// Files from the folder sit under "<folder name>/", and the loose files sit at
					// the root. Both lists are sorted ordinally because zip entry order is not
					// asserted.
					Assert.Equal(new[] { name + "/c.txt", name + "/d.txt", "a.txt", "b.txt" }.OrderBy(n => n, StringComparer.Ordinal),
						zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
					Assert.Equal("text of d.txt", new StreamReader(zip.GetEntry(name + "/d.txt").Open()).ReadToEnd());
				}
			}
		}

		[Fact]
		public void TheAdvancedPathPutsEachOptionInTheTicket()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string link = null, folder;
				DateTime expiry = DateTime.Today.AddDays(30) + new TimeSpan(18, 30, 0);
				Person.Use(() => new FrmBririRo(lv.Dir), person =>
				{
					PickFiles(person, lv, out folder);
					person.Type("txtDescription", "Chosen options");
					person.Press(NEXT);
					person.Check("rbAdvanced");
					person.Press(NEXT);
					person.Type("txtPassword", "secret");
					person.Check("chkPasswordMask");
					person.Press(NEXT);
					// The value is set on the control directly, not typed.
					person.OnWindow(() => person.Read("nudMaxDownloads", c => ((NumericUpDown) c).Value = 7));
					person.Press(NEXT);
					// The date picker supplies the day and the time picker the time. The ticket's
					// expiry must combine them: 30 days ahead at 18:30.
					person.OnWindow(() => person.Read("dtpExpDate", c => ((DateTimePicker) c).Value = expiry.Date));
					person.OnWindow(() => person.Read("dtpExpTime", c => ((DateTimePicker) c).Value = expiry));
					person.Press(NEXT);
					// Making the receiver pay sets both the pay and sign flags on the ticket.
					person.Check("rbReceiverPay");
					person.Press(NEXT);
					person.Type("txtFirstName", "Ann");
					person.Type("txtLastName", "Receiver");
					person.Press("Finish");
					person.WaitFor(() => person.Read("panel11", c => c.Visible));
					link = person.Text("lbl11b");
					person.Press("Close");
				});
				tblBririRo ticket = Ticket(lv, link);
				Assert.Equal("secret", ticket.DownloadPassword);
				Assert.True(ticket.PasswordMask);
				Assert.Equal(7, ticket.MaxDownloads);
				Assert.Equal(expiry, ticket.ExpiryDateTime);
				Assert.True(ticket.FTHolderPay);
				Assert.True(ticket.FTHolderSign);
				Assert.Equal("Ann", ticket.FirstName);
				Assert.Equal("Receiver", ticket.LastName);
			}
		}

		[Fact]
		public void SendOpensTheMailClientOnTheSubjectBodyAndLink()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string log = Path.GetTempFileName(), link = null, folder;
				Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
				// Both variables are set before the wizard starts. The program in the stubs
				// folder, which comes first on PATH, must write the address it was asked to open
				// into the log file.
				Environment.SetEnvironmentVariable("PATH", Path.Combine(LandaVanFolder.Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
				Person.Use(() => new FrmBririRo(lv.Dir), person =>
				{
					link = DefaultTicket(person, lv, "Mailed", out folder);
					person.Press("Send");
					// The test waits until the log has content before closing.
					person.WaitFor(() => new FileInfo(log).Length > 0);
					person.Press("Close");
				});
				// The logged address is unescaped before being compared with the expected subject,
				// body and link.
				string mailto = Uri.UnescapeDataString(File.ReadAllText(log).Trim());
				Assert.Equal("mailto:?subject=A file for you&body=Download it here: " + link, mailto);
			}
		}

		[Fact]
		public void ASecondStartEndsAtOnceWhileTheFirstRuns()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string exe = Path.Combine(LandaVanFolder.Root, "bin", "FTZipWizard.exe");
				string args = "\"" + exe + "\" \"" + lv.Dir + "\"";
				using (System.Diagnostics.Process first = System.Diagnostics.Process.Start("mono", args))
				{
					System.Diagnostics.Process second = null;
					try
					{
						// Three seconds without the first process exiting means it is still
						// showing its window.
						Assert.False(first.WaitForExit(3000));	// the first runs its window
						second = System.Diagnostics.Process.Start("mono", args);
						// The second process must end within 15 seconds while the first is still
						// running.
						Assert.True(second.WaitForExit(15000));
						Assert.False(first.HasExited);
					}
					finally
					{
						// Any process still running is killed, so a failed assert does not leave a
						// window open.
						foreach (System.Diagnostics.Process wizard in new[] { first, second })
							if (wizard != null && !wizard.HasExited)
								wizard.Kill();
					}
				}
			}
		}

		[Fact]
		public void TheStepsRefuseWhatTicketsDoNotTake()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string link = null;
				Person.Use(() => new FrmBririRo(lv.Dir), person =>
				{
					person.Press(NEXT);
					// The second Next with no files shows a "Ticket Wizard" message box, and after
					// OK the files panel stays open.
					person.Press(NEXT);
					person.Press("OK", "Ticket Wizard");
					Assert.True(person.Read("panel1", c => c.Visible));

					person.Press("Add files...");
					person.ChooseFile("Open", lv.NewFile("only.txt", "x"), "Open");
					person.WaitFor(() => person.Read("lvOpen", c => ((ListView) c).Items.Count) == 1);
					person.Press(NEXT);
					person.WaitFor(() => person.Read("panel2", c => c.Visible));
					// Next stays disabled while the description is empty. 100 characters are
					// refused and 99 are accepted.
					Assert.False(person.Read("cmdNext", c => c.Enabled));
					person.Type("txtDescription", new string('d', 100));
					person.Press(NEXT);
					person.Press("OK", "Ticket Wizard");
					Assert.True(person.Read("panel2", c => c.Visible));
					person.Type("txtDescription", new string('d', 99));
					person.Press(NEXT);
					person.Check("rbAdvanced");
					person.Press(NEXT);
					person.Press(NEXT);
					person.Read("nudMaxDownloads", c => ((NumericUpDown) c).Value = 0);
					// Setting 0 leaves the count at 1, which the ticket then stores.
					Assert.Equal(1, person.Read("nudMaxDownloads", c => ((NumericUpDown) c).Value));
					person.Press(NEXT);
					person.Check("checkBoxNeverExpires");
					// Never expires disables the date picker, and the ticket stores 9999-12-31
					// 23:59:59 as its expiry.
					Assert.False(person.Read("dtpExpDate", c => c.Enabled));
					person.Press(NEXT);
					person.Press(NEXT);
					person.Type("txtFirstName", new string('n', 40));
					person.Press("Finish");
					person.Press("OK", "Ticket Wizard");
					// A 40-character first name is refused and the name panel stays open. 32
					// characters are accepted.
					Assert.True(person.Read("panel9", c => c.Visible));
					person.Type("txtFirstName", new string('n', 32));
					person.Press("Finish");
					person.WaitFor(() => person.Read("panel11", c => c.Visible));
					link = person.Text("lbl11b");
					person.Press("Close");
				});
				tblBririRo ticket = Ticket(lv, link);
				Assert.Equal(1, ticket.MaxDownloads);
				Assert.Equal(new DateTime(9999, 12, 31, 23, 59, 59), ticket.ExpiryDateTime);
				Assert.Equal(new string('n', 32), ticket.FirstName);
			}
		}
	}
}
