namespace TORVIDEX.AllInstaller
{
    partial class COTExistWarningForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FinishButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.TytleLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UnificationInstaller_NET.Properties.Resources.img_common_leftbg;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(236, 570);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // FinishButton
            // 
            this.FinishButton.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.FinishButton.ForeColor = System.Drawing.Color.Black;
            this.FinishButton.Location = new System.Drawing.Point(257, 515);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(178, 43);
            this.FinishButton.TabIndex = 39;
            this.FinishButton.Text = "終了";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.NextButton.ForeColor = System.Drawing.Color.Black;
            this.NextButton.Location = new System.Drawing.Point(599, 515);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(178, 43);
            this.NextButton.TabIndex = 38;
            this.NextButton.Text = "次へ";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // MessageLabel
            // 
            this.MessageLabel.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MessageLabel.ForeColor = System.Drawing.Color.Black;
            this.MessageLabel.Location = new System.Drawing.Point(254, 48);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(523, 120);
            this.MessageLabel.TabIndex = 37;
            this.MessageLabel.Text = "当社の製品をお選びいただき、有難うございます。";
            // 
            // TytleLabel
            // 
            this.TytleLabel.AutoSize = true;
            this.TytleLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.TytleLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TytleLabel.Location = new System.Drawing.Point(254, 18);
            this.TytleLabel.Name = "TytleLabel";
            this.TytleLabel.Size = new System.Drawing.Size(63, 16);
            this.TytleLabel.TabIndex = 36;
            this.TytleLabel.Text = "はじめに";
            // 
            // COTExistWarningForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.TytleLabel);
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "COTExistWarningForm";
            this.Text = "FinishForm";
            this.Load += new System.EventHandler(this.COTExistWarningForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button FinishButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label TytleLabel;
    }
}
