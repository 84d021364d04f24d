/*
 * Turns the current culture's Windows locale number into a language word in two steps.
 * GetStandardLCID masks off the regional bits and maps each listed language to one representative
 * LCID, then SetLangIDData matches that result exactly against a fixed list of words. The class
 * holds no fields, so every GetData call reads the culture afresh. Any locale without a listed
 * word comes out as "english".
 */
using System.Threading;

namespace ManuView
{
    /// <summary>
    /// Converts the current thread's culture into the lowercase language word used in addresses and
    /// in the manual list lookup.
    /// </summary>
    class LandDataManager
    {
        // 戻り値は言語のID
        public string GetData()
        {
            // Uses CurrentCulture, so the user's regional format setting decides the language, not
            // the display language.
            var lcid = GetStandardLCID(Thread.CurrentThread.CurrentCulture.LCID);
            // SetLangIDData receives the normalised value, so UK English 0x0809 arrives here as
            // 0x0409 and gives "english".
            return SetLangIDData(lcid);
        }

        // 主言語ID
        enum LangID
        {
            /// <summary>
            /// Each value equals the low ten bits shared by all regional LCIDs of that language.
            /// Japanese, Chinese and Turkish have no member, so GetStandardLCID leaves their LCIDs
            /// as they are.
            /// </summary>
            LANG_GERMAN = 0x07,
            LANG_ENGLISH = 0x09,
            LANG_SPANISH = 0x0A,
            LANG_FRENCH = 0x0C,
            LANG_ITALIAN = 0x10,
            LANG_KOREAN = 0x12,
            LANG_DUTCH = 0x13,
            LANG_PORTUGUESE = 0x16,
            LANG_ROMANIAN = 0x18,
            LANG_SWEDISH = 0x1D,
        };

