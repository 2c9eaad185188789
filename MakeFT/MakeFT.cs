/*
 * Reads command-line arguments and creates one BririRo object from an install directory, a file
 * and a description, with either the three-argument constructor or the full one when -a supplies
 * ten more values. It then prints the new ID and URL, and with -e it mails that URL to each listed
 * address. Leading -a and -e flags decide an offset that shifts every later argument index, and
 * the email step recomputes that offset to find subject, body and sender after whichever argument
 * block was used. Each failed check prints a message and returns a MakeFTError code.
 */
using System;
using System.Web.Mail;
using BririRoSDK;
using System.IO;

namespace MakeFT
{
    /// <summary>
	///   <para>Upload a file for download using LandaVan.</para>
	///   <para>BririRo attributes that are not required or do not have defaults are set to null.</para>
	/// </summary>
	/// <param name="args">[-e] [-a] &lt;LandaVan Install Dir&gt; &lt;File Name&gt; &lt;Description&gt;
	/// [pw xfers isLive expiry auth fname lname] [subject body from email1 [email2 email3 ...emailn]]</param>
	/// <returns>0 for success, 1 for ERROR, 3 for bad arguments</returns> 
	/// <function name="Main"></function>
	internal class MakeFT
	{
		private const String USAGE = "Usage: MakeFT.exe <opt> " +
			"FCDir File Desc [pw xfers isLive expiry auth fname lname] " +
			"[subject body from email1 [email2 email3 ...emailn]]" +
			"\nWhere <opt>: -a     --- Set advanced options.\n" +
			"             -e     --- email BririRo. \n" +
			"FCDir  - LandaVan installation directory.\nFile   - Fully qualified file name. (Max. 255)" +
			"\nDesc   - BririRo description. (Max. 99)\n\nAdvanced Options (-a) arguments:\n" +
			"================================\n  pw     - BririRo password. (Max. 50)\n  xfers  - Maximum number of transfers allowed.\n " +
			" isLive - Transfer type.  'false' for regular attachment type\n                           'true' for Live! Attachment." +
			"\n  expiry - Expiry date.  Format: 'MM/DD/YY hh:mm:ss'\n" +
			"  auth   - Receiver authentication. 'none' - no authentication\n                                    " +
			"'sign' - receiver must sign\n                                    'pay'  - receiver must pay" +
			"\n  fname  - First name.  Name to display on download page. (Max. 32)\n  lname  - Last name. " +
			"Name to display on download page. (Max. 32)\nEmail option (-e) arguments:\n================================\n  " +
			"subject - Email subject line\n  body    - Email body text.\n  from    - your email address.\n  email1  - destination email address(es).." ;

		/// <summary>
		/// Create a BririRo
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			// Exit codes from the enum: ERROR is 1 and BAD_ARGS is 3.
			const int ERROR = (int) MakeFTError.ERROR;
			const int BAD_ARGS = (int) MakeFTError.BAD_ARGS;

			//Initialize variables
			String FCPath = "";
			String fileName = "";
			String description = "";
			String password = "";
			int maxTries = 0;
			bool isLive = false;
			DateTime expirationDate;
			String authType = "none";
			String firstName = "";
			String lastName = "";
			String subject = "";
			String body = "";
			String fromEmail = "";
			bool sendEmail = false;
			bool advOpts = false;
			// Stays null until a constructor succeeds. Both creation branches return on failure,
			// so the email step only runs with it set.
			BririRo ft = null;

			// Minimum number of arguments.
			if(args.Length < 3)
			{
				// Three is the count for the plain form (directory, file, description). Larger
				// minimums are checked once the options are known.
				Console.WriteLine("{0}", USAGE);
				return BAD_ARGS;
			}

			// Banner lines go to standard output, the same stream that later carries the ID and
			// URL line.
			Console.WriteLine("{0} {1}  * * * Product: LandaVan MakeFT"+
				"               * * *", 
				System.DateTime.Now.ToShortDateString(), 
				System.DateTime.Now.ToString("hh:mm:ss"));

			Console.WriteLine("{0} {1}  * * * Version: {2}"+
				"                   * * *", 
				System.DateTime.Now.ToShortDateString(), 
				System.DateTime.Now.ToString("hh:mm:ss"),
				"1.0");

			Console.WriteLine("{0} {1}  * * * Copyright 2003 LanviTra Networks Corporation "+
				"* * *", 
				System.DateTime.Now.ToShortDateString(), 
				System.DateTime.Now.ToString("hh:mm:ss"));

			//Check for options: an option starts with "-", a directory may hold one elsewhere
			if(args[0].StartsWith("-"))
			{	//Check for valid options
				// Only the first two arguments are examined, so "-a -e" and "-e -a" both work.
				// With a single option, args[1] is the directory and matches neither flag. The
				// earlier length check guarantees both indexes exist.
				for (int i = 0; i < 2; i++)
				{
					if (args[i].ToLower().Equals("-a"))
						advOpts = true;
					else if (args[i].ToLower().Equals("-e"))
						sendEmail = true;
				}

				// A leading dash argument that is neither flag, such as "-x", is rejected.
				if (!advOpts && !sendEmail)
				{  //No valid options
					Console.WriteLine("{0}", USAGE);
					return BAD_ARGS;
				}
			} //No options received
			else
			{
				advOpts = false;
				sendEmail = false;
			}
			
