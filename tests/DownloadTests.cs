/*
 * Drives downloads end to end, each test against its own LandaVanServiceHost and tickets.
 * StartAutoTransferTests run StartAutoTransfer.exe on a ticket link and check its exit code, the
 * written file and the ticket's counters. AdvancedDownloadWindowTests fetch the file header
 * through AdvancedDownloaderProxy, open a SaveForm under a Person script, and check the saved
 * bytes and the tblDownload state.
 */
using System;
using System.IO;
using AutoTransfer;
using Common;
using FendaLix.AccessDB;
using Xunit;

namespace FrontEnd.Tests
{
	public class StartAutoTransferTests
	{
		private static string NewFolder(LandaVanServiceHost host)
		{
			// The folder must exist beforehand, since the tool exits with 31 for a missing
			// destination.
			string dir = Path.Combine(host.Folder.Dir, "downloads");
			Directory.CreateDirectory(dir);
			return dir;
		}

		private static int Start(params string[] args)
		{
			// Only the exit code, Item1, is used here; LandaVanServiceHost.Ticket reads the
			// printed output from Item2.
			return LandaVanFolder.Program("StartAutoTransfer.exe", args).Item1;
		}

		[Fact]
		public void DownloadsAByteIdenticalCopyAndCountsTheDownload()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				int id = host.Ticket("data.bin", 300000, out link);
				string dest = NewFolder(host);
				Assert.Equal(0, Start("-c", link, dest));
				Assert.Equal(host.Original(id), File.ReadAllBytes(Path.Combine(dest, "data.bin")));
				tblBririRo ticket = host.Folder.Ticket(id);
				// One run must count exactly one started and one completed download on the ticket
				// record.
				Assert.Equal(1, ticket.DownloadsStarted);
				Assert.Equal(1, ticket.DownloadsCompleted);
			}
		}

		[Fact]
		public void OptionsRenameOverwriteAndGiveThePasswordOfAProtectedTicket()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				int id = host.Ticket("locked.bin", 5000, out link, "pw123", "5", "false", "12/31/2030 10:00:00", "none", "A", "B");
				string dest = NewFolder(host);
				// Options work as separate arguments ("-p", "pw123") or glued to their letter
				// ("-ppw123"). The second run also passes -o because renamed.bin now exists, and
				// the "old" text must be overwritten.
				Assert.Equal(0, Start("-c", "-p", "pw123", "-f", "renamed.bin", link, dest));
				Assert.Equal(host.Original(id), File.ReadAllBytes(Path.Combine(dest, "renamed.bin")));
				File.WriteAllText(Path.Combine(dest, "renamed.bin"), "old");
				Assert.Equal(0, Start("-c", "-o", "-ppw123", "-frenamed.bin", link, dest));
				Assert.Equal(host.Original(id), File.ReadAllBytes(Path.Combine(dest, "renamed.bin")));
			}
		}

		[Fact]
		public void ExitCodesForAMissingFolderAnExistingFileAndEachTicketError()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link, locked, expired;
				host.Ticket("here.bin", 100, out link);
				host.Ticket("locked.bin", 100, out locked, "pw123", "5", "false", "12/31/2030 10:00:00", "none", "A", "B");
				int expiredId = host.Ticket("old.bin", 100, out expired);
				host.Folder.Ticket(expiredId).ExpiryDateTime = DateTime.Now.AddDays(-1);
				// Keeps the link through "ft=" and puts in the key for IDs 1001 and 12345, which
				// the test expects the issuer to report as FT_MISSING.
				string unknown = link.Substring(0, link.IndexOf("ft=") + 3) + new BririRoKey(1001, 12345).KeyString;
				string dest = NewFolder(host);
				File.WriteAllText(Path.Combine(dest, "here.bin"), "already here");

				// A missing destination gives 31, and an existing file without -o gives 30,
				// leaving that file untouched.
				Assert.Equal(31, Start("-c", link, Path.Combine(dest, "missing")));
				Assert.Equal(30, Start("-c", link, dest));
				Assert.Equal("already here", File.ReadAllText(Path.Combine(dest, "here.bin")));
				Assert.Equal((int) TransferError.FT_EXPIRED, Start("-c", expired, dest));
				Assert.Equal((int) TransferError.FT_MISSING, Start("-c", unknown, dest));
				Assert.Equal((int) TransferError.FT_BAD_PW, Start("-c", "-p", "wrong", locked, dest));
				Assert.False(File.Exists(Path.Combine(dest, "locked.bin")));

				// A link that is no ticket link is bad input; an issuer that does not answer is offline.
				Assert.Equal((int) TransferError.BAD_ARGS, Start("-c", link.Replace("d.aspx", "x.aspx"), dest));
				// Nothing is expected to answer on loopback port 9, so the failed request must map
				// to ISSUER_OFFLINE.
				Assert.Equal((int) TransferError.ISSUER_OFFLINE, Start("-c", "http://127.0.0.1:9/FC/D/d.aspx?ft=abc", dest));
			}
		}
	}

	public class AdvancedDownloadWindowTests
	{
		/// <summary>
		/// An 8 MiB file is large enough to pause and resume mid-transfer; BLOCK sizes the partial
		/// files in the continue tests, where 5 * BLOCK is 327680 bytes.
		/// </summary>
		private const int SIZE = 8 * 1024 * 1024;
		private const int BLOCK = 64 * 1024;

		private static DownloadPage.FileHeader Header(LandaVanServiceHost host, string link)
		{
			// SetProxyURL is static, so it is pointed at this host before each header request; the
			// ticket key is the text after "ft=".
			AdvancedDownloaderProxy.SetProxyURL(host.Url);
			return new AdvancedDownloaderProxy().ReceiveFileHeader(link.Substring(link.IndexOf("ft=") + 3), -1, null, true,
				new DownloadPage.ReceiverSignature());
		}

		private static string Download(LandaVanServiceHost host, int id)
		{
			// Reads the state of the numbered download record under the "Tests" application
			// instance, such as "Cancelled" or "Completed".
			using (tblApplInstance inst = new tblApplInstance(host.Folder.Conn, "Tests"))
				return new tblDownload(host.Folder.Conn, inst.ApplicationInstanceID, id).DownloadState_ID;
		}

		[Fact]
		public void StartSavesWherePickedAndPausesResumesAndCancels()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				host.Ticket("video.bin", SIZE, out link);
				DownloadPage.FileHeader header = Header(host, link);
				string saved = Path.Combine(host.Folder.Dir, "saved.bin");

				// With false the form asks where to save, through a Save dialog; the continue
				// tests pass true and answer an Open dialog with the partial file.
				Person.Use(() => new SaveForm(host.Url + "?" + link, header, false), person =>
				{
					person.ChooseFile("Save", saved, "Save");
					person.WaitFor(() => File.Exists(saved) && new FileInfo(saved).Length > 0);
					person.Press("Pause");
					person.WaitFor(() => person.Text("saveButton") == "Resume");
					// Half a second lets writes already in flight land; after that, one more
					// second must add no bytes, and the file must still be short of SIZE.
					System.Threading.Thread.Sleep(500);
					long paused = new FileInfo(saved).Length;
					System.Threading.Thread.Sleep(1000);
					Assert.Equal(paused, new FileInfo(saved).Length);
					Assert.True(paused < SIZE);

					person.Press("Resume");
					person.WaitFor(() => new FileInfo(saved).Length > paused);
					person.Press("Cancel");
					person.Press("Yes", "Confirm");
					person.WaitFor(() => person.Closed);
				});
				// The window is closed by now, so a fresh Person polls until the download record
				// reaches "Cancelled".
				new Person().WaitFor(() => Download(host, 1) == "Cancelled");
				Assert.True(new FileInfo(saved).Length < SIZE);
			}
		}

		[Fact]
		public void ContinueAppendsTheRestOfAPartlyDownloadedFile()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				int id = host.Ticket("video.bin", SIZE, out link);
				byte[] original = host.Original(id);
				string partial = Path.Combine(host.Folder.Dir, "partial.bin");
				// The first five blocks of the original stand as the partial file; the form must
				// append the rest so the result equals the original.
				using (FileStream stream = File.Create(partial))
					stream.Write(original, 0, 5 * BLOCK);

				Person.Use(() => new SaveForm(host.Url + "?" + link, Header(host, link), true), person =>
				{
					person.ChooseFile("Open", partial, "Open");
					person.WaitFor(() => person.Text("statusLabel") == "Download Completed");
					person.Press("Close");
				});
				Assert.Equal(original, File.ReadAllBytes(partial));
				Assert.Equal("Completed", Download(host, 1));
			}
		}

		[Fact]
		public void ContinueRefusesAFileWhoseLastBlockDoesNotMatch()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				host.Ticket("video.bin", SIZE, out link);
				string other = Path.Combine(host.Folder.Dir, "other.bin");
				// Five blocks of zeros have the right length but not the ticket's data, so the
				// form must refuse and leave the file at 5 * BLOCK.
				File.WriteAllBytes(other, new byte[5 * BLOCK]);

				Person.Use(() => new SaveForm(host.Url + "?" + link, Header(host, link), true), person =>
				{
					person.ChooseFile("Open", other, "Open");
					person.Press("OK", "");
					person.WaitFor(() => person.Text("statusLabel") == "Files do not match.");
					person.Press("Close");
				});
				Assert.Equal(5 * BLOCK, new FileInfo(other).Length);
			}
		}

		[Fact]
		public void StartTakesThePasswordTypedIntoTheWindow()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				int id = host.Ticket("locked.bin", 3000, out link, "pw123", "5", "false", "12/31/2030 10:00:00", "none", "A", "B");
				string saved = Path.Combine(host.Folder.Dir, "locked.bin");

				Person.Use(() => new SaveForm(host.Url + "?" + link, Header(host, link), false), person =>
				{
					// The form starts at once, with no password yet: refused.
					person.Press("OK", "Unable to download");
					// One refused attempt without a password comes before the typed one, so the
					// ticket ends with InvalidPwdCount 1.
					person.Type("passwordTextBox", "pw123");
					person.Press("Start");
					person.ChooseFile("Save", saved, "Save");
					person.WaitFor(() => person.Text("statusLabel") == "Download Completed");
					person.Press("Close");
				});
				Assert.Equal(host.Original(id), File.ReadAllBytes(saved));
				Assert.Equal(1, host.Folder.Ticket(id).InvalidPwdCount);
			}
		}

		[Fact]
		public void TheLinkCarriesTheTicketAndTheReceiver()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				string link;
				int id = host.Ticket("data.bin", 3000, out link);
				string dest = Path.Combine(host.Folder.Dir, "in");
				Directory.CreateDirectory(dest);

				// The link carries "?ann@localhost?42" after the ticket, and a destination folder
				// is given, so the form downloads and closes with no script; 42 must end up as
				// TicketHolder_ID.
				Person.Use(() => new SaveForm(host.Url + "?" + link + "?ann@localhost?42", Header(host, link), false,
					dest, "", "", true, false), person => person.WaitFor(() => person.Closed));
				Assert.Equal(host.Original(id), File.ReadAllBytes(Path.Combine(dest, "data.bin")));
				using (tblApplInstance inst = new tblApplInstance(host.Folder.Conn, "Tests"))
					Assert.Equal(42, new tblDownload(host.Folder.Conn, inst.ApplicationInstanceID, 1).TicketHolder_ID);
			}
		}
	}
}
