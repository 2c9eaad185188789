using System;
using System.Data;	
using System.Data.OleDb;
using FendaLix.AccessDB;

namespace BririRoSDK
{
	public class BririRo
	{
		#region Constructors

		/// <summary>
		/// Static method to delete an existing BririRo.
		/// </summary>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <param name="BririRoID">ID of BririRo You Want To Inspect.</param>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.  BririRoID must be the ID of a BririRo that has
		/// been previously created.
		/// </remarks>
		/// <returns>Returns True if successful.</returns>
		public static bool DeleteBririRo(string LandaVanDir, int BririRoID)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			// Substring(1,1) throws ArgumentOutOfRangeException when the trimmed directory is
			// shorter than two characters, so an empty or one-character argument fails here rather
			// than at the existence check below.
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter with "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, but no "\"
				}
			}
			else
			{
				// Without a drive letter the name is joined with a separator where the directory
				// has none, as in "\\srv\share\CFC.mdb".
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}

			string sFCDBPath = "";
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			/* --------------------------------------------------------------------------------  */
			
			//Create my application instance
			tblApplInstance myinst = null;
			try{
				// This instance supplies the ApplicationInstanceID that the delete below is scoped
				// to, so it has to exist before the delete runs.
				myinst = new tblApplInstance(sFCDBPath, THISAPP);
			}
			catch 
			{
				throw new ApplicationException(THISAPP+": BririRo initialization failed.  Please verify arguments and LandaVan installation.");
			}
			
			//Delete BririRo
			try
			{
				tblBririRo.DeleteBririRo(sFCDBPath, myinst.ApplicationInstanceID, BririRoID);
			}
			catch(System.ArgumentException aex)
			{
				// Argument errors from the delete go back to the caller unchanged; every other
				// failure becomes an ApplicationException that carries the ticket ID.
				myinst.Dispose();
				throw aex;
			}
			catch
			{
				myinst.Dispose();
				throw new ApplicationException(THISAPP+": Failed to delete BririRo:" + BririRoID.ToString());
			}
                        
            /* CLEANUP AND CLOSE -------------------------------------------------------------  */
			myinst.Dispose();
			/* -------------------------------------------------------------------------------  */
			return true;
		}

		/// <summary>
		/// Delete a BririRo.
		/// </summary>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <param name="BririRoLink">Download link for BririRo.</param>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.
		/// </remarks>
		/// <returns>Returns True if successful.</returns>
		public static bool DeleteBririRo(string LandaVanDir, string BririRoLink)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter with "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, but no "\"
				}
			}
			else
			{
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}

			if(BririRoLink == null)
			{
				throw new ArgumentException(THISAPP+": BririRoLink argument cannot be NULL.  Please enter a valid BririRo link complete with protocol.");
			}

			string sFCDBPath = "";
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			/* --------------------------------------------------------------------------------  */
			
			//Create my application instance
			tblApplInstance myinst = null;
			try{
				myinst = new tblApplInstance(sFCDBPath, THISAPP);
			}
			catch 
			{
				throw new ApplicationException(THISAPP+": BririRo initialization failed.  Please verify arguments and LandaVan installation.");
			}
			
			//Delete BririRo
			try
			{
				tblBririRo.DeleteBririRo(sFCDBPath, myinst.ApplicationInstanceID, BririRoLink);
			}
			catch(System.ArgumentException aex)
			{
				myinst.Dispose();
				throw aex;
			}
			catch
			{
				myinst.Dispose();
				throw new ApplicationException(THISAPP+": Failed to delete BririRo:" + BririRoLink);
			}
                        
            /* CLEANUP AND CLOSE -------------------------------------------------------------  */
			myinst.Dispose();
			/* -------------------------------------------------------------------------------  */
			return true;
		}

		/// <summary>
		/// Display BririRos.
		/// </summary>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.
		/// </remarks>
		/// <returns>Returns a DataSet with the status of all BririRos.</returns>
		public static DataSet DisplayBririRos(string LandaVanDir)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter, Directory and "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, Directory, but no "\"
				}
			}
			else
			{
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}

			string sFCDBPath = "";
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			/* --------------------------------------------------------------------------------  */

			//Get BririRos
			DataSet myTickets;
			try
			{
				// Unlike the other members, this reads without an application instance and
				// includes the full inner exception text in the error message.
				myTickets = tblBririRo.GetAllStatus(sFCDBPath);
			}
			catch(Exception e1)
			{
				throw new ApplicationException(THISAPP+": Failed to get BririRo DataSet:\n" + e1.ToString());
			}
                        
			return myTickets;
		}

		/// <summary>
		/// Create a BririRo from default BririRo options.
		/// </summary>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <param name="Description">BririRo Description.</param>
		/// <param name="AttachmentFile">Fully qualified Attachment filename.</param>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.
		/// 
		/// Description must be non-null, less than 100 characters, and not blank.
		/// 
		/// AttachmentFile must be non-null, less than 256 characters, and exist in its fully qualified form.
		/// </remarks>
		public BririRo(string LandaVanDir, 
						  string Description, 
						  string AttachmentFile)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//Init class variables ------------------------------  
			landaVanDir = "";
			description = "";
			attachmentFile = "";
			bririRoID = 0;			
			//--------------------------------------------------------------

			//Check arguments -----------------------------------------------------------------
			if(Description == null)
			{
				throw new ArgumentException(THISAPP+": Description argument cannot be NULL.  Please enter a valid Description for this BririRo.");
			}
			if(Description.Trim().Length==0)
			{
				throw new ArgumentException(THISAPP+": Description cannot be blank.  Please enter a valid Description for this BririRo.");
			}
			if(Description.Length > 99)
			{
				throw new ArgumentException(THISAPP+": Description is too long.  Description must be 99 characters or less.  Please enter a valid Description for this BririRo.");
			}
			description = Description;

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			// A second-character colon is the only test for a local drive path; every other form,
			// including a relative path, takes the no-separator branch.
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter with "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, but no "\"
				}
			}
			else
			{
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}
			landaVanDir = sDBPath;

			if(AttachmentFile == null)
			{
				throw new ArgumentException(THISAPP+": AttachmentFile argument cannot be NULL.  Please enter a fully qualified attachment file name.");
			}
			if(AttachmentFile.Length > 255)
			{
				throw new ArgumentException(THISAPP+": AttachmentFile argument must be 255 characters or less.  Please enter a shorter attachment file name.");
			}
			attachmentFile = AttachmentFile;

			//Values not settable by API caller.
			string sFT_DownloadPassword = "";
			string sFT_HolderFirstName = "";
			string sFT_HolderLastName = "";
			// 23:59:59 added to midnight fourteen days ahead, so a ticket created on any day
			// expires at the last second of the fourteenth day after it.
			System.TimeSpan lastSecond = new System.TimeSpan(23,59,59);	//last second of day
			System.DateTime dtFT_ExpiryDateTime = System.DateTime.Today.AddDays(14) + lastSecond;
			// Defaults fixed for this constructor: no password, five downloads, "File" mode, and
			// the holder name taken from the stored user preferences below.
			int iFT_MaxDownloads = 5;
			string sF_Mode = "File";

			string sFCDBPath = "";
			// The database must exist before any connection is opened; otherwise this fails with
			// ArgumentException instead of a provider error.
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			
			// Checked after the database, so when both are missing the caller sees the database
			// error first.
			System.IO.FileInfo fAttach =  new System.IO.FileInfo(AttachmentFile);
			if(fAttach.Exists == false)
			{
				// The second ArgumentException argument is the parameter name, so AttachmentFile
				// appears as ParamName rather than as part of the message.
				throw new ArgumentException(THISAPP+": Source file was not found:\n" , AttachmentFile);
			}
			
			//--------------------------------------------------------------
			
			//Create my application instance
			try
			{
				// The preferences are read for this instance and supply the storage directory and
				// holder name. If either step fails, any instance already made is disposed before
				// rethrowing.
				myinst = new tblApplInstance(sFCDBPath, THISAPP);
				mypref = new tblUserPref(sFCDBPath, myinst.ApplicationInstanceID);
			}
			catch 
			{
				if(myinst != null)
				{
					myinst.Dispose();
				}
				throw new ApplicationException(THISAPP+": BririRo initialization failed.  Please verify arguments and LandaVan installation.");
			}

			//Create file, and BririRo
			try
			{
				//add file entry to DB
				sFT_HolderFirstName = mypref.FirstName;
				sFT_HolderLastName = mypref.LastName;
				// The file row is written before the ticket because the ticket constructor takes
				// it; a failure after this point leaves that row in place.
				myFile = new tblFile(sFCDBPath, myinst.ApplicationInstanceID, mypref.FileStorageDir, AttachmentFile, sF_Mode);
				
				//create bririro
				System.TimeSpan tinyPause = new System.TimeSpan(0,0,1);	//one second
				System.DateTime tp = System.DateTime.Now;
				myFT = new tblBririRo(sFCDBPath,myinst.ApplicationInstanceID,myFile,Description,iFT_MaxDownloads, dtFT_ExpiryDateTime, sFT_DownloadPassword, false, sFT_HolderFirstName, sFT_HolderLastName, false, false);

				//Take One Second Off At Finish - Placed at End in case other code follows FT Creation.
				System.TimeSpan restOfSecond;
				// Sleeps whatever remains of one second measured from just before the ticket
				// insert, so two tickets created back to back are at least one second apart. If
				// the insert took 0.3 s, restOfSecond is about 0.7 s; if it took more than a second,
				// the span is negative and no sleep happens.
				restOfSecond = tp.Add(tinyPause).Subtract(System.DateTime.Now);
				if(restOfSecond.Ticks > 0)
				{
					System.Threading.Thread.Sleep(restOfSecond);
				}
			}
			catch
			{
				myinst.Dispose();
				throw new ApplicationException(THISAPP+": BririRo creation failed.  Please verify arguments and LandaVan installation.");
			}

                        
            /* CLEANUP AND CLOSE -------------------------------------------------------------  */
			myinst.Dispose();
			/* -------------------------------------------------------------------------------  */

		}

		/// <summary>
		/// Constructor creates a new BririRo for each invocation.  
		/// </summary>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.
		/// 
		/// Description must be non-null, less than 100 characters, and not blank.
		/// 
		/// AttachmentFile must be non-null, less than 256 characters, and exist in its fully qualified form.
		/// 
		/// Password must be non-null and less than 51 characters.
		/// 
		/// Expiry must be one hour from the current system date/time minimum.
		/// 
		/// MaxTransfers must be greater than zero and less than 10001.
		/// </remarks>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <param name="Description">BririRo Description.</param>
		/// <param name="AttachmentFile">Fully qualified Attachment filename.</param>
		/// <param name="Password">Download password for BririRo.</param>
		/// <param name="PasswordMasked">True if password should be masked with asterisks.</param>
		/// <param name="Expiry">System.DateTime when BririRo should expire.</param>
		/// <param name="MaxTransfers">Integer Max number of Downloads for this BririRo.</param>
		/// <param name="LiveAttachment">True if attachment is from the public directory on the server.</param>
		/// <param name="ReceiverSigns">True if receiver must accept the BririRo.</param>
		/// <param name="ReceiverPays">True if receiver must fund the transaction.</param>
		/// <param name="FirstName">First name of BririRo sender.</param>
		/// <param name="LastName">Last name of BririRo sender.</param>
		public BririRo(string LandaVanDir, 
						  string Description, 
						  string AttachmentFile, 
						  string Password,
						  bool PasswordMasked,
						  System.DateTime Expiry,
						  int MaxTransfers,
						  bool LiveAttachment,
						  bool ReceiverSigns,
						  bool ReceiverPays,
						  string FirstName,
						  string LastName)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//Init class variables ------------------------------  
			landaVanDir = "";
			description = "";
			attachmentFile = "";
			bririRoID = 0;
			//--------------------------------------------------------------

			//Check arguments -----------------------------------------------------------------
			if(Description == null)
			{
				throw new ArgumentException(THISAPP+": Description argument cannot be NULL.  Please enter a valid Description for this BririRo.");
			}
			if(Description.Trim().Length==0)
			{
				throw new ArgumentException(THISAPP+": Description cannot be blank.  Please enter a valid Description for this BririRo.");
			}
			if(Description.Length > 99)
			{
				throw new ArgumentException(THISAPP+": Description is too long.  Description must be 99 characters or less.  Please enter a valid Description for this BririRo.");
			}

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter with "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, but no "\"
				}
			}
			else
			{
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}

			if(AttachmentFile == null)
			{
				throw new ArgumentException(THISAPP+": AttachmentFile argument cannot be NULL.  Please enter a fully qualified attachment file name.");
			}
			if(AttachmentFile.Length > 255)
			{
				throw new ArgumentException(THISAPP+": AttachmentFile argument must be 255 characters or less.  Please enter a shorter attachment file name.");
			}

			// A paying receiver always has to sign as well, so the Receiver property can report
			// "pay" for tickets built here.
			if(ReceiverPays==true)
			{
				ReceiverSigns = true;
			}
			string sFT_DownloadPassword = "";
			// Password has no null check, so a null Password throws NullReferenceException here
			// instead of the ArgumentException used for the other arguments.
			if(Password.Length > 50)
			{
				throw new ArgumentException(THISAPP+": Password argument must be 50 characters or less.  Please enter a shorter password.");
			}
			sFT_DownloadPassword = Password;

			//Set time default early...in case error in Expiry DateTime
			System.TimeSpan lastSecond = new System.TimeSpan(23,59,59);	//last second of day
			System.DateTime dtFT_ExpiryDateTime = System.DateTime.Today.AddDays(14) + lastSecond;

			// An expiry is rejected only when Expiry plus one hour is earlier than now. At 10:00
			// an expiry of 09:30 passes (10:30 is not earlier than 10:00), while 08:30 fails.
			if(Expiry.AddHours(1) < System.DateTime.Now)
			{
				throw new ArgumentException(THISAPP+": Expiry argument must be at least one hour from now.  Please enter a valid Expiry DateTime.");
			}			
			dtFT_ExpiryDateTime = Expiry;

			int iFT_MaxDownloads = 5;
			// Both comparisons are always evaluated because of the non-short-circuit "|"; the
			// accepted range is 1 to 10000 inclusive.
			if((1 > MaxTransfers) | (MaxTransfers > 10000))
			{
				throw new ArgumentException(THISAPP+": MaxTransfers argument is out of range.  Please set MaxTransfers between 1 and 10000, inclusive.");
			}
			iFT_MaxDownloads = MaxTransfers;

			string sF_Mode = "File";
			if(LiveAttachment==true)
			{
				sF_Mode = "Live";
			}

			string sFT_HolderFirstName = "";
			if(FirstName != null)
			{
				if(FirstName.Length > 32)
				{
					throw new ArgumentException(THISAPP+": FirstName argument is out of range.  Please set FirstName to 32 characters or less.");
				}
				sFT_HolderFirstName = FirstName;
			}

			string sFT_HolderLastName = "";
			if(LastName != null)
			{
				if(LastName.Length > 32)
				{
					throw new ArgumentException(THISAPP+": LastName argument is out of range.  Please set LastName to 32 characters or less.");
				}
				sFT_HolderLastName = LastName;
			}

			string sFCDBPath = "";
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			
			System.IO.FileInfo fAttach =  new System.IO.FileInfo(AttachmentFile);
			if(fAttach.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Source file was not found:\n" , AttachmentFile);
			}
			
			//--------------------------------------------------------------
			
			//Create my application instance
			try
			{
				myinst = new tblApplInstance(sFCDBPath, THISAPP);
				mypref = new tblUserPref(sFCDBPath, myinst.ApplicationInstanceID);
			}
			catch 
			{
				if(myinst != null)
				{
					myinst.Dispose();
				}
				throw new ApplicationException(THISAPP+": BririRo initialization failed.  Please verify arguments and LandaVan installation.");
			}

			//Create file, and BririRo
			try
			{
				//add file entry to DB
				myFile = new tblFile(sFCDBPath, myinst.ApplicationInstanceID, mypref.FileStorageDir, AttachmentFile, sF_Mode);
				
				//create bririro
				System.TimeSpan tinyPause = new System.TimeSpan(0,0,1);	//one second
				System.DateTime tp = System.DateTime.Now;
				myFT = new tblBririRo(sFCDBPath,myinst.ApplicationInstanceID,myFile,Description,iFT_MaxDownloads, dtFT_ExpiryDateTime, sFT_DownloadPassword, PasswordMasked, sFT_HolderFirstName, sFT_HolderLastName, ReceiverSigns, ReceiverPays);
				
				//Take One Second Off At Finish - Placed at End in case other code follows FT Creation.
				System.TimeSpan restOfSecond;
				// Same one-second spacing as the three-argument constructor: sleep the rest of the
				// second counted from just before the ticket insert, and skip the sleep when the
				// insert already took longer.
				restOfSecond = tp.Add(tinyPause).Subtract(System.DateTime.Now);
				if(restOfSecond.Ticks > 0)
				{
					System.Threading.Thread.Sleep(restOfSecond);
				}

			}
			catch(Exception e)
			{
				// Writes the failure detail to the console before it is replaced by the general
				// ApplicationException.
				Console.WriteLine(e.ToString());
				myinst.Dispose();
				throw new ApplicationException(THISAPP+": BririRo creation failed.  Please verify arguments and LandaVan installation.");
			}
                        
            /* CLEANUP AND CLOSE -------------------------------------------------------------  */
			myinst.Dispose();
			/* -------------------------------------------------------------------------------  */
		}//end constructor 

		#endregion

		#region private properties
		/// <summary>
		/// These fields are shadowed by local constants of the same names in every constructor and
		/// static method.
		/// </summary>
		private const string THISAPP = "FT_SDK";
		private const string FCDBNAME = "CFC.mdb";
		private string landaVanDir = "";
		private string description = "";
		private string attachmentFile = "";
		private int bririRoID = 0;

		tblFile myFile;
		tblBririRo myFT;
		tblApplInstance myinst;
		tblUserPref mypref;
		#endregion


		#region constructors

		/// <summary>
		/// Constructor for existing BririRo.
		/// </summary>
		/// <remarks>
		/// You must supply the fully qualified LandaVan installation directory.  The directory
		/// must contain the CFC.mdb file.  BririRoID must be the ID of a BririRo that has
		/// been previously created.
		/// </remarks>
		/// <param name="LandaVanDir">Fully qualified LandaVan directory.</param>
		/// <param name="BririRoID">ID of BririRo You Want To Inspect.</param>
		public BririRo(string LandaVanDir, int BririRoID)
		{
			/* change to landavan DB Connection if Necessary ------------------------------  */
			const string THISAPP = "FT_SDK";
			const string FCDBNAME = "CFC.mdb";

			//Init class variables ------------------------------  
			System.ArgumentException myargex;
  
				// Zero is the only ID rejected here; negative or unknown IDs go on to the lookup
				// below.
				if(BririRoID==0)
				{
					myargex = new System.ArgumentException(THISAPP+": Description argument cannot be NULL.  Please enter a valid BririRo ID.");
					throw myargex;
				}
				bririRoID = BririRoID;
			//--------------------------------------------------------------

			//passed in FileCurier Working Directory
			string sDBPath = "";
			if(LandaVanDir == null)
			{
				throw new ArgumentException(THISAPP+": LandaVan Installation directory argument cannot be NULL.  Please enter the fully qualified LandaVan installation directory.");
			}
			sDBPath = LandaVanDir.Trim();
			if(sDBPath.Substring(1,1) == ":")
			{
				if(sDBPath.EndsWith("\\") == true)
				{
					sDBPath += FCDBNAME;	//Drive letter with "\"
				}
				else
				{
					sDBPath += "\\" + FCDBNAME;	//Drive letter, but no "\"
				}
			}
			else
			{
				sDBPath = System.IO.Path.Combine(sDBPath, FCDBNAME);		//Assuming this is a network path
			}
			landaVanDir = sDBPath;

			string sFCDBPath = "";	//DB Connect String
			System.IO.FileInfo f =  new System.IO.FileInfo(sDBPath);
			if(f.Exists == false)
			{
				throw new ArgumentException(THISAPP+": Can't find LandaVan database.  Please verify installation directory argument.");
			}
			
			//make connect string
			sFCDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;";
			/* -------------------------------------------------------------------------------  */

			//Create my application instance
			try
			{
				myinst = new tblApplInstance(sFCDBPath, THISAPP);
			}
			catch 
			{
				throw new ApplicationException(THISAPP+": BririRo initialization failed.  Please verify arguments and LandaVan installation.");
			}

			//Get BririRo
			try
			{
				// The ticket and its file record, for OriginalName and SavedName.
				myFT = new tblBririRo(sFCDBPath,myinst.ApplicationInstanceID,bririRoID);
				myFile = new tblFile(sFCDBPath,myinst.ApplicationInstanceID,myFT.File_ID);
			}
			catch
			{
				myinst.Dispose();
				throw new ApplicationException(THISAPP+": BririRo creation failed.  Please verify arguments and LandaVan installation.");
			}
                        
            /* CLEANUP AND CLOSE -------------------------------------------------------------  */
			myinst.Dispose();
			/* -------------------------------------------------------------------------------  */
		}//end constructor
		#endregion
		
		#region read-only properties
		/// <summary>
		/// Gets Download uri for BririRo.
		/// </summary>
		/// <returns>Http URI for BririRo.</returns>
		public string BririRoURL
		{
			get{ return myFT.DownloadLink;}
		}

		/// <summary>
		/// Gets BririRo Description.
		/// </summary>
		/// <returns>FT Description</returns>
		public string Description
		{
			get{ return myFT.Description;}
		}

		/// <summary>
		/// Gets Original name of archived file.
		/// </summary>
		/// <returns>File Original Name</returns>
		public string OriginalName
		{
			get{ return myFile.OriginalName;}
		}

		/// <summary>
		/// Gets Saved name of archived file.
		/// </summary>
		/// <returns>File Saved Name</returns>
		public string SavedName
		{
			get{ return myFile.SavedName;}
		}

		/// <summary>
		/// Gets Download password.
		/// </summary>
		/// <returns>Download password for this BririRo</returns>
		public string Password
		{
			get
			{
				//check Masking
				if(myFT.PasswordMask == true)
				{
					string masked = "";
					// Masking yields one asterisk per password character, so the length of the
					// password still shows; a six-character password becomes "******".
					masked = masked.PadLeft(myFT.DownloadPassword.Length, '*');
					return masked;
				}
				return myFT.DownloadPassword;
			}
		}

		/// <summary>
		/// Gets completed transfers.
		/// </summary>
		/// <returns>Number of transfers completed.</returns>
		public int CompleteTransfers
		{
			get{ return myFT.DownloadsCompleted;}
		}

		/// <summary>
		/// Gets started transfers.
		/// </summary>
		/// <returns>Started Downloads for this BririRo.</returns>
		public int StartedTransfers
		{
			get{return myFT.DownloadsStarted;}
		}

		/// <summary>
		/// Gets max downloads allowed.
		/// </summary>
		/// <returns>Max downloads allowed before BririRo Closes.</returns>
		public int MaxDownloads
		{
			get{return myFT.MaxDownloads;}
		}

		/// <summary>
		/// Gets BririRo's DateTime expiration.
		/// </summary>
		/// <returns>System DateTime when BririRo expires.</returns>
		public System.DateTime Expiry
		{
			get{return myFT.ExpiryDateTime;}
		}

		/// <summary>
		/// Gets this BririRo's ID from the Database.
		/// </summary>
		/// <returns>(int) BririRo ID.</returns>
		public int BririRoID
		{
			get{return myFT.BririRo_ID;}
		}

		/// <summary>
		/// Gets sender's FirstName provided when FT is posted.
		/// </summary>
		/// <returns>First name of attachment sender.</returns>
		public string FirstName
		{
			get{return myFT.FirstName;}
		}

		/// <summary>
		/// Gets sender's LastName provided when FT is posted.
		/// </summary>
		/// <returns>Last name of attachment sender.</returns>
		public string LastName
		{
			get{return myFT.LastName;}
		}

		/// <summary>
		/// Gets BririRo/archive download requirements.
		/// </summary>
		/// <returns>Download requirements for this BririRo.  One of:
		///			'pay','sign', or 'anyone'.</returns>
		public string Receiver
		{
			get
			{
				// Pay is tested together with sign; a row with pay set and sign clear matches
				// neither branch and reports "anyone".
				if((myFT.FTHolderPay==true) & (myFT.FTHolderSign==true))
				{
					return "pay";
				}
				if((myFT.FTHolderSign==true)&(myFT.FTHolderPay==false))
				{
					return "sign";
				}
				return "anyone";
			}
		}

		/// <summary>
		/// Gets BririRo's current State.
		/// </summary>
		/// <returns>BririRo State.  Will be one of:
		/// 'active','expired','complete',or 'delete'.</returns>
		public string BririRoState
		{
			// Returns the state value as the ticket stores it; the values listed in the summary
			// come from the data, not from this property.
			get{return myFT.BririRoState_ID;}
		}

		public System.DateTime Created
		{
			get{return myFT.CreateDateTime;}
		}

		public System.DateTime Updated
		{
			get{return myFT.UpdateDateTime;}
		}

		#endregion


		}//end class
}//end namespace
