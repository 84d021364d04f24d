/*
 * Shows a localized ready-to-scan page with a single Exit button and repeatedly plays a short
 * video clip in pictureBox2. Here the one-second timer is started in Load, and SetFocus only moves
 * focus. Ticks count through a 23-tick cycle and start playback on the second tick of each cycle.
 * Playback runs on the UI thread and pumps messages with Application.DoEvents between frames. Exit
 * may open Json.UserRegisterURL, then stops playback and the timer and raises finishEventHandler
 * to the owner.
 */
using TORVIDEX.Common.CLog;
using TORVIDEX.Common.CModal;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TORVIDEX.AllInstaller
{
    /// <summary>
    /// スキャン開始案内 (1回目)
    /// </summary>
    public partial class StartScanForm : Form
    {
        /// <summary>
        /// 1秒ごとにInvokeを走らせTimer1_Tickの回数をカウント
        /// </summary>
        int timer1Counter = 0;
        /// <summary>
        /// Stop signal for StartMovieMethod, checked once per frame. Exit sets it.
        /// </summary>
        bool _isStoppedMovie = false;

        /// <summary>メインフォーム</summary>
        public StartScanForm()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// ボタンを押下したときに発生するイベント
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.Description("ボタンを押下したときに発生するイベント")]
        public event System.EventHandler finishEventHandler;

        #endregion

        #region 動画関連　timer

        /// <summary>
        /// 1秒ごとに実行する関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Trace: the tick that finds 1 advances to 2 and starts playback, the tick that finds
            // 22 resets to 0, and every other value just increments. One cycle covers the values 0
            // through 22, which is 23 ticks.
            switch (timer1Counter)
            {
                case 1:
                    timer1Counter++;
                    // This call blocks the tick until the clip ends or Exit sets the stop flag;
                    // ticks handled inside DoEvents meanwhile keep counting.
                    StartMovieMethod();
                    break;
                case 22:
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
        /// [完了]ボタン を押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            try
            {
                try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }

                // Only an en-US thread culture opens Json.UserRegisterURL; other cultures go
                // straight to stopping playback.
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
                {
                    URL.Open(Json.UserRegisterURL);
                }

                // The flag ends a playback already running at its next frame, since this click can
                // arrive through DoEvents inside the loop. Disposing the timer stops further cycles.
                _isStoppedMovie = true;
                // The counter is left as it is here; with the timer disposed, no tick reads it
                // again.
                timer1.Dispose();

                // finishEventHandler needs a subscriber; with none, the call throws and the catch
                // below logs and shows the error.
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

        #endregion

        #region OpenCvSharp関連　

        /// <summary>
        /// 動画再生
        /// </summary>
        private void StartMovieMethod()
        {
            try { Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name); } catch { }
            // Plays the clip once from the executable folder. The loop ends at end of file, on a
            // non-continuous frame or on Exit; it never runs if the file cannot be opened.
            using (var cap = new VideoCapture(Application.StartupPath + @"\Bin\movie\canon4.mp4"))

                while (cap.IsOpened())
                {
                    // Returning leaves the using block, which disposes the capture.
                    if (_isStoppedMovie)
                    {
                        return;
                    }
                    using (var frame = new Mat())
                    {
                        if (!cap.Read(frame))
                        {
                            break;
                        }

                        // The old bitmap is disposed before the next is assigned, so only one
                        // frame bitmap is held at a time.
                        pictureBox2.Image?.Dispose();

                        // A non-continuous Mat ends playback; only continuous frames reach
                        // ToBitmap.
                        if (!frame.IsContinuous())
                        {
                            break;
                        }
                        else
                        {
                            pictureBox2.Image = frame.ToBitmap();

                            // DoEvents lets clicks and repaints run between frames. This is how
                            // Exit reaches the stop flag while the loop holds the UI thread.
                            Application.DoEvents();
                            // The delay per frame is 1000 / Fps: 24 fps gives 41.66, truncated to
                            // 41 ms.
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
        private void StartScanForm_Load(object sender, EventArgs e)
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

                // The title uses size key index 2 with Bold forced on; body text and the button
                // use index 0 through the message label's font.
                TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
                TytleLabel.Text = TorvidexLocalize.Instance.Loc("Ready to scan");

                MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
                StringBuilder messageSb = new StringBuilder();
                messageSb.Append(TorvidexLocalize.Instance.Loc("The scanner is ready to be used.") + "\n");
                messageSb.Append(TorvidexLocalize.Instance.Loc("You can start scanning now."));
                MessageLabel.Text = messageSb.ToString();

                FinishButton.Font = MessageLabel.Font;
                FinishButton.Text = TorvidexLocalize.Instance.Loc("Exit");

                #endregion
                // Playback scheduling starts at Load, so with the 1000 ms interval the first clip
                // begins on the second tick, about two seconds after load.
                timer1.Start();
                #region アラビア語翻訳対応
                // Arabic mirrors both text direction and control layout.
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
            // Only focus is set here; the timer was already started in Load.
            ActiveControl = FinishButton;
        }
    }
}
