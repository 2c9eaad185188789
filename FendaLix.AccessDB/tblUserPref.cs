/*
 * Wraps the first row of tblUserPref, the user preference settings, over an OLE DB connection to
 * an Access file. The constructor reads that row. If the table is empty, it takes LandaVan_ID from
 * tblLandaVan, inserts a bare row holding that ID and the instance ID, and reads again. Setters
 * check their input, such as length limits or an existing directory, and then call UpdateUserPref.
 * That method writes the column plus the update stamp, keyed by the cached LandaVan_ID, and the
 * setter caches the new value only on success. GetMaxSimDownloads opens its own connection, so the
 * limit can be read without constructing the object; GetDBMaxSimDownloads forwards to it.
 */
using System;

namespace FendaLix.AccessDB
{
	/// <summary>
	/// Summary description for tblUserPref.
	/// </summary>
	public class tblUserPref
	{
		/// <summary>
		/// Opened once for all reads and any insert in the constructor, then opened and closed
		/// again by each update.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conn;
		/// <summary>
		/// Nonzero instance ID written into CreateInstance_ID and UpdateInstance_ID of an inserted
		/// row and into UpdateInstance_ID by every update.
		/// </summary>
		private int instID;
		/// <summary>
		/// Read-only after construction; it is the WHERE key of every update and is used exactly as
		/// stored in tblUserPref.
		/// </summary>
		private string landaVan_ID;
		private string fileStorageDir;
		private string firstName;
		private string lastName;
		private string email;
		private string accountPwd;
		private int maxSimDownloads;
		private bool w_DefaultOptions;
		private string w_FirstName;
		private string w_LastName;
		private string w_LastPath;
		private bool w_MaskPassword;
		private string menuText;
		private string menuURL;
		private System.DateTime createDateTime;
		private int createInstance_ID;
		private System.DateTime updateDateTime;
		private int updateInstance_ID;

		/// <summary>
		/// Builds the object from the database, creating a default row when none exists. It throws
		/// ArgumentException for a null connection string or a zero instance ID, and
		/// FileNotFoundException when the data source file is missing. It throws
		/// ApplicationException when tblLandaVan is empty or the insert adds no row.
		/// </summary>
		public tblUserPref(string strconn, int instanceID)
		{
			// verify method call arguments are valid
			if(strconn == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: strconn argument is null");
				throw argException;
			}

			// Only zero is rejected; other values are stored without being checked against any
			// table.
			if(instanceID == 0)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: instanceID argument is invalid");
				throw argException;
			}

			instID = instanceID;

			conn = new System.Data.OleDb.OleDbConnection(strconn);

