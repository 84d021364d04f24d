/*
 * Unpacks a downloaded package and keeps, in shared static state, the folder the installer runs
 * from. Extract resets that state and unzips next to the archive. ISSelfExtract then tells whether
 * the result holds only a self-extracting exe. If so, SelfExtract runs that exe through
 * InstallModule.RunAndWait and moves SaveExtractFolder to its temp output. InstallModule reads
 * SaveExtractFolder afterwards, so these calls must come first.
 */
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace TORVIDEX.AllInstaller
{
    // ダウンロードしたパッケージの解凍
    static class ExtractModule
    {
        // インストーラーを実行するフォルダ
        private static string _saveExtractFolder;
        public static string SaveExtractFolder { get => _saveExtractFolder; set => _saveExtractFolder = value; }

        // 自己解凍形式のパッケージを展開したか
        private static bool _isSelfExtractExe;
        public static bool ISSelfExtractExe { get => _isSelfExtractExe; set => _isSelfExtractExe = value; }

        public static void InitParams()
        {
            _saveExtractFolder = null;
            _isSelfExtractExe = false;
        }

        // アーカイブをその横の同名フォルダへ解凍する（例: C:\dl\pkg.zip は C:\dl\pkg）
        public static async Task Extract(string path)
        {
            // Reset first, so a self-extract flag from an earlier package doesn't carry into this
            // one.
            InitParams();
            _saveExtractFolder = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
            // Runs on a pool thread to keep the UI responsive; a file that already exists in the
            // target folder makes the extraction throw.
            await Task.Run(() => ZipFile.ExtractToDirectory(path, _saveExtractFolder));
        }

        // 解凍したフォルダにインストーラーがなく、自己解凍形式のexeがあるか
        public static async Task<bool> ISSelfExtract()
        {
            return await Task.Run(() => !File.Exists(Path.Combine(_saveExtractFolder, InstallModule.ExeFileName + ".exe"))
                && Directory.GetFiles(_saveExtractFolder, "*.exe").Length > 0);
        }

        /// <summary>
        /// Runs the self-extracting exe, which unpacks into the temp folder under its own name
        /// (-o overwrites, -d names the folder), and makes that folder the installer's.
        /// </summary>
        public static async Task SelfExtract()
        {
            // Precondition: ISSelfExtract returned true, otherwise there is no exe here and index
            // 0 throws; the first exe found is the one run.
            string exePath = Directory.GetFiles(_saveExtractFolder, "*.exe")[0];
            string folder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(exePath));
            await InstallModule.RunAndWait(exePath, "-o -d \"" + folder + "\"");
            _saveExtractFolder = folder;
            _isSelfExtractExe = true;
        }

        public static void CleanUp(string folder)
        {
            Directory.Delete(folder, true);
        }
    }
}
