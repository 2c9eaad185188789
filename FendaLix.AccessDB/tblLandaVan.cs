/*
 * Loads the first row of tblLandaVan into fields and writes single-column changes back to it. The
 * constructor checks its arguments and the database file, then reads every column. LandaVan_ID is
 * passed through Common.Crypto's Decrypting, and the other columns are taken as stored. Each
 * writable property setter compares the new value with the cached one and calls UpdateLandaVan.
 * That method updates the column together with UpdateDateTime and UpdateInstance_ID, finding the
 * row by the cached LandaVan_ID passed through Encrypting. The setter caches the new value only
 * when the update reports success; otherwise it throws ApplicationException. The instance ID given
 * to the constructor is written as UpdateInstance_ID on every change.
 */
using System;

namespace FendaLix.AccessDB
{
	/// <summary>
	/// Summary description for tblLandaVan.
	/// </summary>
	public class tblLandaVan
	{
		/// <summary>
		/// Created in the constructor and opened and closed around each statement. It is never left
		/// open between calls except when a command throws.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conn;
		/// <summary>
		/// A nonzero instance ID, checked in the constructor and written as UpdateInstance_ID by
		/// every update.
		/// </summary>
		private int instID;
		/// <summary>
		/// Held in decrypted form; it is passed through Encrypting again each time it is used as
		/// the UPDATE key.
		/// </summary>
		private string landaVan_ID;
		private string customer_ID;
		private string courierServer;
		private string ticketHolderScript;
		private string browserPanelScript;
		private string emailSubject;
		private string emailBody;
		private string emailAttachment;
		private System.DateTime changeClientDateTime;
		private bool changeClientEnabled;
		private System.DateTime createDateTime;
		private int createInstance_ID;
		private System.DateTime updateDateTime;
		private int updateInstance_ID;

		/// <summary>
		/// Loads the first tblLandaVan row, decrypting LandaVan_ID, and throws
		/// ApplicationException if the table is empty.
		/// </summary>
		public tblLandaVan(string strconn, int instanceID)
		{
			if(strconn == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: strconn arg is null");
				throw argException;
			}

			// Only zero is rejected; any other value, including a negative one, is accepted
			// without checking it against tblApplicationInstance.
			if(instanceID == 0)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: instanceID is invalid");
				throw argException;
			}

			conn = new System.Data.OleDb.OleDbConnection(strconn);
			instID = instanceID;

			// verify access db file exists otherwise abort
			System.IO.FileInfo dbfile = new System.IO.FileInfo(conn.DataSource);
			if(dbfile.Exists)
			{
				// query db to get landavan config
				string strSQL = "SELECT LandaVan_ID, Customer_ID, CourierServer" +
					", TicketHolderScript, BrowserPanelScript" +
					", EmailSubject, EmailBody, EmailAttachment" +
					", ChangeClientDateTime, ChangeClientEnabled" +
					", CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID" +
					" FROM tblLandaVan";
				System.Data.OleDb.OleDbCommand cmdSel = new System.Data.OleDb.OleDbCommand(strSQL, conn);
				cmdSel.CommandType = System.Data.CommandType.Text;
				cmdSel.UpdatedRowSource = System.Data.UpdateRowSource.FirstReturnedRecord;
				conn.Open();
				System.Data.OleDb.OleDbDataReader dbrdr = cmdSel.ExecuteReader();
				// Only the first row is read and any further rows are ignored. Each typed Get call
				// throws on a DBNull column, so every selected column must hold a value.
				if(dbrdr.Read())
				{
					// decrypt landaVan_ID
					string testStr = "";
					// className is the full name of the string type cut before its first dot.
					// UpdateLandaVan and the LandaVan_ID setter derive it the same way, so every
					// Crypto call in this class gets the same second argument.
					string className = testStr.GetType().ToString();
					className = className.Substring(0, className.IndexOf(".", 0, className.Length));
					Common.Crypto objCrypto = new Common.Crypto(Common.Crypto.SymmProvEnum.Rijndael);
					// Column 0 is decrypted here, so the field and the LandaVan_ID property expose
					// the decrypted value.
					landaVan_ID = objCrypto.Decrypting(dbrdr.GetString(0), className);

					customer_ID = dbrdr.GetString(1);
					courierServer = dbrdr.GetString(2);
					ticketHolderScript = dbrdr.GetString(3);
					browserPanelScript = dbrdr.GetString(4);
					emailSubject = dbrdr.GetString(5);
					emailBody = dbrdr.GetString(6);
					emailAttachment = dbrdr.GetString(7);
					changeClientDateTime = dbrdr.GetDateTime(8);
					changeClientEnabled = dbrdr.GetBoolean(9);
					createDateTime = dbrdr.GetDateTime(10);
					createInstance_ID = dbrdr.GetInt32(11);
					updateDateTime = dbrdr.GetDateTime(12);
					updateInstance_ID = dbrdr.GetInt32(13);
				}
				else // no row was returned
				{
					// The connection is closed before the throw, so a failed construction does not
					// leave it open.
					conn.Close();
					System.ApplicationException applExc = new System.ApplicationException("LandaVan data not found in database");
					throw applExc;
				}
				conn.Close();
			} // if file exists
			else
			{
				System.IO.FileNotFoundException fnfExc = new System.IO.FileNotFoundException("Database file was not found", conn.DataSource);
				throw fnfExc;
			}
		} // ctor