			// verify access db file exists otherwise abort
			System.IO.FileInfo dbfile = new System.IO.FileInfo(conn.DataSource);
			if(dbfile.Exists)
			{
				// query db to get user preferences
				string strSQL = "SELECT LandaVan_ID, FileStorageDir, FirstName, LastName" +
					", Email, AccountPwd, MaxSimDownloads, W_DefaultOptions, W_FirstName, W_LastName, W_LastPath" +
					", W_MaskPassword, MenuText, MenuURL, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID" +
					" FROM tblUserPref";
				System.Data.OleDb.OleDbCommand cmdSel = new System.Data.OleDb.OleDbCommand(strSQL, conn);
				cmdSel.CommandType = System.Data.CommandType.Text;
				cmdSel.UpdatedRowSource = System.Data.UpdateRowSource.None;
				// The connection stays open through the read, the fallback lookup and insert, and
				// the re-read, and is closed once at the end.
				conn.Open();
				System.Data.OleDb.OleDbDataReader dbrdr = cmdSel.ExecuteReader();
				// Only the first row is used; further rows are ignored.
				if(dbrdr.Read())
				{
					// LandaVan_ID, FileStorageDir, the counts, the flags and the timestamps are
					// read without null checks, so a null in any of them throws; the text columns
					// default to "".
					landaVan_ID = dbrdr.GetString(0);
					fileStorageDir = dbrdr.GetString(1);
					if(dbrdr.IsDBNull(2))
						firstName = "";
					else
						firstName = dbrdr.GetString(2);
					if(dbrdr.IsDBNull(3))
						lastName = "";
					else
						lastName = dbrdr.GetString(3);
					if(dbrdr.IsDBNull(4))
						email = "";
					else
						email = dbrdr.GetString(4);
					if(dbrdr.IsDBNull(5))
						accountPwd = "";
					else
						accountPwd = dbrdr.GetString(5);
					maxSimDownloads = dbrdr.GetInt32(6);
					w_DefaultOptions = dbrdr.GetBoolean(7);
					if(dbrdr.IsDBNull(8))
						w_FirstName = "";
					else
						w_FirstName = dbrdr.GetString(8);
					if(dbrdr.IsDBNull(9))
						w_LastName = "";
					else
						w_LastName = dbrdr.GetString(9);
					if(dbrdr.IsDBNull(10))
						w_LastPath = "";
					else
						w_LastPath = dbrdr.GetString(10);
					w_MaskPassword = dbrdr.GetBoolean(11);
					if(dbrdr.IsDBNull(12))
						menuText = "";
					else
						menuText = dbrdr.GetString(12);
					if(dbrdr.IsDBNull(13))
						menuURL = "";
					else
						menuURL = dbrdr.GetString(13);
					createDateTime = dbrdr.GetDateTime(14);
					createInstance_ID = dbrdr.GetInt32(15);
					updateDateTime = dbrdr.GetDateTime(16);
					updateInstance_ID = dbrdr.GetInt32(17);
				} // if dr.read
				else // no row was returned
				{
					// close previous cursor/connection
					dbrdr.Close();

					// use default landavan id
					string strSQL2 = "SELECT LandaVan_ID from tblLandaVan ";
					// The first reader was closed just before, because an OLE DB connection cannot
					// run another command while a reader is open on it.
					System.Data.OleDb.OleDbCommand cmdSel2 = new System.Data.OleDb.OleDbCommand(strSQL2, conn);
					cmdSel2.CommandType = System.Data.CommandType.Text;
					cmdSel2.UpdatedRowSource = System.Data.UpdateRowSource.None;
					// ExecuteScalar returns the first column of the first row, or null when
					// tblLandaVan has no rows, which leads to the exception below.
					object fcObj = cmdSel2.ExecuteScalar();
					if(fcObj == null)
					{
						System.ApplicationException applExc = new System.ApplicationException("LandaVan data not found in database");
						throw applExc;
					}
					// The courier ID is stored here as read from tblLandaVan, without the
					// decryption that tblLandaVan applies.
					landaVan_ID = fcObj.ToString();

					// insert a new bare default user pref row				
					string strInsert = "INSERT INTO tblUserPref (LandaVan_ID, CreateInstance_ID, UpdateInstance_ID) VALUES (?,?,?)";
					// Only three columns are supplied. The columns that the re-read takes without
					// null checks, such as FileStorageDir, MaxSimDownloads, the two flags and the
					// timestamps, must get non-null defaults from the table, or the re-read
					// throws.
					System.Data.OleDb.OleDbCommand cmdInsert = new System.Data.OleDb.OleDbCommand(strInsert, conn);
					cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("LandaVan_ID",System.Data.OleDb.OleDbType.Char, 255));
					cmdInsert.Parameters["LandaVan_ID"].Value = landaVan_ID;
					cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("CreateInstance_ID",System.Data.OleDb.OleDbType.Integer));
					cmdInsert.Parameters["CreateInstance_ID"].Value = instID;
					cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("UpdateInstance_ID",System.Data.OleDb.OleDbType.Integer));
					cmdInsert.Parameters["UpdateInstance_ID"].Value = instID;
					cmdInsert.CommandType = System.Data.CommandType.Text;
					cmdInsert.UpdatedRowSource = System.Data.UpdateRowSource.None;
					int iInsertRecs = cmdInsert.ExecuteNonQuery();
					// An insert that adds no row raises the same exception as a missing
					// tblLandaVan row.
					if(iInsertRecs < 1)
					{
						System.ApplicationException applExc = new System.ApplicationException("LandaVan data not found in database");
						throw applExc;
					}
				
