/*
 * Runs MainForm on the UI thread through Installer.OnUiThread and moves it between screens. It
 * presses their buttons, sets private fields by reflection and waits for each screen with
 * WaitForScreen, which takes a timeout in seconds. Environment variables name the folder where
 * installs are recorded, the file whose presence counts as a connected scanner, and the file the
 * shutdown command writes to. ProVersionFile holds the companion application's version. Each test
 * sets or deletes it first, because it decides which screen appears first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORVIDEX.AllInstaller;
using Xunit;

// The wizard's window with its real screens, driven through their buttons and timers. The runs
// are in Japanese, where no Exit opens the registration page.
public class WizardTests
{
    /// <summary>
    /// Missing, "1.5" and "2.1" give three different first screens, as the last test shows.
    /// </summary>
    const string ProVersionFile = "/tmp/installer-tests-pro-version.txt";

    [Fact]
    public void LicenseInstallScannerSetupAndStartScan()
    {
        string records = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string scanner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Installs write installed.txt, one line per module with its name and arguments separated
        // by a tab, and a Manual folder with the copied PDFs.
        Environment.SetEnvironmentVariable("STANDIN_INSTALL_DIR", records);
        // Once this file exists the setup screen's poll finds a scanner, which is done at the end
        // to reach StartScanForm.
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
                // A Start whose module list failed has already added the typical modules.
                typeof(ContractForm).GetMethod("SetModuleList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(contract, null);
                Installer.Field<Button>(contract, "StartButton").PerformClick();

                var status = Installer.WaitForScreen<StatusForm>(main, 5);
                // The setup screen comes after every install has finished, so it gets the long
                // wait.
                var setup = Installer.WaitForScreen<SetupScannerForm>(main, 120);
                var rows = Installer.Field<ModuleListView>(status, "_moduleListView").Items.Cast<ListViewItem>();
                // Each option is listed right after its parent module: the plugin follows the
                // scanner driver.
                Assert.Equal(new[] { "スキャナードライバー", "プロ版アプリケーション用プラグイン", "スキャンアプリケーション", "画像ツール", "マニュアル" }, rows.Select(r => r.Text));
                Assert.All(rows, row => Assert.Equal("インストール済み", row.SubItems[2].Text));
                string[] installed = File.ReadAllLines(Path.Combine(records, "installed.txt"));
                Assert.Equal(new[] { "ScannerDriver", "ProPlugin", "ScanApp", "ImageTool", "Manual" }, installed.Select(l => l.Split('\t')[0]));
                // The driver is run with silent-install arguments that select its Driver feature.
                Assert.StartsWith("ScannerDriver\t-s ADDLOCAL=Driver -f2", installed[0]);
                Assert.Equal(new[] { "Quick Guide.pdf", "User Manual.pdf" }, Directory.GetFiles(Path.Combine(records, "Manual")).Select(Path.GetFileName).OrderBy(n => n));
                // Nothing in this run asks for a restart, unlike the next test, where setup.iss
                // gets BootOption=3.
                Assert.False(status.ISRestart);

                // Two minutes without a scanner: the poll counter is moved to its last tick.
                setup.GetType().GetField("timer2Counter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setup, 120);
                var error = Installer.WaitForScreen<ConnectionErrorForm>(main, 5);
                // Retry goes back to the setup screen, which polls for the scanner again.
                Installer.Field<Button>(error, "RetryButton").PerformClick();
                Installer.WaitForScreen<SetupScannerForm>(main, 5);
                File.WriteAllText(scanner, "");
                Installer.WaitForScreen<StartScanForm>(main, 30);
            }
        });
    }

    [Fact]
    public void SiteThatListsNoModuleStillInstallsTheManualsAndARestartIsAskedFor()
    {
        string records = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string shutdownLog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Bin/Manual/setup.iss is the response file for the manual install. BootOption=3 is
        // appended to it here and the text is put back in the finally block.
        string response = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bin/Manual/setup.iss");
        string responseText = File.ReadAllText(response);
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("STANDIN_INSTALL_DIR", records);
        Environment.SetEnvironmentVariable("SHUTDOWN_LOG", shutdownLog);
        // The shutdown folder is put first on PATH, joined with ':', so the shutdown command the
        // installer runs is found there and leaves its command line in SHUTDOWN_LOG.
        Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/shutdown")) + ":" + path);
        File.AppendAllText(response, "BootOption=3\n");
        File.Delete(ProVersionFile);
        // As at the program's start, no download has handed the status form on yet.
        typeof(DLModule).GetField("_statusForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        try
        {
            Installer.OnUiThread(() =>
            {
                Installer.Start("ja-JP");
                // The manual list names no Module.
                Json.RmdsURLForModule = Json.RmdsURLForManual;
                var main = new MainForm();
                main.Show();
                var status = Installer.AgreeAndStart(main);
                Installer.WaitForScreen<FinishForm>(main, 60);
                var row = Assert.Single(Installer.Field<ModuleListView>(status, "_moduleListView").Items.Cast<ListViewItem>());
                Assert.Equal("インストール済み", row.SubItems[2].Text);
                Assert.StartsWith("Manual\t", Assert.Single(File.ReadAllLines(Path.Combine(records, "installed.txt"))));
                Assert.Equal(2, Directory.GetFiles(Path.Combine(records, "Manual")).Length);
                Assert.True(status.ISRestart);
                main.Close();
            });
            // The restart command runs after the window closes, so the log is polled for up to 100
            // × 50 ms = 5 s.
            for (int i = 0; i < 100 && !File.Exists(shutdownLog); i++)
            {
                Thread.Sleep(50);
            }
            Assert.EndsWith("shutdown.exe /r", File.ReadAllText(shutdownLog).Trim());
        }
        finally
        {
            File.WriteAllText(response, responseText);
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void StopAnsweredYesEndsTheMovieAndTheWizard()
    {
        File.Delete(ProVersionFile);
        Installer.OnUiThread(() =>
        {
            Installer.Start("ja-JP");
            var main = new MainForm();
            main.Show();
            var status = Installer.AgreeAndStart(main);

            using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // StopButton opens a modal confirmation that blocks PerformClick. The timer
                // answers every modal form with Yes every 200 ms, so the click can return.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(box => box.DialogResult = DialogResult.Yes);
                answer.Start();
                Installer.Field<Button>(status, "StopButton").PerformClick();
            }
            // A movie playing under the click ends at its next frame.
            Assert.True(Installer.Field<bool>(status, "_isStoppedMovie"));
            // Messages are pumped for up to 30 s so the wizard can finish closing itself.
            for (DateTime end = DateTime.Now.AddSeconds(30); !main.IsDisposed && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Assert.True(main.IsDisposed);
        });
    }

    [Fact]
    public void FirstScreenFollowsTheCompanionApplications()
    {
        string companion = Path.Combine(Path.GetTempPath(), "scanapp-companion");
        // The copy of sleep runs under the companion's file name while it waits 60 seconds.
        File.Copy("/bin/sleep", companion, true);
        Installer.OnUiThread(() =>
        {
            Installer.Start("ja-JP");
            // With version 1.5 on record, MainForm opens on ModulesErrorForm.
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
