using System.IO;
using Newtonsoft.Json.Linq;

namespace TORVIDEX.AllInstaller
{
    /// <summary>
    /// The language of the run and the texts of the localization file, which holds, for each
    /// English text, an object with one value per language (as the per-language objects of the
    /// modules JSON do).
    /// </summary>
    class TorvidexLocalize
    {
        private static readonly TorvidexLocalize _instance = new TorvidexLocalize();
        public static TorvidexLocalize Instance { get => _instance; }

        // 正規化したLCID
        public static int localeID;

        // 言語の英語名（jsonの言語ごとのオブジェクトとマニュアルリストのLanguage属性のキー）
        public string searchKey = "English";

        private readonly JObject _src = new JObject();

        // 地域ごとのLCIDを言語ごとに一つにまとめる
        public static int GetStandardLCID(int lcid)
        {
            return ManuView.LandDataManager.GetStandardLCID(lcid);
        }

        // Any language not listed reads the English texts.
        public void SetLocaleID(int lcid)
        {
            localeID = lcid;
            switch (lcid)
            {
                case 1043: searchKey = "Dutch"; break;
                case 1040: searchKey = "Italian"; break;
                case 1031: searchKey = "German"; break;
                case 1036: searchKey = "French"; break;
                case 1034: searchKey = "Spanish"; break;
                case 1042: searchKey = "Korean"; break;
                case 2052: searchKey = "Chinese-Simplified"; break;
                case 1028: searchKey = "Chinese-Traditional"; break;
                case 1055: searchKey = "Turkish"; break;
                case 1041: searchKey = "Japanese"; break;
                // Arabic is not normalised, so every region is matched by its primary language.
                default: searchKey = (lcid & 0x03FF) == 0x01 ? "Arabic" : "English"; break;
            }
        }

        // ロケライズファイルの訳語を追加する
        public void AddLocalizeSrc(string path)
        {
            _src.Merge(JObject.Parse(File.ReadAllText(path)));
        }

        // 現在の言語の訳語、なければ英語の値、それもなければtextそのもの
        public string Loc(string text)
        {
            JObject values = _src[text] as JObject;
            JToken value = values?[searchKey] ?? values?["English"];
            return value == null ? text : (string)value;
        }
    }
}
