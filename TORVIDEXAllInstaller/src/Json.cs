/*
 * Reads the module description JSON from the Bin folder and turns it into static settings and
 * lists for the installer. Init reads the file chosen by OS bitness and parses it into one shared
 * JObject. Load, GetLocFileName and GetOnlineUserManual all read that object, so Init must run
 * first. Load then fills the title, product name, module tree, manuals, icon paths, download URLs,
 * registration URL and font size keys in a fixed order. If a required key is missing, Load throws
 * partway and leaves the earlier fields already set. Display text is picked by the localizer's
 * language key with an English fallback, and the isShow flags by thread culture with a "default"
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Newtonsoft.Json.Linq;

namespace TORVIDEX.AllInstaller
{
    // jsonに関する処理
    static class Json
    {
        // modulesに関する情報（JSON -> ModuleFromJson -> Module）
        private static List<ModuleFromJson> _modules;
        /// <summary>
        /// Filled by Load as a tree, because an entry can carry child modules in Options. It is
        /// null until Load runs.
        /// </summary>
        public static List<ModuleFromJson> Modules { get => _modules; set => _modules = value; }

        // ManualFromJsonに関する情報（JSON -> ManualFinfoFromJson -> ManualInfo）
        private static List<ManualFromJson> _manuals;
        public static List<ManualFromJson> Manuals { get => _manuals; set => _manuals = value; }

        // アイコン画像のパス
        private static List<string> _iconImagesPath;
        public static List<string> IconImagesPath { get => _iconImagesPath; set => _iconImagesPath = value; }

        /// <summary>
        /// Set by Json2Str to a relative path, which StreamReader resolves against the process's
        /// current directory.
        /// </summary>
        private static string _jsonPath;

        private static string _jsonStr;

        /// <summary>
        /// Parsed root that every reader in this class shares. It is null until Init, so any getter
        /// called earlier throws NullReferenceException.
        /// </summary>
        private static JObject _inputObj;

        // ドライバー情報をダウンロードする場所
        private static string _rmdsURLForModule;
        public static string RmdsURLForModule { get => _rmdsURLForModule; set => _rmdsURLForModule = value; }

        // マニュアル情報をダウンロードする場所
        private static string _rmdsURLForManual;
        public static string RmdsURLForManual { get => _rmdsURLForManual; set => _rmdsURLForManual = value; }

        // ユーザー情報として登録する場所
        private static string _userRegisterURL;
        public static string UserRegisterURL { get { return _userRegisterURL; } set { _userRegisterURL = value; } }

        // ロケライズのファイル名
        private static string _locFileName;
        public static string LocFileName { get => _locFileName; set => _locFileName = value; }

        // インストーラーのタイトル
        private static string _installerTitle;
        public static string InstallerTitle { get => _installerTitle; set => _installerTitle = value; }

        // プロダクト名
        private static string _productName;
        public static string ProductName { get => _productName; set => _productName = value; }

        // フォントスタイルを変更するコントールのキーリスト
        private static List<string> _fontStyleSizeKeys;
        public static List<string> FontStyleSizeKeys { get => _fontStyleSizeKeys; set => _fontStyleSizeKeys = value; }

        // jsonをインスタンスした
        public static void Init()
        {
            // Logging failures are swallowed so that a broken log never stops parsing; the same
            // guard repeats in the methods below.
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            Json2Str();
            // JObject.Parse throws on malformed text or when the root token is not an object.
            _inputObj = JObject.Parse(_jsonStr);
        }

        // jsonを読み込む
        public static void Load()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            GetInstallerTitle();
            GetProductName();

            // Each call to Load builds new lists, so calling Load twice replaces the contents
            // rather than appending to them.
            _modules = new List<ModuleFromJson>();
            // The cast yields null when "Modules" is absent, and LoadModules then throws as it
            // iterates; "Manuals" and "IconImages" below behave the same way.
            LoadModules((JArray)_inputObj["Modules"], ref _modules);

            _manuals = new List<ManualFromJson>();
            LoadManuals((JArray)_inputObj["Manuals"], ref _manuals);

            _iconImagesPath = new List<string>();
            LoadIconImages((JArray)_inputObj["IconImages"]);

            GetRmdsURL();

            GetUserRegisterURL();

            GetFontStyleSizeKeys();
        }

        // ロケライズのファイル名を取得
        public static void GetLocFileName()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // Throws NullReferenceException when the key is absent, and InvalidCastException when
            // its value is an object, an array or a non-string value.
            _locFileName = (string)((JValue)_inputObj["LocFileName"]).Value;
        }

        // オンラインユーザーマニュアルのURLを取得
        public static void GetOnlineUserManual()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The result goes straight into Program's static property and is not kept in this
            // class.
            Program.OnlineUserManualURL = (string)((JValue)_inputObj["OnlineUserManual"]).Value;
        }

        // jsonからstringを取得
        static void Json2Str()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The check is on the operating system, not the process, so a 32-bit process on 64-bit
            // Windows still reads the _64 file.
            if (Environment.Is64BitOperatingSystem)
            {
                _jsonPath = @"Bin\" + "modules_information_64.json";
            }
            else
            {
                _jsonPath = @"Bin\" + "modules_information_32.json";
            }
            // Throws FileNotFoundException or DirectoryNotFoundException when the file is not
            // under Bin in the current directory.
            using (StreamReader streamReader = new StreamReader(_jsonPath))
            {
                _jsonStr = streamReader.ReadToEnd();
            }
        }


        // インストーラーのタイトルを取得
        private static void GetInstallerTitle()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The key is looked up exactly as "InstallerTytle", so the JSON must use that
            // spelling.
            _installerTitle = (string)Localization((JObject)_inputObj["InstallerTytle"]).Value;
        }

        // プロダクト名を取得
        private static void GetProductName()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            _productName = (string)Localization((JObject)_inputObj["ProductName"]).Value;
        }

        // ドライバーをjsonから取得
        static private void LoadModules(JArray modulesObj, ref List<ModuleFromJson> modules)
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // Every element must be a JSON object; any other token makes the foreach cast throw
            // InvalidCastException.
            foreach (JObject obj in modulesObj)
            {
                ModuleFromJson moduleFJ = Module(obj);
                // A nested "options" array is parsed recursively with the same rules, with no
                // depth limit. Options stays null when the key is absent.
                JArray optionsObj = (JArray)obj["options"];
                if (optionsObj != null)
                {
                    List<ModuleFromJson> options = new List<ModuleFromJson>();
                    LoadModules(optionsObj, ref options);
                    moduleFJ.Options = options;
                }
                modules.Add(moduleFJ);
            }
        }

        // マニュアルをjsonから取得
        static private void LoadManuals(JArray manualsObj, ref List<ManualFromJson> manuals)
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            foreach (JObject obj in manualsObj)
            {
                manuals.Add(Manual(obj));
            }
        }

        // ドライバーの情報を取得
        static private ModuleFromJson Module(JObject obj)
        {
            ModuleFromJson moduleFJ = new ModuleFromJson();
            if (obj == null)
            {
                throw new Exception();
            }
            JValue namae = (JValue)obj["name"];
            moduleFJ.Name = (string)namae.Value;
            // The "isShow" key is required, because CurrentCultureValue dereferences the object.
            // When it has no "default" entry, the module is hidden (false).
            JValue isShow = CurrentCultureValue((JObject)obj["isShow"], new JValue(false));
            moduleFJ.ISShow = (bool)isShow.Value;
            JValue showName = Localization((JObject)obj["showName"]);
            moduleFJ.ShowName = (string)showName.Value;
            JValue explanation = Localization((JObject)obj["explanation"]);
            moduleFJ.Explanation = (string)explanation.Value;
            JValue iconIndex = (JValue)obj["iconIndex"];
            // Convert.ToInt32 accepts JSON integers, which are stored as long, and numeric
            // strings. A JSON null gives 0, and a number beyond int range throws
            // OverflowException.
            moduleFJ.IconIndex = Convert.ToInt32(iconIndex.Value);
            JValue bigiconIndex = (JValue)obj["bigIconIndex"];
            moduleFJ.BigiconIndex = Convert.ToInt32(bigiconIndex.Value);
            JArray installParamsObj = (JArray)obj["installParams"];
            moduleFJ.InstallParams = new List<string>();
            // "installParams" is required, and foreach over a missing array throws. The parameters
            // keep their file order.
            foreach (JValue item in installParamsObj)
            {
                moduleFJ.InstallParams.Add((string)item.Value);
            }
            // Only the key's presence is checked, so "isScannerDriver": false still sets the flag
            // to true. "isInstallOnly" and "isUserManual" work the same way.
            JValue isScannerDriver = (JValue)obj["isScannerDriver"];
            if (isScannerDriver != null)
            {
                moduleFJ.ISScannerDriver = true;
            }
            else
            {
                moduleFJ.ISScannerDriver = false;
            }
            JValue manualInstallerPath = (JValue)(obj["manualInstallerPath"]);
            if (manualInstallerPath != null)
            {
                moduleFJ.ManualInstallerPath = (string)manualInstallerPath.Value;
            }
            else
            {
                moduleFJ.ManualInstallerPath = null;
            }
            JValue manualIndex = (JValue)(obj["manualIndex"]);
            if (manualIndex != null)
            {
                moduleFJ.ManualIndex = Convert.ToInt32(manualIndex.Value);
            }
            else
            {
                // -1 marks a module with no manual.
                moduleFJ.ManualIndex = -1;
            }
            JValue responseFileName = (JValue)(obj["responseFileName"]);
            if (responseFileName != null)
            {
                moduleFJ.ResponseFileName = (string)responseFileName.Value;
            }
            else
            {
                moduleFJ.ResponseFileName = null;
            }
            JValue isInstallOnly = (JValue)obj["isInstallOnly"];
            if (isInstallOnly != null)
            {
                moduleFJ.ISInstallOnly = true;
            }
            else
            {
                moduleFJ.ISInstallOnly = false;
            }
            JValue isTypical = (JValue)obj["isTypical"];
            if (isTypical != null)
            {
                moduleFJ.ISTypical = false;
            }
            else
            {
                moduleFJ.ISTypical = true;
            }
            JValue installerFileName = (JValue)obj["installerFileName"];
            if (installerFileName != null)
            {
                moduleFJ.InstallerFileName = (string)installerFileName.Value;
            }
            else
            {
                // Modules without "installerFileName" default to "setup".
                moduleFJ.InstallerFileName =  "setup";
            }
            return moduleFJ;
        }

        // マニュアルの情報を取得
        static private ManualFromJson Manual(JObject obj)
        {
            ManualFromJson manualFJ = new ManualFromJson();
            if (obj == null)
            {
                throw new Exception();
            }
            JValue namae = (JValue)obj["name"];
            // "name" is required. A missing key makes namae null, and reading Value throws
            // NullReferenceException.
            manualFJ.Name = (string)namae.Value;
            JValue isShow = CurrentCultureValue((JObject)obj["isShow"], new JValue(false));
            manualFJ.ISShow = (bool)isShow.Value;
            JValue showName = Localization((JObject)obj["showName"]);
            manualFJ.ShowName = (string)showName.Value;
            JValue explanation = Localization((JObject)obj["explanation"]);
            manualFJ.Explanation = (string)explanation.Value;
            JValue iconIndex = (JValue)obj["iconIndex"];
            manualFJ.IconIndex = Convert.ToInt32(iconIndex.Value);
            JValue fileName = (JValue)obj["fileName"];
            // "fileName" and "folderName" are required keys. A JSON null value for either gives a
            // null string.
            manualFJ.FileName = (string)fileName.Value;
            JValue folderName = (JValue)obj["folderName"];
            manualFJ.FolderName = (string)folderName.Value;
            JValue isUserManual = (JValue)obj["isUserManual"];
            if (isUserManual != null)
            {
                manualFJ.ISUserManual = true;
            }
            else
            {
                manualFJ.ISUserManual = false;
            }
            return manualFJ;
        }

        // ドライバーやマニュアル情報から言語情報を取得
        static private JValue Localization(JObject obj)
        {
            // Example: with searchKey "X" and the object {"English":"A","X":"B"}, the result is B;
            // without "X", it is A. With neither key, this returns null and the caller's .Value
            // throws. A missing object throws here.
            string def = "English";
            JValue value = (JValue)obj[def];
            // This uses the localizer's key, not the thread culture that CurrentCultureValue uses,
            // so the two lookups can resolve to different languages.
            string culture = TorvidexLocalize.Instance.searchKey;
            if (obj[culture] != null)
            {
                value = (JValue)obj[culture];
            }
            return value;
        }

        // ドライバーやマニュアル情報から特定のタグ情報を取得
        static private JValue CurrentCultureValue(JObject obj, JValue def)
        {
            // Example: for {"default":true,"ja-JP":false}, a ja-JP thread gets false and an en-US
            // thread gets true. Without "default", def is returned even when a culture key exists.
            string defStr = "default";
            JValue value = (JValue)obj[defStr];
            if (value == null)
            {
                return def;
            }
            string culture = Thread.CurrentThread.CurrentCulture.Name;
            if (obj[culture] != null)
            {
                value = (JValue)obj[culture];
            }
            return value;
        }

        // アイコン画像のパスを取得
        static private void LoadIconImages(JArray iconImagesObj)
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The entries must be JSON string values, and a number throws InvalidCastException on
            // the string cast. Paths are added in file order.
            foreach (JToken obj in iconImagesObj)
            {
                JValue val = (JValue)obj;
                _iconImagesPath.Add((string)val.Value);
            }
        }

        // ドライバーをダウンロードするURLを取得
        private static void GetRmdsURL()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // Both keys are required; a missing one throws NullReferenceException after any
            // earlier assignment in this method has already been made.
            _rmdsURLForModule = (string)((JValue)_inputObj["RmdsForModule"]).Value;
            _rmdsURLForManual = (string)((JValue)_inputObj["RmdsForManual"]).Value;
        }

        // ユーザー情報として登録するURLを取得
        private static void GetUserRegisterURL()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            _userRegisterURL = (string)((JValue)_inputObj["UserRegister"]).Value;
        }

        // フォントスタイルを変更する際に対象のオブジェクトのnameから言語ごとのフォントサイズを取得するための配列
        // 配列の子のオブジェクトがキーとなり(key1___key2___key3...)言語ごとのフォントスタイルサイズはlocalizationFilename_ja-JP…
        private static void GetFontStyleSizeKeys()
        {
            try
            {
                Program.WriteOperationLog("Json: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // The list is rebuilt on every call. A missing "FontStyleSizeKeys" array makes the
            // foreach throw.
            _fontStyleSizeKeys = new List<string>();
            JArray arr = (JArray)_inputObj["FontStyleSizeKeys"];
            foreach (JToken obj in arr)
            {
                JValue val = (JValue)obj;
                _fontStyleSizeKeys.Add((string)val.Value);
            }
        }
    }
}
