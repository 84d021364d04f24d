/*
 * Shows a borderless, localized notice page telling the user that a running application will be
 * closed before installation goes on, and hands the choice back to the owner of the page. Load
 * replaces the designer's placeholder Japanese text and fonts with localized ones and mirrors the
 * layout for Arabic. Each button click writes an operation log entry and raises nextEventHandler
 * or finishEventHandler, and the subscriber decides what happens next. SetFocus only moves focus
 * to Next; nothing in this class calls it.
 */
using TORVIDEX.Common.CLog;
using TORVIDEX.Common.CModal;
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    /// <summary>
    /// CaptureOnTouch起動中の注意画面
    /// </summary>
    public partial class COTExistWarningForm : Form
    {
        /// <summary>メインフォーム</summary>
        public COTExistWarningForm()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// ボタンを押下したときに発生するイベント
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.Description("ボタンを押下したときに発生するイベント")]
        public event System.EventHandler nextEventHandler;

        /// <summary>
        /// ボタンを押下したときに発生するイベント
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.Description("ボタンを押下したときに発生するイベント")]
        public event System.EventHandler finishEventHandler;

        #endregion

        #region ボタンクリック

        /// <summary>
        /// [終了]ボタン を押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            // Any exception thrown here, including one from a subscriber's handler, is caught and
            // written to the error log as type, message, stack trace and HResult before it is
            // shown to the user.
            try
            {
                // The operation log call has its own empty catch, so a logging failure is ignored
                // and cannot stop the event from being raised.
                try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }

                // The event is raised without a null check, so a handler must be attached before
                // the page is clicked; with no subscriber the call throws NullReferenceException,
                // which lands in the catch below.
                finishEventHandler(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult.ToString());

                MB.ShowExpMessage(ex);
            }
        }

        /// <summary>
        /// [次へ]ボタン を押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {
                try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }

                // Same pattern as Exit: nextEventHandler must already have a subscriber, and
                // whatever that subscriber does runs inside this try.
                nextEventHandler(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult.ToString());

                MB.ShowExpMessage(ex);
            }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// フォームが表示される直前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void COTExistWarningForm_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                }

                #region 説明文言設定

                // Fonts come from localized size keys: index 2 of Json.FontStyleSizeKeys for the
                // title and index 0 for body text. The title ORs in Bold so it stays bold whatever
                // style the designer font had.
                TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
                TytleLabel.Text = TorvidexLocalize.Instance.Loc("Introduction");

                MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
                StringBuilder messageSb = new StringBuilder();
                messageSb.Append(TorvidexLocalize.Instance.Loc("Thank you for using the Canon product.") + "\n");
                messageSb.Append(TorvidexLocalize.Instance.Loc("Before starting to install the application for R40Ⅱ, \"CaptureOnTouch\" will be closed automatically.") + "\n");
                messageSb.Append(TorvidexLocalize.Instance.Loc("Press \"Next\" to proceed."));
                MessageLabel.Text = messageSb.ToString();

                // The buttons reuse the message label's font, so their size follows the body-text
                // key.
                NextButton.Font = MessageLabel.Font;
                NextButton.Text = TorvidexLocalize.Instance.Loc("Next");
                FinishButton.Font = MessageLabel.Font;
                FinishButton.Text = TorvidexLocalize.Instance.Loc("Exit");

                #endregion
                #region アラビア語翻訳対応
                // For Arabic the whole form is mirrored: RightToLeft flips text direction and
                // RightToLeftLayout mirrors control positions, so Next and Exit swap sides.
                if (TorvidexLocalize.Instance.searchKey == "Arabic")
                {
                    this.RightToLeft = RightToLeft.Yes;
                    this.RightToLeftLayout = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult.ToString());

                MB.ShowExpMessage(ex);
            }
        }

        #endregion

        /// <summary>
        /// 初期フォーカス設定
        /// </summary>
        public void SetFocus()
        {
            // Next gets focus, so pressing Enter proceeds.
            ActiveControl = NextButton;
        }
    }
}
