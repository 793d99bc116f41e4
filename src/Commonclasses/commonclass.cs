/*
 * Wraps stored-procedure calls, DataTable and DataSet to XML conversion, daily text logging and
 * e-mail sending for the rest of the application. The database helpers share the one SqlConnection
 * field. Each takes a caller-built SqlCommand holding its parameters, sets the procedure name,
 * attaches the connection through NewConnection and runs it. In its finally block it disposes the
 * command and closes the connection through CloseSqlCommand, so the connection is open only for
 * the length of one call. Those helpers catch exceptions, log them and return a sentinel (null, 0,
 * -1 or 3) instead of rethrowing. The four-argument SendMail queues
 * SendNotificationInSeperateThread, which fills a template from ReadFileFromPath via
 * PrepareMailBodyWithEmail, parses it as XML for subject and message, and hands a MobMail to
 * MobMailFactory.
 */
using TALTAREL.AppClasses;
using TALTAREL.MobDAL;
using TALTAREL.MobMailFactorys;
using TALTAREL.MobMails;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using System.Runtime.Remoting.Messaging;
using System.Security;
using System.Text;
using System.Xml;

namespace TALTAREL.Commonclasses
{
    class commonclass
    {
        /// <summary>
        /// Its signature matches SendNotificationInSeperateThread, so SendMail can queue that
        /// method through BeginInvoke and AsyncCallback can end it through EndInvoke.
        /// </summary>
        private delegate void AsyncMethodCaller(string toEmail, string Name, string otp, string fromMethod);
        /// <summary>
        /// Used by NewConnection and by every stored-procedure helper. It is opened on demand and
        /// closed in each helper's finally block, so it is closed between calls on this instance.
        /// </summary>
        public SqlConnection _con = new SqlConnection();

        public SqlConnection NewConnection()
        {
            try
            {
                 // The configured string is assigned and the connection opened only when it is
                 // Closed. A connection in any other state is returned as it is.
                 if (_con.State == ConnectionState.Closed)
                 {
                    _con.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["con_string"].ConnectionString;
                    _con.Open();
                }

                return _con;
            }
            catch (Exception Ex)
            {
                // A missing "con_string" entry makes the indexer return null, and reading
                // ConnectionString then throws. That failure, like an unreachable server, is
                // logged and null is returned. The helpers then fail when executing and log the
                // error in their own catch.
                AppLog.TraceError("ErrorLog", "" + Ex.Message + " " + Ex.InnerException + " NewConnection()");
                return null;
            }
        }
        /// <summary>
        /// Closes and disposes the command's connection, the command and the given connection,
        /// logging any exception instead of throwing it. The helpers pass the command they ran and
        /// _con, which are normally the same connection object. Close on an already closed
        /// SqlConnection does nothing.
        /// </summary>
        public void CloseSqlCommand(SqlCommand sqlCommand, SqlConnection sqlConnection)
        {
            try
            {
                if (sqlCommand != null)
                {
                    if (sqlCommand.Connection != null)
                    {
                        sqlCommand.Connection.Close();
                        sqlCommand.Connection.Dispose();
                    }

                    sqlCommand.Dispose();
                }

                if (sqlConnection != null)
                {
                    if (sqlConnection.State != ConnectionState.Closed)
                    {
                        sqlConnection.Close();
                        sqlConnection.Dispose();
                    }
                    sqlConnection.Dispose();
                }
            }
            catch (Exception Ex)
            {
                AppLog.TraceError("ErrorLog", "" + Ex.Message + " " + Ex.InnerException + " CloseSqlCommand()");
            }
        }

