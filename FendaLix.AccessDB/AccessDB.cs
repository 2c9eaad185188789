using System;
using System.IO;
using System.Data;
using System.Data.OleDb;

namespace FendaLix.AccessDB
{
    /// <summary>
    /// tblCustomer
    /// 
    /// notes: 
    /// System.Data.OleDb namespace needs to be referenced in project.
    /// 
    /// Pass in const string strconn being the Database connection string.  eg:..
    ///@"provider=Microsoft.Jet.OLEDB.4.0;data source=X:\attach02.mdb";
    /// 
    /// Pass in a value as the current instance ID.
    /// This can be validated at application logon or initialisation stage.
    /// </summary>
    public class tblCustomer
    {
        private OleDbConnection conn;
        private int instID;

        //fields
        private string customer_ID;
        private decimal accountBalance;
        private DateTime createDateTime;
        private int createInstance_ID;
        private DateTime updateDateTime;
        private int updateInstance_ID;
        
        /// <summary>
        /// instanceID must be non-zero; it is written to UpdateInstance_ID by every update.
        /// </summary>
        public tblCustomer(string strconn, int instanceID)
        {
            ArgumentException my_ae;

            if (strconn==null)
            {
                my_ae=new ArgumentException("AccessDB: strconn arg is null");
                throw my_ae;
            }
            if (instanceID==0)
            {
                my_ae=new ArgumentException("AccessDB: instanceID is invalid");
                throw my_ae;
            }
            
            this.conn = new OleDbConnection(strconn);
            this.instID=instanceID;

            // DataSource from the connection string is checked as a file path before opening, so a
            // missing database gives FileNotFoundException instead of an OleDb error.
            FileInfo fi_attachDb = new FileInfo(conn.DataSource);
            if (fi_attachDb.Exists)
            {
                string cmdText = 
                    "SELECT Customer_ID, AccountBalance, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " + 
                    " FROM tblCustomer";

                OleDbCommand qry = new OleDbCommand(cmdText, conn);
                qry.CommandType=System.Data.CommandType.Text;
                qry.UpdatedRowSource=System.Data.UpdateRowSource.FirstReturnedRecord;
                
                conn.Open();
                OleDbDataReader customerReader = qry.ExecuteReader();

                // Only the first row is read; an empty table closes the connection and throws.
                if (customerReader.Read() ) 
                {
                    this.customer_ID = customerReader.GetString(0);
                    this.accountBalance = customerReader.GetDecimal(1);
                    this.createDateTime = customerReader.GetDateTime(2);
                    this.createInstance_ID = customerReader.GetInt32(3);
                    this.updateDateTime = customerReader.GetDateTime(4);
                    this.updateInstance_ID = customerReader.GetInt32(5);
                }
                else
                {
                    conn.Close();
                    ApplicationException my_appe = new ApplicationException(
                        "Customer data not found in database");
                    throw my_appe;
                }
                conn.Close();
            }
            else
            {
                FileNotFoundException my_fe = new FileNotFoundException("Database file was not found", conn.DataSource);
                throw my_fe;
            }
        }

