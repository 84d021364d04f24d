/*
 * Fetches the download site's XML catalogs and builds the module and manual lists from them.
 * LoadModule and LoadManual first send a HEAD request to the catalog URL taken from Json, then
 * load the XML and parse each element. For each module, a detail document is fetched to find the
 * download URL, and that URL is also HEAD-checked. Reachability is kept in one shared flag that
 * every check overwrites. An unreachable module catalog throws a localized message, while an
 * unreachable manual catalog just leaves Manuals empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace TORVIDEX.AllInstaller
{
    // ドライバーのダウンロードサイトに関する情報
    static class Rmds
    {
        // 利用することが可能なネットワークに接続しているか
        private static bool _isCanAccessSite = true;

        // ドライバーダウンロードサイトのxmlのドライバーリスト
        private static IEnumerable<XElement> _listModulesInfo;

        // ドライバーダウンロードサイトのxmlのマニュアルリスト
        private static IEnumerable<XElement> _listManualsInfo;


        private static List<ModuleFromRmds> _modules;
        public static List<ModuleFromRmds> Modules { get => _modules; set => _modules = value; }

        private static List<ManualFromRmds> _manuals;
        public static List<ManualFromRmds> Manuals { get => _manuals; set => _manuals = value; }

        // ドライバー情報をrmdsから取得
        public static void LoadModule()
        {
            // Json.Load must have set the URL first. A null or malformed URL fails inside
            // IsDLSiteConnected, so it ends in the exception below.
            IsDLSiteConnected(Json.RmdsURLForModule);
            if (!_isCanAccessSite)
            {
                throw new Exception(TorvidexLocalize.Instance.Loc("Software download is failed. The internet connection is required to download software. Please make sure that the PC is connected to the internet."));
            }
            LoadXML(Json.RmdsURLForModule, "Module");
            // The list is reused and cleared, so repeated calls replace its contents instead of
            // appending.
            if (_modules == null)
            {
                _modules = new List<ModuleFromRmds>();
            }
            if (_modules.Count != 0)
            {
                _modules.Clear();
            }
            LoadModules();
        }

        // マニュアル情報をrmdsから取得
        public static void LoadManual()
        {
            // The list is created before the check, so Manuals is empty rather than null when the
            // site cannot be reached.
            _manuals = new List<ManualFromRmds>();

            // ネットワークに接続できるかどうか
            IsDLSiteConnected(Json.RmdsURLForManual);
            if (_isCanAccessSite)
            {
                // Network or XML errors from the load are not caught here and propagate to the
                // caller, even though the HEAD check passed.
                LoadXML(Json.RmdsURLForManual, "Manual", true);
                LoadManuals();
            }
        }

        // xmlをロード
        private static void LoadXML(string uri, string elementName, bool isManual = false)
        {
            try
            {
                Program.WriteOperationLog("Rmds: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // XElement.Load fetches the URI and parses it in one step.
            XElement xml = XElement.Load(uri);

            if (!isManual)
            {
                _listModulesInfo = xml.Elements(elementName);
            }
            else
            {
                _listManualsInfo = xml.Elements(elementName);
            }
        }

        // ドライバーを切り分ける
        private static void LoadModules()
        {
            try
            {
                Program.WriteOperationLog("Rmds: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            foreach (XElement xe in _listModulesInfo)
            {
                ModuleFromRmds moduleInformation = new ModuleFromRmds();
                try
                {
                    // Element returns null when the child is missing, and reading Value then
                    // throws. The catch then skips the whole entry.
                    moduleInformation.Name = xe.Element("Name").Value;
                }
                catch
                {
                    moduleInformation.Name = "null";
                    continue;
                }
                try
                {
                    moduleInformation.Version = xe.Element("Version").Value;
                }
                catch
                {
                    moduleInformation.Version = "--";
                }
                try
                {
                    moduleInformation.DetailURL = xe.Element("DetailUrl").Value;
                    // Throws NullReferenceException when DetailUrl is missing. The catch then
                    // leaves both URLs null, so the merge drops this module unless it is
                    // install-only.
                    moduleInformation.DLURL = GetDLURL(moduleInformation);
                }
                catch
                {
                    moduleInformation.DetailURL = null;
                    moduleInformation.DLURL = null;
                }
                _modules.Add(moduleInformation);
            }
        }

        // ドライバーのダウンロードURLを取得
        private static string GetDLURL(ModuleFromRmds module)
        {
            try
            {
                // Each module costs one request for its detail document plus one HEAD request for
                // its download URL.
                XElement dlurlInfo = XElement.Load(module.DetailURL);
                IsDLSiteConnected(dlurlInfo.Element("DownloadUrl").Value);
                if (_isCanAccessSite)
                {
                    return dlurlInfo.Element("DownloadUrl").Value;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        // マニュアルを切り分ける
        private static void LoadManuals()
        {
            try
            {
                Program.WriteOperationLog("Rmds: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            foreach (XElement item in _listManualsInfo)
            {
                ManualFromRmds manualInformation = new ManualFromRmds();
                // A manual without a Name element throws here, and the exception leaves LoadManual
                // uncaught.
                manualInformation.Name = item.Element("Name").Value;
                // When several elements match the language, the loop keeps the last one.
                var downloadList = item.Elements("DownloadUrl").Where(el => (string)el.Attribute("Language") == TorvidexLocalize.Instance.searchKey);
                bool isExist = false;
                foreach (var element in downloadList)
                {
                    isExist = true;
                    manualInformation.DLURL = element.Value;
                }
                if (!isExist)
                {
                    // English is the fallback, and DLURL stays null when neither language is
                    // present.
                    var downloadEngList = item.Elements("DownloadUrl").Where(elEng => (string)elEng.Attribute("Language") == "English");
                    foreach (var element in downloadEngList)
                    {
                        manualInformation.DLURL = element.Value;
                    }
                }
                _manuals.Add(manualInformation);
            }
        }

        // ネットにアクセスできるかをチェック
        private static void IsDLSiteConnected(string url)
        {
            _isCanAccessSite = true;
            HttpWebResponse response = null;
            try
            {
                // WebRequest.Create throws on a null or malformed URL. GetResponse throws
                // WebException on error status codes and timeouts, and every such failure is
                // recorded as unreachable.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // HEAD asks only for the status and headers, so no body is downloaded.
                req.Method = "HEAD";
                response = (HttpWebResponse)req.GetResponse();
                Console.WriteLine(response.StatusCode);
                _isCanAccessSite = true;
            }
            catch
            {
                _isCanAccessSite = false;
            }
            finally
            {
                // The response is closed in every case to release the connection.
                if (response != null)
                    response.Close();
            }
        }
    }
}
