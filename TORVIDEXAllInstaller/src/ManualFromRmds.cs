/*
 * Holds one manual's name and download URL; InstallModule matches Name against the JSON manuals
 * and copies DLURL.
 */
namespace TORVIDEX.AllInstaller
{
    // rmdsから取得するマニュアルの情報
    class ManualFromRmds
    {
        // マニュアル名
        private string _name;
        public string Name { get => _name; set => _name = value; }

        // 現在の言語（なければ英語）のダウンロードURL
        private string _dlURL;
        public string DLURL { get => _dlURL; set => _dlURL = value; }
    }
}
