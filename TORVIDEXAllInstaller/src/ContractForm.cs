/*
 * Drives the license-agreement step of the installer. Load localizes every label and button, fills
 * the read-only text box with the agreement for the current language key, and starts with the
 * disagree option checked and Start disabled. Checking the agree option enables Start, and
 * unchecking it disables Start again. Start builds Modules.InstallModules from the typical modules
 * and their options, adds the RMDS entries, then raises startEventHandler; Back clears that list
 * and raises backEventHandler. Side buttons copy the agreement files to a folder the user picks,
 * open an online manual for the current locale, and F1 shows the assembly version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    public partial class ContractForm : Form
    {
        /// <summary>
        /// Raised by StartButton_Click once the install list is complete; the Category and
        /// Description attributes only affect how the event shows in the designer's property grid.
        /// </summary>
        [Category("動作"),
        Description("ボタンを押下したときに発生するイベント")]
        public event EventHandler startEventHandler;

        /// <summary>
        /// Raised by BackButton_Click after the install list has been cleared.
        /// </summary>
        [Category("動作"),
        Description("ボタンを押下したときに発生するイベント")]
        public event EventHandler backEventHandler;

        public ContractForm()
        {
            // Builds the controls and wires every handler in this file; the localized texts and
            // fonts are applied later in ContractForm_Load, not here.
            InitializeComponent();

        }

        #region イベントハンドラ
        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContractForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Logging sits in its own try so that a failure to write the operation log never
                // stops the handler; every handler and method here opens with this same pattern.
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                //ラベル使用許諾契約書
                TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
                TytleLabel.Text = TorvidexLocalize.Instance.Loc("License Agreement");

                //ラベル"次の使用許諾契約書を個々に注意深くお読みください。
                AttentionMessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), AttentionMessageLabel.Font.Style);
                // AttentionMessageLabel.Font is copied to the save, manual and back buttons below,
                // so it must be set before them.
                AttentionMessageLabel.Text = TorvidexLocalize.Instance.Loc("Read the following License Agreement carefully.");

                //契約内容
                ContractTextBox.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[8]), ContractTextBox.Font.Style);

                // If the agreement text cannot be set, WriteContractTextBox rethrows, the outer
                // catch below takes over, and every setup step after this line is skipped.
                WriteContractTextBox();

                //ダウンロードボタン
                PrintButton.Font = this.AttentionMessageLabel.Font;
                PrintButton.Text = TorvidexLocalize.Instance.Loc("Save License");

                // マニュアル閲覧ボタン
                ShowPDFButton.Font = this.AttentionMessageLabel.Font;
                // The designer caption mentions WEEE, but the user sees this localized caption,
                // and the click opens the online manual.
                ShowPDFButton.Text = TorvidexLocalize.Instance.Loc("Read Manuals");

                //ラジオボタン
                AgreeRadioButton.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[7]), AgreeRadioButton.Font.Style);
                AgreeRadioButton.Text = TorvidexLocalize.Instance.Loc("I agree with the contents of this License Agreement.");
                // Copying the agree option's font keeps both choices the same size.
                DisagreeRadioButton.Font = this.AgreeRadioButton.Font;
                DisagreeRadioButton.Text = TorvidexLocalize.Instance.Loc("I do not agree with the contents of this License Agreement.");
                // Checking the disagree option unchecks its partner in the same radio group, which
                // fires AgreeRadioButton_CheckedChanged only if agree had been checked.
                DisagreeRadioButton.Checked = true;

                //開始ボタン
                StartButton.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), this.AttentionMessageLabel.Font.Style | FontStyle.Bold);
                StartButton.Text = TorvidexLocalize.Instance.Loc("Start");
                // Start is also disabled explicitly, because the designer leaves it enabled and
                // the change event may not fire; it is enabled again only from
                // AgreeRadioButton_CheckedChanged.
                StartButton.Enabled = false;

                //戻るボタン
                BackButton.Font = this.AttentionMessageLabel.Font;
                BackButton.Text = TorvidexLocalize.Instance.Loc("Exit");

                // With no border, the form size equals the designer's 800 by 570 client area.
                this.Size = new Size(800, 570);

                // Only the exact key "Arabic" mirrors the form; both properties are needed because
                // RightToLeftLayout takes effect only when RightToLeft is Yes.
                if (TorvidexLocalize.Instance.searchKey == "Arabic")
                {
                    // Arabicの場合は配置を右詰めにする
                    this.RightToLeft = RightToLeft.Yes;
                    this.RightToLeftLayout = true;
                }

                // Each load begins the step with an empty selection, which every Start begins from.
                Modules.InstallModules = new List<Module>();
            }
            catch (Exception ex)
            {
                // Type, message, stack trace and HResult go to the error log as four separate
                // lines; every handler in this file ends with this same block.
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        /// <summary>
        /// 同意ラジオボタンチェック変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AgreeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                // A radio button raises CheckedChanged both when it becomes checked and when it
                // becomes unchecked, so this handler sees both directions: checking agree enables
                // Start, and checking disagree disables it.
                if (this.AgreeRadioButton.Checked)
                {
                    this.StartButton.Enabled = true;
                }
                else
                {
                    this.StartButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        /// <summary>
        /// オンラインマニュアル表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowWeeeButton_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                // 言語取得
                string langID = this.GetLangIDData();

                // Every "$locale$" in Program.OnlineUserManualURL is replaced by the name from
                // GetLangIDData (for example, localeID 1031 gives "german"), and the result is
                // passed to Process.Start.
                System.Diagnostics.Process.Start(Program.OnlineUserManualURL.Replace("$locale$", langID));
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }
        }

        /// <summary>
        /// Maps TorvidexLocalize.localeID to the lowercase language name used in the manual
        /// address; any number not listed falls to the default, which, like the explicit 1033 case,
        /// yields "english", so the result is never empty.
        /// </summary>
        private string GetLangIDData()
        {
            string langID = string.Empty;

            switch (TorvidexLocalize.localeID)
            {
                case 1033:
                    langID = "english";
                    break;
                case 1043:
                    langID = "dutch";
                    break;
                case 1040:
                    langID = "italian";
                    break;
                case 1031:
                    langID = "german";
                    break;
                case 1036:
                    langID = "french";
                    break;
                case 1034:
                    langID = "spanish";
                    break;
                case 1042:
                    langID = "korean";
                    break;
                case 2052:
                    langID = "chinese-simplified";
                    break;
                case 1028:
                    langID = "chinese-traditional";
                    break;
                case 1055:
                    langID = "turkish";
                    break;
                case 1041:
                    langID = "japanese";
                    break;
                default:
                    langID = "english";
                    break;
            }

            return langID;
        }

        /// <summary>
        /// ライセンス保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveLicenseButton_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                string folderPath = string.Empty;

                // ファイル選択ダイアログ
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    // 使用許諾契約書を保存するフォルダを選択
                    ofd.FileName = "SelectFolder";
                    // The dialog is used to pick a folder: CheckFileExists false lets the user
                    // accept the placeholder name SelectFolder without a real file, and only the
                    // directory part of the chosen path is kept.
                    ofd.Filter = "Folder|.";
                    ofd.CheckFileExists = false;
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        folderPath = Path.GetDirectoryName(ofd.FileName);
                    }
                }

                // Cancelling the dialog leaves folderPath empty, and Directory.Exists returns
                // false for an empty string, so nothing is copied.
                if (Directory.Exists(folderPath))
                {
                    // Binフォルダパス
                    string binPath = Application.StartupPath;

                    // 現在のカルチャに応じて参照する使用許諾契約書テキストファイルを指定する
                    switch (TorvidexLocalize.Instance.searchKey)
                    {
                        // Picks the same agreement as WriteContractTextBox: Japanese and Turkish
                        // have their own files, and every other language key gets the English one.
                        case "Japanese":
                            binPath += @"\Bin\EURA(J).txt";
                            break;
                        case "Turkish":
                            binPath += @"\Bin\EURA(TR).txt";
                            break;
                        default:
                            binPath += @"\Bin\EURA(E).txt";
                            break;
                    }

                    string binPath2 = Application.StartupPath + @"\Bin\OpenCV.txt";

                    // contractFile
                    string contractFile = folderPath + @"\EURA.txt";
                    // Both targets use fixed names, so choosing C:\Docs\SelectFolder writes
                    // C:\Docs\EURA.txt and C:\Docs\OpenCV.txt.
                    string contractFile2 = folderPath + @"\OpenCV.txt";

                    // ファイルコピー
                    File.Copy(binPath, contractFile, true);
                    // The true argument overwrites files of the same name; if the first copy
                    // succeeds and this one fails, the first file stays in place and the error
                    // goes to the catch below.
                    File.Copy(binPath2, contractFile2, true);
                }
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        /// <summary>
        /// 戻るボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                // Leaving the step leaves no selection behind.
                Modules.InstallModules.Clear();

                // The list is cleared before the event is raised, so whatever handles Back sees an
                // empty selection.
                this.backEventHandler.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        /// <summary>
        /// 開始ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartButton_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                //インストール対象モジュール一覧を作成する
                this.SetModuleList();

                // RMDS連携モジュールのinstall作成
                Rmds.LoadModule();

                // RMDS連携モジュールをインストールモジュール一覧に登録する
                Modules.AddRmdsInfoToInstallModules();

                // This runs only after the typical modules and the RMDS entries are in
                // InstallModules, so the next step sees the full list.
                this.startEventHandler.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        /// <summary>
        /// F1キー押下でバージョン確認ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyDownEvent(object sender, KeyEventArgs e)
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                // KeyPreview is set in the designer, so the form receives keys before the focused
                // control; every key press is logged above, but only F1 shows the version.
                if (e.KeyCode == Keys.F1)
                {
                    Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                    // The body joins the localized word for Version, " : " and the executing
                    // assembly's version string.
                    string body = TorvidexLocalize.Instance.Loc("Version") + " : " + ver.ToString();
                    string title = TorvidexLocalize.Instance.Loc("About");

                    MB.Show(body, title);
                }
            }
            catch (Exception ex)
            {
                Program.WriteErrorLog("Type : " + ex.GetType().Name);
                Program.WriteErrorLog("Message : " + ex.Message);
                Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
                Program.WriteErrorLog("HResult : " + ex.HResult);

                MB.ShowExpMessage(ex);
            }

        }

        #endregion

        #region メソッド

        /// <summary>
        /// 使用モジュールの選択結果をまとめる
        /// </summary>
        private void SetModuleList()
        {
            try
            {
                // This log line uses the fixed prefix TypicalInstallModule instead of the form
                // name.
                Program.WriteOperationLog("TypicalInstallModule" + ": " + MethodBase.GetCurrentMethod().Name);
            }
            catch
            {
                // pass
            }

            List<Module> TypicalModules = new List<Module>();

            // Only modules with ISTypical set are taken from Modules.ShowModules, kept in their
            // listed order.
            foreach (Module m in Modules.ShowModules)
            {
                //E_typicalにチェックが入っている項目
                if (m.ISTypical)
                {
                    TypicalModules.Add(m);
                }
            }

            // Starts from the empty list that Load gave, so a Start that failed after this adds
            // nothing twice.
            Modules.InstallModules.Clear();
            // Each typical module is followed directly by its options, so typical A with options
            // a1 and a2 and typical B without options gives A, a1, a2, B; a null Options list adds
            // nothing, and duplicates are not filtered out.
            for (int i = 0; i < TypicalModules.Count; i++)
            {
                Modules.InstallModules.Add(TypicalModules[i]);

                if (TypicalModules[i].Options != null)
                {
                    for (int d = 0; d < TypicalModules[i].Options.Count; d++)
                    {
                        Modules.InstallModules.Add(TypicalModules[i].Options[d]);
                    }
                }
            }
        }

        /// <summary>
        /// フォーカス
        /// </summary>
        public void SetFocus()
        {
            // Places keyboard focus on the disagree option, the default choice, rather than on
            // agree.
            this.ActiveControl = DisagreeRadioButton;
        }

        /// <summary>
        /// 使用許諾契約書テキストボックスにテキストを書き込みます
        /// </summary>
        private void WriteContractTextBox()
        {
            try
            {
                try
                {
                    Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                    // pass
                }

                // The agreement text comes from embedded resources keyed on searchKey; only
                // "Japanese" and "Turkish" differ from the English default.
                switch (TorvidexLocalize.Instance.searchKey)
                {
                    case "Japanese":
                        this.ContractTextBox.Text = UnificationInstaller_NET.Properties.Resources.EURA_J_;
                        break;
                    case "Turkish":
                        this.ContractTextBox.Text = UnificationInstaller_NET.Properties.Resources.EURA_TR_;
                        break;
                    default:
                        this.ContractTextBox.Text = UnificationInstaller_NET.Properties.Resources.EURA_E_;
                        break;
                }
            }
            catch (Exception)
            {

                // The rethrow hands the exception to the caller; ContractForm_Load catches it and
                // reports it through its own catch block.
                throw;
            }
        }
        #endregion

    }
}
