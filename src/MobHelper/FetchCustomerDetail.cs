/*
 * Describes one customer record: name parts and full name, gender, email, employer, codes, mobile,
 * image path, password, status, device, last login, ID, first-login flag, fcmcode, agent flag and
 * cashier ID.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchCustomerDetail
    {
        public string REM_GENDER { get; set; }
        public string REM_EMAIL { get; set; }
        public string REM_EMPLYR { get; set; }
        public string REM_FULLNAME { get; set; }
        public string REM_CODE { get; set; }
        /// <summary>
        /// REM_CCODE is an int, while the request types hold company codes as strings, so values
        /// must be converted when moved between them.
        /// </summary>
        public int REM_CCODE { get; set; }
        public string IMG_FILEPATH { get; set; }
        public string REM_LMOBILE { get; set; }
        public string Password { get; set; }
        public string STATUS { get; set; }
        public string DeviceId { get; set; }
        public string LastLogInDateTime { get; set; }
        public string IDTYPENAME { get; set; }
        public string IDNO { get; set; }
        public string IsFirstLog { get; set; }
        public string fcmcode { get; set; }
        public string REM_FNAME { get; set; }
        public string REM_MNAME { get; set; }
        public string REM_LNAME { get; set; }
        public string ISAgent { get; set; }
        public string CashierID { get; set; }
    }
}
