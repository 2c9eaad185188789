/*
 * Maps rows of the tblBririRo table, reached through OLE DB with Access SQL, to objects, and
 * provides static maintenance operations over the same table and its linked tblFile rows. An
 * instance is loaded by ID or by DownloadLink, or created by inserting a new row with a random ID
 * and then writing back a generated key and link. Every property setter writes its single column
 * straight to the database through UpdateBririRo, using the connection string and instance ID
 * captured at construction. Static methods increment counters in place, move READY rows to MAXSENT
 * or EXPIRED, list statuses into a DataSet, archive finished rows to a text file, and delete rows
 * together with any tblFile record and disk file no longer referenced. Each operation opens the
 * connection, runs its commands in order and closes it again, so no connection stays open between
 * calls.
 */
namespace FendaLix.AccessDB

{
	using System;
	using System.IO;
	using System.Data;
	using System.Data.OleDb;

	/// <summary>
	/// Each instance mirrors one tblBririRo row in private fields. Getters return the cached values
	/// without touching the database, while setters write through before updating the cache, so the
	/// object matches the row only for changes made through it.
	/// </summary>
	public class tblBririRo
	{
		/// <summary>
		/// Created from the caller's connection string in every constructor and kept so that later
		/// property writes in UpdateBririRo can reopen it; it is opened and closed around each
		/// operation rather than held open.
		/// </summary>
		private OleDbConnection conn;
		/// <summary>
		/// The caller's instance ID, written into UpdateInstance_ID whenever a setter changes a
		/// column.
		/// </summary>
		private int instID;
		/// <summary>
		/// Only assigned by the inserting constructor, where it supplies the first candidate for
		/// the new BririRo_ID and any retry candidate.
		/// </summary>
		private Random rndNewFT_ID;

		/// <summary>
		/// Primary key of the mirrored row; UpdateBririRo uses it in the WHERE clause of every
		/// write.
		/// </summary>
		private int bririRo_ID;
		private string description;
		private int file_ID;
		private int downloadsStarted;
		private int downloadsCompleted;
		private int maxDownloads;
		private string downloadPassword;
		private bool passwordMask;
		private int invalidPwdCount;
		private DateTime invalidPwdDateTime;
		private DateTime expiryDateTime;
		private string firstName;
		private string lastName;
		private bool fTHolderSign;
		private bool fTHolderPay;
		private string downloadArg;
		private string downloadLink;
		/// <summary>
		/// State code held as text; the codes this class itself reads or writes are READY, EXPIRED,
		/// MAXSENT and PWLOCKED.
		/// </summary>
		private string bririRoState_ID;

		/// <summary>
		/// Audit columns, exposed read-only; only updateDateTime is refreshed after a setter write.
		/// </summary>
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;
	
		/// <summary>
		/// Loads an existing row by its primary key. A zero instance ID or ticket ID is rejected
		/// before any database work, and a missing row closes the reader and connection and throws
		/// ApplicationException.
		/// </summary>
		public tblBririRo(string strconn, 
                             int instanceID,
							 int iBririRoID)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (iBririRoID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: iBririRoID arg is invalid");
				throw exIA;
			}

			conn = new OleDbConnection(strconn);
			instID	= instanceID;
			// The reader below addresses columns by position, so ordinals 0 to 20 follow this
			// SELECT list exactly; adding or reordering a column means renumbering every Get call.
			string sqlBririRoRecord = "SELECT Description, File_ID, DownloadsStarted, DownloadsCompleted, MaxDownloads, DownloadPassword, PasswordMask, InvalidPwdCount, InvalidPwdDateTime, ExpiryDateTime, FirstName, LastName, FTHolderSign, FTHolderPay, DownloadArg, DownloadLink, BririRoState_ID, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " +
										"FROM tblBririRo " + 
										" WHERE BririRo_ID=?";
			OleDbCommand cmdBririRoRecord = new OleDbCommand(sqlBririRoRecord,conn);
			// OLE DB binds ? placeholders by position, not by name, so the single parameter added
			// here fills the only placeholder.
			cmdBririRoRecord.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			cmdBririRoRecord.Parameters["BririRo_ID"].Value			= iBririRoID;
			
			cmdBririRoRecord.CommandType	= CommandType.Text;
			cmdBririRoRecord.UpdatedRowSource	= UpdateRowSource.FirstReturnedRecord;

			conn.Open();
			OleDbDataReader rowBririRo = cmdBririRoRecord.ExecuteReader();
			if (rowBririRo.Read())
			{
				bririRo_ID = iBririRoID;

				// Only the text columns are null-checked and turned into empty strings; the
				// integer, boolean and date columns are read directly, so a NULL in any of them
				// makes the Get call throw.
				if (rowBririRo.IsDBNull(0))
					description = "";
				else
					description = rowBririRo.GetString(0);

				file_ID = rowBririRo.GetInt32(1);
                downloadsStarted = rowBririRo.GetInt32(2);
                downloadsCompleted = rowBririRo.GetInt32(3);
                maxDownloads = rowBririRo.GetInt32(4);

                if (rowBririRo.IsDBNull(5))
					downloadPassword = "";
                else
					downloadPassword = rowBririRo.GetString(5);

                passwordMask = rowBririRo.GetBoolean(6);
                invalidPwdCount = rowBririRo.GetInt32(7);
                invalidPwdDateTime = rowBririRo.GetDateTime(8);
                expiryDateTime = rowBririRo.GetDateTime(9);

                if (rowBririRo.IsDBNull(10))
					firstName = "";
				else
					firstName = rowBririRo.GetString(10);

				if (rowBririRo.IsDBNull(11))
					lastName = "";
				else
					lastName = rowBririRo.GetString(11);

                fTHolderSign = rowBririRo.GetBoolean(12);
                fTHolderPay = rowBririRo.GetBoolean(13);

                if (rowBririRo.IsDBNull(14))
					downloadArg = "";
				else
					downloadArg = rowBririRo.GetString(14);

				if (rowBririRo.IsDBNull(15))
					downloadLink = "";
				else
					downloadLink = rowBririRo.GetString(15);

				if (rowBririRo.IsDBNull(16))
					bririRoState_ID = "";
				else
					bririRoState_ID = rowBririRo.GetString(16);

				createDateTime = rowBririRo.GetDateTime(17);
                createInstance_ID = rowBririRo.GetInt32(18);
                updateDateTime = rowBririRo.GetDateTime(19);
                updateInstance_ID = rowBririRo.GetInt32(20);
			}
			else
			{
				// Reader and connection are closed before throwing, so the not-found path does not
				// leave the connection open.
				rowBririRo.Close();
				conn.Close();
				ApplicationException exApp = new ApplicationException("Could not find BririRo record in database");
				throw exApp;
			}
			rowBririRo.Close();
			conn.Close();
		}

