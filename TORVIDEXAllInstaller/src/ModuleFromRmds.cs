/*
 * Holds one module entry read by Rmds.LoadModules from the download site's catalog and the
 * module's detail document. Only entries that have a Name element are kept. Name is the key that
 * is matched against the JSON modules.
 */
namespace TORVIDEX.AllInstaller
{
    // rmdsから取得するモジュールの情報
    class ModuleFromRmds
    {
        // モジュール名
        private string _name;
        public string Name { get => _name; set => _name = value; }

        // バージョン
        private string _version;
        /// <summary>
        /// "--" when the catalog entry has no Version element.
        /// </summary>
        public string Version { get => _version; set => _version = value; }

        // サポートOS
        private string _osOrMore;
        public string OSOrMore { get => _osOrMore; set => _osOrMore = value; }

        // モジュールの説明サイトのURL
        private string _detailURL;
        public string DetailURL { get => _detailURL; set => _detailURL = value; }

        // モジュールのダウンロードURL
        private string _dlURL;
        /// <summary>
        /// null when the detail document is missing or unreadable, or when a HEAD request to the
        /// URL fails.
        /// </summary>
        public string DLURL { get => _dlURL; set => _dlURL = value; }

        // ファイルサイズ
        private string _size;
        public string Size { get => _size; set => _size = value; }
    }
}
