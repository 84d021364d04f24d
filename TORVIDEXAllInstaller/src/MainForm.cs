using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    /// <summary>
    /// The wizard's window: shows one screen at a time and moves on at the screens' events. The
    /// companion applications it looks for are named in the exe's config.
    /// </summary>
    public class MainForm : Form
    {
        private readonly COTExistWarningForm _cotExistWarningForm = new COTExistWarningForm();
        private readonly ModulesErrorForm _modulesErrorForm = new ModulesErrorForm();
        private readonly ContractForm _contractForm = new ContractForm();
        private readonly StatusForm _statusForm = new StatusForm();
        private readonly SetupScannerForm _setupScannerForm = new SetupScannerForm();
        private readonly ConnectionErrorForm _connectionErrorForm = new ConnectionErrorForm();
        private readonly StartScanForm _startScanForm = new StartScanForm();
        private readonly FinishForm _finishForm = new FinishForm();

        public MainForm()
        {
            Text = Json.InstallerTitle;
            ClientSize = new Size(800, 570);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            _cotExistWarningForm.nextEventHandler += (s, e) => { CloseCompanionApp(); ShowContractForm(); };
            _cotExistWarningForm.finishEventHandler += (s, e) => Close();
            _modulesErrorForm.downloadEventHandler += (s, e) => Close();
            _modulesErrorForm.finishEventHandler += (s, e) => Close();
            _contractForm.startEventHandler += (s, e) => { ShowScreen(_statusForm); _statusForm.SetFocus(); _statusForm.Process(); };
            _contractForm.backEventHandler += (s, e) => Close();
            _statusForm.EndEventHandler += (s, e) =>
            {
                if (Modules.InstallModules.Exists(m => m.ISScannerDriver))
                {
                    ShowSetupScannerForm();
                }
                else
                {
                    ShowScreen(_finishForm);
                    _finishForm.SetFocus();
                }
            };
            _statusForm.CancelEventHandler += (s, e) => Close();
            // Either answer of the Stop dialog releases the checkpoints that waited for it.
            _statusForm.CancelDialogButtonEventHandler += (s, e) => _statusForm.TaskCompletionSource.SetResult(true);
            // The manuals download under the status form too, even in a run with no module to
            // download.
            DLModule.FormLoad(_statusForm);
            _setupScannerForm.finishEventHandler += (s, e) => { ShowScreen(_startScanForm); _startScanForm.SetFocus(); };
            _setupScannerForm.timeoutEventHandler += (s, e) => { ShowScreen(_connectionErrorForm); _connectionErrorForm.SetFocus(); };
            _connectionErrorForm.retryEventHandler += (s, e) => ShowSetupScannerForm();
            _connectionErrorForm.finishEventHandler += (s, e) => Close();
            _startScanForm.finishEventHandler += (s, e) => Close();
            _finishForm.finishEventHandler += (s, e) => Close();

            // An installed pro application older than the supported one can't be used; a newer one
            // has the driver installed together with the item that follows it.
            string proVersionFile = ConfigurationManager.AppSettings["CompanionProVersionFile"];
            Version proVersion = File.Exists(proVersionFile) ? new Version(File.ReadAllText(proVersionFile).Trim()) : null;
            InstallModule.ISEMCInstall = proVersion != null && proVersion >= new Version(ConfigurationManager.AppSettings["CompanionProSupportedVersion"]);
            if (proVersion != null && !InstallModule.ISEMCInstall)
            {
                ShowScreen(_modulesErrorForm);
                _modulesErrorForm.SetFocus();
            }
            else if (Process.GetProcessesByName(ConfigurationManager.AppSettings["CompanionProcessName"]).Length > 0)
            {
                ShowScreen(_cotExistWarningForm);
                _cotExistWarningForm.SetFocus();
            }
            else
            {
                ShowContractForm();
            }
        }

        private void ShowScreen(Form screen)
        {
            Controls.Clear();
            screen.TopLevel = false;
            Controls.Add(screen);
            screen.Show();
        }

        private void ShowContractForm()
        {
            ShowScreen(_contractForm);
            _contractForm.SetFocus();
        }

        private void ShowSetupScannerForm()
        {
            ShowScreen(_setupScannerForm);
            _setupScannerForm.SetFocus();
        }

        // 起動中の連携アプリケーションを終了する
        private static void CloseCompanionApp()
        {
            foreach (Process process in Process.GetProcessesByName(ConfigurationManager.AppSettings["CompanionProcessName"]))
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        // While StatusForm is working, closing asks as its Stop button does; StatusForm then ends
        // the run and raises its cancel event, which closes the window.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_statusForm.ISProcess && !_statusForm.ISBreak)
            {
                e.Cancel = true;
                if (MB.ShowReturnResult(TorvidexLocalize.Instance.Loc("Do you want to stop the installation?"), TorvidexLocalize.Instance.Loc("Warning")) == DialogResult.Yes)
                {
                    _statusForm.ISBreak = true;
                }
            }
            base.OnFormClosing(e);
        }

        // An installer asked for a restart.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_statusForm.ISRestart)
            {
                Task.Run(Restart.Run).Wait();
            }
            base.OnFormClosed(e);
        }
    }
}
