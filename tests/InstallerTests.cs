/*
 * Covers the installer's language tables, the data shipped in Bin, the info log, merging the
 * download site's module list into the install list, and the error raised when that site can't be
 * reached. Most tests call Installer.Start with a culture first. They then read the static state
 * it fills: TorvidexLocalize.Instance, Json, Modules and InstallModule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TORVIDEX.AllInstaller;
using Xunit;

public class InstallerTests
{
    static string Loc(string text) => TorvidexLocalize.Instance.Loc(text);

    [Fact]
    public void LocalizationFollowsTheLanguageOfTheRun()
    {
        Installer.Start("ja-JP");
        Assert.Equal("Japanese", TorvidexLocalize.Instance.searchKey);
        Assert.Equal("使用許諾契約書", Loc("License Agreement"));
        // Font entries are looked up like any other text, so each language can carry its own font
        // name and size.
        Assert.Equal("MS UI Gothic,12", Loc(Json.FontStyleSizeKeys[2]));
        Assert.Equal("No entry for this text.", Loc("No entry for this text."));

        Installer.Start("en-GB");
        // en-GB gets locale ID 1033, and its lookups then return the English text as-is.
        Assert.Equal(1033, TorvidexLocalize.localeID);
        Assert.Equal("License Agreement", Loc("License Agreement"));
        Assert.Equal("Arial,12", Loc(Json.FontStyleSizeKeys[2]));

        Installer.Start("ar-EG");
        Assert.Equal("Arabic", TorvidexLocalize.Instance.searchKey);
    }

    [Fact]
    public void ShippedDataLoads()
    {
        Installer.Start("en-US");
        Assert.Equal("DS-200 Scanner Setup", Json.InstallerTitle);
        // Module order here follows the shipped JSON.
        Assert.Equal(new[] { "ScannerDriver", "ScanApp", "ImageTool", "Manuals" }, Json.Modules.Select(m => m.Name));
        Assert.True(Json.Modules[0].ISScannerDriver);
        Assert.Equal("ProPlugin", Json.Modules[0].Options.Single().Name);
        ModuleFromJson manuals = Json.Modules[3];
        Assert.True(manuals.ISInstallOnly);
        Assert.Equal(0, manuals.ManualIndex);
        Assert.Equal("setup.iss", manuals.ResponseFileName);
        Assert.Equal("setup", manuals.InstallerFileName);
        Assert.Equal(new[] { "DS-200", "DS-200 Quick Guide" }, Json.Manuals.Select(m => m.Name));
        Assert.True(Json.FontStyleSizeKeys.Count >= 10);
        // Icon paths are checked against the current directory, so this must run before the
        // directory change further down.
        Assert.All(Json.IconImagesPath, path => Assert.True(File.Exists(path)));

        // An isShow without a default hides the module or manual.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(folder, "Bin"));
        // The culture left by Start is en-US, so after the key swap no isShow entry matches the
        // run.
        File.WriteAllText(Path.Combine(folder, "Bin", "modules_information_64.json"), File.ReadAllText("Bin/modules_information_64.json").Replace("\"default\": true", "\"ja-JP\": true"));
        // Init and Load read Bin/modules_information_64.json relative to the current directory, so
        // the edited copy is picked up only after this change.
        Directory.SetCurrentDirectory(folder);
        Json.Init();
        Json.Load();
        Assert.All(Json.Modules, module => Assert.False(module.ISShow));
        Assert.All(Json.Manuals, manual => Assert.False(manual.ISShow));
    }

    [Fact]
    public void LogWritesOneLineAWrite()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var log = new TorvidexInfoLog();
        // Each WriteLog appends one line ending in the thread name in brackets, the log type and
        // the message, and returns 0 on success.
        log.CreateInfoHandle(IntPtr.Zero);
        log.SetThreadName("Inst");
        log.SetTorvidexInfoLogPath(folder);
        Assert.Equal(0, log.WriteLog("started", CEIINFO_LOGTYPE.CEIINFOLOG_OPERATION));
        Assert.Equal(0, log.WriteLog("failed", CEIINFO_LOGTYPE.CEIINFOLOG_ERROR));
        string[] lines = File.ReadAllLines(Path.Combine(folder, "TORVIDEXAllInstaller.log"));
        Assert.Equal(2, lines.Length);
        Assert.EndsWith(" [Inst] OPERATION started", lines[0]);
        Assert.EndsWith(" [Inst] ERROR failed", lines[1]);
    }

    [Fact]
    public void ModuleTheSiteDoesNotListIsDropped()
    {
        Installer.Start("en-US");
        // The site's list is merged with ISEMCInstall cleared.
        InstallModule.ISEMCInstall = false;
        Modules.InstallModules = new List<Module> { new Module { Name = "ScanApp" }, new Module { Name = "NotOnTheSite" } };
        // LoadModule fetches the list from Json.RmdsURLForModule. AddRmdsInfoToInstallModules
        // copies Version and DLURL onto each matching module and removes any module the list
        // lacks.
        Rmds.LoadModule();
        Modules.AddRmdsInfoToInstallModules();
        Module module = Assert.Single(Modules.InstallModules);
        Assert.Equal("3.4.0", module.Version);
        Assert.Equal("http://127.0.0.1:8765/packages/ScanApp.zip", module.DLURL);
    }

    [Fact]
    public async Task SiteThatCannotBeReachedIsAConnectionError()
    {
        Installer.Start("en-US");
        // Port 9 on the loopback address has no server here, so the request fails at connect.
        Json.RmdsURLForModule = "http://127.0.0.1:9/rmds/modules.xml";
        Assert.StartsWith("Software download is failed.", Assert.Throws<Exception>(() => Rmds.LoadModule()).Message);

        // StatusForm.Process answers this HResult with the same message.
        IOException lost = await Assert.ThrowsAsync<IOException>(() => DLModule.DLAsync("http://127.0.0.1:9/packages/ScanApp.zip", 0, false));
        Assert.Equal(-2146232800, lost.HResult);
    }
}