		/// <summary>
		/// Loads a row by its DownloadLink text instead of its ID. A null, empty or whitespace-only
		/// link is rejected, but the link is matched untrimmed, so any surrounding spaces must also
		/// be present in the stored value.
		/// </summary>
		public tblBririRo(string strconn, 
			                 int instanceID, 
			                 string strBririRoLink)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (strBririRoLink==null || strBririRoLink.Trim().Length<=0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strBririRoLink arg is invalid");
				throw exIA;
			}

			conn = new OleDbConnection(strconn);
			instID	= instanceID;
			// BririRo_ID is prepended as column 0 here, so every ordinal below is one higher than
			// in the ID-based constructor. If several rows share the link, only the first one
			// returned is loaded.
			string sqlBririRoRecord = "SELECT BririRo_ID, Description, File_ID, DownloadsStarted, DownloadsCompleted, MaxDownloads, DownloadPassword, PasswordMask, InvalidPwdCount, InvalidPwdDateTime, ExpiryDateTime, FirstName, LastName, FTHolderSign, FTHolderPay, DownloadArg, DownloadLink, BririRoState_ID, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " +
                                        "FROM tblBririRo " + 
                                        " WHERE DownloadLink=?";
			OleDbCommand cmdBririRoRecord = new OleDbCommand(sqlBririRoRecord,conn);
			// Bound as a 255-character text parameter, the same width used when the inserting
			// constructor writes the link.
			cmdBririRoRecord.Parameters.Add(new OleDbParameter("DownloadLink", OleDbType.Char, 255));
			cmdBririRoRecord.Parameters["DownloadLink"].Value = strBririRoLink;
			
			cmdBririRoRecord.CommandType	= CommandType.Text;
			cmdBririRoRecord.UpdatedRowSource	= UpdateRowSource.FirstReturnedRecord;

