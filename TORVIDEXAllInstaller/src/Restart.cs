/*
 * Restarts the machine by starting shutdown.exe with the /r switch on a thread-pool task; the
 * await covers only launching the process, not the restart itself.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;

namespace TORVIDEX.AllInstaller
{
    internal static class Restart
    {
        public static async Task Run()
        {
            try
            {
                Program.WriteOperationLog("Restart: " + MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            await Task.Run(() =>
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = "shutdown.exe",
                    Arguments = "/r",
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
            });
        }
    }
}
