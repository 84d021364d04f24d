/*
 * Shows the screen used when an installed companion application is too old. It has a localized
 * three-line explanation, an Exit button and a download button. Load swaps the designer's Japanese
 * defaults for localized text and fonts and mirrors the layout for Arabic. Exit raises
 * finishEventHandler. The download button first opens the support page through the shell, then
 * raises downloadEventHandler, so the owner decides what follows in each case. Each click and load
 * handler logs its entry and sends exceptions to the error log and MB.ShowExpMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

namespace TORVIDEX.AllInstaller {
	/// <summary>
	/// Screen for an outdated companion application. It offers the download page or exit and raises
	/// the matching event.
	/// </summary>
	public class ModulesErrorForm : Form {
		private IContainer components;
		private PictureBox pictureBox1;
		private Button FinishButton;
		private Label MessageLabel;
		private Label TytleLabel;
		/// <summary>
		/// Sits at the left of the button row at (257,515), opposite Exit at (599,515), and has a
		/// LightCyan background so it stands out.
		/// </summary>
		private Button DownloadButton;
		#region イベントハンドラー
		[Category("動作"), Description("ボタンを押下したときに発生するイベント")]
		public event EventHandler finishEventHandler;
		[Category("動作"), Description("ボタンを押下したときに発生するイベント")]
		public event EventHandler downloadEventHandler;
		#endregion
		public ModulesErrorForm() {
			InitializeComponent();
		}
		private void FinishButton_Click(object sender, EventArgs e) {
			try {
				try {
					// A failing operation log is ignored, so it cannot block the exit.
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// Exceptions from subscribers are caught below, logged and shown, and the form
				// stays open.
				finishEventHandler(this, new EventArgs());
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				// Writes the exception's type, message, stack trace and HResult as separate log
				// lines before showing it to the user.
				MB.ShowExpMessage(ex);
			}
		}
		private void DownloadButton_Click(object sender, EventArgs e) {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// Opens the page through the shell in the default browser. If this throws,
				// downloadEventHandler is not raised and the error is shown instead.
				Process.Start(@"https://support.scanner-vendor.example/support/scanners");
				downloadEventHandler(this, new EventArgs());
			} catch (Exception ex) {
				Program.WriteErrorLog("Type : " + ex.GetType().Name);
				Program.WriteErrorLog("Message : " + ex.Message);
				Program.WriteErrorLog("StackTrace : " + ex.StackTrace);
				Program.WriteErrorLog("HResult : " + ex.HResult);
				MB.ShowExpMessage(ex);
			}
		}

		private void ModulesErrorForm_Load(object sender, EventArgs e) {
			try {
				try {
					Program.WriteOperationLog(this.Name + ": " + MethodBase.GetCurrentMethod().Name);
				} catch {
				}
				// Size key 2 sets the bold title and key 0 the body. Both buttons reuse the body
				// font.
				TytleLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[2]), TytleLabel.Font.Style | FontStyle.Bold);
				TytleLabel.Text = TorvidexLocalize.Instance.Loc("Introduction");
				MessageLabel.Font = LocalFont.Set(TorvidexLocalize.Instance.Loc(Json.FontStyleSizeKeys[0]), MessageLabel.Font.Style);
				// The three localized lines are joined with newlines. MessageLabel is 120 px high
				// to fit them.
				string message = TorvidexLocalize.Instance.Loc("Thank you for choosing our product.") + "\n";
				message = message + TorvidexLocalize.Instance.Loc("This product cannot be used on \"CaptureOnTouch Pro\" currently used.") + "\n";
				message += TorvidexLocalize.Instance.Loc("Please go to our Website by pressing the button, and update \"CaptureOnTouch Pro\" to the latest version.");
				MessageLabel.Text = message;
				//終了ボタンのフォント
				FinishButton.Font = MessageLabel.Font;
				FinishButton.Text = TorvidexLocalize.Instance.Loc("Exit");
				DownloadButton.Font = MessageLabel.Font;
				DownloadButton.Text = TorvidexLocalize.Instance.Loc("To the download site");
				// With RightToLeftLayout the control positions mirror too, so Exit moves to the
				// left of the button row and the download button to the right.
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
			// Exit takes focus, so Enter or Space activates Exit rather than the download button.
			this.ActiveControl = FinishButton;
		}
		protected override void Dispose(bool disposing) {
			// InitializeComponent does not assign components, so here this check passes straight
			// on to the base dispose.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the same 800x570 frame as the finish screen, with a taller 120 px message label
		/// and the added download button. AutoScaleMode.None keeps the pixel positions fixed.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBox1 = new PictureBox();
			this.FinishButton = new Button();
			this.MessageLabel = new Label();
			this.TytleLabel = new Label();
			this.DownloadButton = new Button();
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
			this.MessageLabel.Size = new Size(523, 120);
			this.MessageLabel.TabIndex = 37;
			this.MessageLabel.Text = "古いバージョンのCOT Proが検出されました。";
			// TytleLabel
			this.TytleLabel.AutoSize = true;
			this.TytleLabel.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.TytleLabel.ForeColor = SystemColors.HotTrack;
			this.TytleLabel.Location = new Point(254, 18);
			this.TytleLabel.Name = "TytleLabel";
			this.TytleLabel.Size = new Size(63, 16);
			this.TytleLabel.TabIndex = 36;
			this.TytleLabel.Text = "はじめに";
			// DownloadButton
			this.DownloadButton.BackColor = Color.LightCyan;
			this.DownloadButton.Font = new Font("MS UI Gothic", 11F);
			this.DownloadButton.ForeColor = Color.Black;
			this.DownloadButton.Location = new Point(257, 515);
			this.DownloadButton.Name = "DownloadButton";
			this.DownloadButton.Size = new Size(178, 43);
			this.DownloadButton.TabIndex = 39;
			this.DownloadButton.Text = "ダウンロードサイトへ";
			this.DownloadButton.UseVisualStyleBackColor = false;
			this.DownloadButton.Click += new EventHandler(this.DownloadButton_Click);
			// ModulesErrorForm
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.ClientSize = new Size(800, 570);
			this.Controls.Add(this.DownloadButton);
			this.Controls.Add(this.FinishButton);
			this.Controls.Add(this.MessageLabel);
			this.Controls.Add(this.TytleLabel);
			this.Controls.Add(this.pictureBox1);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "ModulesErrorForm";
			this.Text = "FinishForm";
			this.Load += new EventHandler(this.ModulesErrorForm_Load);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
