/*
 * Drives the installation screen: it downloads each module in Modules.InstallModules, then
 * extracts and installs them in list order while it shows per-module status rows, an icon panel
 * and a looping movie. Initialization runs on Load and must come before Process. Process calls
 * Setup to reset state, starts DLProcess without awaiting it, and awaits one TaskCompletionSource
 * per module, so each install starts as soon as that module's download is signaled. The Stop
 * button, the download loop and the install steps share the _isBreak and _isWait flags, which are
 * checked at fixed checkpoints. Cancellation travels as a CanceledException with code 1048576, and
 * the finally block of Process removes the downloaded files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenCvSharp.Extensions;
using System.IO;
using OpenCvSharp;
using System.Reflection;
using System.ComponentModel;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace TORVIDEX.AllInstaller
{
    public partial class StatusForm : Form
    {
        /// <summary>
        /// 中断かどうか
        /// </summary>
        private bool _isBreak = false;

        /// <summary>
        /// 永続化中かどうか
        /// </summary>
        private bool _isExtractingORInstalling = false;

        /// <summary>
        /// Last download percentage; DLProcess resets it to 0 for each module.
        /// </summary>
        private int _dlProgressRate = 0;

        /// <summary>
        /// Set when InstallModule reports from its log file that a restart is needed; it is cleared
        /// only by Setup or the ISRestart setter.
        /// </summary>
        private bool _isRestart = false;

        /// <summary>
        /// Together with _dlException, this lets the unawaited download loop hand its failure to
        /// Process, which rethrows it after its next download await.
        /// </summary>
        private bool _isDLException = false;

        private bool _isProcess = false;

        private Exception? _dlException = null;

        /// <summary>
        /// True only while the stop confirmation dialog is open; DLProcess and InstallProcess check
        /// it at their checkpoints.
        /// </summary>
        private bool _isWait = false;

        /// <summary>
        /// Polled on every frame by StartMovieMethod; setting it ends playback before the next
        /// frame is read.
        /// </summary>
        private bool _isStoppedMovie = false;

        /// <summary>
        /// リストビューの処理中のアイテムの添え字
        /// </summary>
        private int _listViewItemIndex = 0;

        /// <summary>
        /// リストビューコントロール
        /// </summary>
        private ModuleListView _moduleListView;

        /// <summary>
        /// Awaited at the checkpoints when _isWait is set; the Stop handler assigns a new instance
        /// after the dialog closes.
        /// </summary>
        private TaskCompletionSource<bool> _taskCompletionSource;

        /// <summary>
        /// One entry per module, created as empty strings by Setup; DeleteDLFile skips empty
        /// entries.
        /// </summary>
        private List<string> _listDLSavePath;

        private string? _nowDLSavePath;

        /// <summary>
        /// Per-module download signals: DLProcess completes entry i once module i is downloaded or
        /// needs no download, and Process awaits them in order.
        /// </summary>
        private List<TaskCompletionSource<bool>> _listDLTaskCompletionSource;

        /// <summary>
        /// Tick counter that cycles from 0 to 130; Timer1_Tick uses it to schedule the movie.
        /// </summary>
        private int _timer1Counter = 0;

        /// <summary>
        /// Raised by Process after every module has been handled and a 500 ms pause has passed.
        /// </summary>
        [Category("動作"), Description("処理を完了したときに発生するイベント")]
        public event EventHandler EndEventHandler;

        /// <summary>
        /// Raised by Process after any failure or cancellation, once all download signals have
        /// completed.
        /// </summary>
        [Category("動作"), Description("処理を途中でキャンセルしたときに発生するイベント")]
        public event EventHandler CancelEventHandler;

        /// <summary>
        /// Raised by the Stop handler after the dialog closes with Yes or with No.
        /// </summary>
        [Category("動作"), Description("処理を途中でキャンセルしたときに発生するイベント")]
        public event EventHandler CancelDialogButtonEventHandler;

        public StatusForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With Yes, the handler sets _isBreak so that the next checkpoint in the download or
        /// install flow throws a cancellation, then disables the button and ends the movie and the
        /// timer. With No, it raises the event and keeps the movie flag cleared. Any other result
        /// changes no flags.
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A logging failure is swallowed so it never aborts the handler; other methods
                // begin with the same pattern.
                try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

                _isWait = true;

                string caption = TorvidexLocalize.Instance.Loc("Warning");

                var result = MB.ShowReturnResult(TorvidexLocalize.Instance.Loc("Do you want to stop the installation?"), caption);

                if (result == DialogResult.Yes)
                {
                    //ダイアログの中断ボタンイベント
                    CancelDialogButtonEventHandler(this, new EventArgs());

                    //ダウンロード中で中断したらExceptionは出さない
                    _isBreak = true;

                    StopButton.Enabled = false;

                    _isStoppedMovie = true;

                    // Disposing the timer stops further ticks, so the movie cannot start again.
                    timer1.Dispose();
                }
                else if (result == DialogResult.No)
                {
                    //ダイアログのPromptTypeを更新するときは変える
                    //処理実行中のままにしておきたいのでここが実行されたらOKボタンイベント
                    CancelDialogButtonEventHandler(this, new EventArgs());

                    _isStoppedMovie = false;
                }

                _isWait = false;
                _taskCompletionSource = new TaskCompletionSource<bool>();
            }
            catch (Exception exp)
            {
                Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                Program.WriteErrorLog($"Message : {exp.Message}");
                Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                Program.WriteErrorLog($"HResult : {exp.HResult}");

                MB.ShowExpMessage(exp);

                _isProcess = false;
            }
        }

        /// <summary>
        /// The tick that finds 0 moves the counter to 1. The next tick finds 1, moves it to 2 and
        /// plays the movie. Later ticks count up to 130, and the tick at 130 wraps it to 0.
        /// Playback therefore starts once every 131 ticks, which is about every 131 s at the
        /// designer's 1000 ms interval.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            switch (_timer1Counter)
            {
                case 1:
                    _timer1Counter++;
                    // StartMovieMethod runs on the UI thread and returns only when the video ends,
                    // fails or is stopped.
                    StartMovieMethod();
                    break;

                case 130:
                    _timer1Counter = 0;
                    break;

                default:
                    _timer1Counter++;
                    break;
            }
        }

        /// <summary>
        /// Plays the movie file frame by frame into pictureBox2 and returns early when
        /// _isStoppedMovie is set. It stops at the last frame, or at a frame that is not continuous
        /// in memory.
        /// </summary>
        private void StartMovieMethod()
        {
            try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

            using var videoCapture = new VideoCapture(Application.StartupPath + "\\Bin\\movie\\canon1.mp4", VideoCaptureAPIs.ANY);

            while (videoCapture.IsOpened())
            {
                if (_isStoppedMovie)
                {
                    return;
                }

                var mat = new Mat();

                if (!videoCapture.Read(mat))
                {
                    // 最終フレームに到達したらループを抜ける
                    mat.Dispose();
                    break;
                }

                // The previous frame's bitmap is disposed before the next one is assigned, so
                // undisposed bitmaps do not pile up.
                pictureBox2.Image?.Dispose();

                if (!mat.IsContinuous())
                {
                    mat.Dispose();
                    break;
                }

                this.pictureBox2.Image = mat.ToBitmap();

                // Pumps pending window messages so painting and the Stop button keep working while
                // this loop holds the UI thread.
                Application.DoEvents();

                // The delay per frame is 1000 divided by the frame rate, truncated: at 30 fps,
                // 1000 / 30.0 = 33.3, cast to 33 ms.
                System.Threading.Thread.Sleep((int)(1000 / videoCapture.Fps));

                mat.Release();
                mat.Dispose();
            }
        }

        private void StatusForm_Load(object sender, EventArgs e)
        {
            try
            {
                try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

                Initialization();
            }
            catch (Exception exp)
            {
                Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                Program.WriteErrorLog($"Message : {exp.Message}");
                Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                Program.WriteErrorLog($"HResult : {exp.HResult}");

                MB.ShowExpMessage(exp);
            }
        }

        public bool ISBreak
        {
            get
            {
                return _isBreak;
            }
            set
            {
                _isBreak = value;
            }
        }

        public bool ISExtractingORInstalling
        {
            get
            {
                return _isExtractingORInstalling;
            }
            set
            {
                _isExtractingORInstalling = value;
            }
        }

        public bool ISRestart
        {
            get
            {
                return _isRestart;
            }
            set
            {
                _isRestart = value;
            }
        }

        public bool ISProcess
        {
            get
            {
                return _isProcess;
            }
            set
            {
                _isProcess = value;
            }
        }

        /// <summary>
        /// The setter also rewrites the status column of the row at _listViewItemIndex; for
        /// example, 45 gives the localized Downloading text followed by 45%. DLProcess points that
        /// index at the module it is downloading.
        /// </summary>
        public int DLProgressRate
        {
            get
            {
                return _dlProgressRate;
            }
            set
            {
                _dlProgressRate = value;
                _moduleListView.Items[_listViewItemIndex].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Downloading") + " " + _dlProgressRate.ToString() + "%";
            }
        }

        public TaskCompletionSource<bool> TaskCompletionSource
        {
            get
            {
                return _taskCompletionSource;
            }
            set
            {
                _taskCompletionSource = value;
            }
        }

        public List<string> ListDLSavePath
        {
            get
            {
                return _listDLSavePath;
            }
            set
            {
                _listDLSavePath = value;
            }
        }

        public List<TaskCompletionSource<bool>> ListDLTaskCompletionSource
        {
            get
            {
                return _listDLTaskCompletionSource;
            }
            set
            {
                _listDLTaskCompletionSource = value;
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; the outcome reaches them only through
        /// EndEventHandler or CancelEventHandler.
        /// </summary>
        public async void Process()
        {
            try
            {
                try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

                // Setup must run first, because it creates the per-module signals and save-path
                // slots that DLProcess and the loop index into.
                Setup();

                //全ファイルのダウンロード函数で同時にダウンロードする
                DLProcess();

                // Installs run strictly in list order, each after its own download signal, so
                // later downloads overlap with earlier installs.
                for (int i = 0; i < Modules.InstallModules.Count; i++)
                {
                    //一つ個のファイルのdlとfinishで実装する
                    await _listDLTaskCompletionSource[i].Task;

                    // A download failure completes every signal early, so the failure shows up
                    // here after the next await and is rethrown into the catch below.
                    if (_isDLException && _dlException != null)
                    {
                        throw _dlException;
                    }

                    // While this flag is set, a Stop does not throw inside the download loop;
                    // InstallProcess checks _isBreak itself.
                    _isExtractingORInstalling = true;

                    Animation(i);

                    await InstallProcess(i);

                    // A Driver module paired with the next module was installed together with that
                    // module's row, so the extra increment skips the next module.
                    if (ISEMCInstall(i))
                    {
                        i++;
                    }

                    _isExtractingORInstalling = false;
                }

                await Task.Delay(500);

                EndEventHandler(this, new EventArgs());
            }
            catch (Exception exp)
            {
                //処理中断
                _isBreak = true;
                _isExtractingORInstalling = false;

                // Waits for every download signal so the download loop has ended before finally
                // deletes its files; DLProcess completes any outstanding signal when it throws.
                for (int i = 0; i < Modules.InstallModules.Count; i++)
                {
                    await _listDLTaskCompletionSource[i].Task;
                }

                // HResult 1048576 is the code the cancellation checkpoints give CanceledException,
                // so a user cancel shows no message. HResult -2146232800 is shown as the localized
                // internet-connection message, and any other error is shown with its own message.
                if (exp.HResult != 1048576)
                {
                    if (exp.HResult == -2146232800)
                    {
                        Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                        Program.WriteErrorLog($"Message : {exp.Message}");
                        Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                        Program.WriteErrorLog($"HResult : {exp.HResult}");

                        MB.ShowExpMessage(new Exception(TorvidexLocalize.Instance.Loc("Software download is failed. The internet connection is required to download software. Please make sure that the PC is connected to the internet.")));
                    }
                    else
                    {
                        Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                        Program.WriteErrorLog($"Message : {exp.Message}");
                        Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                        Program.WriteErrorLog($"HResult : {exp.HResult}");

                        MB.ShowExpMessage(exp);
                    }

                }

                //Canceledの発生によりダイアログが終了する
                CancelEventHandler(this, new EventArgs());
            }
            finally
            {
                // Runs after success, failure or cancel. It removes every downloaded file, then
                // the extract folder derived from the last module's path. Both helpers log errors
                // instead of throwing, so one failed deletion does not stop the rest.
                foreach (var path in _listDLSavePath)
                {
                    await DeleteDLFile(path);
                }

                await DeleteExtractFile(_nowDLSavePath);

                _isProcess = false;
                _isStoppedMovie = true;
                timer1.Dispose();
            }
        }

        public void SetFocus()
        {
            this.ActiveControl = StopButton;
        }

        /// <summary>
        /// Downloads the modules one after another and skips those marked install-only. Because
        /// Process starts it without await, its exceptions are stored in _dlException and
        /// _isDLException instead of propagating.
        /// </summary>
        private async Task DLProcess()
        {
            try
            {
                for (int i = 0; i < Modules.InstallModules.Count; i++)
                {

                    if (!Modules.InstallModules[i].ISInstallOnly)
                    {
                        _dlProgressRate = 0;

                        // Points DLProgressRate at this module's row before the download reports
                        // progress.
                        _listViewItemIndex = i;

                        //ダウンロード
                        DLModule.FormLoad(this);

                        await DLModule.DLAsync(Modules.InstallModules[i].DLURL, i, false);

                        // Checkpoint: while the stop dialog is open, it waits on the current
                        // completion source. It then throws a cancellation if stopping was
                        // confirmed, unless an install is running, because InstallProcess does its
                        // own check.
                        if (_isWait)
                        {
                            await _taskCompletionSource.Task;
                        }

                        if (_isBreak && !_isExtractingORInstalling)
                        {
                            throw new CanceledException(1048576);
                        }
                    }

                    // Install-only modules reach this line without a download, so their install
                    // can start at once.
                    _listDLTaskCompletionSource[i].SetResult(true);
                }
            }
            catch (Exception exp)
            {
                _isDLException = true;
                _dlException = exp;

                for (int i = 0; i < Modules.InstallModules.Count; i++)
                {
                    // A TaskCompletionSource task that is not yet completed reports
                    // WaitingForActivation. Setting only those tasks avoids a second SetResult,
                    // which would throw, and releases Process from its await so it sees the stored
                    // exception.
                    if (_listDLTaskCompletionSource[i].Task.Status == TaskStatus.WaitingForActivation)
                    {
                        _listDLTaskCompletionSource[i].SetResult(true);
                    }
                }
            }
        }

        /// <summary>
        /// If module i was downloaded, extracts it; otherwise it prepares the install-only
        /// parameters. It then runs the installer, updates this row and any paired row, deletes the
        /// download and extract output, and throws CanceledException at the checkpoints when
        /// _isBreak is set.
        /// </summary>
        private async Task InstallProcess(int i)
        {
            // The finally block of Process reuses this value for extract cleanup.
            _nowDLSavePath = _listDLSavePath[i];

            InstallModule.ExeFileName = Modules.InstallModules[i].InstallerFileName;

            if (!Modules.InstallModules[i].ISInstallOnly)
            {
                _moduleListView.Items[i].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Decompressing");

                //解凍
                await ExtractModule.Extract(_nowDLSavePath);

                // A second extraction step runs only when ExtractModule reports that the extracted
                // content is self-extracting.
                if (await ExtractModule.ISSelfExtract())
                {
                    await ExtractModule.SelfExtract();
                }

                if (_isWait)
                {
                    await _taskCompletionSource.Task;
                }

                if (_isBreak)
                {
                    throw new CanceledException(1048576);
                }
            }
            else
            {
                ExtractModule.InitParams();

                // A negative ManualIndex leaves the extract folder and the parameters as they are.
                if (Modules.InstallModules[i].ManualIndex >= 0)
                {
                    // No separator is added between Program.CurrentDirectory and FolderName, so one
                    // of them must supply it.
                    ExtractModule.SaveExtractFolder = Program.CurrentDirectory + Json.Manuals[Modules.InstallModules[i].ManualIndex].FolderName;

                    // Only an empty first parameter is replaced, and the result is written back,
                    // so later calls reuse the built string. For example, folder Manual and
                    // response file setup.iss put CurrentDirectory + Manual\setup.iss inside the
                    // -f1 quotes.
                    if (Modules.InstallModules[i].InstallParams[0] == "")
                    {
                        string installResponseFilePath = Program.CurrentDirectory + Json.Manuals[Modules.InstallModules[i].ManualIndex].FolderName
                            + "\\" + Modules.InstallModules[i].ResponseFileName;

                        try { Program.WriteOperationLog(installResponseFilePath); } catch { /* 何もしない */ }

                        // A missing response file is only logged, and the parameters still point
                        // at it.
                        try { if (!File.Exists(installResponseFilePath)) { Program.WriteErrorLog("NotFound resposeFile:" + installResponseFilePath); } } catch { /* 何もしない */ }

                        Modules.InstallModules[i].InstallParams[0] = " -s -f1\"" + installResponseFilePath + "\" -f2\"";
                    }
                }
            }

            _moduleListView.Items[i].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Now Installing");
            _moduleListView.Items[i].ForeColor = Color.FromArgb(6, 176, 37);
            // OR with Bold keeps the list view's own style and adds bold; a new Font is built
            // because a Font's style cannot be changed after creation.
            var fs = _moduleListView.Font.Style | FontStyle.Bold;
            var f = new Font(_moduleListView.Font.Name, _moduleListView.Font.Size, fs);
            _moduleListView.Items[i].Font = f;

            int index = 0;

            // When this Driver module is paired with the next one, the next row is also marked as
            // installing and the icon panel shows the next module, because Process skips that
            // module afterwards.
            if (ISEMCInstall(i))
            {
                //次のアイテムをインストール中にする
                _moduleListView.Items[i + 1].ForeColor = Color.FromArgb(6, 176, 37);
                _moduleListView.Items[i + 1].Font = f;
                _moduleListView.Items[i + 1].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Now Installing");
                Animation(i + 1);
            }
            else if (Modules.InstallModules[i].Name.Contains("Driver") && !InstallModule.ISEMCInstall)
            {
                //EMCアプリがないのにドライバーインストールしていたら2番目のインストール配列を使用する
                index = 1;
            }

            // index is 0 except for a Driver module while InstallModule.ISEMCInstall is false,
            // which uses the second parameter set.
            await InstallModule.Install(Modules.InstallModules[i].InstallParams[index], i, Modules.InstallModules[i].ManualIndex);

            if (!Modules.InstallModules[i].ISInstallOnly)
            {
                await DeleteDLFile(_listDLSavePath[i]);
                await DeleteExtractFile(_nowDLSavePath);
            }

            if (_isBreak)
            {
                throw new CanceledException(1048576);
            }

            // The restart need is read from the installer log; once set, _isRestart stays true for
            // the rest of the run.
            if (InstallModule.ISRestartFromLogFile())
            {
                Program.WriteOperationLog("Restart required");
                _isRestart = true;
            }

            _moduleListView.Items[i].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Installed");

            if (ISEMCInstall(i))
            {
                _moduleListView.Items[i + 1].SubItems[2].Text = TorvidexLocalize.Instance.Loc("Installed");
            }

            //背景を戻す
            _moduleListView.Items[i].ForeColor = Color.Black;
            // FontStyle.Regular is zero, so this OR gives the list view's base style and the row
            // drops the bold added earlier.
            var fsr = _moduleListView.Font.Style | FontStyle.Regular;
            var fr = new Font(_moduleListView.Font.Name, _moduleListView.Font.Size, fsr);
            _moduleListView.Items[i].Font = fr;

            if (ISEMCInstall(i))
            {
                _moduleListView.Items[i + 1].ForeColor = Color.Black;
                _moduleListView.Items[i + 1].Font = fr;
            }

            if (_isWait)
            {
                await _taskCompletionSource.Task;
            }

            if (_isBreak)
            {
                throw new CanceledException(1048576);
            }

            // After a Driver module, launcher.txt beside the executable is removed; File.Delete
            // raises no error when the file is absent.
            if (Modules.InstallModules[i].Name.Contains("Driver"))
            {
                string exeDirPath = Application.StartupPath;
                string textFileName = "launcher.txt";
                File.Delete(Path.Combine(exeDirPath, textFileName));
            }
        }

        /// <summary>
        /// Resets every flag and counter, rebuilds the list rows and the per-module signal and path
        /// lists, and starts the movie timer. It relies on the list view and lists that
        /// Initialization created.
        /// </summary>
        private void Setup()
        {
            try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

            _moduleListView.Items.Clear();

            _isProcess = true;
            _isBreak = false;
            _isDLException = false;

            _isExtractingORInstalling = false;

            _dlProgressRate = 0;
            _dlException = null;

            _isWait = false;
            _isRestart = false;
            _isStoppedMovie = false;

            _timer1Counter = 0;

            _listViewItemIndex = 0;

            StopButton.Enabled = true;

            _listDLTaskCompletionSource.Clear();
            _listDLSavePath.Clear();

            // One signal and one path per module, so index i refers to the same module in both
            // lists, in Modules.InstallModules and in the list rows.
            for (int i = 0; i < Modules.InstallModules.Count; i++)
            {
                _listDLTaskCompletionSource.Add(new TaskCompletionSource<bool>());

                _listDLSavePath.Add("");
            }

            for (int i = 0; i < Modules.InstallModules.Count; i++)
            {
                _moduleListView.Items.Add(Modules.InstallModules[i].ShowName);

                if (Modules.InstallModules[i].Version == null)
                {
                    _moduleListView.Items[i].SubItems.Add("--");
                }
                else
                {
                    _moduleListView.Items[i].SubItems.Add(Modules.InstallModules[i].Version);
                }

                _moduleListView.Items[i].SubItems.Add(TorvidexLocalize.Instance.Loc("Not Installed"));
            }

            timer1.Start();
        }

        /// <summary>
        /// Localizes fonts and texts, builds the three-column list view between the animation group
        /// box and the Stop button, mirrors the layout for Arabic, and creates the completion
        /// source and lists used by Setup and Process.
        /// </summary>
        private void Initialization()
        {
            try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

            TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
            TytleLabel.Text = TorvidexLocalize.Instance.Loc("Now Installing");

            MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
            MessageLabel.Text = TorvidexLocalize.Instance.Loc("It may take some time depending on your environment.");

            ModuleNameAnimeLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), ModuleNameAnimeLabel.Font.Style | FontStyle.Bold);
            ModuleExplanationAnimeLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[7]), MessageLabel.Font.Style);

            StopButton.Font = MessageLabel.Font;
            StopButton.Text = TorvidexLocalize.Instance.Loc("Abort");

            _moduleListView = new ModuleListView();

            // The height is 80% of the gap between the group box bottom and the Stop button,
            // centered in that gap. With the designer values, the bottom is 150 + 114 = 264, the
            // gap to 512 is 248, the height is 198, and Y = (264 + 512) / 2 - 99 = 289.
            _moduleListView.Size = new Size(AnimationGroupBox.Width, Convert.ToInt32(((StopButton.Location.Y - (AnimationGroupBox.Location.Y + AnimationGroupBox.Height)) * 0.8)));
            _moduleListView.Location = new Point(AnimationGroupBox.Location.X, (AnimationGroupBox.Location.Y + AnimationGroupBox.Height + StopButton.Location.Y) / 2 - _moduleListView.Height / 2);
            _moduleListView.View = View.Details;

            _moduleListView.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), _moduleListView.Font.Style);

            var columnHeader1 = new ColumnHeader();
            columnHeader1.Text = TorvidexLocalize.Instance.Loc("Software name");
            columnHeader1.Width = 180;

            _moduleListView.Columns.Add(columnHeader1);

            var columnHeader2 = new ColumnHeader();
            columnHeader2.Text = TorvidexLocalize.Instance.Loc("Version");
            columnHeader2.Width = 167;

            _moduleListView.Columns.Add(columnHeader2);

            var columnHeader3 = new ColumnHeader();
            columnHeader3.Text = TorvidexLocalize.Instance.Loc("Status");
            // The status column fills the remaining width: 556 - 180 - 167 = 209 with the designer
            // sizes.
            columnHeader3.Width = _moduleListView.Width - columnHeader1.Width - columnHeader2.Width;

            _moduleListView.Columns.Add(columnHeader3);

            //アラビア語版
            if (TorvidexLocalize.Instance.searchKey == "Arabic")
            {
                _moduleListView.RightToLeft = RightToLeft.Yes;
                _moduleListView.RightToLeftLayout = true;

                // Mirrors each panel control inside the group box; for example, the icon at X 19
                // with width 32 moves to 556 - 19 - 32 = 505.
                RTLControl(ModuleNameAnimeLabel);
                RTLControl(ModuleExplanationAnimeLabel);
                RTLControl(ModuleAnimePictureBox);
            }

            this.Controls.Add(_moduleListView);

            //アラビア語版
            if (TorvidexLocalize.Instance.searchKey == "Arabic")
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            _taskCompletionSource = new TaskCompletionSource<bool>();

            _listDLTaskCompletionSource = new List<TaskCompletionSource<bool>>();

            _listDLSavePath = new List<string>();
        }

        /// <summary>
        /// The old icon image is disposed before the new one is loaded from the icon path list,
        /// selected by the module's IconIndex.
        /// </summary>
        private void Animation(int index)
        {
            try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

            ModuleAnimePictureBox.Image?.Dispose();
            ModuleAnimePictureBox.Image = Image.FromFile(Json.IconImagesPath[Modules.InstallModules[index].IconIndex]);
            ModuleNameAnimeLabel.Text = Modules.InstallModules[index].ShowName;
            ModuleExplanationAnimeLabel.Text = Modules.InstallModules[index].Explanation;
        }

        /// <summary>
        /// True only for a module whose name contains Driver, when InstallModule.ISEMCInstall is
        /// set and another module follows. For the last module, such as index 2 of 3, it returns
        /// false, which keeps index + 1 within the list for callers.
        /// </summary>
        private bool ISEMCInstall(int index)
        {
            try { Program.WriteOperationLog($"{this.Name}: {MethodInfo.GetCurrentMethod()!.Name}"); } catch { /* 何もしない */ }

            if (Modules.InstallModules[index].Name.Contains("Driver") && InstallModule.ISEMCInstall)
            {
                if (Modules.InstallModules.Count > index + 1)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reflects the control's left edge across the group box width and leaves its vertical
        /// position unchanged.
        /// </summary>
        private void RTLControl(Control? control)
        {
            control!.Location = new Point(AnimationGroupBox.Width - control.Location.X - control.Width, control.Location.Y);
        }

        /// <summary>
        /// Deletes one downloaded file on a thread-pool thread. Null or empty paths, such as slots
        /// Setup left empty, are skipped, and errors are logged instead of thrown.
        /// </summary>
        private static async Task DeleteDLFile(string? dlSavePath)
        {
            await Task.Run(() =>
            {
                try
                {
                    if (dlSavePath != null && dlSavePath != "")
                    {
                        if (File.Exists(dlSavePath))
                        {
                            File.Delete(dlSavePath);
                        }
                    }

                }
                catch (Exception exp)
                {
                    Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                    Program.WriteErrorLog($"Message : {exp.Message}");
                    Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                    Program.WriteErrorLog($"HResult : {exp.HResult}");
                }
            });
        }

        /// <summary>
        /// Removes the folder that sits beside the file and is named after it without the
        /// extension; for example, dl\pkg.zip gives dl\pkg. With self-extraction,
        /// ExtractModule.SaveExtractFolder is removed as well.
        /// </summary>
        private static async Task DeleteExtractFile(string? dlSavePath)
        {
            await Task.Run(() =>
            {
                try { if (dlSavePath != null && dlSavePath != "")
                    {
                        if (ExtractModule.ISSelfExtractExe)
                        {
                            string selfExtractFolder = Path.GetDirectoryName(dlSavePath) + "\\" + Path.GetFileNameWithoutExtension(dlSavePath);

                            if (Directory.Exists(selfExtractFolder))
                            {
                                ExtractModule.CleanUp(selfExtractFolder);
                            }

                            if (Directory.Exists(ExtractModule.SaveExtractFolder))
                            {
                                ExtractModule.CleanUp(ExtractModule.SaveExtractFolder);
                            }
                        }
                        else
                        {
                            string noSelfExtractFolder = Path.GetDirectoryName(dlSavePath) + "\\" + Path.GetFileNameWithoutExtension(dlSavePath);

                            if (Directory.Exists(noSelfExtractFolder))
                            {
                                ExtractModule.CleanUp(noSelfExtractFolder);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    Program.WriteErrorLog($"Type : {exp.GetType().Name}");
                    Program.WriteErrorLog($"Message : {exp.Message}");
                    Program.WriteErrorLog($"StackTrace : {exp.StackTrace}");
                    Program.WriteErrorLog($"HResult : {exp.HResult}");
                }
            });
        }
    }
}
