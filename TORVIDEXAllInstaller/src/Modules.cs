/*
 * Turns the parsed JSON module tree into the installer's Module lists and later merges
 * download-site data into them. CreateShowModulesList copies visible entries recursively.
 * AddRmdsInfoToInstallModules matches InstallModules against Rmds.Modules by Name, fills Version
 * and DLURL, and drops entries left without a URL unless they are install-only. OnlyTypicalModules
 * filters by ISTypical. The two static lists are assigned by callers, and the merge needs
 * InstallModules set and Rmds.LoadModule already run.
 */
using System;
using System.Collections.Generic;

namespace TORVIDEX.AllInstaller
{
    // Jsonから読み込んだいくつか情報を排除し、インストーラー内部で使用するモジュール情報
    static class Modules
    {
        // Jsonから読み込んだいくつか情報を排除し、インストーラー内部で使用するモジュール情報
        private static List<Module> _showModules;
        public static List<Module> ShowModules { get => _showModules; set => _showModules = value; }

        // Jsonから読み込んだいくつか情報を排除し、インストーラー内部で使用するモジュール情報（ユーザー情報はインストールのみのドライバー）
        private static List<Module> _installModules;
        public static List<Module> InstallModules { get => _installModules; set => _installModules = value; }

        // 形の整った（ドライバー情報以外をJsonから持ってきた）宣言リストの生成
        public static List<Module> CreateShowModulesList(List<ModuleFromJson> moduleFromJsons)
        {
            try
            {
                Program.WriteOperationLog("Modules: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            List<Module> modules = new List<Module>();
            foreach (ModuleFromJson moduleFJ in moduleFromJsons)
            {
                Module module = new Module();
                // Hidden entries are dropped together with their whole options subtree, even if
                // some children have isShow set to true.
                if (moduleFJ.ISShow)
                {
                    module.Name = moduleFJ.Name;
                    module.ShowName = moduleFJ.ShowName;
                    module.Explanation = moduleFJ.Explanation;
                    module.IconIndex = moduleFJ.IconIndex;
                    module.BigiconIndex = moduleFJ.BigiconIndex;
                    module.ISScannerDriver = moduleFJ.ISScannerDriver;
                    module.ManualInstallerPath = moduleFJ.ManualInstallerPath;
                    module.ManualIndex = moduleFJ.ManualIndex;
                    module.ResponseFileName = moduleFJ.ResponseFileName;
                    module.ISInstallOnly = moduleFJ.ISInstallOnly;
                    // This assigns the reference, so the Module and the ModuleFromJson share one
                    // parameter list.
                    module.InstallParams = moduleFJ.InstallParams;
                    module.ISTypical = moduleFJ.ISTypical;
                    module.InstallerFileName = moduleFJ.InstallerFileName;
                    if (moduleFJ.Options != null)
                    {
                        // Children go through the same visibility filter; Options stays null when
                        // the source has none.
                        module.Options = CreateShowModulesList(moduleFJ.Options);
                    }
                    modules.Add(module);
                }
            }
            return modules;
        }

        // ドライバーのダウンロードサイトの情報から、モジュール情報のバージョン情報とダウンロード情報を更新する
        public static void AddRmdsInfoToInstallModules()
        {
            try
            {
                Program.WriteOperationLog("Modules: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            for (int i = 0; i < _installModules.Count; i++)
            {
                // The first entry whose name matches exactly and case-sensitively wins. Modules
                // with no match keep whatever Version and DLURL they already had.
                foreach (ModuleFromRmds moduleFR in Rmds.Modules)
                {
                    if (moduleFR.Name == _installModules[i].Name)
                    {
                        _installModules[i].Version = moduleFR.Version;
                        _installModules[i].DLURL = moduleFR.DLURL;
                        break;
                    }
                }
                // Install-only modules are kept even without a download URL.
                if (!_installModules[i].ISInstallOnly)
                {
                    if (_installModules[i].DLURL == null)
                    {
                        if (_installModules[i].ISScannerDriver && InstallModule.ISEMCInstall)
                        {
                            _installModules.RemoveAt(i);
                            _installModules.RemoveAt(i);
                            InstallModule.ISEMCInstall = false;
                        }
                        else
                        {
                            _installModules.RemoveAt(i);
                        }
                        // Steps back so that the element shifted into slot i is checked next.
                        // Example: for [A,B,C], where B has no URL, B is removed at i=1, i becomes
                        // 0, and the loop's i++ checks C at 1.
                        i--;
                    }
                }
            }
        }

        // Typicalで選択可能なモジュールのみを抽出する（失敗した場合は元のリストを返す）
        public static List<Module> OnlyTypicalModules(List<Module> modules)
        {
            try
            {
                Program.WriteOperationLog("Modules: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // If anything throws, the input is returned unchanged, so a null input returns null.
            try
            {
                // The result is a new list in the input's order, and the input list is left
                // untouched.
                List<Module> typicalModules = new List<Module>();
                foreach (Module module in modules)
                {
                    if (module.ISTypical)
                    {
                        typicalModules.Add(module);
                    }
                }
                return typicalModules;
            }
            catch
            {
                return modules;
            }
        }
    }
}
