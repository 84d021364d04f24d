using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace TORVIDEX.AllInstaller
{
    // モジュールとマニュアルのダウンロード
    static class DLModule
    {
        private static StatusForm _statusForm;

        public static void FormLoad(StatusForm statusForm)
        {
            _statusForm = statusForm;
        }

        /// <summary>
        /// Downloads url into Program.DLManualFolderPath. A module (isManual false) keeps its file
        /// name, records the path in ListDLSavePath[index] and reports its progress; a manual is
        /// saved under Json.Manuals[index].FileName. Runs on the UI thread, where the progress is
        /// shown.
        /// </summary>
        public static async Task DLAsync(string url, int index, bool isManual)
        {
            string savePath = Path.Combine(Program.DLManualFolderPath, isManual ? Json.Manuals[index].FileName : Path.GetFileName(new Uri(url).LocalPath));
            try
            {
                WebRequest req = WebRequest.Create(url);
                using (WebResponse res = await req.GetResponseAsync())
                using (Stream src = res.GetResponseStream())
                using (FileStream dst = new FileStream(savePath, FileMode.Create))
                {
                    if (!isManual)
                    {
                        _statusForm.ListDLSavePath[index] = savePath;
                    }
                    byte[] buffer = new byte[81920];
                    long total = 0;
                    int read;
                    while ((read = await src.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        if (_statusForm.ISBreak)
                        {
                            throw new CanceledException(1048576);
                        }
                        await dst.WriteAsync(buffer, 0, read);
                        total += read;
                        if (!isManual && res.ContentLength > 0)
                        {
                            _statusForm.DLProgressRate = (int)(total * 100 / res.ContentLength);
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // A site that can't be reached ends as a lost connection does (an IOException), which
                // StatusForm.Process answers with the internet-connection message.
                throw new IOException(ex.Message, ex);
            }
        }
    }
}
