/*
 * Runs a module's installer and tells whether it asked for a restart. Install first fetches the
 * manuals when manualIndex is not negative. It then starts ExeFileName.exe from
 * ExtractModule.SaveExtractFolder, with a per-item log path closing param, and waits.
 * ISRestartFromLogFile reads only the log of the most recent Install. ExeFileName and the extract
 * folder must be set beforehand.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TORVIDEX.AllInstaller
{
    // モジュールのインストール
    static class InstallModule
    {
        // 実行するインストーラーのファイル名（拡張子なし）
        private static string _exeFileName;
        public static string ExeFileName { get => _exeFileName; set => _exeFileName = value; }

        // 連携アプリケーションがあり、ドライバーを次の項目と一緒にインストールするか
        private static bool _isEMCInstall;
        public static bool ISEMCInstall { get => _isEMCInstall; set => _isEMCInstall = value; }

        // 最後のインストールの結果ログ
        private static string _resultLogPath;

        /// <summary>
        /// Runs ExeFileName.exe in ExtractModule.SaveExtractFolder and waits for it. param ends
        /// with -f2", which takes the result log's path. A module with manuals downloads them
        /// first into Program.DLManualFolderPath, where its installer finds them.
        /// </summary>
        public static async Task Install(string param, int index, int manualIndex)
        {
            if (manualIndex >= 0)
            {
                await DLManuals();
            }
            // Example: ExeFileName setup with index 2 gives setup2.log, so each item keeps its own
            // log.
            _resultLogPath = Path.Combine(Program.DLManualFolderPath, _exeFileName + index + ".log");
            await RunAndWait(Path.Combine(ExtractModule.SaveExtractFolder, _exeFileName + ".exe"), param + _resultLogPath + "\"");
        }

        // プログラムを実行し、終了を待つ
        public static async Task RunAndWait(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo
            {
                FileName = fileName,
                Arguments = arguments,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(info))
            {
                // Waiting on a pool thread keeps the calling UI thread free to pump messages while
                // the installer runs.
                await Task.Run(() => process.WaitForExit());
            }
        }

        // マニュアルのダウンロードURLをrmdsから名前で取得し、ダウンロードする
        private static async Task DLManuals()
        {
            Rmds.LoadManual();
            // Each JSON manual takes the URL of the first rmds entry with the same Name; a manual
            // left without any URL is not downloaded.
            for (int i = 0; i < Json.Manuals.Count; i++)
            {
                foreach (ManualFromRmds manualFR in Rmds.Manuals)
                {
                    if (manualFR.Name == Json.Manuals[i].Name)
                    {
                        Json.Manuals[i].DLURL = manualFR.DLURL;
                        break;
                    }
                }
                if (Json.Manuals[i].DLURL != null)
                {
                    await DLModule.DLAsync(Json.Manuals[i].DLURL, i, true);
                }
            }
        }

        // 結果ログに再起動の要求（Reboot=1）があるか
        public static bool ISRestartFromLogFile()
        {
            // A line must equal Reboot=1 exactly; a missing log file means no restart.
            return File.Exists(_resultLogPath) && File.ReadAllLines(_resultLogPath).Contains("Reboot=1");
        }
    }
}
