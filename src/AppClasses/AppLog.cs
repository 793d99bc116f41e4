/*
 * Appends timestamped lines to daily log files and looks up error messages in an XML file, taking
 * every path from application settings. Both trace methods build the file name from the caller's
 * prefix, a kind tag and the current date, create the folder and file on first use, then append
 * one line and close the writer. Every exception inside these methods is caught and discarded, so
 * a logging or lookup failure never reaches the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Xml.XPath;

namespace TALTAREL.AppClasses
{
    public class AppLog
    {
        /// <summary>
        /// Writes to the folder named by the SummaryLogPath setting, so a missing setting throws
        /// inside the try and nothing is logged.
        /// </summary>
        public static void TraceService(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                string strPath = string.Empty;
                strPath = ConfigurationManager.AppSettings["SummaryLogPath"].ToString() + Path.DirectorySeparatorChar;
                string strDate = string.Empty;
                string strFileName = string.Empty;
                StreamWriter sw;
                DateTime ddtNow = DateTime.Now;
                // The line stamp carries seven fractional-second digits, while the file name below
                // uses only the day, so all calls on one calendar day share one file.
                strDate = ddtNow.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                strFileName = DateTime.Now.ToString("yyyyMMdd");
                // With prefix "Pay", the name becomes "PaySummaryLog_" followed by the yyyyMMdd
                // date, and ".log" is added below.
                strFileName = filename + "SummaryLog_" + strFileName.Replace("/","");
                GC.Collect();
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                GC.Collect();
                string strFilePath = strPath + "/" + strFileName + ".log";
                if (!File.Exists(strFilePath))
                {
                    FileStream fileStream = File.Create(strFilePath);
                    fileStream.Close();
                }
                GC.Collect();
                // AppendText opens the file for appending, so earlier lines from the same day are
                // kept.
                sw = File.AppendText(strFilePath);
                GC.Collect();
                // A null message is not equal to String.Empty, so it takes this branch and writes
                // only the stamp and separator; an empty message writes a single space instead.
                if (strLog != String.Empty)
                {
                    sw.WriteLine(strDate + " : " + strLog);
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
        /// Same steps as TraceService, but the folder comes from the ErrorLogPath setting and the
        /// file tag is "ErrorLog_".
        /// </summary>
        public static void TraceError(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                string strPath = string.Empty;
                strPath = ConfigurationManager.AppSettings["ErrorLogPath"].ToString() + Path.DirectorySeparatorChar;
                string strDate = string.Empty;
                string strFileName = string.Empty;
                StreamWriter sw;
                DateTime ddtNow = DateTime.Now;
                strDate = ddtNow.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                strFileName = DateTime.Now.ToString("yyyyMMdd");
                strFileName = filename + "ErrorLog_" + strFileName.Replace("/", "");
                GC.Collect();
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                GC.Collect();
                string strFilePath = strPath + "/" + strFileName + ".log";
                if (!File.Exists(strFilePath))
                {
                    FileStream fileStream = File.Create(strFilePath);
                    fileStream.Close();
                }
                GC.Collect();
                sw = File.AppendText(strFilePath);
                GC.Collect();
                if (strLog != String.Empty)
                {
                    sw.WriteLine(strDate + " : " + strLog);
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
        /// Returns the message for a code, or an empty string when the code has no match or the XML
        /// cannot be read.
        /// </summary>
        public static string GetErrorDescription(string sErrorCode)
        {
            string sErrorDesc = string.Empty;
            string retMsg = string.Empty;
            try
            {
                string filePath = string.Empty;
                filePath = ConfigurationManager.AppSettings["ErrorDetailXml"].ToString();
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(filePath);
                // A null code becomes an empty string, so the comparison below never sees null.
                string sCode = sErrorCode ?? string.Empty;
                // Only entries whose Status child is 'A' under the given company and service are
                // searched, and the first one whose ErrorCode child text matches exactly wins.
                System.Xml.Linq.XElement xEle = xDoc.XPathSelectElements("/ErrorDetails/CompanyCode[@ID='100']" +
                    "/Service[@SvcCode='TXN']/ErrorDescription[Status = 'A']")
                    .FirstOrDefault(x => x.Elements("ErrorCode").Any(c => c.Value == sCode));
                if (xEle != null)
                {
                    // Throws if the matched entry has no ErrorMessage child; the catch below then
                    // leaves the result empty.
                    sErrorDesc = xEle.Element("ErrorMessage").Value.Trim();
                }
            }
            catch (Exception)
            {
            }
            return sErrorDesc;
        }
    }
}