        /// <summary>
        /// Full Windows LCIDs, where the upper bits hold the regional sublanguage.
        /// </summary>
        enum LCID
        {
            /// <summary>
            /// Regional variants of one language share their low ten bits: German_Swiss 0x0807 and
            /// German_Standard 0x0407 both end in 0x07. These members are only cast to int and
            /// compared, never stored as enum values.
            /// </summary>
            Arabic_SaudiArabia = 0x0401,
            Arabic_Iraq = 0x0801,
            Arabic_Egypt = 0x0C01,
            Arabic_Libya = 0x1001,
            Arabic_Algeria = 0x1401,
            Arabic_Morocco = 0x1801,
            Arabic_Tunisia = 0x1C01,
            Arabic_Oman = 0x2001,
            Arabic_Yemen = 0x2401,
            Arabic_Syria = 0x2801,
            Arabic_Jordan = 0x2C01,
            Arabic_Lebanon = 0x3001,
            Arabic_Kuwait = 0x3401,
            Arabic_UAE = 0x3801,
            Arabic_Bahrain = 0x3C01,
            Arabic_Qatar = 0x4001,
            Bulgarian = 0x0402,
            Catalan = 0x0403,
            Chinese_Taiwan = 0x0404,
            Chinese_PRC = 0x0804,
            Chinese_HongKong = 0x0C04,
            Chinese_Singapore = 0x1004,
            Czech = 0x0405,
            Danish = 0x0406,
            German_Standard = 0x0407,
            German_Swiss = 0x0807,
            German_Austrian = 0x0C07,
            German_Luxembourg = 0x1007,
            German_Liechtenstein = 0x1407,
            Greek = 0x0408,
            English_UnitedStates = 0x0409,
            English_UnitedKingdom = 0x0809,
            English_Australian = 0x0C09,
            English_Canadian = 0x1009,
            English_NewZealand = 0x1409,
            English_Ireland = 0x1809,
            English_SouthAfrica = 0x1C09,
            English_Jamaica = 0x2009,
            English_Caribbean = 0x2409,
            English_Belize = 0x2809,
            English_Trinidad = 0x2C09,
            Spanish_TraditionalSort = 0x040A,
            Spanish_Mexican = 0x080A,
            Spanish_ModernSort = 0x0C0A,
            Spanish_Guatemala = 0x100A,
            Spanish_CostaRica = 0x140A,
            Spanish_Panama = 0x180A,
            Spanish_DominicanRepublic = 0x1C0A,
            Spanish_Venezuela = 0x200A,
            Spanish_Colombia = 0x240A,
            Spanish_Peru = 0x280A,
            Spanish_Argentina = 0x2C0A,
            Spanish_Ecuador = 0x300A,
            Spanish_Chile = 0x340A,
            Spanish_Uruguay = 0x380A,
            Spanish_Paraguay = 0x3C0A,
            Spanish_Bolivia = 0x400A,
            Spanish_ElSalvador = 0x440A,
            Spanish_Honduras = 0x480A,
            Spanish_Nicaragua = 0x4C0A,
            Spanish_PuertoRico = 0x500A,
            Finnish = 0x040B,
            French_Standard = 0x040C,
            French_Belgian = 0x080C,
            French_Canadian = 0x0C0C,
            French_Swiss = 0x100C,
            French_Luxembourg = 0x140C,
            Hebrew = 0x040D,
            Hungarian = 0x040E,
            Icelandic = 0x040F,
            Italian_Standard = 0x0410,
            Italian_Swiss = 0x0810,
            Japanese = 0x0411,
            Korean = 0x0412,
            Korean_Johab = 0x0812,
            Dutch_Standard = 0x0413,
            Dutch_Belgian = 0x0813,
            Norwegian_Bokmal = 0x0414,
            Norwegian_Nynorsk = 0x0814,
            Polish = 0x0415,
            Portuguese_Brazil = 0x0416,
            Portuguese_Portugal = 0x0816,
            Romanian = 0x0418,
            Russian = 0x0419,
            Croatian = 0x041A,
            Serbian_Latin = 0x081A,
            Serbian_Cyrillic = 0x0C1A,
            Slovak = 0x041B,
            Albanian = 0x041C,
            Swedish = 0x041D,
            Swedish_Finland = 0x081D,
            Thai = 0x041E,
            Turkish = 0x041F,
            Indonesian = 0x0421,
            Ukrainian = 0x0422,
            Belarusian = 0x0423,
            Slovenian = 0x0424,
            Estonian = 0x0425,
            Latvian = 0x0426,
            Lithuanian = 0x0427,
            Farsi = 0x0429,
            Vietnamese = 0x042A,
            Basque = 0x042D,
            Afrikaans = 0x0436,
            Faeroese = 0x0438,
        };
        /// <summary>
        /// Collapses regional variants to one LCID per language so that SetLangIDData needs one
        /// case each. Languages not listed keep their own LCID.
        /// </summary>
        internal static int GetStandardLCID(int lcid)
        {
            // Starting from the input means the default case returns the LCID untouched.
            int result = lcid;
            // For example, Austrian German 0x0C07 & 0x03FF = 0x07, which becomes 0x0407.
            int primaryLanguage = lcid & 0x03FF;
            switch (primaryLanguage)
            {
                // Every English variant, such as Australian 0x0C09, becomes 0x0409.
                case (int)LangID.LANG_ENGLISH:
                    result = (int)LCID.English_UnitedStates;
                    break;
                // Belgian Dutch 0x0813 masks to 0x13 and becomes 0x0413.
                case (int)LangID.LANG_DUTCH:
                    result = (int)LCID.Dutch_Standard;
                    break;
                case (int)LangID.LANG_ITALIAN:
                    result = (int)LCID.Italian_Standard;
                    break;
                case (int)LangID.LANG_GERMAN:
                    result = (int)LCID.German_Standard;
                    break;
                case (int)LangID.LANG_FRENCH:
                    result = (int)LCID.French_Standard;
                    break;
                case (int)LangID.LANG_SPANISH:
                    // Spanish variants collapse to 0x040A, the value SetLangIDData recognises.
                    result = (int)LCID.Spanish_TraditionalSort;
                    break;
                // Swedish, Portuguese and Romanian are normalised here but have no case below, so
                // they still end up as "english".
                case (int)LangID.LANG_SWEDISH:
                    result = (int)LCID.Swedish;
                    break;
                case (int)LangID.LANG_PORTUGUESE:
                    result = (int)LCID.Portuguese_Brazil;
                    break;
                // Korean_Johab 0x0812 masks to 0x12 and becomes 0x0412, so it also gives "korean".
                case (int)LangID.LANG_KOREAN:
                    result = (int)LCID.Korean;
                    break;
                case (int)LangID.LANG_ROMANIAN:
                    result = (int)LCID.Romanian;
                    break;
                // Unlisted languages pass through: Japanese 0x0411 masks to 0x11, which has no
                // case, so it stays 0x0411 and SetLangIDData matches it directly. A value such as
                // 0x1000 masks to 0 and is likewise returned unchanged.
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// The other languages are matched by exact LCID only. Chinese is not normalised, so Hong
        /// Kong 0x0C04 and Singapore 0x1004 fall to "english".
        /// </summary>
        private string SetLangIDData(int lcid)
        {
            // Every branch of the switch assigns, so this empty value is never returned.
            string langId = string.Empty;
            switch (lcid)
            {
                // AddressCreator substitutes these words into "$locale$", compares them with
                // lowercased language attributes in the manual list, and maps them to folder codes
                // in GetLangIDFolderName, so any word changed here must change there too.
                case (int)LCID.English_UnitedStates: langId = "english"; break;
                case (int)LCID.Dutch_Standard: langId = "dutch"; break;
                case (int)LCID.Italian_Standard: langId = "italian"; break;
                case (int)LCID.German_Standard: langId = "german"; break;
                case (int)LCID.French_Standard: langId = "french"; break;
                case (int)LCID.Spanish_TraditionalSort: langId = "spanish"; break;
                case (int)LCID.Korean: langId = "korean"; break;
                // Only the exact LCIDs 0x0804 and 0x0404 reach these two cases, because Chinese
                // skips normalisation.
                case (int)LCID.Chinese_PRC: langId = "chinese-simplified"; break;
                case (int)LCID.Chinese_Taiwan: langId = "chinese-traditional"; break;
                // Turkish 0x041F is kept as it is by GetStandardLCID, so it matches here exactly.
                case (int)LCID.Turkish: langId = "turkish"; break;
                case (int)LCID.Japanese: langId = "japanese"; break;
                // Every unlisted LCID gives "english", so the result is never empty.
                default: langId = "english"; break;
            }

            // The result is always one of the eleven words in this switch.
            return langId;
        }
    }
}
