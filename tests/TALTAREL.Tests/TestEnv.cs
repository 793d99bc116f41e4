using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

// The tests share one database; they run one at a time, as a screen's user would.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TALTAREL.Tests
{
    /// <summary>Where the test command keeps what it starts: the log folder and the mail sink's output.</summary>
    internal static class TestEnv
    {
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        internal static readonly string LogFolder = Path.Combine(Root, ".run/logs");
        internal static readonly string MailLog = Path.Combine(Root, ".run/mail.log");

        /// <summary>Signs as the mobile app does: HMAC-SHA256 chained over the fields from the secret, then "SignatureVersion4", in Base64.</summary>
        internal static string Sign(string secret, params string[] fields)
        {
            byte[] key = Encoding.UTF8.GetBytes(secret);
            foreach (string field in fields)
                key = new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(field));
            return Convert.ToBase64String(new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes("SignatureVersion4")));
        }

        /// <summary>Setup only: rows that another part of the program writes (SQL text, values as @p0, @p1...).</summary>
        internal static object Sql(string text, params object[] values)
        {
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["con_string"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(text, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        static int counter = Environment.TickCount & 0xFFFFF;

        /// <summary>A number no other call of the run gives: the codes and names of the rows a test makes.</summary>
        internal static int Next() { return Interlocked.Increment(ref counter); }

        /// <summary>A grid as a screen sends it: the column names, then one array of values a row.</summary>
        internal static DataTable Grid(string[] cols, params object[][] rows)
        {
            DataTable dt = new DataTable("dt");
            foreach (string c in cols) dt.Columns.Add(c);
            foreach (object[] r in rows) dt.Rows.Add(r);
            return dt;
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 50; i++)
            {
                try { if (condition()) return true; } catch (IOException) { }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