		// helper method for updating the landavan table and corresponding object state
		private bool UpdateLandaVan(string strdbfield, object odbvalue)
		{
			// Returns true only when the UPDATE runs without throwing and affects at least one
			// row. Exceptions from the command are caught and turned into false, while null
			// arguments throw ArgumentException. strdbfield is spliced into the SQL text as the
			// column name, and every caller shown passes a fixed column name.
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

			// The ? markers bind by position: new column value, UpdateDateTime, UpdateInstance_ID,
			// then the WHERE key. The parameters below must be added in that order.
			string strUpdate = "UPDATE tblLandaVan SET " + strdbfield + "=?, UpdateDateTime=?" +
				", UpdateInstance_ID=? WHERE LandaVan_ID=?";
			System.Data.OleDb.OleDbCommand cmdUpd = new System.Data.OleDb.OleDbCommand(strUpdate, conn);
			
			// The OLE DB type follows the runtime type of the value. A bool becomes Boolean, a
			// DateTime becomes DBTimeStamp carrying formatted text, and anything else, including
			// the strings the setters pass, becomes Variant.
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

			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("UpdateDateTime",System.Data.OleDb.OleDbType.DBTimeStamp));
			System.DateTime curDateTime = System.DateTime.Now;
			cmdUpd.Parameters["UpdateDateTime"].Value = curDateTime.ToString("yyyy-MMM-dd HH:mm:ss");
			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("UpdateInstance_ID",System.Data.OleDb.OleDbType.Integer));
			cmdUpd.Parameters["UpdateInstance_ID"].Value = instID;
			// When LandaVan_ID itself is being changed, this key is still built from the old
			// cached value, while the new encrypted value is the SET value.
			cmdUpd.Parameters.Add(new System.Data.OleDb.OleDbParameter("orgLandaVan_ID",System.Data.OleDb.OleDbType.Char, 255));
			// encrypt landaVan_ID
			string testStr = "";
			string className = testStr.GetType().ToString();
			className = className.Substring(0, className.IndexOf(".", 0, className.Length));
			Common.Crypto objCrypto = new Common.Crypto(Common.Crypto.SymmProvEnum.Rijndael);
			cmdUpd.Parameters["orgLandaVan_ID"].Value = objCrypto.Encrypting(landaVan_ID, className);

			cmdUpd.CommandType = System.Data.CommandType.Text;
			cmdUpd.UpdatedRowSource = System.Data.UpdateRowSource.None;
			// After this Open, the connection is closed either in the catch or by the state check
			// below, so it is closed on every return.
			conn.Open();
			int iRecAffected=0;
			try{					
				iRecAffected = cmdUpd.ExecuteNonQuery();
				// The cached update time and instance change once the statement runs without
				// throwing, even if no rows were matched.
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
			// An update that matches no row, because no row carries that encrypted key, is
			// reported as false just like an exception.
			if(iRecAffected < 1)
				isSuccess = false;
			return isSuccess;
		}


		// properties
		public string LandaVan_ID
		{
			get
			{
				return landaVan_ID;
			}
			set
			{				
				// The new value is encrypted before it is handed to UpdateLandaVan, so the column
				// is written in encrypted form while the field keeps the plain value. Assigning
				// the current value does nothing.
				string strFldName = "LandaVan_ID";
				if (landaVan_ID != value)
				{
					string testStr = "";
					string className = testStr.GetType().ToString();
					className = className.Substring(0, className.IndexOf(".", 0, className.Length));
					Common.Crypto objCrypto = new Common.Crypto(Common.Crypto.SymmProvEnum.Rijndael);				
					if(UpdateLandaVan(strFldName, objCrypto.Encrypting(value, className)))
						landaVan_ID = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
				}
			}
		}

		/// <summary>
		/// Read-only; the customer ID can be changed only in the table itself.
		/// </summary>
		public string Customer_ID
		{
			get
			{
				return customer_ID;
			}
		}

		public string CourierServer
		{
			get
			{
				return courierServer;
			}
			set
			{
				// All setters below follow this pattern. An equal value skips the database. A null
				// new value makes UpdateLandaVan throw ArgumentException. A false result throws
				// ApplicationException and leaves the cached field unchanged.
				if (courierServer != value)
					if(UpdateLandaVan("CourierServer", value))
						courierServer = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update CourierServer");
						throw applexc;
					}
			}
		}

		public string TicketHolderScript
		{
			get
			{
				return ticketHolderScript;
			}
			set
			{
				if (ticketHolderScript != value)
					if(UpdateLandaVan("TicketHolderScript", value))
						ticketHolderScript = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update TicketHolderScript");
						throw applexc;
					}
			}
		}

		public string BrowserPanelScript
		{
			get
			{
				return browserPanelScript;
			}
			set
			{
				if (browserPanelScript != value)
					if(UpdateLandaVan("BrowserPanelScript", value))
						browserPanelScript = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update BrowserPanelScript");
						throw applexc;
					}
			}
		}

		public string EmailSubject
		{
			get
			{
				return emailSubject;
			}
			set
			{
				if (emailSubject != value)
				{
					string strFldName = "EmailSubject";
					if(UpdateLandaVan(strFldName, value))
						emailSubject = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
				}
			}
		}

		public string EmailBody
		{
			get
			{
				return emailBody;
			}
			set
			{
				if (emailBody != value)
				{
					string strFldName = "EmailBody";
					if(UpdateLandaVan(strFldName, value))
						emailBody = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
				}
			}
		}

		public string EmailAttachment
		{
			get
			{
				return emailAttachment;
			}
			set
			{
				if (emailAttachment != value)
				{
					string strFldName = "EmailAttachment";
					if(UpdateLandaVan(strFldName, value))
						emailAttachment = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
				}
			}
		}

		public System.DateTime ChangeClientDateTime
		{
			get
			{
				return changeClientDateTime;
			}
			set
			{
				if (changeClientDateTime != value)
				{
					string strFldName = "ChangeClientDateTime";
					// A DateTime value takes the timestamp branch in UpdateLandaVan.
					if(UpdateLandaVan("ChangeClientDateTime", value))
						changeClientDateTime = value;					
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
				}
			}
		}

		public bool ChangeClientEnabled
		{
			get
			{
				return changeClientEnabled;
			}
			set
			{
				if (changeClientEnabled != value)
				{
					string strFldName = "ChangeClientEnabled";
					// A bool value takes the Boolean parameter branch in UpdateLandaVan.
					if(UpdateLandaVan(strFldName, value))
						changeClientEnabled = value;
					else
					{
						System.ApplicationException applexc = new System.ApplicationException("Failed to update " + strFldName);
						throw applexc;
					}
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
		/// Holds the value read by the constructor until this object writes a change, after which
		/// it holds the local time of that write.
		/// </summary>
		public System.DateTime UpdateDateTime
		{
			get
			{
				return updateDateTime;
			}
		}

		/// <summary>
		/// Holds the constructor's value until this object writes a change, after which it equals
		/// the instance ID passed to the constructor.
		/// </summary>
		public int UpdateInstance_ID
		{
			get
			{
				return updateInstance_ID;
			}
		}
	}
}
