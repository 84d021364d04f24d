/*
 * Holds one manual entry as Json.Manual builds it from the JSON. The name and explanation are
 * already resolved to one language, along with display flags and the file and folder names.
 * Json.Manual does not set DLURL, so it stays null there.
 */
namespace TORVIDEX.AllInstaller
{
    // jsonで指定されたマニュアルに関する情報をクラス化したもの
    class ManualFromJson
    {
        // マニュアル名
        private string _name;
        public string Name { get => _name; set => _name = value; }

        // インストーラー表示するか
        private bool _isShow;
        /// <summary>
        /// Taken from the "isShow" object by thread culture, and false when that object has no
        /// "default" entry.
        /// </summary>
        public bool ISShow { get => _isShow; set => _isShow = value; }

        // インストーラー表示する際の名称
        private string _showName;
        public string ShowName { get => _showName; set => _showName = value; }

        // インストーラーで表示する際の説明文章
        private string _explanation;
        public string Explanation { get => _explanation; set => _explanation = value; }

        // インストーラー表示する場合のアイコンのインデックス
        private int _iconIndex;
        public int IconIndex { get => _iconIndex; set => _iconIndex = value; }

        // ダウンロードURL
        private string _dlURL;
        public string DLURL { get => _dlURL; set => _dlURL = value; }

        // ファイル名
        private string _fileName;
        public string FileName { get => _fileName; set => _fileName = value; }

        // フォルダー名
        private string _folderName;
        public string FolderName { get => _folderName; set => _folderName = value; }

        // UserManualであるか
        private bool _isUserManual;
        /// <summary>
        /// True whenever the "isUserManual" key is present, whatever its value.
        /// </summary>
        public bool ISUserManual { get => _isUserManual; set => _isUserManual = value; }
    }
}
