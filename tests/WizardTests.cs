using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORVIDEX.AllInstaller;
using Xunit;

// The wizard's window with its real screens, driven through their buttons and timers. The runs
// are in Japanese, where no Exit opens the registration page.
public class WizardTests
{
    const string ProVersionFile = "/tmp/installer-tests-pro-version.txt";

    [Fact]
    public void LicenseInstallScannerSetupAndStartScan()
    {
        string records = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string scanner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Environment.SetEnvironmentVariable("STANDIN_INSTALL_DIR", records);
        Environment.SetEnvironmentVariable("STIUTIL_SCANNER_FILE", scanner);
        File.Delete(ProVersionFile);
        Installer.OnUiThread(() =>
        {
            Installer.Start("ja-JP");
            using (var main = new MainForm())
            {
                main.Show();
                var contract = Installer.WaitForScreen<ContractForm>(main, 5);
                Installer.Field<RadioButton>(contract, "AgreeRadioButton").Checked = true;
                Installer.Field<Button>(contract, "StartButton").PerformClick();

                var status = Installer.WaitForScreen<StatusForm>(main, 5);
                var setup = Installer.WaitForScreen<SetupScannerForm>(main, 120);
                var rows = Installer.Field<ModuleListView>(status, "_moduleListView").Items.Cast<ListViewItem>();
                Assert.Equal(new[] { "スキャナードライバー", "プロ版アプリケーション用プラグイン", "スキャンアプリケーション", "画像ツール", "マニュアル" }, rows.Select(r => r.Text));
                Assert.All(rows, row => Assert.Equal("インストール済み", row.SubItems[2].Text));
                string[] installed = File.ReadAllLines(Path.Combine(records, "installed.txt"));
                Assert.Equal(new[] { "ScannerDriver", "ProPlugin", "ScanApp", "ImageTool", "Manual" }, installed.Select(l => l.Split('\t')[0]));
                Assert.StartsWith("ScannerDriver\t-s ADDLOCAL=Driver -f2", installed[0]);
                Assert.Equal(new[] { "Quick Guide.pdf", "User Manual.pdf" }, Directory.GetFiles(Path.Combine(records, "Manual")).Select(Path.GetFileName).OrderBy(n => n));
                Assert.False(status.ISRestart);

                // Two minutes without a scanner: the poll counter is moved to its last tick.
                setup.GetType().GetField("timer2Counter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(setup, 120);
                var error = Installer.WaitForScreen<ConnectionErrorForm>(main, 5);
                Installer.Field<Button>(error, "RetryButton").PerformClick();
                Installer.WaitForScreen<SetupScannerForm>(main, 5);
                File.WriteAllText(scanner, "");
                Installer.WaitForScreen<StartScanForm>(main, 30);
            }
        });
    }

    [Fact]
    public void FirstScreenFollowsTheCompanionApplications()
    {
        string companion = Path.Combine(Path.GetTempPath(), "scanapp-companion");
        File.Copy("/bin/sleep", companion, true);
        Installer.OnUiThread(() =>
        {
            Installer.Start("ja-JP");
            File.WriteAllText(ProVersionFile, "1.5");
            using (var main = new MainForm())
            {
                Assert.IsType<ModulesErrorForm>(main.Controls[0]);
            }

            File.WriteAllText(ProVersionFile, "2.1");
            using (Process running = Process.Start(companion, "60"))
            using (var main = new MainForm())
            {
                Assert.True(InstallModule.ISEMCInstall);
                main.Show();
                var warning = Installer.WaitForScreen<COTExistWarningForm>(main, 5);
                Installer.Field<Button>(warning, "NextButton").PerformClick();
                Installer.WaitForScreen<ContractForm>(main, 5);
                Assert.True(running.HasExited);
            }
            File.Delete(ProVersionFile);
        });
    }
}
