/*
 * Shows a localized connection-error page with Reconnect and Exit buttons and repeatedly plays a
 * short video clip in pictureBox2 while the page is up. Load sets text and fonts. SetFocus clears
 * the stop flag and starts a one-second timer whose ticks count up and start playback once per
 * 16-tick cycle. Playback runs on the UI thread and pumps messages with Application.DoEvents
 * between frames, so button clicks still arrive. Either button sets the stop flag, disposes the
 * timer and resets the counter before raising retryEventHandler or finishEventHandler to the
 * owner.
 */
using TORVIDEX.Common.CLog;
using TORVIDEX.Common.CModal;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    /// <summary>
    /// 接続エラー画面
    /// </summary>
    public partial class ConnectionErrorForm : Form
    {
        /// <summary>
        /// 1秒ごとにInvokeを走らせTimer1_Tickの回数をカウント
        /// </summary>
        int timer1Counter = 0;
        /// <summary>
        /// Shared between the click handlers, StartMovieMethod and SetFocus: a click sets it, the
        /// playback loop checks it before each frame and returns, and SetFocus clears it.
        /// </summary>
        bool _isStoppedMovie = false;

        /// <summary>メインフォーム</summary>
        public ConnectionErrorForm()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// ボタンを押下したときに発生するイベント
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.Description("ボタンを押下したときに発生するイベント")]
        public event System.EventHandler retryEventHandler;

        /// <summary>
        /// ボタンを押下したときに発生するイベント
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.Description("ボタンを押下したときに発生するイベント")]
        public event System.EventHandler finishEventHandler;

        #endregion

        #region 動画

        /// <summary>
        /// 1秒ごとに実行する関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Trace with the designer's 1000 ms interval: the tick that finds 1 moves to 2 and
            // starts playback, the tick that finds 15 resets to 0, and every other value just
            // increments. A cycle is therefore 16 ticks, and playback starts on the second tick of
            // each cycle.
            switch (timer1Counter)
            {
                case 1:
                    timer1Counter++;
                    // Playback blocks this tick until the clip ends or is stopped; because the
                    // loop calls DoEvents, later ticks are still handled meanwhile and keep
                    // advancing the counter.
                    StartMovieMethod();
                    break;
                case 15:
                    timer1Counter = 0;
                    break;
                default:
                    timer1Counter++;
                    break;
            }
        }

        #endregion

        #region ボタンクリック

        /// <summary>
        /// [終了]ボタン を押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            try
            {
                try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }

                // Json.UserRegisterURL opens only when the thread culture name is exactly en-US;
                // any other culture skips straight to stopping playback.
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
                {
                    URL.Open(Json.UserRegisterURL);
                }

                // The flag is set before the event is raised, so a playback loop further down the
                // call stack returns at its next frame instead of continuing after the owner has
                // handled the click.
                _isStoppedMovie = true;
                // Disposing the timer stops further ticks, so no new playback cycle starts after
                // the click.
                timer1.Dispose();
                timer1Counter = 0;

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
        /// [再試行]ボタン を押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RetryButton_Click(object sender, EventArgs e)
        {
            try
            {
                try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }

                _isStoppedMovie = true;
                timer1.Dispose();
                timer1Counter = 0;

                // retryEventHandler must have a subscriber; without one the call throws and the
                // catch below logs and reports it.
                retryEventHandler(this, new EventArgs());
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

        #region OpenCvSharp関連　

        /// <summary>
        /// 動画再生
        /// </summary>
        private void StartMovieMethod()
        {
            try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }
            // The clip path is built from the executable folder. If the file cannot be opened,
            // IsOpened is false and the loop body never runs.
            using (var cap = new VideoCapture(Application.StartupPath + @"\Bin\movie\canon3.mp4"))

                while (cap.IsOpened())
                {
                    // This check lets a button click, delivered through DoEvents below, end
                    // playback. Return leaves the using block, which disposes the capture.
                    if (_isStoppedMovie)
                    {
                        return;
                    }
                    using (var frame = new Mat())
                    {
                        // Read returns false once the clip has no more frames, which ends this
                        // playback.
                        if (!cap.Read(frame))
                        {
                            break;
                        }

                        // The previous frame's bitmap is disposed before a new one is assigned, so
                        // each pass replaces bitmaps rather than accumulating them.
                        pictureBox2.Image?.Dispose();

                        if (!frame.IsContinuous())
                        {
                            break;
                        }
                        else
                        {
                            pictureBox2.Image = frame.ToBitmap();

                            Application.DoEvents();
                            // The frame delay comes from the clip's frame rate: at 25 fps, 1000 /
                            // 25 = 40 ms; at 30 fps, 1000 / 30 = 33.3, truncated to 33 ms.
                            System.Threading.Thread.Sleep((int)(1000 / cap.Fps));
                            frame.Release();
                        }
                    }
                }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// フォームが表示される直前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionErrorForm_Load(object sender, EventArgs e)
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

                TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
                TytleLabel.Text = TorvidexLocalize.Instance.Loc("Connection error");

                MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
                StringBuilder messageSb = new StringBuilder();
                messageSb.Append(TorvidexLocalize.Instance.Loc("Could not detect the scanner.") + "\n");
                messageSb.Append(TorvidexLocalize.Instance.Loc("Make sure the scanner and computer are connected properly."));
                MessageLabel.Text = messageSb.ToString();

                FinishButton.Font = MessageLabel.Font;
                FinishButton.Text = TorvidexLocalize.Instance.Loc("Exit");
                RetryButton.Font = MessageLabel.Font;
                RetryButton.Text = TorvidexLocalize.Instance.Loc("Reconnect");

                #endregion
                #region アラビア語翻訳対応
                // Arabic mirrors both text direction and control positions, as on the other pages.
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
            ActiveControl = RetryButton;
            // The flag is cleared before the timer starts, so a stop from an earlier click does
            // not cancel the first playback of this showing.
            _isStoppedMovie = false;
            timer1.Start();
        }
    }
}
