/*
 * Shows a scanner setup screen that plays a looping instruction video and polls a native helper
 * until a scanner is found or two minutes pass. SetFocus starts two one-second timers: timer1
 * restarts playback on a 22-second cycle, and timer2 waits five ticks and then calls find_scanner
 * on each tick. On detection, SetFinishEventHandler restarts the StiSvc service and raises
 * finishEventHandler. At tick 120, SetTimeoutEventHandler raises timeoutEventHandler instead. Both
 * paths set _isStoppedMovie, which the playback loop checks between frames, and then dispose the
 * timers and reset both counters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Diagnostics;
using System.Reflection;

namespace TORVIDEX.AllInstaller {
	public class SetupScannerForm : Form {
		/// <summary>
		/// Seconds into the video cycle; playback begins when this reaches 1 and the count wraps to
		/// 0 at 22.
		/// </summary>
		private int timer1Counter = 0;
		/// <summary>
		/// Read by StartMovieMethod before every frame, so setting it ends playback within one
		/// frame delay.
		/// </summary>
		private bool _isStoppedMovie = false;
		/// <summary>
		/// Seconds since SetFocus started timer2; it drives both the five-second grace period and
		/// the timeout.
		/// </summary>
		private int timer2Counter = 0;
		private IContainer components;
		private PictureBox pictureBox1;
		private Button NextButton;
		private Label MessageLabel1;
		private Label TytleLabel;
		private Label MessageLabel2;
		private PictureBox pictureBox2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private Label MessageLabel3;
		#region イベントハンドラー
		[Category("動作"), Description("スキャナーを検知した時に発生するイベント")]
		public event EventHandler finishEventHandler;
		[Category("動作"), Description("タイムアウトした場合に発生するイベント")]
		public event EventHandler timeoutEventHandler;
		#endregion イベントハンドラー
		public SetupScannerForm() {
			InitializeComponent();
		}
		#region スキャナの検知
		/// <summary>
		/// Native check for a connected scanner, loaded from the Bin folder; a true result ends the
		/// wait.
		/// </summary>
		[DllImport("Bin\\STIUtil.dll")]
		static extern bool find_scanner(
		);
		#endregion スキャナの検知
		#region タイマーイベント
		// タイマク処理(ムービー表示）
		private void Timer1_Tick(object sender, EventArgs e) {
			// Counter 0 moves to 1, and the next tick starts the video, so each cycle begins on
			// the second tick.
			switch (timer1Counter) {
				case 1:
					// The count is raised before the blocking playback call, so ticks pumped by
					// DoEvents during playback see 2 or more, not 1.
					timer1Counter = timer1Counter + 1;
					StartMovieMethod();
					break;
				case 22:
					timer1Counter = 0;
					break;
				default:
					timer1Counter = timer1Counter + 1;
					break;
			}
		}
		// タイマク処理（スキャナー状態チェック)
		private void Timer2_Tick(object sender, EventArgs e) {
			// The default label is tested after every case, wherever it is written. Counts 0 to 4
			// are skipped, 5 to 119 poll the scanner, and 120 times out.
			switch (timer2Counter) {
				// 5秒スルー
				case int n when (n >= 0 && n <= 4):
					timer2Counter = timer2Counter + 1;
					break;
				// 検索開始
				default:
					timer2Counter = timer2Counter + 1;
					CheckScannerConnection();
					break;
				// 2分でタイムアウト
				case 120:
					// The count is not raised here; SetTimeoutEventHandler resets it to 0 and
					// disposes timer2.
					SetTimeoutEventHandler();
					break;
			}
		}
		// 検知した時に画面遷移させる
		private void SetFinishEventHandler() {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// The service restart runs before the event is raised; its errors are only logged,
				// so the finish event still fires.
				RestartWIAService();
				this._isStoppedMovie = true;
				timer1.Dispose();
				timer2.Dispose();
				timer1Counter = 0;
				timer2Counter = 0;
				// If no handler is attached, this call throws and the error is reported by the
				// catch below.
				finishEventHandler(this, new EventArgs());
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}
		// タイムアウトした時に画面遷移させる
		private void SetTimeoutEventHandler() {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				this._isStoppedMovie = true;
				timer1.Dispose();
				timer2.Dispose();
				timer1Counter = 0;
				timer2Counter = 0;
				// Raised after the timers are disposed, so no further scanner checks follow the
				// timeout.
				timeoutEventHandler(this, new EventArgs());
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}
		// WIAサービスの再起動
		private void RestartWIAService() {
			try {
				// StiSvc is the Windows Image Acquisition service. It is stopped only if it is
				// running, then started in every case.
				using (ServiceController service = new ServiceController("StiSvc")) {
					if (service.Status == ServiceControllerStatus.Running) {
						Program.WriteOperationLog("Before service.Stop()");
						service.Stop();
						Program.WriteOperationLog("After service.Stop()");
						// Each wait allows up to 20 seconds; a timeout throws and falls into the
						// logging-only catch.
						service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(20));
						Program.WriteOperationLog("End service.Stop()");
					}
					Program.WriteOperationLog("Before service.Start()");
					service.Start();
					Program.WriteOperationLog("After service.Start()");
					service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
					Program.WriteOperationLog("End service.Start()");
				}
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
			}
		}
		private void FinishButton_Click(object sender, EventArgs e) {
		}
		#endregion タイマーイベント
		private void StartMovieMethod() {
			try {
				Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
			} catch {
			}
			// Playback runs on the UI thread inside the timer tick, so this method blocks until
			// the file ends or a stop is requested.
			using (var vfr = new VideoCapture(Application.StartupPath + @"\Bin\movie\canon2.mp4")) {
				while (vfr.IsOpened()) {
					// 他の画面に表示されたら動画は終了する
					if (this._isStoppedMovie == true) {
						return;
					}
					var mat = new Mat();
					// A failed read marks the end of the file. The frame buffer is released, the loop
					// exits and timer1 starts playback again later.
					if (!vfr.Read(mat)) {
						mat.Dispose();
						break;
					}
					// The previous frame's bitmap is disposed before it is replaced, so one bitmap
					// is held at a time.
					if (pictureBox2.Image != null) {
						pictureBox2.Image.Dispose();
					}
					if (!mat.IsContinuous()) {
						mat.Dispose();
						break;
					}
					pictureBox2.Image = BitmapConverter.ToBitmap(mat);
					// Pumps messages so the form repaints and timer2 keeps ticking while this loop
					// blocks.
					Application.DoEvents();
					// Paces frames to the file's rate; for example, 30 fps gives (int)(1000 / 30)
					// = 33 ms per frame.
					Thread.Sleep((int)(1000 / vfr.Fps));
					mat.Release();
					mat.Dispose();
				}
			}
		}
		private void CheckScannerConnection() {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// Runs once per second from timer2 tick 5 through 119.
				if (find_scanner()) {
					SetFinishEventHandler();
				}
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}
		private void SetupScannerForm_Load(object sender, EventArgs e) {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// The title uses font key index 2, and the message labels use index 0.
				TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
				TytleLabel.Text = TorvidexLocalize.Instance.Loc("Start setup");
				MessageLabel1.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel1.Font.Style);
				string message = TorvidexLocalize.Instance.Loc("The standard application has been installed successfully.") + "\n";
				message += TorvidexLocalize.Instance.Loc("Next, set up the scanner.");
				MessageLabel1.Text = message;
				MessageLabel2.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel2.Font.Style);
				string message2 = TorvidexLocalize.Instance.Loc("1. Connect the scanner and computer with a USB cable.") + "\n";
				message2 += TorvidexLocalize.Instance.Loc("2. Then turn on the scanner.");
				MessageLabel2.Text = message2;
				MessageLabel3.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel3.Font.Style);
				MessageLabel3.Text = TorvidexLocalize.Instance.Loc("Once the computer and the scanner are properly connected, the next screen will automatically appear.");
				NextButton.Font = MessageLabel1.Font;
				NextButton.Text = TorvidexLocalize.Instance.Loc("Next");
				// Arabic mirrors the whole form, layout included, not just the text direction.
				if (TorvidexLocalize.Instance.searchKey == "Arabic") {
					this.RightToLeft = RightToLeft.Yes;
					this.RightToLeftLayout = true;
				}
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}
		/// <summary>
		/// Nothing plays or polls until this runs. The stop flag is cleared before the timers start
		/// so the first playback is not cut short.
		/// </summary>
		public void SetFocus() {
			this.ActiveControl = NextButton;
			this._isStoppedMovie = false;
			timer1.Start();
			timer2.Start();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Both timers run at 1000 ms and are created disabled. NextButton starts hidden and its
		/// click handler is empty.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.pictureBox1 = new PictureBox();
			this.NextButton = new Button();
			this.MessageLabel1 = new Label();
			this.TytleLabel = new Label();
			this.MessageLabel2 = new Label();
			this.pictureBox2 = new PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.MessageLabel3 = new Label();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			((ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// pictureBox1
			this.pictureBox1.Image = UnificationInstaller_NET.Properties.Resources.img_common_leftbg;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Margin = new Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(236, 570);
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			// NextButton
			this.NextButton.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.NextButton.ForeColor = Color.Black;
			this.NextButton.Location = new System.Drawing.Point(599, 515);
			this.NextButton.Name = "NextButton";
			this.NextButton.Size = new System.Drawing.Size(178, 43);
			this.NextButton.TabIndex = 38;
			this.NextButton.Text = "次へ";
			this.NextButton.UseVisualStyleBackColor = true;
			this.NextButton.Visible = false;
			this.NextButton.Click += new EventHandler(this.FinishButton_Click);
			// MessageLabel1
			this.MessageLabel1.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.MessageLabel1.ForeColor = Color.Black;
			this.MessageLabel1.Location = new System.Drawing.Point(254, 48);
			this.MessageLabel1.Name = "MessageLabel1";
			this.MessageLabel1.Size = new System.Drawing.Size(523, 50);
			this.MessageLabel1.TabIndex = 37;
			this.MessageLabel1.Text = "標準アプリケーションのインストールを完了しました。";
			// TytleLabel
			this.TytleLabel.AutoSize = true;
			this.TytleLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.TytleLabel.ForeColor = SystemColors.HotTrack;
			this.TytleLabel.Location = new System.Drawing.Point(254, 18);
			this.TytleLabel.Name = "TytleLabel";
			this.TytleLabel.Size = new System.Drawing.Size(127, 16);
			this.TytleLabel.TabIndex = 36;
			this.TytleLabel.Text = "セットアップの開始";
			// MessageLabel2
			this.MessageLabel2.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.MessageLabel2.ForeColor = Color.Black;
			this.MessageLabel2.Location = new System.Drawing.Point(254, 122);
			this.MessageLabel2.Name = "MessageLabel2";
			this.MessageLabel2.Size = new System.Drawing.Size(523, 60);
			this.MessageLabel2.TabIndex = 40;
			this.MessageLabel2.Text = "1. スキャナーとコンピューターをUSBケーブルで接続してください。";
			// pictureBox2
			this.pictureBox2.Location = new System.Drawing.Point(257, 250);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(520, 230);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 41;
			this.pictureBox2.TabStop = false;
			// timer1
			this.timer1.Interval = 1000;
			this.timer1.Tick += new EventHandler(this.Timer1_Tick);
			// timer2
			this.timer2.Interval = 1000;
			this.timer2.Tick += new EventHandler(this.Timer2_Tick);
			// MessageLabel3
			this.MessageLabel3.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.MessageLabel3.ForeColor = Color.Black;
			this.MessageLabel3.Location = new System.Drawing.Point(254, 186);
			this.MessageLabel3.Name = "MessageLabel3";
			this.MessageLabel3.Size = new System.Drawing.Size(523, 50);
			this.MessageLabel3.TabIndex = 42;
			this.MessageLabel3.Text = "画面は自動で遷移します。";
			// SetupScannerForm
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.ClientSize = new System.Drawing.Size(800, 570);
			this.Controls.Add(this.MessageLabel3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.MessageLabel2);
			this.Controls.Add(this.NextButton);
			this.Controls.Add(this.MessageLabel1);
			this.Controls.Add(this.TytleLabel);
			this.Controls.Add(this.pictureBox1);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SetupScannerForm";
			this.Text = "FinishForm";
			this.Load += new EventHandler(this.SetupScannerForm_Load);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			((ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
