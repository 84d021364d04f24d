/*
 * Prints a text file, wrapping each line by measured width. ShowPrintDialog opens the file, sets
 * the font and shows a printer dialog. If the user confirms, the PrintPage event calls PDPrintPage
 * once per page, and each call draws rows until the page is full. The static fields carry the
 * reader, the font and any half-printed line between those calls, so ShowPrintDialog must set them
 * before Print starts.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    internal static class PrintContract
    {
        private static Font _printFont;
        private static StreamReader _streamToPrint;
        private static int _charCount;
        /// <summary>
        /// True when the previous page stopped partway through _line; the next page then skips
        /// reading and resumes at _charCount.
        /// </summary>
        private static bool _continue;
        /// <summary>
        /// The current source line, kept from one page to the next; null once the reader reaches
        /// end of file.
        /// </summary>
        private static string _line;

        public static void ShowPrintDialog(string filePath, FontStyle fs)
        {
            try
            {
                Program.WriteOperationLog("PrintContract: " + MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            // Opened outside the try, so the finally only closes a reader that was actually
            // created; Print returns before the finally runs.
            _streamToPrint = new StreamReader(filePath);
            try
            {
                _printFont = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[9]), fs);

                var pd = new PrintDocument();
                // With AllowSomePages false the dialog offers no page-range choice, so these
                // values only seed the printer settings.
                pd.PrinterSettings.MinimumPage = 1;
                pd.PrinterSettings.MaximumPage = 5;
                pd.PrinterSettings.FromPage = 1;
                pd.PrinterSettings.ToPage = 3;
                pd.PrinterSettings.Collate = true;

                pd.PrintPage += new PrintPageEventHandler(PDPrintPage);

                var printDlg = new PrintDialog
                {
                    AllowSomePages = false,
                    UseEXDialog = true,
                    AllowCurrentPage = false,
                    Document = pd
                };
                if (printDlg.ShowDialog() == DialogResult.OK)
                {
                    pd.Print();
                }
            }
            finally
            {
                _streamToPrint.Close();
            }
        }

        private static void PDPrintPage(object sender, PrintPageEventArgs ev)
        {
            try
            {
                Program.WriteOperationLog("PrintContract: " + MethodBase.GetCurrentMethod().Name);
            }
            catch { }
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            // Rows that fit between the margins, e.g. a margin height of 900 with a 15-unit font
            // height gives 60.
            linesPerPage = ev.MarginBounds.Height / _printFont.GetHeight(ev.Graphics);
            while (count < linesPerPage)
            {
                // A new line is read only when no wrapped line is pending from the previous page.
                if (!_continue)
                {
                    _line = _streamToPrint.ReadLine();
                }
                if (_line == null)
                {
                    break;
                }
                var i = 0;
                if (_continue) i = _charCount;

                while (i < _line.Length)
                {
                    _continue = false;
                    var segment = "";
                    // Characters are added one at a time while the measured segment is still
                    // narrower than the margin width.
                    while (ev.Graphics.MeasureString(segment, _printFont).Width < ev.MarginBounds.Width && i < _line.Length)
                    {
                        segment += _line[i];
                        i++;
                    }

                    yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                    ev.Graphics.DrawString(segment, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    count++;

                    // Stops when the line is fully drawn or the page has run out of rows.
                    if (!(i < _line.Length && count < linesPerPage))
                    {
                        break;
                    }
                }


                // A partly drawn line records its resume index so the next page continues
                // mid-line.
                if (_line != null && i < _line.Length)
                {
                    ev.HasMorePages = true;
                    _continue = true;
                    _charCount = i;
                }
                else
                {
                    ev.HasMorePages = false;
                }

                // An empty line draws nothing in the inner loop, so this leaves a blank row for
                // it.
                if (_line == "")
                {
                    count++;
                }

            }
            // A non-null _line means the page filled before end of file, so another page is
            // requested.
            if (_line != null)
            {
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }
    }
}
