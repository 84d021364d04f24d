using System.Diagnostics;
using System.Reflection;

namespace TORVIDEX.AllInstaller
{
    internal static class URL
    {
        public static void Open(string url)
        {
            try
            {
                Program.WriteOperationLog("URL: " + MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The string goes straight to Process.Start, and its exceptions reach the caller,
            // unlike a logging failure.
            Process.Start(url);
        }
    }
}
