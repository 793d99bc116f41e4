using System;
using System.IO;
using System.Threading;

namespace TALTAREL.Tests
{
    /// <summary>Where the test command keeps what it starts: the log folder and the mail sink's output.</summary>
    internal static class TestEnv
    {
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        internal static readonly string LogFolder = Path.Combine(Root, ".run/logs");
        internal static readonly string MailLog = Path.Combine(Root, ".run/mail.log");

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
