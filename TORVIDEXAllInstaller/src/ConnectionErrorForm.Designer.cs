namespace TORVIDEX.AllInstaller
{
    partial class ConnectionErrorForm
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
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.RetryButton = new System.Windows.Forms.Button();
            this.FinishButton = new System.Windows.Forms.Button();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.TytleLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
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
            // RetryButton
            // 
            this.RetryButton.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.RetryButton.ForeColor = System.Drawing.Color.Black;
            this.RetryButton.Location = new System.Drawing.Point(257, 515);
            this.RetryButton.Name = "RetryButton";
            this.RetryButton.Size = new System.Drawing.Size(178, 43);
            this.RetryButton.TabIndex = 39;
            this.RetryButton.Text = "再接続";
            this.RetryButton.UseVisualStyleBackColor = true;
            this.RetryButton.Click += new System.EventHandler(this.RetryButton_Click);
            // 
            // FinishButton
            // 
            this.FinishButton.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.FinishButton.ForeColor = System.Drawing.Color.Black;
            this.FinishButton.Location = new System.Drawing.Point(599, 515);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(178, 43);
            this.FinishButton.TabIndex = 38;
            this.FinishButton.Text = "終了";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // MessageLabel
            // 
            this.MessageLabel.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.MessageLabel.ForeColor = System.Drawing.Color.Black;
            this.MessageLabel.Location = new System.Drawing.Point(254, 48);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(523, 80);
            this.MessageLabel.TabIndex = 37;
            this.MessageLabel.Text = "スキャナーを検出できませんでした。";
            // 
            // TytleLabel
            // 
            this.TytleLabel.AutoSize = true;
            this.TytleLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.TytleLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TytleLabel.Location = new System.Drawing.Point(254, 18);
            this.TytleLabel.Name = "TytleLabel";
            this.TytleLabel.Size = new System.Drawing.Size(80, 16);
            this.TytleLabel.TabIndex = 36;
            this.TytleLabel.Text = "接続エラー";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(257, 250);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(520, 230);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 40;
            this.pictureBox2.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // ConnectionErrorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.RetryButton);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.TytleLabel);
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConnectionErrorForm";
            this.Text = "FinishForm";
            this.Load += new System.EventHandler(this.ConnectionErrorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button RetryButton;
        private System.Windows.Forms.Button FinishButton;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label TytleLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Timer timer1;
    }
}
