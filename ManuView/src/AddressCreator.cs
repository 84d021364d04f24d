/*
 * Resolves what to open for a device model: Init reads Condition.json from the executable's folder
 * and the language ID, then Run finds the model's entry and fills URLData, which GetURLData
 * returns. An Online entry becomes its base address with $locale$ replaced by the language ID. A
 * PDF entry downloads an XML manual list, picks the model's link for that language, saves the PDF
 * under the common application data folder and yields its local path. Calls must go Init, Run,
 * GetURLData, since each reads state the one before sets.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ManuView
{
    class AddressCreator
    {
        // 設定ファイルで操作できるオブジェクト
        AppCondition AppCondition { get; set; }

        // マニュアル読み取り時に操作できるオブジェクト
        ManualList ManualList { get; set; }

        /// <summary>
        /// Model name from Init; matched against ModelName in the conditions and Name in the manual
        /// list, and used as a folder name.
        /// </summary>
        string DeviceName { get; set; }

        /// <summary>
        /// Language ID from LandDataManager; replaces $locale$, selects the PDF language and,
        /// through GetLangIDFolderName, the folder code.
        /// </summary>
        string LangID { get; set; }

        /// <summary>
        /// Result of Run: a web address for Online entries or a local PDF path; null until Run
        /// succeeds.
        /// </summary>
        string URLData { get; set; }

        /// <summary>
        /// Jsonファイルからオブジェクトを初期化
        /// </summary>
        public void Init(string data)
        {
            DeviceName = data;

            using (FileStream fs = new FileStream(Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Condition.json", FileMode.Open, FileAccess.Read))
            {
                DataContractJsonSerializer cjs = new DataContractJsonSerializer(typeof(AppCondition));
                AppCondition = (AppCondition)cjs.ReadObject(fs);
            }

            LandDataManager ldm = new LandDataManager();
            LangID = ldm.GetData();
        }

        /// <summary>
        /// SetDataが必要な情報を取得
        /// </summary>
        public void Run()
        {
            bool isExistInfo = false;

            // Every entry is visited, so if several share the model name the last one's address is
            // kept, and a match with an unknown format throws even after an earlier good match.
            foreach (DataMenber dm in AppCondition.ConditionLists)
            {
                if (dm.ModelName == DeviceName)
                {
                    isExistInfo = true;

                    if (dm.DisplayFormat == "Online")
                    {
                        SetOnlineURLData(dm.BaseAddress);
                    }
                    else if (dm.DisplayFormat == "PDF")
                    {
                        SetPDFURLData();
                    }
                    else
                    {
                        throw new Exception("Unexpected Value has been detected. Format=" + dm.DisplayFormat + ".");
                    }
                }
            }

            if (!isExistInfo) { throw new Exception("There is no definitions for " + DeviceName + "."); }
        }

        public string GetURLData()
        {
            return URLData;
        }

        /// <summary>
        /// オンラインマニュアルを表示する場合のアドレスを作成する
        /// </summary>
        /// <param name="text"></param>
        void SetOnlineURLData(string text)
        {
            URLData = text.Replace("$locale$", LangID);
        }

        /// <summary>
        /// PDFマニュアルを表示する場合のアドレスを作成する
        /// </summary>
        void SetPDFURLData()
        {
            //User ManualsフォルダへのUserManual.pdfの作成を行います。
            //User Manualsフォルダ作成
            string UserManualsPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Fabrikam Devices\\UserManual";
            if (!Directory.Exists(UserManualsPath)) { Directory.CreateDirectory(UserManualsPath); }

            //装置名フォルダ作成
            string DeviceNamePath = UserManualsPath + "\\" + DeviceName;
            if (!Directory.Exists(DeviceNamePath)) { Directory.CreateDirectory(DeviceNamePath); }

            //言語フォルダ作成
            string LangIDPath = DeviceNamePath + "\\" + GetLangIDFolderName();
            // Files end up in UserManual\<model>\<code>\User Manual.pdf, creating each missing
            // folder level in turn.
            if (!Directory.Exists(LangIDPath)) { Directory.CreateDirectory(LangIDPath); }

            string UserManualPDF = LangIDPath + "\\" + "User Manual.pdf";
            string onlinePDFLink = GetOnlinePDFFilePath();

            // An empty link means no matching entry or a failed list download; the download is
            // then skipped and only a copy saved earlier can pass the check below.
            if (onlinePDFLink != string.Empty)
            {
                //User Manual.pdf を保存する処理を行う
                Microsoft.VisualBasic.Devices.Network net = new Microsoft.VisualBasic.Devices.Network();
                // No UI, a 2000 ms connection timeout, and any existing file is overwritten.
                net.DownloadFile(onlinePDFLink, UserManualPDF, "", "", false, 2000, true, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
            }

            // A copy from an earlier run also passes, so a model already downloaded still opens
            // without a connection.
            if(!File.Exists(UserManualPDF))
            {
                MessageBox.Show("User Manual download is failed. The internet connection is required to download Files.","ERROR");
                // Program catches this type and shows its message after the box above.
                throw new InvalidOperationException("ERROR");
            }

            URLData = UserManualPDF;
        }

        /// <summary>
        /// オンラインのPDFマニュアルのアドレスを取得する
        /// </summary>
        /// <returns></returns>
        string GetOnlinePDFFilePath()
        {
            // Any failure in downloading, parsing or reading the list yields an empty string
            // instead of an exception.
            try
            {
                string onlinePDFPath = string.Empty;

                //マニュアルのアドレス情報一覧
                string urlUserManuals = AppCondition.UserManualGDLSXml;

                string destinationPath = System.IO.Path.GetTempPath() + "\\temp_manual.xml";

                // Create a WebClient object
                using (WebClient webClient = new WebClient())
                {
                    // ダウンロード
                    webClient.DownloadFile(urlUserManuals, destinationPath);
                }

                using (FileStream fs = new FileStream(destinationPath, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ManualList));
                    ManualList = (ManualList)xs.Deserialize(fs);
                }

                foreach (Items items in ManualList.items)
                {
                    if (items.name == DeviceName)
                    {
                        foreach (URLInfo url in items.urlInfo)
                        {
                            // The attribute is lowercased but LangID is not, so LangID must be
                            // lowercase to match; with several matches the last URL wins.
                            if (LangID == url.language.ToLower())
                            {
                                onlinePDFPath = url.url;
                            }
                        }
                    }
                }

                return onlinePDFPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        string GetLangIDFolderName()
        {
            // Case-insensitive map to a folder code, e.g. Chinese-Simplified becomes
            // chinese-simplified and then CHS; any unlisted ID falls back to ENG.
            string langid = LangID.ToLower();

            if (langid == "japanese") { return "JPN"; }
            else if (langid == "chinese-simplified") { return "CHS"; }
            else if (langid == "chinese-traditional") { return "CHT"; }
            else if (langid == "german") { return "DEU"; }
            else if (langid == "spanish") { return "ESP"; }
            else if (langid == "french") { return "FRA"; }
            else if (langid == "italian") { return "ITA"; }
            else if (langid == "korean") { return "KOR"; }
            else if (langid == "dutch") { return "NLD"; }
            else if (langid == "turkish") { return "TUR"; }
            else { return "ENG"; }
        }
    }
}
