// Stand-in for the maker's CalraVia.Core.Utils.Commandline.ContextCommon, which can't be had here.
using System.Diagnostics;

namespace CalraVia.Core.Utils.Commandline
{
    public static class ContextCommon
    {
        /// <summary>Runs a console program with no window; returns its exit code (0 when not waited for).</summary>
        public static int runConsoleApplication(string exePath, string arguments, bool waitForExit)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exePath, arguments);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            using (Process p = Process.Start(psi))
            {
                if (!waitForExit)
                    return 0;
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