					// re-query db to get user preferences
					dbrdr = cmdSel.ExecuteReader();
			        // This uses the same column mapping as the first read, so a change to the
			        // column list must be made in both blocks. If this read finds no row, nothing
			        // is thrown and the fields keep their default values.
			        if(dbrdr.Read())
					{
					    landaVan_ID = dbrdr.GetString(0);
					    fileStorageDir = dbrdr.GetString(1);
					    if(dbrdr.IsDBNull(2))
						    firstName = "";
					    else
						    firstName = dbrdr.GetString(2);
					    if(dbrdr.IsDBNull(3))
						    lastName = "";
					    else
						    lastName = dbrdr.GetString(3);
					    if(dbrdr.IsDBNull(4))
						    email = "";
					    else
						    email = dbrdr.GetString(4);
					    if(dbrdr.IsDBNull(5))
						    accountPwd = "";
					    else
						    accountPwd = dbrdr.GetString(5);
					    maxSimDownloads = dbrdr.GetInt32(6);
					    w_DefaultOptions = dbrdr.GetBoolean(7);
					    if(dbrdr.IsDBNull(8))
						    w_FirstName = "";
					    else
						    w_FirstName = dbrdr.GetString(8);
					    if(dbrdr.IsDBNull(9))
						    w_LastName = "";
					    else
						    w_LastName = dbrdr.GetString(9);
					    if(dbrdr.IsDBNull(10))
						    w_LastPath = "";
					    else
						    w_LastPath = dbrdr.GetString(10);
					    w_MaskPassword = dbrdr.GetBoolean(11);
					    if(dbrdr.IsDBNull(12))
						    menuText = "";
					    else
						    menuText = dbrdr.GetString(12);
					    if(dbrdr.IsDBNull(13))
						    menuURL = "";
					    else
						    menuURL = dbrdr.GetString(13);
					    createDateTime = dbrdr.GetDateTime(14);
					    createInstance_ID = dbrdr.GetInt32(15);
					    updateDateTime = dbrdr.GetDateTime(16);
					    updateInstance_ID = dbrdr.GetInt32(17);
					} // if dr.read
				} // else
				// Reached only when no exception was thrown; the exception paths in the fallback
				// leave the connection as it was.
				conn.Close();
			} // if file exists
			else
			{
				System.IO.FileNotFoundException fnfExc = new System.IO.FileNotFoundException("Database file was not found", conn.DataSource);
				throw fnfExc;
			}
		} // ctor

		// static method - gets the maximum number of simultaneous downloads from the user prefs
		public static int GetMaxSimDownloads(string strconn, int instanceID)
		{
			// verify method call arguments are valid
			if(strconn == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: strconn arg is null");
				throw argException;
			}

			if(instanceID == 0)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: instanceID arg is invalid");
				throw argException;
			}

			// A separate connection is used, so this static method does not depend on any
			// instance's connection or its open or closed state.
			System.Data.OleDb.OleDbConnection dbconn = new System.Data.OleDb.OleDbConnection(strconn);

			int simdl = 8;
			// query db to get user prefs max sim downloads
			// note: caller may have an open hdl to this db table.  Be sure to close it or this
			//       query will fail.
			string strSQL = "SELECT tblUserPref.MaxSimDownloads FROM tblUserPref ";
			System.Data.OleDb.OleDbCommand cmdSel = new System.Data.OleDb.OleDbCommand(strSQL, dbconn);
			cmdSel.CommandType = System.Data.CommandType.Text;
			dbconn.Open();
			// When tblUserPref has no rows, ExecuteScalar returns null and Convert.ToInt32 turns
			// it into 0. A DBNull value in the column makes the conversion throw instead.
			simdl = System.Convert.ToInt32(cmdSel.ExecuteScalar());
			dbconn.Close();
			return simdl;
		}

		// wrapper method for static method - gets the maximum number of simultaneous downloads
		public int GetDBMaxSimDownloads(string strconn, int ApplicationInstance_ID)
		{
			// Only the nonzero check is applied to the ID argument; the instance's own connection
			// and fields are not used.
			return GetMaxSimDownloads(strconn, ApplicationInstance_ID);
		}

		// helper method for updating the user pref table and corresponding object state
		private bool UpdateUserPref(string strdbfield, object odbvalue)
		{
			// Works like the matching helper for tblLandaVan, except that the WHERE key is the
			// cached LandaVan_ID as stored, with no encryption. It returns false when the command
			// throws or matches no row, and throws ArgumentException on null arguments.
			bool isSuccess = true;
			if(strdbfield == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: strdbfield arg is null");
				throw argException;
			}

			if(odbvalue == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: odbvalue arg is null");
				throw argException;
			}

			// The column name is spliced into the SQL text, and every caller shown passes a fixed
			// column name. The ? markers bind by position, so the parameter order below must match
			// them.
			string strUpdate = "UPDATE tblUserPref SET " + strdbfield + "=?, UpdateDateTime=?" +
				", UpdateInstance_ID=? WHERE LandaVan_ID=?";
			System.Data.OleDb.OleDbCommand cmdUpd = new System.Data.OleDb.OleDbCommand(strUpdate, conn);

			// The OLE DB type follows the runtime type of the value. A bool becomes Boolean, a
			// DateTime becomes DBTimeStamp, and strings and the boxed int from MaxSimDownloads
			// become Variant.
			if(odbvalue.GetType() == System.Type.GetType("System.Boolean"))
			{
				cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter(strdbfield, System.Data.OleDb.OleDbType.Boolean));
				cmdUpd.Parameters[strdbfield].Value = odbvalue;
			}
			else if(odbvalue.GetType() == System.Type.GetType("System.DateTime"))
			{
				cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter(strdbfield, System.Data.OleDb.OleDbType.DBTimeStamp));
				cmdUpd.Parameters[strdbfield].Value = ((System.DateTime) odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
			}
			else
			{
				cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter(strdbfield, System.Data.OleDb.OleDbType.Variant));
				cmdUpd.Parameters[strdbfield].Value = odbvalue;
			}
			cmdUpd.Parameters[strdbfield].Value = odbvalue;

			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("UpdateDateTime",System.Data.OleDb.OleDbType.DBTimeStamp));
			System.DateTime curDateTime = System.DateTime.Now;
			cmdUpd.Parameters["UpdateDateTime"].Value = curDateTime.ToString("yyyy-MMM-dd HH:mm:ss");
			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("UpdateInstance_ID",System.Data.OleDb.OleDbType.Integer));
			cmdUpd.Parameters["UpdateInstance_ID"].Value = instID;
			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("orgLandaVan_ID",System.Data.OleDb.OleDbType.Char, 255));
			cmdUpd.Parameters["orgLandaVan_ID"].Value = landaVan_ID;

			cmdUpd.CommandType = System.Data.CommandType.Text;
			cmdUpd.UpdatedRowSource = System.Data.UpdateRowSource.None;
			// After this Open, the connection is closed either in the catch or by the state check
			// below, so it is closed on every return.
			conn.Open();
			int iRecAffected=0;
			try{					
				iRecAffected = cmdUpd.ExecuteNonQuery();
				// The cached update time and instance change only when the statement runs without
				// throwing, even if it matched no rows.
				updateDateTime = curDateTime;
				updateInstance_ID = instID;
			}
			catch(System.Exception)
			{
				conn.Close();	
				isSuccess = false;
			}
			if(conn.State != System.Data.ConnectionState.Closed)
				conn.Close();
			// Zero affected rows means no row carried the cached LandaVan_ID, which is reported
			// as a failure just like an exception.
			if(iRecAffected < 1)
				isSuccess = false;
			return isSuccess;
		}

		// property definitions
		public string LandaVan_ID
		{
			get
			{
				return landaVan_ID;
			}
		}

		public string FileStorageDir
		{
			get
			{
				return fileStorageDir;
			}
			set
			{
				if (fileStorageDir != value)
				{
					// The directory must exist when the value changes; otherwise
					// DirectoryNotFoundException is thrown and nothing is written. Assigning the
					// current value skips this check.
					System.IO.DirectoryInfo dbFilePath = new System.IO.DirectoryInfo(value);
					if(dbFilePath.Exists)
						if(UpdateUserPref("FileStorageDir", value))
							fileStorageDir = value;
						else
						{
							System.ApplicationException applexc = new System.ApplicationException("Failed to update FileStorageDir");
							throw applexc;
						}
					else
					{
						System.IO.DirectoryNotFoundException dirnfexc = new System.IO.DirectoryNotFoundException("Error.  New attachment directory was not found");
						throw dirnfexc;
					}
				}
			}
		}

		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				// The length is checked before the equality test, so a null value throws
				// NullReferenceException here. A 32-character name is accepted and a 33-character
				// one throws, even if it equals the cached value.
				if(value.Length > 32)
				{
					System.ApplicationException applexc = new System.ApplicationException("Name too long.  First name field cannot be longer than 32 characters.");
					throw applexc;
				}				
				if (firstName != value)
					if(UpdateUserPref("FirstName", value))
						firstName = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update FirstName");
						throw applexc;
					}
			}
		}

		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				// Same rule as FirstName: at most 32 characters, and the check runs before the
				// equality test.
				if(value.Length > 32)
				{
					System.ApplicationException applexc = new System.ApplicationException("Name too long.  Last name field cannot be longer than 32 characters.");
					throw applexc;
				}				
				if (lastName != value)
					if(UpdateUserPref("LastName", value))
						lastName = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update LastName");
						throw applexc;
					}
			}
		}

		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				// At most 64 characters; a 65-character value throws before the database is
				// touched.
				if(value.Length > 64)
				{
					System.ApplicationException applexc = new System.ApplicationException("Email too long.  Email field cannot be longer than 64 characters.");
					throw applexc;
				}				
				if (email != value)
					if(UpdateUserPref("Email", value))
						email = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update Email");
						throw applexc;
					}
			}
		}

		public string AccountPwd
		{
			get
			{
				return accountPwd;
			}
			set
			{
				// At most 50 characters. The value is written to the table exactly as given.
				if(value.Length > 50)
				{
					System.ApplicationException applexc = new System.ApplicationException("Account password is too long.  AccountPwd field cannot be longer than 50 characters.");
					throw applexc;
				}				
				if (accountPwd != value)
					if(UpdateUserPref("AccountPwd", value))
						accountPwd = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update AccountPwd");
						throw applexc;
					}
			}
		}

		public int MaxSimDownloads
		{
			get
			{
				return maxSimDownloads;
			}
			set
			{
				// There is no range check, so 0 or a negative count is written as given. The boxed
				// int takes the Variant branch of UpdateUserPref.
				if (maxSimDownloads != value)
					if(UpdateUserPref("MaxSimDownloads", value))
						maxSimDownloads = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update MaxSimDownloads");
						throw applexc;
					}
			}
		}

		public bool W_DefaultOptions
		{
			get
			{
				return w_DefaultOptions;
			}
			set
			{
				// The bool takes the Boolean parameter branch of UpdateUserPref.
				if (w_DefaultOptions != value)
					if(UpdateUserPref("W_DefaultOptions", value))
						w_DefaultOptions = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update W_DefaultOptions");
						throw applexc;
					}
			}
		}

		public string W_FirstName
		{
			get
			{
				return w_FirstName;
			}
			set
			{
				// Unlike FirstName and LastName, this has no length check; a value too long for
				// the column surfaces only as a failed update and ApplicationException.
				string strFldName = "W_FirstName";
				if (w_FirstName != value)
					if(UpdateUserPref(strFldName, value))
						w_FirstName = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
			}
		}

		public string W_LastName
		{
			get
			{
				return w_LastName;
			}
			set
			{
				string strFldName = "W_LastName";
				if (w_LastName != value)
					if(UpdateUserPref(strFldName, value))
						w_LastName = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
			}
		}

		public string W_LastPath
		{
			get
			{
				return w_LastPath;
			}
			set
			{
				// There is no existence check, unlike FileStorageDir; any path text is stored.
				string strFldName = "W_LastPath";
				if (w_LastPath != value)
					if(UpdateUserPref(strFldName, value))
						w_LastPath = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
			}
		}

		public bool W_MaskPassword
		{
			get
			{
				return w_MaskPassword;
			}
			set
			{
				if (w_MaskPassword != value)
					if(UpdateUserPref("W_MaskPassword", value))
						w_MaskPassword = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update W_MaskPassword");
						throw applexc;
					}
			}
		}

		public string MenuText
		{
			get
			{
				return menuText;
			}
			set
			{
				string strFldName = "MenuText";
				if (menuText != value)
					if(UpdateUserPref(strFldName, value))
						menuText = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
			}
		}

		public string MenuURL
		{
			get
			{
				return menuURL;
			}
			set
			{
				string strFldName = "MenuURL";
				if (menuURL != value)
					if(UpdateUserPref(strFldName, value))
						menuURL = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
			}
		}

		public System.DateTime CreateDateTime
		{
			get
			{
				return createDateTime;
			}
		}

		public int CreateInstance_ID
		{
			get
			{
				return createInstance_ID;
			}
		}

		/// <summary>
		/// Holds the value read by the constructor until this object writes a change, then the
		/// local time of the last update that did not throw.
		/// </summary>
		public System.DateTime UpdateDateTime
		{
			get
			{
				return updateDateTime;
			}
		}

		public int UpdateInstance_ID
		{
			get
			{
				return updateInstance_ID;
			}
		}
	}
}
