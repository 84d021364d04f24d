namespace TORVIDEX.AllInstaller
{
    partial class ContractForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AttentionMessageLabel = new System.Windows.Forms.Label();
            this.TytleLabel = new System.Windows.Forms.Label();
            this.StartButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.AgreeRadioButton = new System.Windows.Forms.RadioButton();
            this.DisagreeRadioButton = new System.Windows.Forms.RadioButton();
            this.ContractTextBox = new System.Windows.Forms.TextBox();
            this.ShowPDFButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = UnificationInstaller_NET.Properties.Resources.img_common_leftbg;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(236, 570);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // AttentionMessageLabel
            // 
            this.AttentionMessageLabel.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AttentionMessageLabel.Location = new System.Drawing.Point(255, 84);
            this.AttentionMessageLabel.Name = "AttentionMessageLabel";
            this.AttentionMessageLabel.Size = new System.Drawing.Size(495, 30);
            this.AttentionMessageLabel.TabIndex = 9;
            this.AttentionMessageLabel.Text = "次の使用許諾契約書を注意深くお読みください。";
            // 
            // TytleLabel
            // 
            this.TytleLabel.AutoSize = true;
            this.TytleLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TytleLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TytleLabel.Location = new System.Drawing.Point(255, 18);
            this.TytleLabel.Name = "TytleLabel";
            this.TytleLabel.Size = new System.Drawing.Size(126, 16);
            this.TytleLabel.TabIndex = 8;
            this.TytleLabel.Text = "使用許諾契約書";
            // 
            // StartButton
            // 
            this.StartButton.BackColor = System.Drawing.Color.PaleTurquoise;
            this.StartButton.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StartButton.Location = new System.Drawing.Point(617, 525);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(135, 29);
            this.StartButton.TabIndex = 16;
            this.StartButton.Text = "開始";
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BackButton.Location = new System.Drawing.Point(257, 525);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(135, 29);
            this.BackButton.TabIndex = 15;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PrintButton.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PrintButton.Location = new System.Drawing.Point(575, 400);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(180, 30);
            this.PrintButton.TabIndex = 17;
            this.PrintButton.Text = "ライセンスを保存";
            this.PrintButton.UseVisualStyleBackColor = false;
            this.PrintButton.Click += new System.EventHandler(this.SaveLicenseButton_Click);
            // 
            // AgreeRadioButton
            // 
            this.AgreeRadioButton.AutoSize = true;
            this.AgreeRadioButton.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.AgreeRadioButton.Location = new System.Drawing.Point(258, 447);
            this.AgreeRadioButton.Name = "AgreeRadioButton";
            this.AgreeRadioButton.Size = new System.Drawing.Size(210, 16);
            this.AgreeRadioButton.TabIndex = 0;
            this.AgreeRadioButton.TabStop = true;
            this.AgreeRadioButton.Text = "使用許諾契約書の条項に同意します。";
            this.AgreeRadioButton.UseVisualStyleBackColor = true;
            this.AgreeRadioButton.CheckedChanged += new System.EventHandler(this.AgreeRadioButton_CheckedChanged);
            // 
            // DisagreeRadioButton
            // 
            this.DisagreeRadioButton.AutoSize = true;
            this.DisagreeRadioButton.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.DisagreeRadioButton.Location = new System.Drawing.Point(258, 474);
            this.DisagreeRadioButton.Name = "DisagreeRadioButton";
            this.DisagreeRadioButton.Size = new System.Drawing.Size(220, 16);
            this.DisagreeRadioButton.TabIndex = 1;
            this.DisagreeRadioButton.TabStop = true;
            this.DisagreeRadioButton.Text = "使用許諾契約書の条項に同意しません。";
            this.DisagreeRadioButton.UseVisualStyleBackColor = true;
            // 
            // ContractTextBox
            // 
            this.ContractTextBox.BackColor = System.Drawing.Color.White;
            this.ContractTextBox.Location = new System.Drawing.Point(257, 124);
            this.ContractTextBox.Multiline = true;
            this.ContractTextBox.Name = "ContractTextBox";
            this.ContractTextBox.ReadOnly = true;
            this.ContractTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ContractTextBox.Size = new System.Drawing.Size(495, 268);
            this.ContractTextBox.TabIndex = 18;
            // 
            // ShowPDFButton
            // 
            this.ShowPDFButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ShowPDFButton.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ShowPDFButton.Location = new System.Drawing.Point(380, 400);
            this.ShowPDFButton.Name = "ShowPDFButton";
            this.ShowPDFButton.Size = new System.Drawing.Size(180, 30);
            this.ShowPDFButton.TabIndex = 19;
            this.ShowPDFButton.Text = "WEEEの表示";
            this.ShowPDFButton.UseVisualStyleBackColor = false;
            this.ShowPDFButton.Click += new System.EventHandler(this.ShowWeeeButton_Click);
            // 
            // ContractForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.ShowPDFButton);
            this.Controls.Add(this.ContractTextBox);
            this.Controls.Add(this.DisagreeRadioButton);
            this.Controls.Add(this.AgreeRadioButton);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.AttentionMessageLabel);
            this.Controls.Add(this.TytleLabel);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ContractForm";
            this.Text = "ContractForm";
            this.Load += new System.EventHandler(this.ContractForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownEvent);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label AttentionMessageLabel;
        private System.Windows.Forms.Label TytleLabel;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.RadioButton AgreeRadioButton;
        private System.Windows.Forms.RadioButton DisagreeRadioButton;
        private System.Windows.Forms.TextBox ContractTextBox;
        private System.Windows.Forms.Button ShowPDFButton;
    }
}
