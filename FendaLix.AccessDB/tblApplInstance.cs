/*
 * Registers the current process and thread as a row in tblApplicationInstance of an Access
 * database reached through OLE DB, and deletes that row when the object is disposed. The
 * constructor checks its arguments and names the current thread if it has no name. It then checks
 * that the connection's data source file exists, looks up a row for this process and thread pair,
 * and inserts one only when the lookup finds nothing. The row's ID and the values used to build it
 * are cached in fields behind read-only properties. Dispose deletes the row by that ID once; later
 * calls do nothing.
 */
namespace FendaLix.AccessDB
{
	/// <summary>
	/// Summary description for tblApplInstance.
	/// </summary>	
	/// <remarks>
	/// Object state is:
	///  recCreated1	disposed
	///     F                      F         ok
	///     F                      T         N/A
	///     T                      F         ok
	///     T                      T         ok
	/// </remarks>
	public class tblApplInstance : System.IDisposable
	{		
		// member variables
		private int applicationInstance_ID;			//DB PK attribute
		private string validApplication_ID = null;
		private int process_ID;
		private int thread_ID;
		private string threadName = null;
		private System.DateTime createDateTime;
		private System.Data.OleDb.OleDbConnection conn;
		/// <summary>
		/// Set to true only as the last step of a constructor that did not throw; freeState issues
		/// its DELETE only when this is true.
		/// </summary>
		private bool reccreated;
		/// <summary>
		/// Set by freeState, so a second Dispose skips the DELETE and never reopens the connection.
		/// </summary>
		private bool disposed = false;

		// constructor - accepts connection string & Valid Application ID
		public tblApplInstance(string strconn, string strapplID)
		{
			if(strconn == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: AccessDB: strconn argument is null");
				throw argException;
			}

			if(strapplID == null)
			{
				System.ArgumentException argException = new System.ArgumentException("AccessDB: strApplID argument is null");
				throw argException;
			}			
			
			// The process Id is used as Process_ID in both the insert and the lookup, and it forms
			// the default thread name. For example, process 4120 and thread hash code 7 give
			// "4120_7". A thread that already has a name keeps it.
			System.Diagnostics.Process curProcess = System.Diagnostics.Process.GetCurrentProcess();

			// create a thread name only if it is null (same thread can open more than one connection)
			if (System.Threading.Thread.CurrentThread.Name == null)
				System.Threading.Thread.CurrentThread.Name = curProcess.Id.ToString() + "_" + System.Threading.Thread.CurrentThread.GetHashCode().ToString();

			// initialize state vars
			reccreated = false;

			conn = new System.Data.OleDb.OleDbConnection(strconn);

			// verify access db file exists otherwise abort
			System.IO.FileInfo dbfile = new System.IO.FileInfo(conn.DataSource);
			// DataSource is treated as a file path, so a missing file throws FileNotFoundException
			// before any connection is opened.
			if(dbfile.Exists)
			{
				// create ApplicationInstance record in database
				string strSQL = "INSERT INTO tblApplicationInstance(ValidApplication_ID, " +
					"Process_ID, Thread_ID, ThreadName, CreateDateTime ) VALUES ( ?, ?, ?, ?, ? )";
				System.Data.OleDb.OleDbCommand cmdInsert = new System.Data.OleDb.OleDbCommand(strSQL, conn);

				cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("ValidApplication_ID",System.Data.OleDb.OleDbType.Char, 20));
				cmdInsert.Parameters["ValidApplication_ID"].Value = strapplID;

				cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("Process_ID",System.Data.OleDb.OleDbType.Integer));
				cmdInsert.Parameters["Process_ID"].Value = curProcess.Id;

				cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("Thread_ID",System.Data.OleDb.OleDbType.Integer));
				// The thread's hash code is the same value used in the default thread name and in
				// the lookup below.
				cmdInsert.Parameters["Thread_ID"].Value = System.Threading.Thread.CurrentThread.GetHashCode();

				cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("ThreadName",System.Data.OleDb.OleDbType.Char, 50));
				cmdInsert.Parameters["ThreadName"].Value = System.Threading.Thread.CurrentThread.Name;
				threadName = System.Threading.Thread.CurrentThread.Name;				

				cmdInsert.Parameters.Add(new System.Data.OleDb.OleDbParameter("CreateDateTime",System.Data.OleDb.OleDbType.DBTimeStamp));
				System.DateTime curDateTime = System.DateTime.Now;
				// The timestamp is sent as text in yyyy-MMM-dd HH:mm:ss form, while curDateTime
				// itself is kept for the cached field.
				cmdInsert.Parameters["CreateDateTime"].Value = curDateTime.ToString("yyyy-MMM-dd HH:mm:ss");

				cmdInsert.CommandType = System.Data.CommandType.Text;
				cmdInsert.UpdatedRowSource = System.Data.UpdateRowSource.None;

				// query db to get id of inserted record
				string strId = "SELECT ApplicationInstance_ID FROM tblApplicationInstance WHERE Process_ID=?" +
					" AND Thread_ID=?";
				// The lookup reuses the insert's Process_ID and Thread_ID values, so both commands
				// match the same pair. OLE DB binds the ? markers by position, not by parameter
				// name.
				System.Data.OleDb.OleDbCommand cmdSel = new System.Data.OleDb.OleDbCommand(strId, conn);
				cmdSel.CommandType = System.Data.CommandType.Text;
				cmdSel.Parameters.Add(new System.Data.OleDb.OleDbParameter("Process_ID",System.Data.OleDb.OleDbType.Integer));
				cmdSel.Parameters["Process_ID"].Value = cmdInsert.Parameters["Process_ID"].Value;
				cmdSel.Parameters.Add(new System.Data.OleDb.OleDbParameter("Thread_ID",System.Data.OleDb.OleDbType.Integer));
				cmdSel.Parameters["Thread_ID"].Value = cmdInsert.Parameters["Thread_ID"].Value;

				cmdSel.CommandType = System.Data.CommandType.Text;
				cmdSel.UpdatedRowSource = System.Data.UpdateRowSource.None;

				object idObj = null;
				conn.Open();
				idObj = cmdSel.ExecuteScalar();
				// The insert runs only when no row exists for this process and thread. A second
				// instance on the same thread of the same process therefore gets the same
				// ApplicationInstance_ID, and disposing either one deletes that shared row.
				if(idObj == null)
				{
					cmdInsert.ExecuteNonQuery();
					idObj = cmdSel.ExecuteScalar();
				}
				conn.Close();
				// The cast requires the ID column to come back as an Int32.
				applicationInstance_ID = (int)idObj;

				// object state being initialized for first time
				validApplication_ID = strapplID;
				// These cached values come from the current process, thread and clock, not from
				// the row read back, even when an existing row was reused.
				process_ID = curProcess.Id;
				thread_ID = System.Threading.Thread.CurrentThread.GetHashCode();
				threadName = System.Threading.Thread.CurrentThread.Name;
				createDateTime = curDateTime;

				reccreated = true;
			} // if file exists
			else
			{
				System.IO.FileNotFoundException fnfExc = new System.IO.FileNotFoundException("Database file was not found", conn.DataSource);
				throw fnfExc;
			}
		}

		// properties
		public int ApplicationInstanceID
		{
			get
			{
				return applicationInstance_ID;
			}
		}

		public string ValidApplication_ID
		{
			get
			{
				return validApplication_ID;
			}
		}

		public int Process_ID
		{
			get
			{
				return process_ID;
			}
		}

		public int Thread_ID
		{
			get
			{
				return thread_ID;
			}
		}

		public string ThreadName
		{
			get
			{
				return threadName;
			}
		}

		public System.DateTime CreateDateTime
		{
			get
			{
				return createDateTime;
			}
		}

		// dtor method
		~tblApplInstance()
		{
		}

		// free state
		private void freeState()
		{
			// This runs only from Dispose. The finalizer is empty, so an instance that is never
			// disposed leaves its row in the table.
			if(!disposed)
			{
				// delete applicationinstance_id master record
				if(reccreated)
				{
					string strSQL = "DELETE FROM tblApplicationInstance WHERE ApplicationInstance_ID="
						+ applicationInstance_ID.ToString();
					System.Data.OleDb.OleDbCommand cmdDelete = new System.Data.OleDb.OleDbCommand(strSQL, conn);
					cmdDelete.CommandType = System.Data.CommandType.Text;
					cmdDelete.UpdatedRowSource = System.Data.UpdateRowSource.None;
					conn.Open();
					if(conn.State == System.Data.ConnectionState.Open)
					{
						cmdDelete.ExecuteNonQuery();
						conn.Close();
					}
				}
				// freeState complete
				disposed = true;
			} // if !disposed
		} // freestate

		// dispose
		public void Dispose()
		{	
			// release state
			freeState();
			
			// remove from finalize queue
			System.GC.SuppressFinalize(this);
		} // disp
	} // class
} // ns