			//Reset index
			int offset = 0;

			//Add offset if the email option has been set
			if (sendEmail) offset = 1;

			//Advanced options need their eleven values, the email option subject, body and from
			if ((advOpts && args.Length < 11+offset) || (sendEmail && args.Length < (advOpts ? 15 : 7)))
			{
				// Worked counts: -a alone needs the flag plus ten values, which is 11. "-a -e"
				// needs 15, which covers subject, body and from. -e alone needs 7: the flag, three
				// base values, subject, body and from. No recipient is required, and with none the
				// mail loop does not run.
				Console.WriteLine("{0}", USAGE);
				return BAD_ARGS;
			}

			//Check validity of arguments
			//LandaVan install dir
			if (advOpts)
			{   //check fc install directory
				// Only -e adds to the offset. With -a alone the directory is args[1]. With both
				// flags the offset of 1 covers the second flag, so the directory is args[2].
				if(args[1+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: LandaVan Installation directory "+
						"argument cannot be blank.  Please enter the fully qualified "+
						"LandaVan installation directory.");
					return BAD_ARGS;
				}

				// Only the directory's existence is checked here. Its contents are left to
				// BririRo.
				DirectoryInfo progDir = new DirectoryInfo(args[1+offset].Trim());
				if (!progDir.Exists)
				{
					Console.WriteLine("MakeFT: Can't find LandaVan database.  Please "+
						"verify installation directory argument.");
					return BAD_ARGS;
				}
				else FCPath = args[1+offset].Trim();
				
				if (args[2+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: File name argument cannot be blank.  "+
						"Please enter the fully qualified file name.");
					return BAD_ARGS;
				}
				// Unlike the directory, the file name is checked and stored as given, without
				// trimming.
				FileInfo fileObj = new FileInfo(args[2+offset]);
				if (!fileObj.Exists)
				{
					Console.WriteLine("MakeFT: Can't find the file.  Please enter a fully "+
						"qualified file name.");
					return BAD_ARGS;
				}
				else fileName = args[2+offset];

				if (args[3+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: Description cannot be blank.  "+
						"Please enter a valid Description for this BririRo.");
					return BAD_ARGS;
				} 
				// Blankness is tested on the trimmed text, but the 99 limit counts the untrimmed
				// length.
				if ( args[3+offset].Length > 99)
				{
					Console.WriteLine("MakeFT: Description is too long.  Description must "+
						"be 99 characters or less.  Please enter a valid Description for "+
						"this BririRo.");
					return BAD_ARGS;
				}
				else description = args[3+offset];
				
				// An empty password is accepted. The length is measured after trimming, but the
				// value is stored untrimmed.
				if (args[4+offset].Trim().Length > 50)
				{
					Console.WriteLine("MakeFT: Password is too long.  Password must be "+
						"50 characters or less.");
					return BAD_ARGS;
				}
				else 
					password = args[4+offset];

				if (args[5+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: Maximum number of transfer cannot be blank.  "+
						"Please enter a number between 1 and 10000.");
					return BAD_ARGS;
				} 
				else
				{
					try
					{
						// Non-numeric text, or a number outside the Int32 range, throws and is
						// reported as a bad argument. Any parsed value is passed on as it is.
						maxTries = Convert.ToInt32(args[5+offset]);
					}
					catch
					{
						Console.WriteLine("MakeFT: Maximum number of transfer must be a number.  "+
							"Please enter a number between 1 and 10000.");
						return BAD_ARGS;
					}
				}

				// Only "true" or "false" are accepted, ignoring case and surrounding spaces.
				// Anything else returns BAD_ARGS.
				if (args[6+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: isLive must be 'true' or 'false'.  "+
						"Choose 'false' for a regular bririro attachment.");
					return BAD_ARGS;
				}
				else
					if (args[6+offset].Trim().ToLower().Equals("true"))
						isLive = true;
					else if (!args[6+offset].Trim().ToLower().Equals("false"))
					{
						Console.WriteLine("MakeFT: isLive must be 'true' or 'false'.  "+
							"Choose 'false' for a regular bririro attachment.");
						return BAD_ARGS;
					}

				if (args[7+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: expiry cannot be blank.  "+
						"Format MM/DD/YY hh:mm:ss .");
					return BAD_ARGS;
				} 
				else 
				{
					try
					{
						// DateTime.Parse follows the current culture, so the month-first format in
						// the message is read that way only where the culture puts the month
						// first.
						expirationDate= DateTime.Parse(args[7+offset]);
					}
					catch
					{ 
						Console.WriteLine("MakeFT: Failed to create expiry datetime.  "+
							"Format should be MM/DD/YY hh:mm:ss .");
						return BAD_ARGS;
					}
				} 

				// A blank argument counts as "none". Otherwise the match ignores case and spaces,
				// and unknown values are rejected.
				if (args[8+offset].Trim().Length == 0)
					authType = "none";
				else if (args[8+offset].Trim().ToLower().Equals("none"))
					authType = "none";
				else if (args[8+offset].Trim().ToLower().Equals("sign"))
					authType = "sign";
				else if (args[8+offset].Trim().ToLower().Equals("pay"))
					authType = "pay";
				else
				{
					Console.WriteLine("MakeFT: Receiver authentication must be 'none', "+
						"'sign', or 'pay'.");
					return BAD_ARGS;
				}

				// The 32 limit is on the trimmed length, so exactly 32 characters passes. The
				// trimmed value is what is stored.
				if (args[9+offset].Trim().Length > 32)
				{
					Console.WriteLine("MakeFT: First name is too long.  First name must "+
						"be less than 32 characters.");
					return BAD_ARGS;
				} 
				else
					firstName = args[9+offset].Trim();

				if (args[10+offset].Trim().Length > 32)
				{
					Console.WriteLine("MakeFT: Last name is too long.  Last name must "+
						"be less than 32 characters.");
					return BAD_ARGS;
				} 
				else
					lastName = args[10+offset].Trim();

				try
				{
					// The single auth string becomes two flags, and at most one of them is set.
					// For "none", both stay false.
					bool Pay = false;
					bool Sig = false;

					if (authType.Equals("sign")) Sig = true;
					else if (authType.Equals("pay")) Pay = true;

					// The result line is the ID and URL separated by a space.
					ft = new BririRo(FCPath, description, fileName, 
						password, false, expirationDate, maxTries, 
						isLive, Sig, Pay, firstName, lastName);

					Console.WriteLine("{0} {1}", ft.BririRoID.ToString(), 
						ft.BririRoURL);
				}
				catch (Exception ex)
				{
					// Any failure while creating or reading the object yields the full exception
					// text and exit code 1.
					Console.WriteLine(ex.ToString());
					return ERROR;
				}
			} //no advanced options
			else
			{
				// In this branch the offset is 1 when -e was given, so the directory is args[1].
				// Without options it is args[0].
				if(args[offset] == null)
				{
					Console.WriteLine("MakeFT: LandaVan Installation directory argument "+
						"cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
					return BAD_ARGS;
				}

				// Only the directory's existence is checked, and the trimmed path is stored.
				DirectoryInfo progDir = new DirectoryInfo(args[offset].Trim());
				if (!progDir.Exists)
				{
					Console.WriteLine("MakeFT: Can't find LandaVan database.  Please "+
						"verify installation directory argument.");
					return BAD_ARGS;
				}
				else FCPath = args[offset].Trim();
				
				if (args[1+offset] == null)
				{
					Console.WriteLine("MakeFT: File name argument cannot be NULL.  Please "+
						"enter the fully qualified file name.");
					return BAD_ARGS;
				}
				// As in the advanced branch, the file name is used untrimmed.
				FileInfo fileObj = new FileInfo(args[1+offset]);
				if (!fileObj.Exists)
				{
					Console.WriteLine("MakeFT: Can't find the file.  Please enter a fully qualified file name.");
					return BAD_ARGS;
				}
				else fileName = args[1+offset];

				if (args[2+offset].Trim().Length == 0)
				{
					Console.WriteLine("MakeFT: Description cannot be blank.  Please enter a valid Description for this BririRo.");
					return BAD_ARGS;
				} 
				if ( args[2+offset].Length > 99)
				{
					Console.WriteLine("MakeFT: Description is too long.  Description must be 99 characters or less.  Please enter a valid Description for this BririRo.");
					return BAD_ARGS;
				}
				else 
					description = args[2+offset];

				try
				{
					// Basic mode uses the three-argument constructor, leaving the other ticket
					// attributes to BririRo.
					ft = new BririRo(FCPath, description, fileName);
					// Same output format as the advanced branch: ID, a space, then the URL.
					Console.WriteLine("{0} {1}", ft.BririRoID.ToString(), ft.BririRoURL);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
					return ERROR;
				}
			}

				if (sendEmail)
				{
					// With -a the email fields follow the ten advanced values, so subject is
					// args[3+9]=args[12]. Without -a the offset stays 1 and subject is args[4].
					if (advOpts) offset = 9;

					subject = args[3+offset];
					body = args[4+offset];
					fromEmail = args[5+offset];

					// One message is sent per remaining argument. The first send failure returns
					// ERROR, and messages already sent are not undone.
					for (int i = 6+offset; i < args.Length; i++)
					{
						try
						{
							// The download URL is appended to the body after a single space.
							SmtpMail.Send(fromEmail, args[i], subject, body + " " +
								ft.BririRoURL);
						}
						catch(Exception ex)
						{
							Console.WriteLine("MakeFT: Send error:\n" + ex.ToString());
							return ERROR;
						}
					}
				}

			// Reached only when creation succeeded and every requested mail was sent, giving exit
			// code 0.
			return (int) MakeFTError.SUCCESS;
			
		} //Main
	} //End Class MakeFT
}
