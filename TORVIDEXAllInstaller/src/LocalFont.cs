/*
 * Builds a Font from a "name,size" string, parsing the size with the invariant culture so "X,9.5"
 * gives 9.5 in any culture.
 */
using System.Drawing;
using System.Globalization;

namespace TORVIDEX.AllInstaller
{
    static class LocalFont
    {
        // Loc(FontStyleSizeKeys[n]) の「フォント名,サイズ」からフォントを作る
        public static Font Set(string nameAndSize, FontStyle style)
        {
            string[] values = nameAndSize.Split(',');
            return new Font(values[0], float.Parse(values[1], CultureInfo.InvariantCulture), style);
        }
    }
}
