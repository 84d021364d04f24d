using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TORVIDEX.AllInstaller;
using Xunit;

// The installer keeps its state in static classes, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Installer
{
    // Program.Main's start-up, up to its window.
    public static void Start(string culture)
    {
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        Json.Init();
        Json.GetLocFileName();
        Json.GetOnlineUserManual();
        typeof(Program).GetMethod("InitLocalization", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Json.Load();
        Modules.ShowModules = Modules.CreateShowModulesList(Json.Modules);
        Program.DLManualFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "torvidex_install");
        if (Directory.Exists(Program.DLManualFolderPath))
        {
            Directory.Delete(Program.DLManualFolderPath, true);
        }
        Directory.CreateDirectory(Program.DLManualFolderPath);
    }

    // One thread serves as the program's UI thread for every test, since Windows Forms posts the
    // screens' awaits to the thread that made its first synchronization context.
    static readonly BlockingCollection<Action> _uiWork = new BlockingCollection<Action>();

    static Installer()
    {
        var thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            foreach (Action work in _uiWork.GetConsumingEnumerable())
            {
                work();
            }
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void OnUiThread(Action body)
    {
        Exception failure = null;
        using (var done = new ManualResetEventSlim())
        {
            _uiWork.Add(() =>
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                done.Set();
            });
            done.Wait();
        }
        if (failure != null)
        {
            ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }

    // Pumps the window's messages until it shows a screen of type T.
    public static T WaitForScreen<T>(Form main, int seconds) where T : Form
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!(main.Controls.Count == 1 && main.Controls[0] is T))
        {
            Assert.True(DateTime.Now < end, "no " + typeof(T).Name + " within " + seconds + " s; showing " + main.Controls.Cast<Control>().FirstOrDefault());
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return (T)main.Controls[0];
    }

    // Agrees to the license, presses Start and returns the install screen.
    public static StatusForm AgreeAndStart(Form main)
    {
        var contract = WaitForScreen<ContractForm>(main, 5);
        Field<RadioButton>(contract, "AgreeRadioButton").Checked = true;
        Field<Button>(contract, "StartButton").PerformClick();
        return WaitForScreen<StatusForm>(main, 5);
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }
}
