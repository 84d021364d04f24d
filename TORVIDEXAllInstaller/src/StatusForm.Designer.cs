namespace TORVIDEX.AllInstaller
{
    partial class StatusForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AnimationGroupBox = new System.Windows.Forms.GroupBox();
            this.ModuleExplanationAnimeLabel = new System.Windows.Forms.Label();
            this.ModuleNameAnimeLabel = new System.Windows.Forms.Label();
            this.ModuleAnimePictureBox = new System.Windows.Forms.PictureBox();
            this.StopButton = new System.Windows.Forms.Button();
            this.TytleLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.AnimationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleAnimePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // AnimationGroupBox
            // 
            this.AnimationGroupBox.Controls.Add(this.ModuleExplanationAnimeLabel);
            this.AnimationGroupBox.Controls.Add(this.ModuleNameAnimeLabel);
            this.AnimationGroupBox.Controls.Add(this.ModuleAnimePictureBox);
            this.AnimationGroupBox.Location = new System.Drawing.Point(239, 150);
            this.AnimationGroupBox.Name = "AnimationGroupBox";
            this.AnimationGroupBox.Size = new System.Drawing.Size(556, 114);
            this.AnimationGroupBox.TabIndex = 32;
            this.AnimationGroupBox.TabStop = false;
            this.AnimationGroupBox.Visible = false;
            // 
            // ModuleExplanationAnimeLabel
            // 
            this.ModuleExplanationAnimeLabel.Location = new System.Drawing.Point(79, 37);
            this.ModuleExplanationAnimeLabel.Name = "ModuleExplanationAnimeLabel";
            this.ModuleExplanationAnimeLabel.Size = new System.Drawing.Size(467, 74);
            this.ModuleExplanationAnimeLabel.TabIndex = 38;
            this.ModuleExplanationAnimeLabel.Text = "label1";
            this.ModuleExplanationAnimeLabel.Visible = false;
            // 
            // ModuleNameAnimeLabel
            // 
            this.ModuleNameAnimeLabel.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.ModuleNameAnimeLabel.Location = new System.Drawing.Point(72, 13);
            this.ModuleNameAnimeLabel.Name = "ModuleNameAnimeLabel";
            this.ModuleNameAnimeLabel.Size = new System.Drawing.Size(467, 22);
            this.ModuleNameAnimeLabel.TabIndex = 1;
            this.ModuleNameAnimeLabel.Text = "label1";
            this.ModuleNameAnimeLabel.Visible = false;
            // 
            // ModuleAnimePictureBox
            // 
            this.ModuleAnimePictureBox.Location = new System.Drawing.Point(19, 29);
            this.ModuleAnimePictureBox.Name = "ModuleAnimePictureBox";
            this.ModuleAnimePictureBox.Size = new System.Drawing.Size(32, 32);
            this.ModuleAnimePictureBox.TabIndex = 0;
            this.ModuleAnimePictureBox.TabStop = false;
            this.ModuleAnimePictureBox.Visible = false;
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(469, 512);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(107, 30);
            this.StopButton.TabIndex = 31;
            this.StopButton.Text = "中断";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // TytleLabel
            // 
            this.TytleLabel.AutoSize = true;
            this.TytleLabel.BackColor = System.Drawing.Color.White;
            this.TytleLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TytleLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TytleLabel.Location = new System.Drawing.Point(254, 18);
            this.TytleLabel.Name = "TytleLabel";
            this.TytleLabel.Size = new System.Drawing.Size(103, 16);
            this.TytleLabel.TabIndex = 33;
            this.TytleLabel.Text = "インストール中";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UnificationInstaller_NET.Properties.Resources.img_common_leftbg;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(236, 570);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(254, 48);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(531, 45);
            this.MessageLabel.TabIndex = 37;
            this.MessageLabel.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(310, 95);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(419, 185);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 38;
            this.pictureBox2.TabStop = false;
            // 
            // StatusForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.TytleLabel);
            this.Controls.Add(this.AnimationGroupBox);
            this.Controls.Add(this.StopButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StatusForm";
            this.Text = "StatusForm";
            this.Load += new System.EventHandler(this.StatusForm_Load);
            this.AnimationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleAnimePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox AnimationGroupBox;
        private System.Windows.Forms.Label ModuleNameAnimeLabel;
        private System.Windows.Forms.PictureBox ModuleAnimePictureBox;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Label TytleLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label ModuleExplanationAnimeLabel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