			conn.Open();
			OleDbDataReader rowBririRo = cmdBririRoRecord.ExecuteReader();
			if (rowBririRo.Read())
			{
				bririRo_ID = rowBririRo.GetInt32(0);

				if (rowBririRo.IsDBNull(1))
					description = "";
				else
					description = rowBririRo.GetString(1);

				file_ID = rowBririRo.GetInt32(2);
				downloadsStarted = rowBririRo.GetInt32(3);
				downloadsCompleted = rowBririRo.GetInt32(4);
                maxDownloads = rowBririRo.GetInt32(5);

                if (rowBririRo.IsDBNull(6))
					downloadPassword = "";
                else
					downloadPassword = rowBririRo.GetString(6);

                passwordMask = rowBririRo.GetBoolean(7);
                invalidPwdCount = rowBririRo.GetInt32(8);
                invalidPwdDateTime = rowBririRo.GetDateTime(9);
                expiryDateTime = rowBririRo.GetDateTime(10);

                if (rowBririRo.IsDBNull(11))
					firstName = "";
				else
					firstName = rowBririRo.GetString(11);

				if (rowBririRo.IsDBNull(12))
					lastName = "";
				else
					lastName = rowBririRo.GetString(12);

                fTHolderSign = rowBririRo.GetBoolean(13);
                fTHolderPay = rowBririRo.GetBoolean(14);

				if (rowBririRo.IsDBNull(15))
					downloadArg = "";
				else
					downloadArg = rowBririRo.GetString(15);

				if (rowBririRo.IsDBNull(16))
					downloadLink = "";
				else
					downloadLink = rowBririRo.GetString(16);

				if (rowBririRo.IsDBNull(17))
					bririRoState_ID = "";
				else
					bririRoState_ID = rowBririRo.GetString(17);

				createDateTime = rowBririRo.GetDateTime(18);
				createInstance_ID = rowBririRo.GetInt32(19);
				updateDateTime = rowBririRo.GetDateTime(20);
				updateInstance_ID = rowBririRo.GetInt32(21);
			}
			else
			{
				rowBririRo.Close();
				conn.Close();
				ApplicationException exApp = new ApplicationException("Could not find BririRo record in database");
				throw exApp;
			}
			rowBririRo.Close();
			conn.Close();
		}

		/// <summary>
		/// Creates a new ticket row for an existing file and loads it into this instance. The steps
		/// are: validate, insert with a random ID (retrying on collisions), read back the columns
		/// the insert leaves to the table, build the download key and link, update the row with
		/// them, then fill the fields from the arguments.
		/// </summary>
		public tblBririRo(string strconn, 
							 int instanceID, 
							 tblFile otblFile, 
							 string strDescription,
							 int iMaxDownloads,
							 DateTime dtExpiry,
							 string strPassword,
							 bool blPasswordMask,
							 string strFirstName,
							 string strLastName,
							 bool blFTHolderSign,
							 bool blFTHolderPay
							 )
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (otblFile==null)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: otblFile arg is null");
				throw exIA;
			}
			if (strDescription==null)	
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strDescription arg is null");
				throw exIA;
			}
			// Only zero is refused for the download limit and only DateTime.MinValue for the
			// expiry; negative limits and past expiry dates pass.
			if (iMaxDownloads==0)	
			{
				ArgumentException exIA = new ArgumentException("AccessDB: iMaxDownloads arg is invalid");
				throw exIA;
			}
			if (dtExpiry==DateTime.MinValue)	
			{
				ArgumentException exIA = new ArgumentException("AccessDB: dtExpiry arg is invalid");
				throw exIA;
			}
			if (strPassword==null)	
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strPassword arg is null");
				throw exIA;
			}

			conn = new OleDbConnection(strconn);
			instID	= instanceID;

			rndNewFT_ID = new Random();

			if (strDescription == null)
			{
				ApplicationException exApp = new ApplicationException("strDescription is null.");
				throw exApp;
			}
			// A description that is empty after trimming is refused with ApplicationException
			// rather than ArgumentException; the stored value itself is not trimmed.
			if (strDescription.Trim().Length == 0)
			{
				ApplicationException exApp = new ApplicationException("strDescription is blank.");
				throw exApp;
			}
			// Missing names are stored as empty strings, matching how the loading constructors
			// treat NULL names.
			if (strFirstName == null) strFirstName = "";
			if (strLastName == null) strLastName = "";

			// Random.Next(0, int.MaxValue) yields a value from 0 to int.MaxValue - 1, so the
			// candidate ID is never negative.
			int iNewFT_ID = rndNewFT_ID.Next(0,int.MaxValue);
			// Built before anything is written, so any failure while constructing it happens
			// before a row exists. Its LandaVan_ID, CourierServer and TicketHolderScript are used
			// after the insert.
			tblLandaVan otblLandaVan = new tblLandaVan(strconn,instID);

			// DownloadsStarted, DownloadsCompleted, InvalidPwdCount, BririRoState_ID, DownloadArg
			// and DownloadLink are not in this column list; the first four are read back after the
			// insert and the last two are written by the follow-up UPDATE.
			string strinsert = "INSERT INTO tblBririRo (BririRo_ID, Description, File_ID, DownloadPassword, PasswordMask, MaxDownloads, InvalidPwdDateTime, ExpiryDateTime, FirstName, LastName, FTHolderSign, FTHolderPay, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID ) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
			OleDbCommand insert = new OleDbCommand(strinsert,conn);
			// Parameters must be added in the same order as the sixteen placeholders in the VALUES
			// list because OLE DB binds them by position; the names only serve to look them up
			// here.
			insert.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			insert.Parameters["BririRo_ID"].Value = iNewFT_ID;
			insert.Parameters.Add(new OleDbParameter("Description", OleDbType.Char,255));
			insert.Parameters["Description"].Value = strDescription;
			insert.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Integer));
			insert.Parameters["File_ID"].Value = otblFile.File_ID;
			insert.Parameters.Add(new OleDbParameter("DownloadPassword", OleDbType.Char,50));
			insert.Parameters["DownloadPassword"].Value = strPassword;
			insert.Parameters.Add(new OleDbParameter("PasswordMask", OleDbType.Boolean));
			insert.Parameters["PasswordMask"].Value = blPasswordMask;
			insert.Parameters.Add(new OleDbParameter("MaxDownloads", OleDbType.Integer));
			insert.Parameters["MaxDownloads"].Value = iMaxDownloads;
			// One timestamp is reused for InvalidPwdDateTime, CreateDateTime and UpdateDateTime,
			// so the three columns of a new row are identical, and the same value is cached in the
			// fields later.
			DateTime dtNow = DateTime.Now;
			insert.Parameters.Add(new OleDbParameter("InvalidPwdDateTime", OleDbType.DBTimeStamp));
			// Dates are bound as text in the format yyyy-MMM-dd HH:mm:ss, so the month is written
			// as its abbreviated name and sub-second precision is dropped.
			insert.Parameters["InvalidPwdDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");
			insert.Parameters.Add(new OleDbParameter("ExpiryDateTime", OleDbType.DBTimeStamp));
			insert.Parameters["ExpiryDateTime"].Value = dtExpiry.ToString("yyyy-MMM-dd HH:mm:ss");
			insert.Parameters.Add(new OleDbParameter("FirstName", OleDbType.Char,32));
			insert.Parameters["FirstName"].Value = strFirstName;
			insert.Parameters.Add(new OleDbParameter("LastName", OleDbType.Char,32));
			insert.Parameters["LastName"].Value = strLastName;
			insert.Parameters.Add(new OleDbParameter("FTHolderSign", OleDbType.Boolean));
			insert.Parameters["FTHolderSign"].Value = blFTHolderSign;
			insert.Parameters.Add(new OleDbParameter("FTHolderPay", OleDbType.Boolean));
			insert.Parameters["FTHolderPay"].Value = blFTHolderPay;
			insert.Parameters.Add(new OleDbParameter("CreateDateTime", OleDbType.DBTimeStamp));
			insert.Parameters["CreateDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");
			insert.Parameters.Add(new OleDbParameter("CreateInstance_ID", OleDbType.Integer));
			insert.Parameters["CreateInstance_ID"].Value = instID;
			insert.Parameters.Add(new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			insert.Parameters["UpdateDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");
			insert.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			insert.Parameters["UpdateInstance_ID"].Value = instID;

			insert.CommandType	= CommandType.Text;
			insert.UpdatedRowSource	= UpdateRowSource.FirstReturnedRecord;

			conn.Open();
			int iRecsAdded=0;
			// Up to 500 attempts. A successful insert reaches the final break; an OleDbException
			// whose first error has SQLState 3022 draws a fresh random ID and loops; any other
			// OleDbException breaks at once, and any other exception is swallowed and then breaks.
			// In every failing exit iRecsAdded stays 0.
			for(int iTryCnt=0;iTryCnt<500;iTryCnt++)
			{
				try 
				{
					iRecsAdded = insert.ExecuteNonQuery();
				}
				catch (OleDbException oledbQryEx)
				{
					if (oledbQryEx.Errors[0].SQLState == "3022")
					{
						iNewFT_ID = rndNewFT_ID.Next(0,int.MaxValue);
						insert.Parameters["BririRo_ID"].Value = iNewFT_ID;
						continue;
					}
					else
					{	break;	}
				}
				catch (Exception)
				{}
				break;
			}
			// Zero rows added means the loop ended without a successful insert, which is reported
			// below as a failed add.
			if (iRecsAdded>0)
			{
				// Reads back the counters and state the INSERT did not supply, so their values are
				// whatever the table provides for a new row; the state is read with GetString, so
				// it must not be NULL.
				string sqlNewRecord = "SELECT BririRo_ID, DownloadsStarted, DownloadsCompleted, InvalidPwdCount, BririRoState_ID " +
									  "FROM tblBririRo WHERE BririRo_ID=?";
				OleDbCommand nr = new OleDbCommand(sqlNewRecord, conn);
				nr.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
				// iNewFT_ID holds the ID of the attempt that succeeded, after any retries.
				nr.Parameters["BririRo_ID"].Value = iNewFT_ID;

				nr.CommandType	= CommandType.Text;
				nr.UpdatedRowSource	= UpdateRowSource.FirstReturnedRecord;

				OleDbDataReader newrec = nr.ExecuteReader();
				if (newrec.Read())
				{
					bririRo_ID			= newrec.GetInt32(0);
					downloadsStarted		= newrec.GetInt32(1);
					downloadsCompleted		= newrec.GetInt32(2);
					invalidPwdCount			= newrec.GetInt32(3);
					bririRoState_ID		= newrec.GetString(4);
					newrec.Close();

					// create download key (arg) and url (download link)
					Common.BririRoKey ftKey = new Common.BririRoKey(Convert.ToUInt64(otblLandaVan.LandaVan_ID),
						Convert.ToUInt64(bririRo_ID));
					// The key is built from the LandaVan_ID and the new ticket ID, both converted
					// to unsigned 64-bit values; its KeyString becomes the download argument.
					downloadArg = ftKey.KeyString;
					// The link is a plain concatenation of server, script and argument, so any
					// separators must already be part of CourierServer and TicketHolderScript.
					downloadLink = otblLandaVan.CourierServer
						           + otblLandaVan.TicketHolderScript
						           + downloadArg;

					// The key depends on the final ID, which is only known after the insert, so
					// the argument and link need this second write.
					string sqlUpdateUrl = "UPDATE tblBririRo SET downloadArg=?, downloadLink=? " + 
									  " WHERE BririRo_ID=?";
					OleDbCommand upd = new OleDbCommand(sqlUpdateUrl,conn);
					upd.Parameters.Add(new OleDbParameter("DownloadArg", OleDbType.Char,255));
					upd.Parameters["DownloadArg"].Value = downloadArg;
					upd.Parameters.Add(new OleDbParameter("DownloadLink", OleDbType.Char,255));
					upd.Parameters["DownloadLink"].Value = downloadLink;
					upd.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
					upd.Parameters["BririRo_ID"].Value = bririRo_ID;

					upd.CommandType = CommandType.Text;
					upd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

					// iRecsAdded is reused for the update count; fewer than one row updated throws
					// after closing the connection, and the inserted row remains without its
					// argument and link.
					iRecsAdded = upd.ExecuteNonQuery();
					if (iRecsAdded<1)
					{
						conn.Close();
						ApplicationException exApp = new ApplicationException("Failed to update BririRo URL");
						throw exApp;
					}

					// The remaining fields are taken from the arguments rather than re-read, so
					// they hold exactly what was bound into the INSERT.
					description = strDescription;
					file_ID = otblFile.File_ID;
					downloadPassword = strPassword;
					passwordMask = blPasswordMask;
					maxDownloads = iMaxDownloads;
					invalidPwdDateTime = dtNow;
					expiryDateTime = dtExpiry;
					firstName = strFirstName;
					lastName = strLastName;
					fTHolderSign = blFTHolderSign;
					fTHolderPay = blFTHolderPay;

					createDateTime = dtNow;
					// The instanceID argument is the same value stored in instID above.
					createInstance_ID = instanceID;
					updateDateTime = dtNow;
					updateInstance_ID = instanceID;
				}
				else
				{
					conn.Close();
					ApplicationException exApp = new ApplicationException("Failed to obtain new BririRo ID");
					throw exApp;
				}
			}
			else
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("Failed to add new BririRo record to database");
				throw exApp;
			}
			conn.Close();
			otblLandaVan = null;	// for GC

		}

		/// <summary>
		/// Deletes one ticket by ID and, when no other ticket uses its file, deletes the tblFile
		/// row and possibly the file on disk. The order is fixed: refuse if tblDownload rows
		/// reference the ticket, look up its File_ID, delete the ticket, then check for remaining
		/// users of that file.
		/// </summary>
		public static void DeleteBririRo(string strconn, 
                                            int instanceID, 
                                            int iBririRoID)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (iBririRoID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: iBririRoID arg is invalid");
				throw exIA;
			}

			OleDbConnection conn = new OleDbConnection(strconn);
			string strcnt = "SELECT Download_ID FROM tblDownload " + 
							" WHERE BririRo_ID=?";
			OleDbCommand cnt = new OleDbCommand(strcnt,conn);
			cnt.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			cnt.Parameters["BririRo_ID"].Value = iBririRoID;

			cnt.CommandType = CommandType.Text;
			cnt.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			conn.Open();
			// ExecuteScalar returns null when the query yields no rows, so any non-null value
			// means at least one download row still references this ticket and the delete is
			// refused.
			object oCount = cnt.ExecuteScalar();
			if (oCount!=null)
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("Failed to delete BririRo.  Corresponding download records still in database");
				throw exApp;
			}

			// File_ID is read before the ticket row is removed, since afterwards it could no
			// longer be found; a null result means the ticket does not exist.
			strcnt = "SELECT File_ID FROM tblBririRo " + 
				" WHERE BririRo_ID=?";
			OleDbCommand cnfile = new OleDbCommand(strcnt,conn);
			cnfile.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			cnfile.Parameters["BririRo_ID"].Value = iBririRoID;

			cnfile.CommandType = CommandType.Text;
			cnfile.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			object oFileID = cnfile.ExecuteScalar();
			if (oFileID == null)
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("BririRo not found.");
				throw exApp;
			}

			string strdel = "DELETE from tblBririRo WHERE BririRo_ID=?";
			OleDbCommand del = new OleDbCommand(strdel,conn);
			del.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			del.Parameters["BririRo_ID"].Value = iBririRoID;

			del.CommandType = CommandType.Text;
			del.UpdatedRowSource = UpdateRowSource.None;

			int iRecsDeleted = del.ExecuteNonQuery();
			if (iRecsDeleted<1)
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("Failed to delete BririRo record");
				throw exApp;
			}

			// Any remaining ticket with the same File_ID keeps the file; only when none is left is
			// the file record cleaned up.
			strcnt = "SELECT BririRo_ID FROM tblBririRo " + 
				" WHERE File_ID=?";
			OleDbCommand check = new OleDbCommand(strcnt,conn);
			check.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Integer));
			check.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);

			check.CommandType = CommandType.Text;
			check.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			object check_FileID_exists = check.ExecuteScalar();
			if (check_FileID_exists != null)
				conn.Close();
			else
			{
				// SavedName and FileType are fetched before the tblFile row is deleted because
				// they are needed afterwards to remove the file from disk.
				string sGetSN = "SELECT SavedName from tblFile WHERE File_ID=?";
				OleDbCommand getName = new OleDbCommand(sGetSN,conn);
				getName.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Integer));
				getName.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);

				getName.CommandType = CommandType.Text;
				getName.UpdatedRowSource = UpdateRowSource.None;

				object oSavedFileName = getName.ExecuteScalar();
				OleDbCommand getType = new OleDbCommand("SELECT FileType from tblFile WHERE File_ID=?",conn);
				getType.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Integer));
				getType.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);
				object oFileType = getType.ExecuteScalar();
				// Only the saved name is checked for null; a missing FileType converts to an empty
				// string below, so no disk file is touched.
				if (oSavedFileName == null)
				{
					conn.Close();
					ApplicationException exApp = new ApplicationException("Failed to retrieve attachment file name");
					throw exApp;
				}

				strdel = "DELETE from tblFile WHERE File_ID=?";
				OleDbCommand delFT = new OleDbCommand(strdel,conn);
				delFT.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Integer));
				delFT.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);

				delFT.CommandType = CommandType.Text;
				delFT.UpdatedRowSource = UpdateRowSource.None;

				int iRecCleaned = delFT.ExecuteNonQuery();
				if (iRecCleaned<1)
				{
					conn.Close();
					ApplicationException exApp = new ApplicationException("Failed to clean up attachment database");
					throw exApp;
				}

				// Only rows whose FileType is File have a disk file removed; errors from the
				// delete are swallowed, so the database changes stand even if the file cannot be
				// removed.
				try
				{
					if (Convert.ToString(oFileType) == "File")
						File.Delete(oSavedFileName.ToString());
				}
				catch
				{}
			}
			conn.Close();
		}

		/// <summary>
		/// Deletes a ticket found by its DownloadLink and cleans up its file the same way as the ID
		/// overload, but carries the IDs as strings and does not consult tblDownload before
		/// deleting.
		/// </summary>
		public static void DeleteBririRo(string strconn, 
			int instanceID, 
			string DownloadLink)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (DownloadLink==string.Empty | DownloadLink.Trim().Length==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: DownloadLink arg is invalid");
				throw exIA;
			}

			OleDbConnection conn = new OleDbConnection(strconn);
			// Only the first matching row is used; an empty sBririRo_ID afterwards means no row
			// matched.
			string strcnt = "SELECT BririRo_ID, File_ID FROM tblBririRo WHERE DownloadLink=?";
			OleDbCommand cntFT = new OleDbCommand(strcnt,conn);
			cntFT.Parameters.Add(new OleDbParameter("DownloadLink", OleDbType.Char,255));
			cntFT.Parameters["DownloadLink"].Value = DownloadLink;

			cntFT.CommandType = CommandType.Text;
			cntFT.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			conn.Open();

			OleDbDataReader rdrFT = cntFT.ExecuteReader();
			string sBririRo_ID="", sFile_ID="";
			if (rdrFT.Read())
			{
				sBririRo_ID = rdrFT.GetInt32(0).ToString();
				sFile_ID = rdrFT.GetInt32(1).ToString();
			}
			rdrFT.Close();
			if (sBririRo_ID=="")
			{
				ArgumentException exIA = new ArgumentException("AccessDB: BririRo was not found.");
				conn.Close();
				throw exIA;
			}

			string strdel = "DELETE FROM tblBririRo  WHERE BririRo_ID=?";
			OleDbCommand cmdDel = new OleDbCommand(strdel,conn);
			// The ID is carried as its decimal string and bound as a 255-character text parameter;
			// the File_ID lookups below do the same.
			cmdDel.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Char, 255));
			cmdDel.Parameters["BririRo_ID"].Value			= sBririRo_ID;

			cmdDel.CommandType				= CommandType.Text;
			cmdDel.UpdatedRowSource			= UpdateRowSource.FirstReturnedRecord;

			int iRecsDeleted = cmdDel.ExecuteNonQuery();
			if (iRecsDeleted==0)
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("AccessDB: Failed to delete BririRo.  DownloadLink not found.");
				throw exApp;
			}
						
			strcnt = "SELECT BririRo_ID FROM tblBririRo " + 
				" WHERE File_ID=?";
			OleDbCommand check = new OleDbCommand(strcnt,conn);
			check.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Char,255));
			check.Parameters["File_ID"].Value = sFile_ID;

			check.CommandType = CommandType.Text;
			check.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			object check_FileID_exists = check.ExecuteScalar();
			// Another ticket still using the file leaves everything as it is; only the else branch
			// cleans up.
			if (check_FileID_exists != null)
			{
			}
			else
			{
				string sGetSN = "SELECT SavedName, FileType from tblFile WHERE File_ID=?";
				OleDbCommand getName = new OleDbCommand(sGetSN,conn);
				getName.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Char,255));
				getName.Parameters["File_ID"].Value = sFile_ID;

				getName.CommandType = CommandType.Text;
				getName.UpdatedRowSource = UpdateRowSource.None;

				rdrFT = getName.ExecuteReader();
				string sSavedFileName="", sFileType = "";
				// GetString is used for both columns, so a NULL SavedName or FileType throws here;
				// a row not found leaves sSavedFileName empty, which is reported as a failed
				// lookup.
				if (rdrFT.Read())
				{
					sSavedFileName = rdrFT.GetString(0);
					sFileType = rdrFT.GetString(1);
				}
				rdrFT.Close();
				if (sSavedFileName=="")
				{
					conn.Close();
					ApplicationException exApp = new ApplicationException("AccessDB: Failed to retrieve attachment file name during DB cleanup.");
					throw exApp;
				}

				sGetSN = "DELETE from tblFile WHERE File_ID=?";
				OleDbCommand delFT = new OleDbCommand(sGetSN,conn);
				delFT.Parameters.Add(new OleDbParameter("File_ID", OleDbType.Char,255));
				delFT.Parameters["File_ID"].Value = sFile_ID;

				delFT.CommandType = CommandType.Text;
				delFT.UpdatedRowSource = UpdateRowSource.None;

				int iRecCleaned = delFT.ExecuteNonQuery();
				if (iRecCleaned<1)
				{
					conn.Close();
					ApplicationException exApp = new ApplicationException("AccessDB: Failed to clean up attachment database");
					throw exApp;
				}
				try
				{
					if (sFileType == "File")
					{
						// Attributes are reset to Normal first because File.Delete refuses
						// read-only files; either failure is swallowed after the tblFile row is
						// already gone.
						File.SetAttributes( sSavedFileName, FileAttributes.Normal);
						File.Delete(sSavedFileName);
					}
				}
				catch (Exception)
				{}
			}
			conn.Close();
		}


		/// <summary>
		/// Moves READY tickets to MAXSENT or EXPIRED and returns how many tickets are either still
		/// READY or changed within the last eight days. All three statements run on one connection,
		/// and any failure in them closes it and throws ApplicationException.
		/// </summary>
		public static int UpdateBririRoState(string strconn, int instanceID)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}

			OleDbConnection conn = new OleDbConnection(strconn);
			int iCounter = 0;

            // Expiry is compared with the database's Now(), and this update sets only the state,
            // leaving UpdateDateTime and UpdateInstance_ID as they were.
            string strUpdExpired = "UPDATE tblBririRo SET BririRoState_ID='EXPIRED' " +
                                   "WHERE (ExpiryDateTime<Now() AND BririRoState_ID='READY')";

            // Named placeholders are still bound by position in OLE DB, so p_newDateTime must be
            // added before p_instID to match their order here.
            string strUpdMaxSent = "UPDATE tblBririRo SET BririRoState_ID='MAXSENT', UpdateDateTime=@timenow, " +
                "UpdateInstance_ID=@instID " +
                "WHERE (DownloadsCompleted>=MaxDownloads AND BririRoState_ID='READY')";

			// Counts READY rows plus non-READY rows whose UpdateDateTime falls within the last
			// eight days by DateAdd. For example, a MAXSENT row updated three days ago is counted,
			// while an EXPIRED row last updated ten days ago is not.
			string strCountReady = "SELECT COUNT(*) FROM tblBririRo " +
				"WHERE (((tblBririRo.UpdateDateTime)>=(DateAdd('d',-8,Now())) AND tblBririRo.BririRoState_ID<>'READY') " +
                "OR (BririRoState_ID='READY'))";

			OleDbCommand updmaxcmd	= new OleDbCommand(strUpdMaxSent,conn);
			OleDbCommand updexpcmd	= new OleDbCommand(strUpdExpired,conn);
			OleDbCommand cntcmd	= new OleDbCommand(strCountReady, conn);
			OleDbParameter p_newDateTime;
			OleDbParameter p_instID;

			try
			{
				conn.Open();
                p_newDateTime = new OleDbParameter("@timenow", OleDbType.DBTimeStamp);
                p_newDateTime.Value = DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss");
				p_instID = new OleDbParameter("@instID", OleDbType.Integer);
				p_instID.Value = instanceID;
                updmaxcmd.Parameters.Add(p_newDateTime);
				updmaxcmd.Parameters.Add(p_instID);
                // MAXSENT runs first and the expiry update only touches rows still READY, so a
                // ticket that has both reached its limit and passed its expiry ends up MAXSENT.
                // Example: MaxDownloads 5, DownloadsCompleted 5 and an expiry already past gives
                // MAXSENT, not EXPIRED.
                updmaxcmd.ExecuteNonQuery();
				updexpcmd.ExecuteNonQuery();
                // COUNT(*) returns a single number, converted to int for the return value.
                iCounter = Convert.ToInt32(cntcmd.ExecuteScalar());
            }
			catch (Exception)
			{
				conn.Close();
                ApplicationException exApp = new ApplicationException("Failed to delete BririRo record");
                throw exApp;
			}
            conn.Close();
            return iCounter;
		}

		/// <summary>
		/// Returns every ticket joined with its file and state description as a DataSet whose table
		/// is named Status through the adapter's mapping of the default name Table.
		/// </summary>
		public static DataSet GetAllStatus(string strconn)
		{
			DataSet ds = new DataSet();

			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			
			OleDbConnection conn = new OleDbConnection(strconn);
			// Inner joins drop tickets whose File_ID has no tblFile row or whose state has no
			// tblValidBririRoState row. The file name column uses NameExt for FileType File and
			// OriginalName otherwise, and a masked password appears as asterisks of the same
			// length, so a six-character password becomes six asterisks.
			string sql = "SELECT tblBririRo.BririRo_ID AS [ID], " +  
				"tblBririRo.Description, " +
				"IIf(tblFile.FileType='File',[tblFile.NameExt],[tblFile.OriginalName]) AS [File Name], " + 
				"tblBririRo.CreateDateTime AS [Created], " +
				"IIf([tblBririRo.PasswordMask],String(Len(tblBririRo.DownloadPassword),\"*\"),[tblBririRo.DownloadPassword]) AS [Password], " +
				"tblBririRo.ExpiryDateTime AS [Expiry], tblBririRo.MaxDownloads, " +
				"tblBririRo.FTHolderSign AS [Sign], tblBririRo.FTHolderPay AS [RP], " +
				"tblBririRo.DownloadsStarted AS [Attempts], " +
				"tblBririRo.DownloadsCompleted AS [Completed], " +
				"tblBririRo.BririRoState_ID AS [StateID], " +
				"tblValidBririRoState.Description AS [Status]" +
				"FROM tblFile INNER JOIN (tblValidBririRoState INNER JOIN tblBririRo ON tblValidBririRoState.BririRoState_ID=tblBririRo.BririRoState_ID) ON tblFile.File_ID=tblBririRo.File_ID";

			OleDbCommand cmd = new OleDbCommand(sql,conn);
			OleDbDataAdapter da = new OleDbDataAdapter();
			da.TableMappings.Add("Table","Status");
			da.SelectCommand = cmd;
			// The connection is never opened here; Fill opens the closed connection itself and
			// closes it when done.
			da.Fill(ds);
			return ds;
		}

		/// <summary>
		/// Writes every ticket that is neither READY nor PWLOCKED to a comma-separated text file,
		/// deletes those tickets, then deletes all tblFile rows no ticket references along with
		/// their disk files. The archive file is written before any row is deleted.
		/// </summary>
		public static void ArchiveInactiveBririRos(string strconn, 
			int instanceID,
			string strArchiveFile)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			// check that directory exists for archive file
			FileInfo temp = new FileInfo(strArchiveFile);
			// The directory part of the path must already exist; the archive file itself is
			// created, and CreateText overwrites any file already at that path.
			DirectoryInfo di = new DirectoryInfo(temp.DirectoryName);
			if (!di.Exists)
			{
				DirectoryNotFoundException exDNF = new DirectoryNotFoundException("Archive Directory was not found.");
				throw exDNF;
			}
			FileInfo f = new FileInfo(strArchiveFile);
			StreamWriter r = f.CreateText();
			
			OleDbConnection conn = new OleDbConnection(strconn);
			// The WHERE clause matches the later DELETE exactly, so the rows written are the rows
			// removed. The column order here fixes the ordinals 0 to 14 used in the loop below.
			string strArchive = "SELECT tblBririRo.BririRo_ID AS [ID], " +  
				"tblBririRo.Description, " +
				"IIf(tblFile.FileType='File',[tblFile.NameExt],[tblFile.OriginalName]) AS [File Name], " + 
				"tblBririRo.CreateDateTime AS [Created], " +
				"IIf([tblBririRo.PasswordMask],String(Len(tblBririRo.DownloadPassword),\"*\"),[tblBririRo.DownloadPassword]) AS [Password], " +
				"tblBririRo.ExpiryDateTime AS [Expiry], tblBririRo.MaxDownloads, " +
				"tblBririRo.FTHolderSign AS [Sign], tblBririRo.FTHolderPay AS [RP], " +
				"tblBririRo.DownloadsStarted AS [Attempts], " +
				"tblBririRo.DownloadsCompleted AS [Completed], " +
				"tblBririRo.FirstName AS [First Name], " +
				"tblBririRo.LastName AS [Last Name], " +
				"tblBririRo.DownloadLink AS [URL], " +
				"tblValidBririRoState.Description AS [Status]" +
				"FROM tblFile INNER JOIN (tblValidBririRoState INNER JOIN tblBririRo ON tblValidBririRoState.BririRoState_ID=tblBririRo.BririRoState_ID) ON tblFile.File_ID=tblBririRo.File_ID " + 
				"WHERE (tblBririRo.BririRoState_ID <>'READY' AND tblBririRo.BririRoState_ID <>'PWLOCKED')";
			OleDbCommand cmd = new OleDbCommand(strArchive,conn);
			conn.Open();
			OleDbDataReader rdr = cmd.ExecuteReader();
			while ( rdr.Read() )
			{
				// Fields are joined with bare commas without quoting or escaping, dates and
				// booleans use their default ToString text, and the string columns are read with
				// GetString, so a NULL in any of them throws.
				r.WriteLine(rdr.GetInt32(0)+","+
					rdr.GetString(1)+","+
					rdr.GetString(2)+","+
					rdr.GetDateTime(3)+","+
					rdr.GetString(4)+","+
					rdr.GetDateTime(5)+","+
					rdr.GetInt32(6)+","+
					rdr.GetBoolean(7)+","+
					rdr.GetBoolean(8)+","+
					rdr.GetInt32(9)+","+
					rdr.GetInt32(10)+","+
					rdr.GetString(11)+","+
					rdr.GetString(12)+","+
					rdr.GetString(13)+","+
					rdr.GetString(14)
					);
			}
			// The writer is closed before the delete, so the archive is complete on disk by the
			// time rows are removed.
			r.Close();
			rdr.Close();
			
			// delete file tickets that have been archived
			string strDelete = "DELETE FROM tblBririRo " + 
				"WHERE tblBririRo.BririRoState_ID<>'READY' AND tblBririRo.BririRoState_ID<>'PWLOCKED' ";
			cmd = new OleDbCommand(strDelete,conn);
			cmd.ExecuteNonQuery();

			// check for Files that don't have BririRos and delete them
			string strOrphanFiles = "SELECT tblFile.SavedName, " + 
				"tblFile.FileType " +
				"FROM tblFile WHERE tblFile.File_ID NOT IN (SELECT File_ID from tblBririRo)";
			// Orphaned files are read before their rows are deleted, because the saved names are
			// needed to remove the disk files.
			cmd = new OleDbCommand(strOrphanFiles, conn);
			rdr = cmd.ExecuteReader();
			string fileName="";
			string fileType = "";
			while (rdr.Read())
			{
				// Each row is handled in its own try, so one file that cannot be removed, or a
				// NULL name, does not stop the rest.
				try
				{
					fileName = rdr.GetString(0);
					fileType = rdr.GetString(1);
					if (fileType=="File")
					{
						File.SetAttributes( fileName, FileAttributes.Normal);
						File.Delete(fileName);
					}
				}
				catch (Exception)
				{}
			}
			rdr.Close();
			// Uses the same NOT IN condition as the query above, removing the records whose disk
			// files were just processed.
			string strDeleteOphanFileRec = "DELETE FROM tblFile WHERE tblFile.File_ID NOT IN (SELECT File_ID from tblBririRo)";
			cmd = new OleDbCommand(strDeleteOphanFileRec,conn);
			cmd.ExecuteNonQuery();

			conn.Close();
		}

		/// <summary>
		/// Adds one to a single counter column of a ticket, stamping UpdateDateTime with the
		/// database's Now() and UpdateInstance_ID with the caller's ID. The increment is done by
		/// the UPDATE itself as column = column + 1 rather than by reading and writing back a
		/// value, and no object's cached counter is changed.
		/// </summary>
		private static void ThreadSafeCounterInc(string strconn,
			int instanceID,
			int iBririRoID,
			string strCountField)
		{
			if ( strconn == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strconn arg is null");
				throw exIA;
			}
			if (instanceID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw exIA;
			}
			if (iBririRoID==0)
			{
				ArgumentException exIA = new ArgumentException("AccessDB: iBririRoID arg is invalid");
				throw exIA;
			}
			// The field name is concatenated into the SQL text, so it is limited to these three
			// column names; the & operator evaluates all three comparisons and is true only when
			// none matches.
			if (strCountField != "DownloadsStarted" 
                & strCountField != "DownloadsCompleted"
                & strCountField != "InvalidPwdCount")
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strCountField arg must be DownloadsStarted, DownloadsCompleted, or InvalidPwdCount");
				throw exIA;
			}

			OleDbConnection conn = new OleDbConnection(strconn);
			// The ID and instance ID are integers formatted with ToString; no parameters are used.
			// A ticket ID that matches no row updates nothing and raises no error.
			string sqlupdt = "UPDATE tblBririRo SET tblBririRo."+ strCountField + "=tblBririRo."+ strCountField + 
				"+1, tblBririRo.UpdateDateTime=Now(), tblBririRo.UpdateInstance_ID=" + instanceID.ToString() +
				" WHERE tblBririRo.BririRo_ID=" + iBririRoID.ToString();
			OleDbCommand upd = new OleDbCommand(sqlupdt, conn);

			try 
			{
				conn.Open();
				upd.ExecuteNonQuery();
			}
			catch
			{
				conn.Close();
				ApplicationException exApp = new ApplicationException("Failed to increment " + strCountField + 
					" for BririRo_ID=" + iBririRoID.ToString());
				throw exApp;
			}
			conn.Close();
		}

		/// <summary>
		/// Public entry points fix the counter name, so callers cannot pass an arbitrary column to
		/// ThreadSafeCounterInc.
		/// </summary>
		public static void IncrementDownloadsStarted(string strconn,
                                                     int instanceID,
                                                     int iBririRoID)
		{
			ThreadSafeCounterInc(strconn, instanceID, iBririRoID, "DownloadsStarted");	
		}
		public static void IncrementDownloadsCompleted(string strconn,
                                                       int instanceID,
                                                       int iBririRoID)
		{
			ThreadSafeCounterInc(strconn, instanceID, iBririRoID, "DownloadsCompleted");	
		}
        public static void IncrementInvalidPwdCount(string strconn,
                                                    int instanceID,
                                                    int iBririRoID)
        {
            ThreadSafeCounterInc(strconn, instanceID, iBririRoID, "InvalidPwdCount");
        }
		/// <summary>
		/// Instance shortcut using this ticket's ID; it takes its own connection string and
		/// instance ID rather than the ones held by the object, and the cached downloadsStarted is
		/// not changed.
		/// </summary>
		public void IncrementDownloadsStarted(string strconn, 
			int instanceID )
		{
			IncrementDownloadsStarted(strconn, instanceID, this.BririRo_ID);	
		}
		/// <summary>
		/// Same as above for DownloadsCompleted; the cached downloadsCompleted keeps its loaded
		/// value.
		/// </summary>
		public void IncrementDownloadsCompleted(string strconn, 
			int instanceID )
		{
			IncrementDownloadsCompleted(strconn, instanceID, this.BririRo_ID);
		}
        /// <summary>
        /// Same as above for InvalidPwdCount; the cached invalidPwdCount keeps its loaded value.
        /// </summary>
        public void IncrementInvalidPwdCount(string strconn,
            int instanceID)
        {
            IncrementInvalidPwdCount(strconn, instanceID, this.BririRo_ID);
        }
		/// <summary>
		/// Writes one column of this ticket plus UpdateDateTime and UpdateInstance_ID through the
		/// stored connection, returning false when execution throws or no row is affected. The
		/// column name goes into the SQL text, so it must be one of the fixed names passed by the
		/// property setters.
		/// </summary>
		private bool UpdateBririRo(string strdbfield, 
                                         object odbvalue)
		{
			bool retVal = true;
			if ( strdbfield == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: strdbfield arg is null");
				throw exIA;
			}
			if ( odbvalue == null )
			{
				ArgumentException exIA = new ArgumentException("AccessDB: odbvalue arg is null");
				throw exIA;
			}
			string strCmd = "UPDATE tblBririRo " + 
					" SET " + strdbfield + "=?," +
					" UpdateDateTime=?, UpdateInstance_ID=? WHERE BririRo_ID=?";
			OleDbCommand cmd = new OleDbCommand(strCmd, conn);
			// The value's runtime type picks the parameter type: bool as Boolean, DateTime as the
			// formatted text timestamp used elsewhere in this class, and everything else, such as
			// int or string, as Variant.
			if (odbvalue.GetType()==Type.GetType("System.Boolean")) 
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Boolean));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			else if (odbvalue.GetType()==Type.GetType("System.DateTime")) 
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.DBTimeStamp));
				cmd.Parameters[strdbfield].Value = ((DateTime)odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
			}
			else 
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Variant));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}

			// Added after the value parameter to follow the placeholder order: value,
			// UpdateDateTime, UpdateInstance_ID, BririRo_ID.
			cmd.Parameters.Add(new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			DateTime newUpdateDateTime = DateTime.Now;
			cmd.Parameters["UpdateDateTime"].Value = newUpdateDateTime.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;
			cmd.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			cmd.Parameters["BririRo_ID"].Value = bririRo_ID;

			cmd.CommandType	= CommandType.Text;
			cmd.UpdatedRowSource	= UpdateRowSource.None;

			conn.Open();
			int iRow = 0;
			try
			{
				iRow = cmd.ExecuteNonQuery();
				// Only updateDateTime is refreshed in memory, as soon as the command returns and
				// before the row count is checked; updateInstance_ID keeps its loaded value.
				updateDateTime = newUpdateDateTime;
			}
			catch (Exception)
			{
				conn.Close();
				retVal = false;
			}
			if (conn.State != System.Data.ConnectionState.Closed)	conn.Close();
			// Zero rows affected, for example when the row was deleted after loading, also counts
			// as failure.
			if (iRow<1)	retVal = false;
			return retVal;
		}

		public int BririRo_ID
		{
			get { return bririRo_ID; }
		}
		/// <summary>
		/// Setters follow one pattern: an unchanged value does nothing, otherwise the column is
		/// written first and the field changes only on success; a failed write throws
		/// ApplicationException and leaves the field as it was. Assigning null reaches
		/// UpdateBririRo and raises its ArgumentException instead.
		/// </summary>
		public string Description
		{
			get { return description; }
			set 
			{
				string dbfield = "Description";
				if (description != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						description = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public int File_ID
		{
			get { return file_ID; }
			set 
			{
				string dbfield = "File_ID";
				if (file_ID != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						file_ID = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		/// <summary>
		/// Writes an absolute count supplied by the caller; the static increment methods instead
		/// add one in the database without touching this field.
		/// </summary>
		public int DownloadsStarted
		{
			get { return downloadsStarted; }
			set 
			{
				string dbfield = "DownloadsStarted";
				if (downloadsStarted != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						downloadsStarted = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public int DownloadsCompleted
		{
			get { return downloadsCompleted; }
			set 
			{
				string dbfield = "DownloadsCompleted";
				if (downloadsCompleted != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						downloadsCompleted = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		/// <summary>
		/// The new password is written as given; the mask flag only affects how GetAllStatus shows
		/// it.
		/// </summary>
		public string DownloadPassword
		{
			get { return downloadPassword; }
			set 
			{
				string dbfield = "DownloadPassword";
				if (downloadPassword != value)
				{
					if ( UpdateBririRo(dbfield, value ) )
						downloadPassword = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public bool PasswordMask
		{
			get { return passwordMask; }
			set 
			{
				string dbfield = "PasswordMask";
				if (passwordMask != value)
				{
					if ( UpdateBririRo(dbfield, value ) )
						passwordMask = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public int MaxDownloads
		{
			get { return maxDownloads; }
			set 
			{
				string dbfield = "MaxDownloads";
				if (maxDownloads != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						maxDownloads = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public int InvalidPwdCount
		{
			get { return invalidPwdCount; }
			set 
			{
				string dbfield = "InvalidPwdCount";
				if (invalidPwdCount != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						invalidPwdCount = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public DateTime InvalidPwdDateTime
		{
			get { return invalidPwdDateTime; }
			set 
			{
				string dbfield = "InvalidPwdDateTime";
				if (invalidPwdDateTime != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						invalidPwdDateTime = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		/// <summary>
		/// Stored at whole-second precision through the formatted text, while the comparison here
		/// uses the full DateTime, so a value differing only below a second still triggers a write.
		/// UpdateBririRoState compares this column with the database's Now().
		/// </summary>
		public DateTime ExpiryDateTime
		{
			get { return expiryDateTime; }
			set 
			{
				string dbfield = "ExpiryDateTime";
				if (expiryDateTime != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						expiryDateTime = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public string FirstName
		{
			get { return firstName; }
			set 
			{
				string dbfield = "FirstName";
				if (firstName != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						firstName = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public string LastName
		{
			get { return lastName; }
			set 
			{
				string dbfield = "LastName";
				if (lastName != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						lastName = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public bool FTHolderSign
		{
			get { return fTHolderSign; }
			set 
			{
				string dbfield = "FTHolderSign";
				if (fTHolderSign != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						fTHolderSign = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public bool FTHolderPay
		{
			get { return fTHolderPay; }
			set 
			{
				string dbfield = "FTHolderPay";
				if (fTHolderPay != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						fTHolderPay = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		public string DownloadArg
		{
			get { return downloadArg; }
			set 
			{
				string dbfield = "DownloadArg";
				if (downloadArg != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						downloadArg = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		/// <summary>
		/// DownloadLink is the lookup key for the link-based constructor and delete, so changing it
		/// changes which link finds this ticket.
		/// </summary>
		public string DownloadLink
		{
			get { return downloadLink; }
			set 
			{
				string dbfield = "DownloadLink";
				if (downloadLink != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						downloadLink = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}
		/// <summary>
		/// UpdateBririRoState and ArchiveInactiveBririRos act on these codes, and GetAllStatus only
		/// lists rows whose code exists in tblValidBririRoState.
		/// </summary>
		public string BririRoState_ID
		{
			get { return bririRoState_ID; }
			set 
			{
				string dbfield = "BririRoState_ID";
				if (bririRoState_ID != value)
				{
					if ( UpdateBririRo(dbfield, value) )
						bririRoState_ID = value;
					else 
					{
						ApplicationException exApp = new ApplicationException("Failed to update " + dbfield);
						throw exApp;
					}
				
				}
			}
		}


		/// <summary>
		/// Read-only; set when loading or inserting and never written back by this class.
		/// </summary>
		public DateTime CreateDateTime
		{
			get { return createDateTime; }
		}
		public int CreateInstance_ID
		{
			get { return createInstance_ID; }
		}
		public DateTime UpdateDateTime
		{
			get { return updateDateTime; }
		}
		public int UpdateInstance_ID
		{
			get { return updateInstance_ID; }
		}

	}
}
