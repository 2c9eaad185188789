/*
 * Tests three command-line and library paths: the MakeFT program, the TicketAdmin program, and the
 * BririRo, tblFile, tblBririRo and tblDownload classes called directly. Each test opens a
 * LandaVanFolder in a using block, makes input files with NewFile, and reads the resulting rows
 * back with Ticket and FileOf, which throw ApplicationException once a row is gone. The program
 * runs return a pair: Item1 is checked as the exit code (0 on success, 3 on bad input) and Item2
 * as the printed text. The mail test also starts an SmtpServer and reads back what it printed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BririRoSDK;
using Common;
using FendaLix.AccessDB;
using Xunit;

namespace FrontEnd.Tests
{
	public class MakeFTTests
	{
		private static int TicketId(Tuple<int, string> run, out string link)
		{
			Assert.Equal(0, run.Item1);
			// The optional \r is needed because in Multiline mode $ matches only before \n, so a
			// CRLF line would otherwise end in \r and fail to match.
			Match m = Regex.Match(run.Item2, @"^(\d+) (http\S+)\r?$", RegexOptions.Multiline);
			Assert.True(m.Success, run.Item2);
			link = m.Groups[2].Value;
			return int.Parse(m.Groups[1].Value);
		}

		[Fact]
		public void BasicMakesATicketWithTheDefaultsAndCopiesTheFileIntoTheStore()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string file = lv.NewFile("report.txt", "quarterly numbers");
				string link;
				int id = TicketId(LandaVanFolder.Program("MakeFT.exe", lv.Dir, file, "Quarterly report"), out link);

				tblBririRo ticket = lv.Ticket(id);
				Assert.Equal("Quarterly report", ticket.Description);
				Assert.Equal(5, ticket.MaxDownloads);
				Assert.Equal("", ticket.DownloadPassword);
				// Without -a the expiry is the last second of the day fourteen days ahead; a run
				// on the 1st gives the 15th at 23:59:59.
				Assert.Equal(DateTime.Today.AddDays(14) + new TimeSpan(23, 59, 59), ticket.ExpiryDateTime);
				Assert.Equal("Sam", ticket.FirstName);
				Assert.Equal("Sender", ticket.LastName);
				// The non-short-circuit | evaluates both flags, so the assert fails if either one
				// is set.
				Assert.False(ticket.FTHolderSign | ticket.FTHolderPay);
				Assert.Equal("READY", ticket.BririRoState_ID);

				// The link is the courier server, the ticket holder script and the key of issuer and ticket.
				Assert.Equal(link, ticket.DownloadLink);
				Assert.Equal("http://127.0.0.1:8080/FC/D/d.aspx?ft=" + ticket.DownloadArg, link);
				// The key decoded from DownloadArg carries 1001 as fcid and the new ticket's id as
				// ftid.
				BririRoKey key = new BririRoKey(ticket.DownloadArg);
				Assert.Equal(1001UL, key.fcid);
				Assert.Equal((ulong) id, key.ftid);

				tblFile stored = lv.FileOf(ticket.File_ID);
				Assert.Equal("File", stored.FileType);
				Assert.Equal(file, stored.OriginalName);
				// xUnit's StartsWith takes the expected prefix first, so this checks that the
				// saved path lies inside the store, meaning the file was copied there.
				Assert.StartsWith(lv.Store, stored.SavedName);
				Assert.Equal("quarterly numbers", File.ReadAllText(stored.SavedName));
				// The stored copy must carry the read-only attribute.
				Assert.True((File.GetAttributes(stored.SavedName) & FileAttributes.ReadOnly) != 0);

				// A folder with a hyphen in its path is a folder, not an option.
				string hyphened = Path.Combine(Path.GetTempPath(), "land-" + Guid.NewGuid().ToString("N"));
				// A symbolic link whose name contains a hyphen points at the same folder. It is
				// passed with a trailing "/" and must still be read as the folder argument, not as
				// an option.
				LandaVanFolder.Run("ln", "-s", lv.Dir, hyphened);
				try
				{
					TicketId(LandaVanFolder.Program("MakeFT.exe", hyphened + "/", file, "Hyphened"), out link);
				}
				finally
				{
					// The link is removed in finally, so a failed run does not leave it in the
					// temp folder.
					File.Delete(hyphened);
				}
			}
		}

		[Fact]
		public void AdvancedStoresEachOptionAndALiveFileStaysWhereItIs()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string file = lv.NewFile("live.txt", "live data");
				string link;
				// The argument order after -a is: folder, file, description, password, max
				// downloads, a true/false flag, expiry, receiver mode, first name and last name.
				int id = TicketId(LandaVanFolder.Program("MakeFT.exe", "-a", lv.Dir, file, "Live one", "secret", "7", "true",
					"12/31/2030 18:30:00", "pay", "Ann", "Receiver"), out link);

				tblBririRo ticket = lv.Ticket(id);
				Assert.Equal("secret", ticket.DownloadPassword);
				Assert.Equal(7, ticket.MaxDownloads);
				Assert.Equal(new DateTime(2030, 12, 31, 18, 30, 0), ticket.ExpiryDateTime);
				// With receiver mode "pay", both the pay flag and the sign flag end up set.
				Assert.True(ticket.FTHolderPay);
				Assert.True(ticket.FTHolderSign);
				Assert.Equal("Ann", ticket.FirstName);
				Assert.Equal("Receiver", ticket.LastName);

				tblFile live = lv.FileOf(ticket.File_ID);
				// A Live file is not copied: its record keeps the sender's own path as SavedName.
				Assert.Equal("Live", live.FileType);
				Assert.Equal(file, live.SavedName);
			}
		}

		[Fact]
		public void EmailSendsOneMailPerRecipientWithTheLinkAfterTheBody()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			using (SmtpServer smtp = new SmtpServer())
			{
				string file = lv.NewFile("mail.txt", "mailed");
				string link;
				// The argument order after -e is: folder, file, description, subject, body and
				// then three addresses. The test waits for two mails and checks To lines only for
				// the last two addresses.
				TicketId(LandaVanFolder.Program("MakeFT.exe", "-e", lv.Dir, file, "Mailed", "Your file", "Here it is:",
					"sam@localhost", "ann@localhost", "bob@localhost"), out link);

				// Mails(2) polls for up to about ten seconds until the printed text splits on "END
				// MESSAGE" into more than two parts, meaning at least two complete mails.
				string mails = smtp.Mails(2);
				Assert.Contains("To: <ann@localhost>", mails);
				Assert.Contains("To: <bob@localhost>", mails);
				Assert.Contains("Subject: Your file", mails);
				// Regex.Escape keeps the link's "." and "?" literal. Exactly two matches means the
				// body is followed by a space and the link once in each mail.
				Assert.Equal(2, Regex.Matches(mails, Regex.Escape("Here it is: " + link)).Count);
			}
		}

		[Fact]
		public void BadInputGivesItsMessageAndExitCode3()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string file = lv.NewFile("bad.txt", "x");
				// The cases are, in order: a file that was never created, a description of only
				// spaces, a 100-character description, an expiry that does not parse, and a
				// receiver mode outside the accepted words.
				string[][] cases =
				{
					new[] { lv.Dir, file + ".missing", "Missing file" },
					new[] { lv.Dir, file, "   " },
					new[] { lv.Dir, file, new string('d', 100) },
					new[] { "-a", lv.Dir, file, "Bad expiry", "", "3", "false", "not a date", "none", "", "" },
					new[] { "-a", lv.Dir, file, "Bad auth", "", "3", "false", "12/31/2030 10:00:00", "maybe", "", "" },
				};
				foreach (string[] args in cases)
				{
					Tuple<int, string> run = LandaVanFolder.Program("MakeFT.exe", args);
					Assert.Equal(3, run.Item1);
					// Each refusal must exit with 3 and print a message that starts with the
					// program's name.
					Assert.Contains("MakeFT: ", run.Item2);
				}

				// Options short of their values give the usage, and no ticket is made.
				string[][] shortOfValues =
				{
					new[] { "-a", lv.Dir, file, "No options" },
					new[] { "-e", lv.Dir, file, "No mail", "Subject" },
				};
				// Here -a gets only three values and -e gets only a subject, so both runs stop at
				// the usage text with exit code 3.
				foreach (string[] args in shortOfValues)
				{
					Tuple<int, string> run = LandaVanFolder.Program("MakeFT.exe", args);
					Assert.Equal(3, run.Item1);
					Assert.Contains("Usage: MakeFT.exe", run.Item2);
				}
				// The folder still holds no ticket rows, so none of the seven refused runs,
				// including the first loop's, wrote one.
				Assert.Empty(BririRo.DisplayBririRos(lv.Dir).Tables[0].Rows);
			}
		}
	}

	public class TicketAdminTests
	{
		/// <summary>
		/// Builds a ticket through the library without running a program. It expires in three days,
		/// allows four downloads, and its file is named after the description with the description
		/// as its text. The two flags after live switch sign on and pay off, which Show reports as
		/// "Receiver: sign".
		/// </summary>
		private static BririRo Ticket(LandaVanFolder lv, string description, string password = "", bool masked = false,
			bool live = false)
		{
			return new BririRo(lv.Dir, description, lv.NewFile(description + ".txt", description), password, masked,
				DateTime.Now.AddDays(3), 4, live, true, false, "Ann", "Receiver");
		}

		/// <summary>
		/// Prepends the folder to the arguments and requires exit code 0, using the output as the
		/// failure message. It returns the printed text.
		/// </summary>
		private static string Admin(LandaVanFolder lv, params string[] args)
		{
			Tuple<int, string> run = LandaVanFolder.Program("TicketAdmin.exe", new[] { lv.Dir }.Concat(args).ToArray());
			Assert.True(run.Item1 == 0, run.Item2);
			return run.Item2;
		}

		[Fact]
		public void ListPrintsEachTicketAndMasksAMaskedPassword()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo masked = Ticket(lv, "Masked", "secret", true);
				BririRo plain = Ticket(lv, "Plain", "open");
				string list = Admin(lv, "list");
				// Each listed row begins "id | description | file name | ". A masked password
				// appears only as asterisks, never as its text, while a plain one is printed as
				// is.
				Assert.Contains(masked.BririRoID + " | Masked | Masked.txt | ", list);
				Assert.Contains("| ****** |", list);
				Assert.DoesNotContain("secret", list);
				Assert.Contains(plain.BririRoID + " | Plain | Plain.txt | ", list);
				Assert.Contains("| open |", list);
			}
		}

		[Fact]
		public void ShowPrintsTheTicketsProperties()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo ticket = Ticket(lv, "Shown");
				string shown = Admin(lv, "show", ticket.BririRoID.ToString());
				Assert.Contains("Description: Shown", shown);
				Assert.Contains("URL: " + ticket.BririRoURL, shown);
				Assert.Contains("Receiver: sign", shown);
				Assert.Contains("Name: Ann Receiver", shown);
				Assert.Contains("State: READY", shown);
				// The File line shows the OriginalName from the ticket's file record.
				Assert.Contains("File: " + lv.FileOf(lv.Ticket(ticket.BririRoID).File_ID).OriginalName, shown);
			}
		}

		[Fact]
		public void DeleteRemovesTheTicketItsFileRecordAndStoredFileButNotALiveOriginal()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo ticket = Ticket(lv, "Deleted");
				tblBririRo row = lv.Ticket(ticket.BririRoID);
				string saved = lv.FileOf(row.File_ID).SavedName;
				Admin(lv, "delete", ticket.BririRoID.ToString());
				Assert.Throws<ApplicationException>(() => lv.Ticket(ticket.BririRoID));
				Assert.Throws<ApplicationException>(() => lv.FileOf(row.File_ID));
				// Deleting a copied file's ticket removes the ticket row, the file row and the
				// stored copy.
				Assert.False(File.Exists(saved));

				// A Live ticket's file is the sender's own: only its records go.
				BririRo live = Ticket(lv, "Live", live: true);
				tblBririRo liveRow = lv.Ticket(live.BririRoID);
				string original = lv.FileOf(liveRow.File_ID).SavedName;
				Admin(lv, "delete", live.BririRoID.ToString());
				Assert.Throws<ApplicationException>(() => lv.FileOf(liveRow.File_ID));
				// The file row of the Live ticket is gone, but the sender's file on disk remains.
				Assert.True(File.Exists(original));
			}
		}

		[Fact]
		public void DeleteLinkRemovesTheTicketOfThatLink()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo gone = Ticket(lv, "Gone");
				BririRo kept = Ticket(lv, "Kept");
				// delete-link finds the ticket by its URL rather than its id, and the other ticket
				// is left alone.
				Admin(lv, "delete-link", gone.BririRoURL);
				Assert.Throws<ApplicationException>(() => lv.Ticket(gone.BririRoID));
				Assert.Equal("Kept", lv.Ticket(kept.BririRoID).Description);
			}
		}

		[Fact]
		public void RefreshExpiresAPastTicketAndMarksAUsedUpOneMaxsent()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo ready = Ticket(lv, "Ready");
				tblBririRo expired = lv.Ticket(Ticket(lv, "Expired").BririRoID);
				tblBririRo usedUp = lv.Ticket(Ticket(lv, "UsedUp").BririRoID);
				// Refresh only sees these values if the setters store them, which the later state
				// checks depend on.
				expired.ExpiryDateTime = DateTime.Now.AddMinutes(-5);
				usedUp.DownloadsCompleted = usedUp.MaxDownloads;

				// All three tickets are counted: one is still ready and two have just changed
				// state.
				Assert.Contains("Active or recently changed: 3", Admin(lv, "refresh"));
				Assert.Equal("READY", lv.Ticket(ready.BririRoID).BririRoState_ID);
				Assert.Equal("EXPIRED", lv.Ticket(expired.BririRo_ID).BririRoState_ID);
				Assert.Equal("MAXSENT", lv.Ticket(usedUp.BririRo_ID).BririRoState_ID);
			}
		}

		[Fact]
		public void ArchiveWritesInactiveTicketsToTheCsvAndDeletesThem()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo ready = Ticket(lv, "Ready");
				tblBririRo done = lv.Ticket(Ticket(lv, "Done").BririRoID);
				string saved = lv.FileOf(done.File_ID).SavedName;
				// Setting the state to MAXSENT makes Done inactive, so archive takes it while
				// Ready stays.
				done.BririRoState_ID = "MAXSENT";

				// lv.Dir already ends in a separator, so the path is simply appended.
				string csv = lv.Dir + "archive.csv";
				Admin(lv, "archive", csv);
				string[] lines = File.ReadAllLines(csv);
				Assert.Single(lines);
				Assert.StartsWith(done.BririRo_ID + ",Done,Done.txt,", lines[0]);
				// A CSV row starts with id, description and file name, and ends with first name,
				// last name, link and the state written out in words.
				Assert.EndsWith(",Ann,Receiver," + done.DownloadLink + ",Maximum downloads sent", lines[0]);
				Assert.Throws<ApplicationException>(() => lv.Ticket(done.BririRo_ID));
				Assert.False(File.Exists(saved));
				Assert.Equal("READY", lv.Ticket(ready.BririRoID).BririRoState_ID);
			}
		}

		[Fact]
		public void BalancePrintsTheCustomerAndAccountBalance()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
				Assert.Contains("C1001 25", Admin(lv, "balance"));
		}
	}

	public class TicketRuleTests
	{
		[Fact]
		public void BririRoChecksItsArguments()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				string file = lv.NewFile("args.txt", "x");
				DateTime later = DateTime.Now.AddDays(1);
				// The refused bounds are: a null, blank or 100-character description; a file or
				// folder that does not exist; a 51-character password; an expiry two hours in the
				// past; 0 or 10001 downloads; and a 33-character first or last name.
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, null, file));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, " ", file));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, new string('d', 100), file));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file + ".missing"));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir + "nowhere/", "d", file));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, new string('p', 51), false, later, 5, false, false, false, "", ""));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, "", false, DateTime.Now.AddHours(-2), 5, false, false, false, "", ""));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, "", false, later, 0, false, false, false, "", ""));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, "", false, later, 10001, false, false, false, "", ""));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, "", false, later, 5, false, false, false, new string('n', 33), ""));
				Assert.Throws<ArgumentException>(() => new BririRo(lv.Dir, "d", file, "", false, later, 5, false, false, false, "", new string('n', 33)));

				// A paying receiver signs as well.
				BririRo pays = new BririRo(lv.Dir, "d", file, "", false, later, 10000, false, false, true, new string('n', 32), "");
				Assert.Equal("pay", pays.Receiver);

				// The folder is found without its trailing separator too.
				Assert.Equal("d", new BririRo(lv.Dir.TrimEnd('/'), "d", file).Description);
			}
		}

		[Fact]
		public void AZipFileIsRecordedWhereItIsAndAnUnknownTypeIsRefused()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			using (tblApplInstance inst = new tblApplInstance(lv.Conn, "Tests"))
			{
				string zip = lv.NewFile("files.zip", "zip");
				// A ZipFile is recorded with type "File" at its own path, and nothing is copied,
				// so the store stays empty.
				tblFile zipped = new tblFile(lv.Conn, inst.ApplicationInstanceID, lv.Store, zip, "ZipFile");
				Assert.Equal(zip, zipped.SavedName);
				Assert.Equal("File", zipped.FileType);
				Assert.Empty(Directory.GetFiles(lv.Store));
				// An unknown type gives ArgumentException, and a source file that does not exist
				// gives FileNotFoundException.
				Assert.Throws<ArgumentException>(() => new tblFile(lv.Conn, inst.ApplicationInstanceID, lv.Store, zip, "Other"));
				Assert.Throws<FileNotFoundException>(() => new tblFile(lv.Conn, inst.ApplicationInstanceID, lv.Store, zip + ".missing", "File"));

				// When the record cannot be added the zip, which is not a copy of ours, stays.
				LandaVanFolder.Run("sqlite3", lv.Dir + "CFC.mdb", "DROP TABLE tblFile");
				Assert.Throws<ApplicationException>(() => new tblFile(lv.Conn, inst.ApplicationInstanceID, lv.Store, zip, "ZipFile"));
				Assert.True(File.Exists(zip));
			}
		}

		[Fact]
		public void FilesStoredInOneBreathGetTheirOwnNamesAndDeleteFileKeepsALiveOriginal()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			using (tblApplInstance inst = new tblApplInstance(lv.Conn, "Tests"))
			{
				int id = inst.ApplicationInstanceID;
				// Four files with the same name are stored back to back, and each must still get
				// its own saved name in the store.
				tblFile[] stored = Enumerable.Range(0, 4)
					.Select(i => new tblFile(lv.Conn, id, lv.Store, lv.NewFile("quick.txt", "quick " + i), "File")).ToArray();
				Assert.Equal(4, stored.Select(f => f.SavedName).Distinct().Count());

				string original = lv.NewFile("live.txt", "live");
				tblFile live = new tblFile(lv.Conn, id, lv.Store, original, "Live");
				// DeleteFile on a Live record removes only the row. On a copied record it also
				// removes the stored file.
				tblFile.DeleteFile(lv.Conn, id, live.File_ID);
				Assert.Throws<ApplicationException>(() => lv.FileOf(live.File_ID));
				Assert.True(File.Exists(original));

				tblFile.DeleteFile(lv.Conn, id, stored[0].File_ID);
				Assert.False(File.Exists(stored[0].SavedName));
			}
		}

		[Fact]
		public void EachDownloadRecordKeepsItsOwnIdWhenMadeInTheSameSecond()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			using (tblApplInstance inst = new tblApplInstance(lv.Conn, "Tests"))
			{
				int id = inst.ApplicationInstanceID;
				// The third constructor argument is the ticket id, as the read-back below shows.
				// Two records made in the same second must get different ids.
				tblDownload first = new tblDownload(lv.Conn, id, 11, 1);
				tblDownload second = new tblDownload(lv.Conn, id, 22, 1);
				Assert.NotEqual(first.Download_ID, second.Download_ID);
				// The three-argument form loads an existing record by its download id.
				Assert.Equal(22, new tblDownload(lv.Conn, id, second.Download_ID).BririRo_ID);
			}
		}

		[Fact]
		public void DeleteIsRefusedWhileDownloadRecordsExist()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			{
				BririRo ticket = new BririRo(lv.Dir, "Downloaded", lv.NewFile("d.txt", "x"));
				using (tblApplInstance inst = new tblApplInstance(lv.Conn, "Tests"))
					new tblDownload(lv.Conn, inst.ApplicationInstanceID, ticket.BririRoID, 1);
				// DeleteBririRo refuses with ApplicationException and leaves the ticket in place.
				Assert.Throws<ApplicationException>(() => BririRo.DeleteBririRo(lv.Dir, ticket.BririRoID));
				Assert.Equal("Downloaded", lv.Ticket(ticket.BririRoID).Description);
			}
		}

		[Fact]
		public void TheStoredFileGoesWithTheLastTicketOnIt()
		{
			using (LandaVanFolder lv = new LandaVanFolder())
			using (tblApplInstance inst = new tblApplInstance(lv.Conn, "Tests"))
			{
				int id = inst.ApplicationInstanceID;
				tblFile shared = new tblFile(lv.Conn, id, lv.Store, lv.NewFile("shared.txt", "x"), "File");
				DateTime later = DateTime.Now.AddDays(1);
				tblBririRo first = new tblBririRo(lv.Conn, id, shared, "First", 5, later, "", false, "", "", false, false);
				tblBririRo second = new tblBririRo(lv.Conn, id, shared, "Second", 5, later, "", false, "", "", false, false);

				// Two tickets share one file record. Deleting the first ticket by its link keeps
				// the file, and deleting the second removes it.
				tblBririRo.DeleteBririRo(lv.Conn, id, first.DownloadLink);
				Assert.True(File.Exists(shared.SavedName));
				tblBririRo.DeleteBririRo(lv.Conn, id, second.DownloadLink);
				Assert.False(File.Exists(shared.SavedName));
			}
		}
	}
}
