/*
 * Runs one admin command, named by the second argument, against a LandaVan folder. list, show,
 * delete and delete-link go to BririRo's static calls and constructor with the folder as given.
 * refresh, archive and balance work on the folder's CFC.mdb through the data library, under an
 * application instance opened for this run. Exit code 0 means done, 1 means an exception whose
 * message was printed, and 3 means a missing or unknown command, with the usage printed.
 */
using System;
using System.Data;
using BririRoSDK;
using FendaLix.AccessDB;

namespace TicketAdmin
{
	/// <summary>
	/// Example of BririRoSDK's other public calls and the data library's housekeeping:
	/// TicketAdmin &lt;LandaVanDir&gt; list | show &lt;id&gt; | delete &lt;id&gt; | delete-link &lt;link&gt;
	/// | refresh | archive &lt;csv file&gt; | balance
	/// </summary>
	internal class TicketAdmin
	{
		private const string USAGE = "Usage: TicketAdmin.exe LandaVanDir list | show <id> | delete <id> | " +
			"delete-link <link> | refresh | archive <csv file> | balance";

		private static int Main(string[] args)
		{
			if(args.Length < 2)
			{
				Console.WriteLine(USAGE);
				return 3;
			}
			// dir is joined to "CFC.mdb" with no separator, so it must end in one: "C:\LV\" gives
			// "C:\LV\CFC.mdb", but "C:\LV" gives "C:\LVCFC.mdb".
			string dir = args[0];
			try
			{
				// A name that matches no case here drops through to the second switch. A name that
				// neither switch knows reaches the usage text at the end.
				switch(args[1])
				{
					case "list":
						foreach(DataRow row in BririRo.DisplayBririRos(dir).Tables["Status"].Rows)
							Console.WriteLine(string.Join(" | ", row.ItemArray));
						return 0;
					case "show":
						// A missing id argument or one that is not a number throws, and the catch
						// below turns that into exit code 1.
						BririRo ft = new BririRo(dir, Convert.ToInt32(args[2]));
						Console.WriteLine("ID: {0}\nDescription: {1}\nURL: {2}\nPassword: {3}\nMaxDownloads: {4}\n" +
							"Started: {5}\nCompleted: {6}\nExpiry: {7}\nReceiver: {8}\nName: {9} {10}\nState: {11}\n" +
							"Created: {12}\nUpdated: {13}\nFile: {14}", ft.BririRoID, ft.Description, ft.BririRoURL, ft.Password,
							ft.MaxDownloads, ft.StartedTransfers, ft.CompleteTransfers, ft.Expiry, ft.Receiver,
							ft.FirstName, ft.LastName, ft.BririRoState, ft.Created, ft.Updated, ft.OriginalName);
						return 0;
					case "delete":
						Console.WriteLine("Deleted: {0}", BririRo.DeleteBririRo(dir, Convert.ToInt32(args[2])));
						return 0;
					case "delete-link":
						// Same call as delete, but this overload takes the link text instead of a
						// numeric ID.
						Console.WriteLine("Deleted: {0}", BririRo.DeleteBririRo(dir, args[2]));
						return 0;
				}

				// The housekeeping calls of the data library run under an application instance.
				string strconn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dir + "CFC.mdb";
				// The instance is created even for an unknown command, so the database is opened
				// before the usage text is printed. The using block disposes the instance on every
				// return inside it.
				using(tblApplInstance inst = new tblApplInstance(strconn, "TicketAdmin"))
				{
					switch(args[1])
					{
						case "refresh":
							Console.WriteLine("Active or recently changed: {0}",
								tblBririRo.UpdateBririRoState(strconn, inst.ApplicationInstanceID));
							return 0;
						case "archive":
							tblBririRo.ArchiveInactiveBririRos(strconn, inst.ApplicationInstanceID, args[2]);
							Console.WriteLine("Archived to {0}", args[2]);
							return 0;
						case "balance":
							tblCustomer customer = new tblCustomer(strconn, inst.ApplicationInstanceID);
							Console.WriteLine("{0} {1}", customer.Customer_ID, customer.AccountBalance);
							return 0;
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("TicketAdmin: " + e.Message);
				return 1;
			}
			Console.WriteLine(USAGE);
			return 3;
		}
	}
}