        /// <summary>
        /// Appends one timestamped line to a per-day log named filename + "SummaryLog_" + the
        /// yyyyMMdd date + ".log", in the folder from AppSettings "SummaryLogPath". The folder and
        /// file are created when missing. The empty catch swallows every exception, so logging
        /// never interrupts the caller.
        /// </summary>
        public void TraceService(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                FileStream dirFile;
                string LogPath;
                string strActLog, strFileName, strFilePath;
                StreamWriter sw;

                DateTime dt = DateTime.Now;
                // In a custom format "/" is the current culture's date separator and ":" its time
                // separator, so the written stamp depends on the thread culture.
                strActLog = dt.ToString("dd/MM/yyyy HH:mm:ss:fffffff");

                strFileName = System.DateTime.Now.ToString("yyyyMMdd");
                strFileName = filename + "SummaryLog_" + strFileName.Replace("/", "");

                GC.Collect();

                // A missing SummaryLogPath setting makes ToString throw a NullReferenceException.
                // The empty catch swallows it, so nothing is logged.
                LogPath = ConfigurationManager.AppSettings["SummaryLogPath"].ToString() + Path.DirectorySeparatorChar;

                if (!Directory.Exists(LogPath))
                {
                    Directory.CreateDirectory(LogPath);
                }

                GC.Collect();

                // The path mixes the platform separator and "/", which both Windows and Unix accept.
                strFilePath = LogPath + "/" + strFileName + ".log";
                if (!File.Exists(strFilePath))
                {
                    dirFile = File.Create(strFilePath);
                    dirFile.Close();
                }

                GC.Collect();

                sw = File.AppendText(strFilePath);

                GC.Collect();

                // An empty message writes a lone space with no timestamp. A null message is not
                // equal to string.Empty, so it is written as the timestamp followed by " : ".
                if (strLog != string.Empty)
                {
                    sw.WriteLine(strActLog + " : " + strLog);
                }
                else
                {
                    sw.WriteLine(" ");
                }
                sw.Flush();
                sw.Close();
                sw = null;
                GC.Collect();
            }
            catch { }
        }
        /// <summary>
        /// Takes the same steps as TraceService but writes into the ErrorLogPath folder with an
        /// "ErrorLog_" infix. For example, ExecuteQueryInt passes "ErrorLog", which gives a file
        /// named ErrorLogErrorLog_ followed by the yyyyMMdd date and ".log".
        /// </summary>
        public void TraceError(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                FileStream dirFile;
                string LogPath;
                string strActLog, strFileName, strFilePath;
                StreamWriter sw;

                DateTime dt = DateTime.Now;
                strActLog = dt.ToString("dd/MM/yyyy HH:mm:ss:fffffff");

                strFileName = System.DateTime.Now.ToString("yyyyMMdd");
                strFileName = filename + "ErrorLog_" + strFileName.Replace("/", "");

                GC.Collect();

                LogPath = ConfigurationManager.AppSettings["ErrorLogPath"].ToString() + Path.DirectorySeparatorChar;

                if (!Directory.Exists(LogPath))
                {
                    Directory.CreateDirectory(LogPath);
                }

                GC.Collect();

                strFilePath = LogPath + "/" + strFileName + ".log";
                if (!File.Exists(strFilePath))
                {
                    dirFile = File.Create(strFilePath);
                    dirFile.Close();
                }

                GC.Collect();

                sw = File.AppendText(strFilePath);

                GC.Collect();

                if (strLog != string.Empty)
                {
                    sw.WriteLine(strActLog + " : " + strLog);
                }
                else
                {
                    sw.WriteLine(" ");
                }
                sw.Flush();
                sw.Close();
                sw = null;
                GC.Collect();
            }
            catch { }
        }

        /// <summary>
        /// Runs stored procedure str with the caller's parameters and returns its first result set
        /// as a DataTable, or null after logging when anything fails. The caller's command is
        /// disposed and the connection closed before returning, so the caller can't run that
        /// command again.
        /// </summary>
        public DataTable SpDtTbl(string str, SqlCommand cmd) {
            SqlCommand cmd1 = new SqlCommand();
            SqlDataAdapter sda = null;
            try
            {
                // cmd1 now refers to the caller's command and the SqlCommand created above is
                // dropped, so the settings below change the caller's own object.
                cmd1 = cmd;
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = str;
                cmd1.Connection = NewConnection();
                // A timeout of zero means no limit, so a long-running procedure blocks this call
                // until it finishes.
                cmd1.CommandTimeout = 0;
                sda = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                // Filling a single DataTable keeps only the first result set. Because the
                // connection is already open, Fill leaves it open, and the finally block closes
                // it.
                sda.Fill(dt);
                return dt;

            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " SpDtTbl()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
                if (sda != null)
                    sda.Dispose();
            }
        }

        /// <summary>
        /// Works like SpDtTbl but keeps every result set, as tables named Table, Table1, Table2 and
        /// so on. It uses the default 30-second command timeout instead of none.
        /// </summary>
        public DataSet SpDsTbl(string str, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            SqlDataAdapter sda = null;
            try
            {
                cmd1 = cmd;
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = str;
                cmd1.Connection = NewConnection();
                sda = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                return ds;

            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " SpDsTbl()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
                if (sda != null)
                    sda.Dispose();
            }
        }
        
        /// <summary>
        /// Runs the procedure with ExecuteNonQuery and returns the rows-affected count it reports,
        /// or -1 after logging any exception.
        /// </summary>
        public int ExecuteQuery(string spName, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {

                cmd1 = cmd;
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.Connection = NewConnection();
                var retVal = cmd1.ExecuteNonQuery();
                return retVal;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " ExecuteQuery()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }

        public long IdentityProRETREF(string s, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                cmd1 = cmd;
                SqlParameter sqlParameter = new SqlParameter("@RM_REF", SqlDbType.VarChar, 20);
                sqlParameter.Direction = ParameterDirection.Output;
                cmd1.Parameters.Add(sqlParameter);
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = s;
                cmd1.Connection = NewConnection();
                cmd1.ExecuteNonQuery();
                long returnValue = Int64.Parse(cmd.Parameters["@RM_REF"].Value.ToString());
                return returnValue;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " IdentityProRETREF()");
                return 0;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }
         
        /// <summary>
        /// Reports whether the procedure's first result set has rows: 1 when it does, 0 when it is
        /// empty, 3 after logging any exception. The reader is never read or closed here; the
        /// finally block closes its connection.
        /// </summary>
        public int exeReader(string spName, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                Int32 ReaderSw = 0;
                cmd1 = cmd;
                cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.Connection = NewConnection();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows == true)
                {
                    ReaderSw = 1;
                }
                else
                {
                    ReaderSw = 0;
                }
                return ReaderSw;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + "" + "exeReader()");
                return (3);
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }
        
        /// <summary>
        /// Returns the first column of the first row as an int; a text value such as "42" converts
        /// to 42. With no rows ExecuteScalar returns null, which Convert.ToInt32 turns into 0. A
        /// NULL cell is DBNull, which Convert.ToInt32 rejects, so that case is logged and also
        /// gives 0.
        /// </summary>
        public int exeScalarint(string spName, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                cmd1 = cmd;
                cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.Connection = NewConnection();
                int Uid = Convert.ToInt32(cmd1.ExecuteScalar());
                return Uid;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " exeScalarint()");
                // This is simply 0, the same value an empty result set yields.
                return Convert.ToInt32("0");
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }
        /// <summary>
        /// Runs qry as a plain-text command, the SqlCommand default, on _con and returns the first
        /// cell as a string. Convert.ToString gives an empty string both for no rows and for a NULL
        /// cell. Null is returned only after an exception is logged.
        /// </summary>
        public string exeScalar(string qry)

        {
            SqlCommand cmd = null;

            try
            {
                // Called only to open _con; the return value isn't needed because the command is
                // bound to _con directly.
                NewConnection();
                cmd = new SqlCommand(qry, _con);
                string retVal = Convert.ToString(cmd.ExecuteScalar());
                return retVal;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " exeScalar()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd, _con);
            }
        }

        /// <summary>
        /// Stored-procedure form of exeScalar. It returns an empty string for no rows or a NULL
        /// first cell, and null after a logged exception.
        /// </summary>
        public string exeScalarString(string spName, SqlCommand cmd)
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                cmd1 = cmd;
                cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.Connection = NewConnection();
                string returnValue = Convert.ToString(cmd.ExecuteScalar());
                return returnValue;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " exeScalarString()");
                return (null);
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd, _con);
            }
        }
        
        /// <summary>
        /// Serializes Dt with an inline XSD schema, so the text can be read back into a DataSet
        /// with the same column types. Dt is attached to a new DataSet, so a table that already
        /// belongs to a DataSet makes Add throw, and this method does not catch that exception.
        /// </summary>
        public string CovertToString(DataTable Dt)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Dt);
            StringWriter writer = new StringWriter();
            ds.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }
        /// <summary>
        /// Writes a whole DataSet as the same schema-bearing XML, without moving any of its tables
        /// to another DataSet.
        /// </summary>
        public string ConvertDSToString(DataSet Dst)
        {
            StringWriter writer = new StringWriter();
            Dst.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }
        /// <summary>
        /// Merge copies dtBuildSQL's schema, primary key and rows into a fresh DataSet, leaving the
        /// original table unattached and unchanged. The copy is renamed to DtName and each column
        /// is written as an attribute. For example, a row Id=5, Name="A" with DtName "Item" becomes
        /// &lt;Item Id="5" Name="A" /&gt; under the NewDataSet root, after the schema. Columns
        /// holding null are left out of that element.
        /// </summary>
        public string ConvertDataTablesToXML(DataTable dtBuildSQL, string DtName)
        {
            DataSet sampleDS = new DataSet();
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);

            sampleDS.Merge(dtBuildSQL, true, MissingSchemaAction.AddWithKey);
            sampleDS.Tables[0].TableName = DtName;
            foreach (DataColumn col in sampleDS.Tables[0].Columns)
            {
                col.ColumnMapping = MappingType.Attribute;
            }
            sampleDS.WriteXml(sw, XmlWriteMode.WriteSchema);
            var result = sb.ToString();
            return result;
        }
        /// <summary>
        /// Same as ConvertDataTablesToXML, with the table name fixed to "dtDetails".
        /// </summary>
        public string ConvertDataTableToXML(DataTable dtBuildSQL)
        {
            DataSet sampleDS = new DataSet();
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);

            sampleDS.Merge(dtBuildSQL, true, MissingSchemaAction.AddWithKey);
            sampleDS.Tables[0].TableName = "dtDetails";
            foreach (DataColumn col in sampleDS.Tables[0].Columns)
            {
                col.ColumnMapping = MappingType.Attribute;
            }
            sampleDS.WriteXml(sw, XmlWriteMode.WriteSchema);
            var result = sb.ToString();
            return result;
        }
        /// <summary>
        /// Sends one HTML message synchronously. It returns true once SmtpClient.Send returns, and
        /// false on any exception, which isn't logged. The sender is the AppSettings "Email" value,
        /// or a fixed fallback address when that value is empty; a missing key makes ToString throw
        /// and so returns false. The parameterless SmtpClient takes host, port and credentials from
        /// the system.net mailSettings configuration.
        /// </summary>
        public bool SendMail(string toEmail, string Subject, string Body)
        {
            try
            {
                string strFromMail = "";
                if(ConfigurationManager.AppSettings["Email"].ToString() != "")
                {
                    strFromMail = ConfigurationManager.AppSettings["Email"].ToString();
                }
                else
                {
                    strFromMail = "admin@mailer.example";
                }
                
                MailMessage mail = new MailMessage(strFromMail, toEmail);
                mail.Subject = Subject;
                mail.Body = Body;
                mail.IsBodyHtml = true;
                SmtpClient client = new SmtpClient();
                client.Send(mail);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Loads the template for Type and fills its literal placeholders with string.Replace
        /// rather than string.Format, so any other braces in the template stay as written. For the
        /// three activation types, {0} gets Name, {1} a fixed greeting line, {2} the address and
        /// {3} Message.
        /// </summary>
        public string PrepareMailBodyWithEmail(string Name, string Message,string toEmail, string Type = null)
        {
            // Type is matched case-sensitively against fixed names; the forgotten-password OTP
            // takes the forgotten-password template. Any other value, including null, returns null.
            if(Type == "OnlineActivation")
            {
                string strEmailbody = ReadFileFromPath("OnlineActivation");

                // SecurityElement.Escape turns <, >, &, " and ' into entities. A name such as
                // "A&B" becomes "A&amp;B", which keeps the filled template well-formed for
                // ReadXml.
                strEmailbody = strEmailbody.Replace("{0}", SecurityElement.Escape(Name));
                strEmailbody = strEmailbody.Replace("{1}", "Thanks for registering BRIGHTWAY. You can access our online application using below credential.");
                strEmailbody = strEmailbody.Replace("{2}", SecurityElement.Escape(toEmail));
                strEmailbody = strEmailbody.Replace("{3}", SecurityElement.Escape(Message));

                return strEmailbody;
            }
            else if(Type == "MobileActivation")
            {
                string strEmailbody = ReadFileFromPath("MobileActivation");

                strEmailbody = strEmailbody.Replace("{0}", SecurityElement.Escape(Name));
                strEmailbody = strEmailbody.Replace("{1}", "Thanks for using the Mobile App for BRIGHTWAY , Your Login Credential are");
                strEmailbody = strEmailbody.Replace("{2}", SecurityElement.Escape(toEmail));
                strEmailbody = strEmailbody.Replace("{3}", SecurityElement.Escape(Message));
                

                return strEmailbody;
            }
            else if (Type == "OnlineMobile")
            {
                string strEmailbody = ReadFileFromPath("OnlineMobile");

                strEmailbody = strEmailbody.Replace("{0}", SecurityElement.Escape(Name));
                strEmailbody = strEmailbody.Replace("{1}", "Thanks for registering BRIGHTWAY. You can access our online application using below credential.");
                strEmailbody = strEmailbody.Replace("{2}", SecurityElement.Escape(toEmail));
                strEmailbody = strEmailbody.Replace("{3}", SecurityElement.Escape(Message));


                return strEmailbody;
            }
            else if(Type == "OnlineForgetPwd" || Type == "OnlineForgetPwdOTP")
            {
                // Both forgotten-password types share one template, in which only {0} (the name)
                // and {1} (the message) are filled.
                string strEmailbody = ReadFileFromPath("ForgetPassword");

                strEmailbody = strEmailbody.Replace("{0}", SecurityElement.Escape(Name));
                strEmailbody = strEmailbody.Replace("{1}", SecurityElement.Escape(Message));

                return strEmailbody;
            }
            return null;
        }
        /// <summary>
        /// Runs on the pool thread when the queued send finishes. EndInvoke completes the delegate
        /// call and rethrows any exception SendNotificationInSeperateThread raised. The empty catch
        /// discards it, so send failures are neither logged nor reported to the SendMail caller.
        /// </summary>
        private void AsyncCallback(IAsyncResult ar)
        {

            try
            {
                AsyncResult asyncObj = (AsyncResult)ar;
                AsyncMethodCaller caller = (AsyncMethodCaller)asyncObj.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Builds and sends one notification mail on a pool thread queued by the four-argument
        /// SendMail. fromMethod selects the template using the same strings
        /// PrepareMailBodyWithEmail accepts. A non-empty value outside that list leaves the body
        /// empty.
        /// </summary>
        private void SendNotificationInSeperateThread(string toEmail, string Name, string otp, string fromMethod)
        {
            Mobile_TORNENO_DAL objMobile_TORNENO_DAL = new Mobile_TORNENO_DAL();
            string strEmailbody = string.Empty;
            if (fromMethod != null && fromMethod != string.Empty)
            {
                if (fromMethod == "OnlineActivation")
                {
                    strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineActivation");
                }
                else if (fromMethod == "MobileActivation")
                {
                    strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail, "MobileActivation");
                }
                else if (fromMethod == "OnlineMobile")
                {
                    strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineMobile");
                }
                else if(fromMethod == "OnlineForgetPwd")
                {
                    strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineForgetPwd");
                }
                else if (fromMethod == "OnlineForgetPwdOTP")
                {
                    strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineForgetPwdOTP");
                }
            }
            else
            {
                strEmailbody = PrepareMailBodyWithEmail(Name, otp, toEmail);
            }

            StringReader StrRdr = new StringReader(strEmailbody);
            DataSet xmlDs = new DataSet();
            // The filled-in template is parsed as XML. Its first table's first row must have
            // "subject" and "Message" columns. Name, message and address are substituted
            // XML-escaped, so they are read back as plain text.
            xmlDs.ReadXml(StrRdr);
            MobMail objMail = new MobMail();
            MobMailFactory objFactory1 = new MobMailFactory();
            SqlConnection _connection = null;
            _connection = objMobile_TORNENO_DAL.openConnection(_connection);
            if (_connection != null)
            {
                _connection.Close();
            }
            // MailAddress rejects a malformed toEmail with a FormatException, which ends this send
            // before the factory is reached.
            objMail.To.Add(new System.Net.Mail.MailAddress(toEmail, Name));

            MobMailFactory objFactory = new MobMailFactory();
            objMail.Subject = xmlDs.Tables[0].Rows[0]["subject"].ToString();
            objMail.Body = xmlDs.Tables[0].Rows[0]["Message"].ToString();
            objMail.Priority = MailPriority.Normal;
            objFactory.SendEmail(objMail);
        }

        /// <summary>
        /// Queues the mail through delegate BeginInvoke and returns true at once, before the body
        /// is built or the mail sent, so true means only that the work was queued. Delegate
        /// BeginInvoke is supported on .NET Framework only; .NET Core and later throw
        /// PlatformNotSupportedException.
        /// </summary>
        public bool SendMail(string toEmail, string Name, string otp, string fromMethod)
        {

            AsyncMethodCaller caller = new AsyncMethodCaller(SendNotificationInSeperateThread);
            AsyncCallback callback = new AsyncCallback(AsyncCallback);

            // AsyncCallback receives the completion; no async state object is passed.
            caller.BeginInvoke(toEmail, Name, otp, fromMethod, callback, null);
            return true;
        }
        /// <summary>
        /// Maps a template type to a .tmpl file in the EmailTemplates folder under the application
        /// base directory and returns the whole file text. "OnlineMobile" reads
        /// MobileOnlineActivation.tmpl. Any other type leaves the path empty, and File.ReadAllText
        /// rejects an empty path with an ArgumentException that this method doesn't catch. A
        /// missing file likewise throws FileNotFoundException to the caller.
        /// </summary>
        public string ReadFileFromPath(string templateType)
        {
            string templatePath = string.Empty;
            if (templateType == "OnlineActivation")
            {
                templatePath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/OnlineActivation.tmpl";
            }
            else if (templateType == "MobileActivation")
            {
                templatePath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/MobileActivation.tmpl";
            }
            else if (templateType == "OnlineMobile")
            {
                templatePath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/MobileOnlineActivation.tmpl";
            }
            else if(templateType == "ForgetPassword")
            {
                templatePath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/ForgetPassword.tmpl";
            }
            
            string templatecontent = File.ReadAllText(templatePath);
            return templatecontent;
        }

        /// <summary>
        /// Builds the same schema-bearing XML as CovertToString but returns it parsed, as the root
        /// element that holds the schema and rows. Any failure, including Dt already belonging to a
        /// DataSet, returns null without logging.
        /// </summary>
        public XmlElement CovertDtToString(DataTable Dt)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                StringWriter writer = new StringWriter();

                DataSet ds = new DataSet();
                ds.Tables.Add(Dt);
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                doc.LoadXml(writer.ToString());
                doc.Save(writer);

                return doc.DocumentElement;
            }
            catch (Exception Ex)
            {
                return null;
            }

        }
        public int ExecuteQueryInt(string spName, SqlCommand cmd, string returnParameterName = "NewCode")
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                cmd1 = cmd;
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.Connection = NewConnection();
                cmd1.ExecuteNonQuery();
                int returnValue = Convert.ToInt32(cmd.Parameters["@" + returnParameterName].Value.ToString());
                return returnValue;
            }
            catch (Exception ex)
            {
                TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " ExecuteQueryInt()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }
        /// <summary>
        /// Long form of ExecuteQueryInt, with the command timeout set to zero so the procedure may
        /// run without a limit. A result of -1 again means failure.
        /// </summary>
        public long ExecuteQueryLong(string spName, SqlCommand cmd, string returnParameterName = "NewCode")
        {
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                cmd1 = cmd;
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = spName;
                cmd1.CommandTimeout = 0;
                cmd1.Connection = NewConnection();
                cmd1.ExecuteNonQuery();
                long returnValue = Convert.ToInt64(cmd.Parameters["@" + returnParameterName].Value.ToString());
                return returnValue;
            }
            catch (Exception ex)
            {
                TraceError("ErrorLog", "" + ex.Message + " " + ex.InnerException + " ExecuteQueryLong()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd1, _con);
            }
        }
    }
}
