namespace FendaLix.AccessDB
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	
	/// <summary>
	/// tblDownload Class for adding, deleting, updating, and retrieving records.
	/// </summary>
	public class tblDownload
	{
		/// <summary>
		/// Database Connection
		/// </summary>
		private OleDbConnection conn;

		/// <summary>
		/// Application Instance ID
		/// </summary>
		private int instID;

		#region Private Variables
		private int	 download_ID;
		private string downloadState_ID;
		private int	 bririRo_ID;
		private int	 ticketHolder_ID;
		private int	 invalidPasswords;
		private int	 blocksSent;
		private decimal	 bytesSent;
		private DateTime createDateTime;
		private int	 createInstance_ID;
		private DateTime updateDateTime;
		private int	 updateInstance_ID;		
		#endregion

		/// <summary>
		/// Add a new record to the database
		/// </summary>
		/// <param name="strconn">Connection String to Database (don't share an OleDbConnection)</param>
		/// <param name="instanceID">Application Instance ID</param>
		/// <param name="iBririRoID">BririRo ID</param>
		/// <param name="iTicketHolderID">TicketHolder ID</param>
		public tblDownload(string strconn, int instanceID, int iBririRoID, int iTicketHolderID)
		{
			if (strconn == null)
				throw new ArgumentException("AccessDB: strconn arg is null");
			// Zero is treated as "no ID" for every ID argument; negative values are passed
			// through.
			if (instanceID == 0)
				throw new ArgumentException("AccessDB: instanceID arg is invalid");
			if (iBririRoID == 0)
				throw new ArgumentException("AccessDB: iBririRoID arg is invalid");
			if (iTicketHolderID == 0)
				throw new ArgumentException("AccessDB: iTicketHolderID arg is invalid");

			// Set-up database connection
			conn = new OleDbConnection(strconn);
			instID = instanceID;
								
			// add to database	
			String sqlCmd = "INSERT INTO tblDownload (" + 
				"DownloadState_ID, BririRo_ID, TicketHolder_ID, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " + 
				") VALUES (?,?,?,?,?,?,?)";
			OleDbCommand cmdAdd = new OleDbCommand(sqlCmd, conn);

			// Parameters are bound by position to the ? markers, so the Add order must follow the
			// column list in the INSERT, not the parameter names.
			cmdAdd.Parameters.Add(new OleDbParameter("DownloadState_ID", OleDbType.Char,20));
			// Every new download starts in the "Started" state; InvalidPasswords, BlocksSent and
			// BytesSent are not in the INSERT and are set to 0 in memory only.
			String tempdownloadState_ID = "Started";
			cmdAdd.Parameters["DownloadState_ID"].Value = tempdownloadState_ID;
			cmdAdd.Parameters.Add(new OleDbParameter("BririRo_ID", OleDbType.Integer));
			cmdAdd.Parameters["BririRo_ID"].Value = iBririRoID;
			cmdAdd.Parameters.Add(new OleDbParameter("TicketHolder_ID", OleDbType.Integer));
			cmdAdd.Parameters["TicketHolder_ID"].Value = iTicketHolderID;
			DateTime dt = System.DateTime.Now;
			cmdAdd.Parameters.Add(new OleDbParameter("CreateDateTime", OleDbType.DBTimeStamp));
			// Timestamps are passed as formatted strings, down to the second with month names, so
			// the stored value drops fractions of a second.
			cmdAdd.Parameters["CreateDateTime"].Value = dt.ToString("yyyy-MMM-dd HH:mm:ss");
			cmdAdd.Parameters.Add(new OleDbParameter("CreateInstance_ID", OleDbType.Integer));
			cmdAdd.Parameters["CreateInstance_ID"].Value = instID;
			cmdAdd.Parameters.Add(new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			cmdAdd.Parameters["UpdateDateTime"].Value = dt.ToString("yyyy-MMM-dd HH:mm:ss");
			cmdAdd.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			cmdAdd.Parameters["UpdateInstance_ID"].Value = instID;
			
			cmdAdd.CommandType    = CommandType.Text; 
			cmdAdd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			conn.Open();

			int result = cmdAdd.ExecuteNonQuery();

			// ExecuteNonQuery returns the number of rows inserted; zero means no record was
			// created.
			if (result > 0) 
			{
				// Get back the ID of the created record: the AutoNumber this connection's insert
				// made, as other downloads may be created in the same second.
				sqlCmd = "SELECT @@IDENTITY";

				OleDbCommand cmdSelectID = new OleDbCommand(sqlCmd, conn);

				cmdSelectID.CommandType    = CommandType.Text; 
				cmdSelectID.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

				object uidresult = cmdSelectID.ExecuteScalar();
				// ExecuteScalar returns null when no ID came back.
				if (uidresult != null) 
				{
					// The in-memory fields are filled only after the ID is read back, so an object
					// is never built without a Download_ID.
					download_ID = Convert.ToInt32(uidresult);
					downloadState_ID = tempdownloadState_ID;
					bririRo_ID = iBririRoID;
					ticketHolder_ID = iTicketHolderID;
					invalidPasswords = 0; 
					blocksSent = 0; 
					bytesSent = 0; 
					createDateTime = dt; 
					createInstance_ID = instID; 
					updateDateTime = dt; 
					updateInstance_ID = instID; 
				} 
				else 
				{
					// Database insert problem
					conn.Close();
					throw new ApplicationException("Failed to obtain new Download_ID");
				}
			} 
			else 
			{
				// Database insert problem
				conn.Close();
				throw new ApplicationException("Failed to create new Download record in database");
			}

			conn.Close();
		}
		
		/// <summary>
		/// Fetch a record from the database
		/// </summary>
		/// <param name="strconn">Connection String to Database (don't share an OleDbConnection)</param>
		/// <param name="instanceID">Application Instance ID</param>
		/// <param name="iDownloadID">Download database ID</param>
		public tblDownload(string strconn, int instanceID, int iDownloadID)
		{
			if (strconn == null)
				throw new ArgumentException("AccessDB: strconn arg is null");
			if (instanceID == 0)
				throw new ArgumentException("AccessDB: instanceID arg is invalid");
			if (iDownloadID == 0)
				throw new ArgumentException("AccessDB: iDownloadID arg is invalid");

			// Set-up database connection
			conn = new OleDbConnection(strconn);
			instID = instanceID;

			// Find a record by the ID passed
			String sqlCmd = "SELECT " +
				"DownloadState_ID, BririRo_ID, TicketHolder_ID, InvalidPasswords, BlocksSent, BytesSent, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " +
				"FROM tblDownload " + 
				" WHERE Download_ID=?";

			OleDbCommand cmdGet = new OleDbCommand(sqlCmd, conn);
			cmdGet.Parameters.Add(new OleDbParameter("Download_ID", OleDbType.Integer));
			cmdGet.Parameters["Download_ID"].Value = iDownloadID;

			cmdGet.CommandType = CommandType.Text; 
			cmdGet.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			conn.Open();

			OleDbDataReader dread = cmdGet.ExecuteReader();

			// Only the first matching row is loaded; a missing ID throws instead of leaving the
			// fields at their defaults.
			if (dread.Read())  {
				// Load the values of the record found
				download_ID = iDownloadID;
				downloadState_ID = dread.GetString(0);
				bririRo_ID = dread.GetInt32(1);
				ticketHolder_ID = dread.GetInt32(2);
				invalidPasswords = dread.GetInt32(3);
				blocksSent = dread.GetInt32(4);
				// BytesSent is read as a 32-bit integer and widened to decimal, so the stored
				// column must fit in an int even though the property is decimal.
				bytesSent = dread.GetInt32(5);
				createDateTime = dread.GetDateTime(6);
				createInstance_ID = dread.GetInt32(7);
				updateDateTime = dread.GetDateTime(8);
				updateInstance_ID = dread.GetInt32(9);

			} else {
				// Invalid ID to find record
				conn.Close();
				throw new ApplicationException("Could not find download record in database");
			}

			conn.Close();
		}

		#region Static Methods

		/// <summary>
		/// Methods for Static Public which does not 
		/// require for an instance of this class to be created.
		/// </summary>
		/// <param name="strconn">Connection String to Database</param>
		/// <param name="instanceID">Application Instance ID</param>
		/// <param name="iDownloadID">Download database ID</param>
		public static void DeleteDownload(string strconn, int instanceID, int iDownloadID)
		{
			if (strconn == null)
				throw new ArgumentException("AccessDB: strconn arg is null");
			if (instanceID == 0)
				throw new ArgumentException("AccessDB: instanceID arg is invalid");
			if (iDownloadID == 0)
				throw new ArgumentException("AccessDB: iDownloadID arg is invalid");

			// Set-up database connection
			OleDbConnection dboConn = new OleDbConnection(strconn);

			// First find the record to delete
			String sqlCmd = "SELECT BririRo_ID FROM tblDownload " + 
				" WHERE Download_ID=?";
			OleDbCommand cmdFind = new OleDbCommand(sqlCmd, dboConn);
			cmdFind.Parameters.Add(new OleDbParameter("Download_ID", OleDbType.Integer));
			cmdFind.Parameters["Download_ID"].Value = iDownloadID;
			cmdFind.CommandType = CommandType.Text; 
			cmdFind.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			dboConn.Open();
			object findresult = cmdFind.ExecuteScalar();
			if (findresult == null) {
				dboConn.Close();
				throw new ApplicationException("Failed to delete download record");
			}

			// Now delete the previously found record
			sqlCmd = "DELETE from tblDownload where Download_ID=?";

			OleDbCommand cmdDelete = new OleDbCommand(sqlCmd, dboConn);

			cmdDelete.Parameters.Add(new OleDbParameter("Download_ID", OleDbType.Integer));
			cmdDelete.Parameters["Download_ID"].Value = iDownloadID;

			cmdDelete.CommandType = CommandType.Text; 
			cmdDelete.UpdatedRowSource =  UpdateRowSource.None;
			
			int result = cmdDelete.ExecuteNonQuery();
			// Zero rows deleted after a successful lookup means the row went away between the two
			// commands.
			if (result < 1) {
				// Couldn't delete database entry
				dboConn.Close();
				throw new ApplicationException("Failed to delete found Download_ID");
			}

			// Close db connection
			dboConn.Close();
		}
		#endregion

		/// <summary>
		/// Update a field in tblDownload.
		/// </summary>
		/// <param name="strdbfield">Name of field in database table</param>
		/// <param name="odbvalue">New value of the given field</param>
		/// <returns>Success or failure</returns>
		private Boolean UpdateDownload(string strdbfield, Object odbvalue) 
		{
			bool bResult = true;
			if (strdbfield == null)
				throw new ArgumentException("AccessDB: strdbfield arg is null");
			if (odbvalue == null)
				throw new ArgumentException("AccessDB: odbvalue arg is null");

			// Update database 
			String sqlCmd = "UPDATE tblDownload" + 
				" SET " + strdbfield + "=?" + 
				", UpdateDateTime=?, UpdateInstance_ID=? " +
				" WHERE Download_ID=?";

			OleDbCommand cmdUpdField = new OleDbCommand(sqlCmd, conn);

			// The parameter type comes from the runtime type of the value: Boolean and DateTime
			// get their own OleDb types, and anything else, such as int or decimal, is sent as
			// Variant.
			if (odbvalue.GetType() == System.Type.GetType("System.Boolean")) {
				cmdUpdField.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Boolean));
				cmdUpdField.Parameters[strdbfield].Value = odbvalue;
			} else if (odbvalue.GetType() == System.Type.GetType("System.DateTime")) {
				cmdUpdField.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.DBTimeStamp));
				DateTime odbdtvalue = (DateTime) odbvalue;
				// DateTime values use the same second-resolution string format as the insert.
				cmdUpdField.Parameters[strdbfield].Value = odbdtvalue.ToString("yyyy-MMM-dd HH:mm:ss");
			} else {
				cmdUpdField.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Variant));
				cmdUpdField.Parameters[strdbfield].Value = odbvalue;
			}

			// These parameters come after the field value to match the order of the ? markers:
			// field, UpdateDateTime, UpdateInstance_ID, Download_ID.
			cmdUpdField.Parameters.Add(new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			// The database records the update time and instance, but the updateDateTime and
			// updateInstance_ID fields are left unchanged, so those properties keep showing the
			// values from when the object was created or loaded.
			DateTime dt = System.DateTime.Now;
			cmdUpdField.Parameters["UpdateDateTime"].Value = dt.ToString("yyyy-MMM-dd HH:mm:ss");
			cmdUpdField.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			cmdUpdField.Parameters["UpdateInstance_ID"].Value = instID;

			cmdUpdField.Parameters.Add(new OleDbParameter("Download_ID", OleDbType.Integer));
			cmdUpdField.Parameters["Download_ID"].Value = download_ID;

			cmdUpdField.CommandType = CommandType.Text; 
			cmdUpdField.UpdatedRowSource =  UpdateRowSource.None;
		
			// Open database connection
			conn.Open();

			int result = 0;
			// Only errors from the execute step are caught and turned into false; errors from
			// conn.Open still propagate to the caller.
			try 
			{
				result = cmdUpdField.ExecuteNonQuery();
			} 
			catch (Exception) 
			{
				// Punt database connection exception
				conn.Close();
				bResult = false;
			}

			// Close database connection
			if (conn.State != ConnectionState.Closed) 
				conn.Close();
			// A run that touches no row, such as an unknown Download_ID, also reports failure.
			if (result < 1)
				bResult = false;
			return bResult;
		}
	
		#region Properties

		/// <summary>
		/// ID (number) to track each download so it can be deleted from the download table
		/// </summary>
		public int Download_ID
		{
			get { return download_ID; }
		}

		/// <summary>
		/// Download State (Started, Completed, Failed - Invalid Password)
		/// </summary>
		public String DownloadState_ID
		{
			get { return downloadState_ID; }
			set { 
				// Setting the same value does nothing, so no database round trip is made and the
				// update stamp is unchanged.
				if (downloadState_ID != value) {
					// The cached value changes only after the database update succeeds, so the
					// object and the row stay in step; a failed update throws and leaves the old
					// value.
					if (UpdateDownload("DownloadState_ID",value )) {
						downloadState_ID = value; 
					} else
						throw new ApplicationException("Failed to update DownloadState_ID");
				}
			}
		}

		/// <summary>
		/// Foreign Key to the tblBririRo
		/// </summary>
		public int BririRo_ID
		{
			get { return bririRo_ID; }
		}

		/// <summary>
		/// Foreign Key to the tblTicketHolder
		/// </summary>
		public int TicketHolder_ID
		{
			get { return ticketHolder_ID; }
		}

		/// <summary>
		/// Number of times an invalid password was used for this download
		/// </summary>
		public int InvalidPasswords
		{
			get { return invalidPasswords; }
			set {
				if (invalidPasswords != value) {
					if (UpdateDownload("InvalidPasswords", value)) {
						invalidPasswords = value; 
					} else
						throw new ApplicationException("Failed to update InvalidPasswords");
				}
			}
		}

		/// <summary>
		/// Number of blocks sent up to now
		/// </summary>
		public int BlocksSent
		{
			get { return blocksSent; }
			set {
				if (blocksSent != value) {
					if (UpdateDownload("BlocksSent", value)) {
						blocksSent = value; 
					} else
						throw new ApplicationException("Failed to update BlocksSent");
				}
			}
		}

		/// <summary>
		/// Number of bytes sent up to now for this download
		/// </summary>
		public decimal BytesSent
		{
			get { return bytesSent; }
			set {
				String fldName = "BytesSent";
				if (bytesSent != value) {
					// A decimal goes through the Variant branch of UpdateDownload.
					if (UpdateDownload(fldName, value)) {
						bytesSent = value; 
					} else
						throw new ApplicationException("Failed to update " + fldName);
				}
			}
		}
		
		/// <summary>
		/// Create Date/Time
		/// </summary>
		public DateTime CreateDateTime
		{
			get { return createDateTime; }
		}

		/// <summary>
		/// Foreign Key to Application Instance Record
		/// </summary>
		public int CreateInstance_ID
		{
			get { return createInstance_ID; }
		}

		/// <summary>
		/// Date/Time Record Was Last Updated
		/// </summary>
		public DateTime UpdateDateTime
		{
			get { return updateDateTime; }
		}

		/// <summary>
		/// Foreign Key to Application Instance Record
		/// </summary>
		public int UpdateInstance_ID
		{
			get { return updateInstance_ID; }
		}

		#endregion
	}
}
