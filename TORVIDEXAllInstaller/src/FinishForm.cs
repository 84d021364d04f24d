/*
 * Shows the installer's closing screen: a localized title, a thank-you message and an Exit button
 * on a fixed 800x570 borderless layout. Load replaces the designer's Japanese default texts and
 * fonts with values from TorvidexLocalize and LocalFont, and mirrors the layout for Arabic. Exit
 * may open the registration page first, then hands control back to the owner through
 * finishEventHandler. SetFocus puts keyboard focus on Exit. Both event handlers log their entry
 * and send any exception to the error log and MB.ShowExpMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;

namespace TORVIDEX.AllInstaller {
	/// <summary>
	/// Last wizard screen. Exit raises finishEventHandler, which needs a subscriber.
	/// </summary>
	public class FinishForm : Form {
		private IContainer components;
		private PictureBox pictureBox1;
		private Button FinishButton;
		private Label MessageLabel;
		private Label TytleLabel;
		#region イベントハンドラー
		[Category("動作"), Description("ボタンを押下したときに発生するイベント")]
		public event EventHandler finishEventHandler;
		#endregion
		public FinishForm() {
			InitializeComponent();
		}
		private void FinishButton_Click(object sender, EventArgs e) {
			try {
				try {
					// The inner catch swallows logging failures, so the button's work still runs.
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// The registration page opens only when the thread culture is exactly en-US, so
				// en-GB and other cultures skip it. If opening throws, finishEventHandler is not
				// raised and the error is shown.
				if (Thread.CurrentThread.CurrentCulture.Name == "en-US") {
					URL.Open(Json.UserRegisterURL);
				}
				finishEventHandler(this, new EventArgs());
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}

		private void FinishForm_Load(object sender, EventArgs e) {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// Size key 2 sets the bold title and key 0 the body. The button reuses the body
				// font.
				TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
				TytleLabel.Text = TorvidexLocalize.Instance.Loc("Installation complete");
				MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
				string message = TorvidexLocalize.Instance.Loc("Thank you for choosing our product.");
				MessageLabel.Text = message;
				//終了ボタンのフォント
				FinishButton.Font = MessageLabel.Font;
				FinishButton.Text = TorvidexLocalize.Instance.Loc("Exit");
				// Arabic mirrors the form and its control placement, as on the other screens.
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

		public void SetFocus() {
			// Makes Exit the active control, so pressing Enter or Space activates it as soon as
			// the screen is shown.
			this.ActiveControl = FinishButton;
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds a fixed layout: a 236 px left image, the title at (254,18), the message at
		/// (254,48) and Exit at (599,515). AutoScaleMode.None keeps these pixel positions
		/// regardless of DPI.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBox1 = new PictureBox();
			this.FinishButton = new Button();
			this.MessageLabel = new Label();
			this.TytleLabel = new Label();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// pictureBox1
			this.pictureBox1.Image = UnificationInstaller_NET.Properties.Resources.img_common_leftbg;
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Margin = new Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(236, 570);
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			// FinishButton
			this.FinishButton.Font = new Font("MS UI Gothic", 11F);
			this.FinishButton.ForeColor = Color.Black;
			this.FinishButton.Location = new Point(599, 515);
			this.FinishButton.Name = "FinishButton";
			this.FinishButton.Size = new Size(178, 43);
			this.FinishButton.TabIndex = 38;
			this.FinishButton.Text = "終了";
			this.FinishButton.UseVisualStyleBackColor = true;
			this.FinishButton.Click += new EventHandler(this.FinishButton_Click);
			// MessageLabel
			this.MessageLabel.Font = new Font("MS UI Gothic", 11F);
			this.MessageLabel.ForeColor = Color.Black;
			this.MessageLabel.Location = new Point(254, 48);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Size = new Size(523, 45);
			this.MessageLabel.TabIndex = 37;
			this.MessageLabel.Text = "当社の製品をお選びいただき、有難うございます。";
			// TytleLabel
			this.TytleLabel.AutoSize = true;
			this.TytleLabel.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.TytleLabel.ForeColor = SystemColors.HotTrack;
			this.TytleLabel.Location = new Point(254, 18);
			this.TytleLabel.Name = "TytleLabel";
			this.TytleLabel.Size = new Size(120, 16);
			this.TytleLabel.TabIndex = 36;
			this.TytleLabel.Text = "インストール完了";
			// FinishForm
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.ClientSize = new Size(800, 570);
			this.Controls.Add(this.FinishButton);
			this.Controls.Add(this.MessageLabel);
			this.Controls.Add(this.TytleLabel);
			this.Controls.Add(this.pictureBox1);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FinishForm";
			this.Text = "FinishForm";
			this.Load += new EventHandler(this.FinishForm_Load);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
