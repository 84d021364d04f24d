/*
 * Combines one module's JSON settings with its download data for use inside the installer.
 * Modules.CreateShowModulesList copies the fields from ModuleFromJson and builds Options
 * recursively. Modules.AddRmdsInfoToInstallModules later fills Version and DLURL from the
 * ModuleFromRmds entry whose Name matches exactly.
 */
using System.Collections.Generic;

namespace TORVIDEX.AllInstaller
{
    // インストーラー上の情報に加え、mudolesInfomation.jsonから取得した情報やrmdsから見に行った情報を含めたクラス化
    class Module
    {
        // インストーラーからは参照しないjsonファイルをみに行くためのキー
        private string _name;
        /// <summary>
        /// This is the only key compared with ModuleFromRmds.Name when download data is merged in.
        /// </summary>
        public string Name { get => _name; set => _name = value; }

        // インストーラーから参照するようになるロケライズされたモジュールネーム
        private string _showName;
        public string ShowName { get => _showName; set => _showName = value; }

        // インストーラーから参照するようになるロケライズされた説明
        private string _explanation;
        public string Explanation { get => _explanation; set => _explanation = value; }

        // インストーラーから参照するようになるアイコンのインデックス
        private int _iconIndex;
        public int IconIndex { get => _iconIndex; set => _iconIndex = value; }

        // インストーラーから参照するようになるビッグアイコンのインデックス
        private int _bigIconIndex;
        public int BigiconIndex { get => _bigIconIndex; set => _bigIconIndex = value; }

        // scannerdriverであるかどうかを判定
        private bool _isScannerDriver;
        public bool ISScannerDriver { get => _isScannerDriver; set => _isScannerDriver = value; }

        // このモジュールがマニュアルを持っている場合、そのインストーラーのパスを参照するようになる
        private string _manualInstallerPath;
        public string ManualInstallerPath { get => _manualInstallerPath; set => _manualInstallerPath = value; }

        // インストール時のパラメーター
        private List<string> _installParams;
        /// <summary>
        /// The same list object as in the source ModuleFromJson, so editing it changes both.
        /// </summary>
        public List<string> InstallParams { get => _installParams; set => _installParams = value; }

        // マニュアルリストでこのモジュールが所持しているマニュアルのインデックス
        private int _manualIndex;
        /// <summary>
        /// -1 when the JSON gave no "manualIndex".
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

        // インストーラーファイル名
        private string _installerFileName;
        /// <summary>
        /// "setup" when the JSON gave no file name.
        /// </summary>
        public string InstallerFileName { get => _installerFileName; set => _installerFileName = value; }

        // モジュールインストーラーを内包しているドライバーのリスト情報
        private List<Module> _options;
        /// <summary>
        /// Holds only the visible children, built recursively; null when the JSON entry had no
        /// options.
        /// </summary>
        public List<Module> Options { get => _options; set => _options = value; }

        // rmdsから読み込んだバージョン情報
        private string _version;
        /// <summary>
        /// Copied from the matching download-site entry. It is "--" when that entry had no Version
        /// element.
        /// </summary>
        public string Version { get => _version; set => _version = value; }

        // rmdsから読み込んだダウンロードURL
        private string _dlURL;
        /// <summary>
        /// When this is still null after the merge, AddRmdsInfoToInstallModules removes the module
        /// from InstallModules unless ISInstallOnly is set.
        /// </summary>
        public string DLURL { get => _dlURL; set => _dlURL = value; }
    }
}
