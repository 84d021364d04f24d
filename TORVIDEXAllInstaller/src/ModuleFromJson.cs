/*
 * Holds one module entry exactly as Json.Module parses it, before any filtering or download data.
 * Text fields are already resolved to one language. Optional keys get fixed defaults, and a nested
 * "options" array becomes a tree of the same type.
 */
using System.Collections.Generic;

namespace TORVIDEX.AllInstaller
{
    // jsonで指定されたモジュールすなわちドライバーに関する情報をクラス化したもの
    class ModuleFromJson
    {
        // モジュールの登録名
        private string _name;
        public string Name { get => _name; set => _name = value; }

        // インストーラー表示するか
        private bool _isShow;
        /// <summary>
        /// Resolved by thread culture from the "isShow" object, and false when that object has no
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

        // インストーラー表示する場合のビックアイコンのインデックス
        private int _bigIconIndex;
        public int BigiconIndex { get => _bigIconIndex; set => _bigIconIndex = value; }

        // scannerdriverであるか
        private bool _isScannerDriver;
        /// <summary>
        /// True whenever the key is present, regardless of its value.
        /// </summary>
        public bool ISScannerDriver { get => _isScannerDriver; set => _isScannerDriver = value; }

        // マニュアルも持っている場合はインストーラのパス
        private string _manualInstallerPath;
        /// <summary>
        /// null when the JSON has no "manualInstallerPath".
        /// </summary>
        public string ManualInstallerPath { get => _manualInstallerPath; set => _manualInstallerPath = value; }

        // マニュアルリストでこのモジュールが所持しているマニュアルのインデックス
        private int _manualIndex;
        /// <summary>
        /// -1 when the JSON has no "manualIndex".
        /// </summary>
        public int ManualIndex { get => _manualIndex; set => _manualIndex = value; }

        // responseFileの名前
        private string _responseFileName;
        public string ResponseFileName { get => _responseFileName; set => _responseFileName = value; }

        // インストールのみで使用するファイルであるか
        private bool _isInstallOnly;
        public bool ISInstallOnly { get => _isInstallOnly; set => _isInstallOnly = value; }

        // Typicalの選択肢で選択可能なモジュールであるか
        private bool _isTypical;
        public bool ISTypical { get => _isTypical; set => _isTypical = value; }

        // インストール時のパラメーター
        private List<string> _installParams;
        /// <summary>
        /// Filled in the order of the "installParams" array; an empty array gives an empty list,
        /// not null.
        /// </summary>
        public List<string> InstallParams { get => _installParams; set => _installParams = value; }

        // インストーラーファイル名
        private string _installerFileName;
        /// <summary>
        /// "setup" when the key is absent.
        /// </summary>
        public string InstallerFileName { get => _installerFileName; set => _installerFileName = value; }

        // モジュールインストーラーを内包しているドライバーのリスト情報
        private List<ModuleFromJson> _options;
        /// <summary>
        /// null, not empty, when the entry has no "options" array.
        /// </summary>
        public List<ModuleFromJson> Options { get => _options; set => _options = value; }
    }
}