        //private function to update database
        private bool UpdateCustomer(string strdbfield, object odbvalue)
        {
            bool return_value=true;
            ArgumentException my_ae;
		
            if (strdbfield==null)
            {
                my_ae=new ArgumentException("AccessDB: strdbfield arg is null");
                throw my_ae;
            }
            if (odbvalue==null)
            {
                my_ae=new ArgumentException("AccessDB: odbvalue arg is null");
                throw my_ae;
            }

            // The column name is concatenated into the SQL, so strdbfield must be a fixed column
            // name from this class. With no WHERE clause every row of tblCustomer is updated; the
            // class assumes the table holds a single customer.
            string cmdText = 
                "UPDATE tblCustomer SET " + strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=? ";
			
            OleDbCommand qry = new OleDbCommand(cmdText, conn);

            // Booleans and DateTimes get typed parameters; everything else is sent as Variant. The
            // DateTime is passed as formatted text, losing fractions of a second.
            if (odbvalue.GetType()==Type.GetType("System.Boolean"))
            {
                qry.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.Boolean));
                qry.Parameters[strdbfield].Value = odbvalue;
            }
            else if (odbvalue.GetType()==Type.GetType("System.DateTime"))
            {
                qry.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.DBTimeStamp));
                qry.Parameters[strdbfield].Value = ((DateTime) odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
            }
            else
            {
                qry.Parameters.Add( new OleDbParameter(strdbfield,OleDbType.Variant));
                qry.Parameters[strdbfield].Value = odbvalue;
            }

            // OleDb uses positional ? markers, so parameters must be added in the same order as
            // they appear in the SQL text: value, UpdateDateTime, UpdateInstance_ID.
            qry.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
            DateTime currentDateTime = DateTime.Now;
            qry.Parameters["UpdateDateTime"].Value = (currentDateTime).ToString("yyyy-MMM-dd HH:mm:ss");
            
            qry.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
            qry.Parameters["UpdateInstance_ID"].Value = this.instID;
		
            qry.CommandType=System.Data.CommandType.Text;
            qry.UpdatedRowSource=System.Data.UpdateRowSource.None;
            conn.Open();
            int rowsupdated=0;
            try
            {
                rowsupdated = qry.ExecuteNonQuery();
                // The cached update time and instance follow the row on success.
                this.updateDateTime = currentDateTime;
                this.updateInstance_ID = this.instID;
            }
            catch (Exception )
			{
                conn.Close();
				return_value=false;
            }

            if (conn.State!=System.Data.ConnectionState.Closed)
                conn.Close();

            // Zero rows affected, such as an empty table, also counts as failure.
            if (rowsupdated<1) return_value = false;
            return return_value;
        }

        //properties
		public string 	Customer_ID 
		{
			get 
			{
				return customer_ID;
			}          
			set
            {
                // Writing the value it already has issues no UPDATE.
                if (this.customer_ID!=value)
				{				
					if (UpdateCustomer("Customer_ID", value ))
                        this.customer_ID = value;
                    else
                    {
                        ApplicationException my_ae = new ApplicationException(
                            "Failed to update Customer_ID");
                        throw my_ae;
                    }
				}
            }

        }

		public decimal 	AccountBalance 
		{
			get 
			{
				return accountBalance;
			}
			set 
			{
				// decimal compares by value, so 1.0 and 1.00 count as equal and no update is made.
				if (this.accountBalance!=value)
				{
					if (UpdateCustomer("AccountBalance", value ))
						this.accountBalance = value;
					else
					{
                        ApplicationException my_ae = new ApplicationException(
                            "Failed to update AccountBalance");
						throw my_ae;

					}
				}
			}
		}

		public DateTime 	CreateDateTime 
		{
			get 
			{
				return createDateTime;
			}
		}

		public int 	CreateInstance_ID 
		{
			get 
			{
				return createInstance_ID;
			}
		}
		
		public DateTime 	UpdateDateTime { 
			get 
			{
				return updateDateTime;
			}
		}

		public int 	UpdateInstance_ID 
		{
			get 
			{
				return updateInstance_ID;
			}
		}
    }   

    /// <summary>
    /// tblFile
    /// 
    /// There are two conditions for the use of this class.
    /// Condition 1: 
    ///   Application wants to add a file to the attachDb database and it runs
    ///   this class with the source of the file you wish upload and store.
    ///   conditon 2:
    ///   Application is only wants to verify that the file saved in design or
    ///   live mode is correct.  The correct source of the filename is passed
    ///   to this class from the database.
    /// 
    /// </summary>
    public class tblFile
    {
        private OleDbConnection conn;
        private int instID;

        //field properties
        private int file_ID;
        private string nameExt;
        private string savedName;
        private string originalName;
        private string fileType;
        private DateTime dateLastModified;
        private long fileSize;
        private int checkSum;
        private DateTime createDateTime;
        private int createInstance_ID;
        private DateTime updateDateTime;
        private int updateInstance_ID;

        //there are three valid file types: 
        //   File = case 1 file as described in general routine header comment
        //   Live = case 2 live file as described in header comment
        //   ZipFile = case 3 ZipFile is a valid as a type, but the original
        //             file does not need to be saved, it is already a zipfile
        public tblFile(  
            string strconn, 
            int instanceID,
            string strFileStorageDir,
            string strFileName, 
            string strFileType)
        {
            ArgumentException my_ae;

            if (strconn==null)
            {
                my_ae=new ArgumentException("AccessDB: strconn argument is null");
                throw my_ae;
            }
            if (instanceID==0)
            {
                my_ae=new ArgumentException("AccessDB: instanceID argument is null");
                throw my_ae;
            }
            if (strFileStorageDir==null)
            {
                my_ae=new ArgumentException("AccessDB: strFileStorageDir argument is null");
                throw my_ae;
            }
            if (strFileName==null)
            {
                my_ae=new ArgumentException("AccessDB: strFileName argument is null");
                throw my_ae;
            }
            if (strFileType==null)
            {
                my_ae=new ArgumentException("AccessDB: strFileType argument is null");
                throw my_ae;
            }
            // Non-short-circuit & is used, but all operands are plain comparisons so the result
            // equals &&. Any value other than the three listed is rejected.
            if ((strFileType!="Live")
                & (strFileType!="ZipFile")
                & (strFileType!="File"))
            {
                my_ae=new ArgumentException(
                    "AccessDB: strFileType argument must be either 'File' or 'Live' or 'ZipFile");
                throw my_ae;
            }

            this.conn = new OleDbConnection(strconn);
            this.instID=instanceID;

            //there are different cases: this case is if we are referencing
            //a zipfile and need to create a new attachment, if it isn't
            //live (ie still saved on a local disk) then we need to copy it
            //and rename it and put it in our store.
            //if it is live, then there is nothing to do, we simply want
            //to confirm it is there and add references to it.
            
            Random rnd = new Random();
            
            bool isLive = false;
            if (strFileType=="Live") isLive = true;

            //if it is a zap zipfile, then it is not saved and is not live.
            //since for save we check either live mode as isLive or fileType='File'
            //then to avoid a second save, we simple setup the state to say it
            //is live anyway but then convert it to fileType='File' these have the
            //same effect to the record saved.
            bool isZip = false;
            // ZipFile is recorded as FileType "File" and skips the copy branch, so SavedName stays
            // equal to the source path. Only the read-only constructor checks for "ZipFile", so
            // records made here never carry that value.
            if (strFileType=="ZipFile")
            {
                isZip=true;
                strFileType="File";
            }

            string saveName = strFileName;     //save the source save name
                                                   //note that this will be overwritten
                                                   //by the file name in the attach_dir
                                                   //store area if it is another type.
            bool bSkipToSave = false;          //by default we need to save

            //check source name exists (stops us needing to
            //check at intervals along the way below)
            FileInfo zfi = new FileInfo(strFileName);
            // The source must exist for every type, including Live, before the connection is
            // opened.
            if (!zfi.Exists)
            {
                FileNotFoundException my_fe=new FileNotFoundException("Source file was not found", strFileName);
                throw my_fe;
            }

            conn.Open();
            // Only plain "File" input is copied into storage. Live and ZipFile records point
            // SavedName at the original path.
            if ((isLive==false) & (isZip==false))
            {
                //run a check to see if a prior save has copied this file
                string chkQryTxt =
                    @"SELECT File_ID,NameExt,SavedName,OriginalName,FileType,DateLastModified,FileSize,CheckSum,CreateDateTime,CreateInstance_ID,UpdateDateTime,UpdateInstance_ID " + 
                    @"FROM tblFile WHERE NameExt=? AND DateLastModified=? AND FileSize=? " +
                    @"AND FileType='File'";

                OleDbCommand chkQry = new OleDbCommand(chkQryTxt, conn);
                
                chkQry.Parameters.Add(new OleDbParameter("NameExt",OleDbType.Char,255));
                chkQry.Parameters["NameExt"].Value = zfi.Name;

                chkQry.Parameters.Add(new OleDbParameter("DateLastModified",OleDbType.DBTimeStamp));
                // Timestamps are sent as text in "yyyy-MMM-dd HH:mm:ss", e.g. 2020-Mar-05
                // 14:07:09; seconds are the finest unit, so a match on DateLastModified ignores
                // sub-second differences.
                chkQry.Parameters["DateLastModified"].Value = (zfi.LastWriteTime).ToString("yyyy-MMM-dd HH:mm:ss");

                chkQry.Parameters.Add(new OleDbParameter("FileSize",OleDbType.Integer));
                // zfi.Length is a long bound to an Integer parameter; files of 2 GB or more do not
                // fit the column type.
                chkQry.Parameters["FileSize"].Value = zfi.Length;
                
                chkQry.CommandType=System.Data.CommandType.Text;
                chkQry.UpdatedRowSource=System.Data.UpdateRowSource.None;

                //could use for Read as well, but DataReader was initiallly written many days ago.
                OleDbDataReader reader = chkQry.ExecuteReader();
                reader.Close();
                
                //get source directory
                //test it exists
                //if exists then ok
                //build target file name and test it exists
                //copy sourceName to newName
                //zap the file attributes on destination
                
                DirectoryInfo di = new DirectoryInfo(strFileStorageDir);
                if (!di.Exists)
                {
                    conn.Close();
                    DirectoryNotFoundException my_de=new DirectoryNotFoundException("Storage directory was not found");
                    throw my_de;
                }

                saveName = strFileStorageDir;
                if (!strFileStorageDir.EndsWith("\\")) saveName+="\\";
                // Stored name is the first 12 digits of DateTime.Now.Ticks plus the source
                // extension. Ticks currently has 18 digits, so the 6 dropped digits cover about
                // 0.1 s of resolution; two copies within that window produce the same name, which
                // is why one retry is made below.
                saveName=saveName+DateTime.Now.Ticks.ToString().Substring(0,12)+zfi.Extension;
                
                FileInfo ti = new FileInfo(saveName);
                if (ti.Exists)
                {
                    saveName = strFileStorageDir;
                    if (!strFileStorageDir.EndsWith("\\")) saveName+="\\";
                    // Second attempt repeats the same formula once the clock has moved past the
                    // truncated resolution, so the name differs from the first.
                    System.Threading.Thread.Sleep(100);
                    saveName=saveName+DateTime.Now.Ticks.ToString().Substring(0,12)+zfi.Extension;
                    
                    ti = new FileInfo(saveName);
                    if (ti.Exists)
                    {
                        conn.Close();
                        ApplicationException my_appe=new ApplicationException("Cannot package attachment file.  File name exists error");
                        throw my_appe;
                    }
                }

                if (isZip==false)
                {
                    //copy file to filestoragedir
                    try
                    {
                        // overwrite is false, so an existing file of the same name makes Copy
                        // throw rather than replace a stored attachment; the connection is closed
                        // before rethrowing.
                        File.Copy(strFileName, saveName, false);
                        FileInfo ui=new FileInfo(saveName);
                        // The stored copy is marked ReadOnly and Hidden after copying; a later
                        // File.Delete on a read-only file can fail, so anything removing stored
                        // files must clear the attribute first.
                        ui.Attributes=FileAttributes.ReadOnly | FileAttributes.Hidden;
                    }
                    catch (Exception e)
                    {
                        conn.Close();
                        throw e;
                    }
                    isZip=true;
                }            
            }

            //start of add attachment
            if (!bSkipToSave)
            {
                // File_ID is drawn at random from 0 to Int32.MaxValue - 1 rather than taken from
                // the table; the retry loop below relies on SQLState 3022 to catch a clash with an
                // existing ID.
                int attach_id = rnd.Next(0,Int32.MaxValue);
                string cmdText=
                    @"INSERT INTO tblFile (File_ID, NameExt, SavedName, OriginalName, FileType, DateLastModified, FileSize, CheckSum, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID ) " +
                    @"VALUES (?,?,?,?,?,?,?,?,?,?,?,?)";

                OleDbCommand qry = new OleDbCommand(cmdText, conn);
                
                qry.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
                qry.Parameters["File_ID"].Value = attach_id;
                
                qry.Parameters.Add(new OleDbParameter("NameExt",OleDbType.Char,255));
                qry.Parameters["NameExt"].Value = zfi.Name;
                
                qry.Parameters.Add(new OleDbParameter("SavedName",OleDbType.Char,255));
                qry.Parameters["SavedName"].Value = saveName;
                
                qry.Parameters.Add(new OleDbParameter("OriginalName",OleDbType.Char,255));
                qry.Parameters["OriginalName"].Value = strFileName;

                qry.Parameters.Add(new OleDbParameter("FileType",OleDbType.Char,255));
                qry.Parameters["FileType"].Value = strFileType;

                qry.Parameters.Add(new OleDbParameter("DateLastModified",OleDbType.DBTimeStamp));
                qry.Parameters["DateLastModified"].Value = (zfi.LastWriteTime).ToString("yyyy-MMM-dd HH:mm:ss");

                qry.Parameters.Add(new OleDbParameter("FileSize",OleDbType.Integer));
                qry.Parameters["FileSize"].Value = zfi.Length;
                
                qry.Parameters.Add(new OleDbParameter("CheckSum",OleDbType.Integer));
                int c_sum = 0;      //check sum not implemented, but we'll reserve the field and feature
                qry.Parameters["CheckSum"].Value = c_sum;

                DateTime currentDateTime = DateTime.Now;

                qry.Parameters.Add(new OleDbParameter("CreateDateTime",OleDbType.DBTimeStamp));
                qry.Parameters["CreateDateTime"].Value = (currentDateTime).ToString("yyyy-MMM-dd HH:mm:ss");

                qry.Parameters.Add(new OleDbParameter("CreateInstance_ID",OleDbType.Integer));
                qry.Parameters["CreateInstance_ID"].Value = this.instID;

                qry.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
                qry.Parameters["UpdateDateTime"].Value = (currentDateTime).ToString("yyyy-MMM-dd HH:mm:ss");

                qry.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
                qry.Parameters["UpdateInstance_ID"].Value = this.instID;
                
                qry.CommandType=System.Data.CommandType.Text;
                qry.UpdatedRowSource=System.Data.UpdateRowSource.FirstReturnedRecord;

                int rows_inserted=0;
                // Up to 500 attempts. Only SQLState 3022 draws a new File_ID and retries; any
                // other OleDbException or other exception ends the loop with rows_inserted still
                // 0, which leads to the failure branch below.
                for (int ct=0;ct<500;ct++)
                {
                    try
                    {
                        rows_inserted = qry.ExecuteNonQuery();
                    }
                    catch (OleDbException odbe)
                    {
                        //this can occur if we try to add a fileID that exists already
                        //because we just use random; this also may occur because
                        //the attach_dir was not 'emptied' prior, in that a file
                        //could be referenced that has the pre-existing name.
                        //in this last case you could process files here.
                        if (odbe.Errors[0].SQLState=="3022")
                        {
                            attach_id=rnd.Next(0,Int32.MaxValue);
                            qry.Parameters["File_ID"].Value = attach_id;
                        }
                        else
                        {
                            break;
                        }
                        continue;
                    }
                    catch (Exception)
                    {
                    }
                    // Reached after a successful ExecuteNonQuery or a non-OleDb exception; either
                    // way no further attempt is made.
                    break;
                }

                if (rows_inserted>0)
                {
                    this.file_ID = attach_id;
                    this.nameExt = zfi.Name;
                    this.savedName = saveName;
                    this.originalName = strFileName;
                    this.fileType = strFileType;
                    this.dateLastModified = zfi.LastWriteTime;
                    this.fileSize = zfi.Length;
                    this.checkSum = c_sum;
                    this.createDateTime = currentDateTime;
                    this.createInstance_ID = instanceID;
                    this.updateDateTime = currentDateTime;
                    this.updateInstance_ID = instanceID;
                }
                else
                {
                    //zap the file saved, only when it is our copy and not the source itself
                    if (isZip && saveName != strFileName)
                    {
                        try
                        {
                            File.SetAttributes(saveName, FileAttributes.Normal);
                            File.Delete(saveName);
                        }
                        catch {}
                    }
                    conn.Close();
                    ApplicationException my_appe = new ApplicationException(
                        "Failed to add attachment to database");
                    throw my_appe;                    
                }
            }
            
            //end of add attachment, close connection.
            conn.Close();
        }
        
        //constructor offering read only capabilities
        public tblFile(  
            string strconn, 
            int instanceID,
            int iFileID)
        {
            ArgumentException my_ae;
            if (strconn==null)
            {
                my_ae=new ArgumentException("AccessDB: strconn arg is null");
                throw my_ae;
            }
            // Zero instanceID is rejected here as in the other constructors.
            if (instanceID==0)
            {
                my_ae=new ArgumentException("AccessDB: strconn arg is null");
                throw my_ae;
            }
            if (iFileID==0)
            {
                my_ae=new ArgumentException("AccessDB: iFileID arg is invalid");
                throw my_ae;
            }

            this.conn = new OleDbConnection(strconn);
            this.instID = instanceID;

            string cmdText = 
                "SELECT NameExt, SavedName, OriginalName, " +
                " FileType, DateLastModified, FileSize, CheckSum, " +
                " CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " +
                " FROM tblFile " +
                " WHERE File_ID=?";
                        
            OleDbCommand qry = new OleDbCommand(cmdText, conn);
            
            qry.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
            qry.Parameters["File_ID"].Value = iFileID;

            qry.CommandType=System.Data.CommandType.Text;
            qry.UpdatedRowSource=System.Data.UpdateRowSource.FirstReturnedRecord;

            conn.Open();
            OleDbDataReader attachmentReader = qry.ExecuteReader();

            if (attachmentReader.Read() ) 
            {
                this.file_ID = iFileID;
                this.nameExt = attachmentReader.GetString(0);
                this.savedName = attachmentReader.GetString(1);
                this.originalName = attachmentReader.GetString(2);
                this.fileType = attachmentReader.GetString(3);
                this.dateLastModified = attachmentReader.GetDateTime(4);
                // FileSize is read as a double and converted, and CheckSum as a 16-bit integer, so
                // these columns must hold those Access types or GetDouble/GetInt16 throw.
                this.fileSize = Convert.ToInt64(attachmentReader.GetDouble(5));
                this.checkSum = attachmentReader.GetInt16(6);
                this.createDateTime = attachmentReader.GetDateTime(7);
                this.createInstance_ID = attachmentReader.GetInt32(8);
                this.updateDateTime = attachmentReader.GetDateTime(9);
                this.updateInstance_ID = attachmentReader.GetInt32(10);
            }
            else 
            {
                conn.Close();
                ApplicationException my_appe=new ApplicationException("Could not find file record in database");
                throw my_appe;
            }
            conn.Close();
            // For Live or ZipFile records the size and modified time are refreshed from the
            // original file when it still exists; if it is missing the stored values are kept
            // without error.
            if ((fileType == "Live") | (fileType == "ZipFile"))
            {
                FileInfo fi = new FileInfo(originalName);
                if (!fi.Exists) return;
                this.dateLastModified = fi.LastWriteTime;
                this.fileSize = fi.Length;
                // 0 matches the value always written to CheckSum on insert.
                this.checkSum = 0;
            }            
        }
            
        //this routine does not return a tblFile class since it is not needed,
        //but any referenecs to the object either need to be bound to other files
        //or they should be done away with.
        public static void DeleteFile(
            string strconn,
            int instanceID,
            int iFileID)
        {
            ArgumentException my_ae;
            if (strconn==null)
            {
                my_ae=new ArgumentException("AccessDB: strconn arg is null");
                throw my_ae;
            }
            if (instanceID==0)
            {
                my_ae=new ArgumentException("AccessDB: instanceID arg is invalid");
                throw my_ae;
            }
		
            OleDbConnection conn = new OleDbConnection(strconn);

            //get name attachment saved as first
            string cmtText = 
                "SELECT SavedName FROM tblFile " +
                " WHERE File_ID=?";
                        
            OleDbCommand qry = new OleDbCommand(cmtText, conn);
            
            qry.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
            qry.Parameters["File_ID"].Value = iFileID;

            qry.CommandType=System.Data.CommandType.Text;
            qry.UpdatedRowSource=System.Data.UpdateRowSource.FirstReturnedRecord;
            
            conn.Open();
            object s = qry.ExecuteScalar();
            OleDbCommand getType = new OleDbCommand("SELECT FileType FROM tblFile WHERE File_ID=?", conn);
            getType.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
            getType.Parameters["File_ID"].Value = iFileID;
            object oFileType = getType.ExecuteScalar();
            // ExecuteScalar returns null when no row matches iFileID; the record is left untouched
            // and an exception is raised.
            if (s==null) 
            {
                conn.Close();
                ApplicationException my_appe=new ApplicationException("Failed to delete file record");
                throw my_appe;
            }

            //zap the file record
            string cmdText = "DELETE from tblFile where File_ID=?";
                        
            OleDbCommand qry2 = new OleDbCommand(cmdText, conn);
            
            qry2.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
            qry2.Parameters["File_ID"].Value = iFileID;

            qry2.CommandType=System.Data.CommandType.Text;
            qry2.UpdatedRowSource=System.Data.UpdateRowSource.None;

            int rows_updated = qry2.ExecuteNonQuery();
            if (rows_updated<1)
            {
                conn.Close();
                ApplicationException my_appe2=new ApplicationException("Failed to delete found File_ID");
                throw my_appe2;
            }

            //try to zap the file
            string cmtText2 = 
                "SELECT File_ID FROM tblFile " +
                " WHERE SavedName=?";
                        
            OleDbCommand qry3 = new OleDbCommand(cmtText2, conn);
            
            qry3.Parameters.Add(new OleDbParameter("SavedName",OleDbType.Char,255));
            qry3.Parameters["SavedName"].Value = s.ToString();

            qry3.CommandType=System.Data.CommandType.Text;
            qry3.UpdatedRowSource=System.Data.UpdateRowSource.FirstReturnedRecord;
            
            object x = qry3.ExecuteScalar();
            conn.Close();
            // Runs after the DELETE, so the record just removed is not counted; x is null only
            // when no other attachment references this stored path. Only a stored copy (FileType
            // File) is ours to delete: a Live or zip record names the sender's own file. The copy
            // was marked ReadOnly when it was stored.
            if ((x==null) && (Convert.ToString(oFileType)=="File"))
            {
                File.SetAttributes(s.ToString(), FileAttributes.Normal);
                File.Delete(s.ToString());
            }
        }

        //field properties
		public int 	File_ID 
		{
			get 
			{
				return file_ID;
            }
        }

        public string NameExt
        {
            get 
            {
                return nameExt;
            }
        }

        public string OriginalName
        {
            get 
            {
                return originalName;
            }
        }
		
        public string 	SavedName 
		{
			get 
			{
				return savedName;
			}
        }

		public string 	FileType 
		{
			get 
			{
				return fileType;
			}
        }

		public DateTime 	DateLastModified 
		{
			get 
			{
				return dateLastModified;
			}
        }

		public long 	FileSize 
		{
			get 
			{
				return fileSize;
			}
        }

		public int 	CheckSum 
		{
			get 
			{
				return checkSum;
			}
        }

		public DateTime 	CreateDateTime 
		{
			get 
			{
				return createDateTime;
			}
		}

		public int 	CreateInstance_ID 
		{
			get 
			{
				return createInstance_ID;
			}
		}
		
		public DateTime 	UpdateDateTime { 
			get 
			{
				return updateDateTime;
			}
		}

		public int 	UpdateInstance_ID 
		{
			get 
			{
				return updateInstance_ID;
			}
		}	
	}
}
