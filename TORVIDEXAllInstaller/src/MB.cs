using System;
using System.Windows.Forms;

// StartScanForm, ConnectionErrorForm and COTExistWarningForm import this namespace; the message
// boxes live in TORVIDEX.AllInstaller, where every file reaches them.
namespace TORVIDEX.Common.CModal { }

namespace TORVIDEX.AllInstaller
{
    // メッセージボックス
    static class MB
    {
        // 例外のメッセージを表示する
        public static void ShowExpMessage(Exception ex)
        {
            MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // 情報を表示する
        public static void Show(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // はい／いいえを問う
        public static DialogResult ShowReturnResult(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
    }
}
