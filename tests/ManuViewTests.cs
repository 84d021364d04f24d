/*
 * Drives ManuView's AddressCreator the way its Main does and checks what it returns for a device
 * and a culture. That is an online page address, or a local PDF path under common application data
 * in a folder named by a three-letter language code. The creator picks the language from the
 * current thread's culture, so Open sets the culture before Init and Run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using ManuView;
using Xunit;

public class ManuViewTests
{
    // Program.Main's steps, short of opening the address.
    static string Open(string device, string culture)
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        var creator = new AddressCreator();
        creator.Init(device);
        creator.Run();
        // GetURLData returns either an http address or a local file path, depending on the display
        // format of the device's entry.
        return creator.GetURLData();
    }

    static string SavedManual(string language) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Fabrikam Devices", "UserManual", "DS-200", language, "User Manual.pdf");

    [Fact]
    public void OnlineAddressTakesTheLanguageOfTheCulture()
    {
        Assert.Equal("http://127.0.0.1:8765/manual/german/index.html", Open("DS-100", "de-DE"));
        // sv-SE has no language of its own and falls back to the English page.
        Assert.Equal("http://127.0.0.1:8765/manual/english/index.html", Open("DS-100", "sv-SE"));
    }

    [Fact]
    public void PdfIsDownloadedIntoTheLanguageFolder()
    {
        // Removing any earlier copy means the file found afterwards must have come from the
        // download.
        File.Delete(SavedManual("JPN"));
        string path = Open("DS-200", "ja-JP");
        // The creator builds the path with backslashes, so they are turned into forward slashes
        // before comparing.
        Assert.Equal(SavedManual("JPN"), path.Replace('\\', '/'));
        Assert.Equal(new WebClient().DownloadData("http://127.0.0.1:8765/manuals/DS-200_JPN.pdf"), File.ReadAllBytes(path));
    }

    [Fact]
    public void CopySavedEarlierServesWhenTheListHasNoLink()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SavedManual("DEU")));
        // The German entry for DS-200 has no link, so a file placed here beforehand is what Open
        // returns.
        File.WriteAllText(SavedManual("DEU"), "saved earlier");
        Assert.Equal("saved earlier", File.ReadAllText(Open("DS-200", "de-DE")));
    }

    [Fact]
    public void UnknownDeviceOrFormatThrows()
    {
        var creator = new AddressCreator();
        creator.Init("DS-999");
        Assert.Equal("There is no definitions for DS-999.", Assert.Throws<Exception>(() => creator.Run()).Message);

        creator.Init("DS-100");
        // AppCondition is a non-public property, read through reflection so the first condition's
        // format can be set to one Run rejects.
        var condition = (AppCondition)typeof(AddressCreator).GetProperty("AppCondition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(creator);
        condition.ConditionLists[0].DisplayFormat = "HTML";
        Assert.Equal("Unexpected Value has been detected. Format=HTML.", Assert.Throws<Exception>(() => creator.Run()).Message);
    }
}
