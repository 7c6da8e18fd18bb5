namespace BRIRIVIO.Dialog
{
    partial class Pulse
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.mLblKino = new System.Windows.Forms.Label();
            this.mTbxKino = new System.Windows.Forms.TextBox();
            this.mGrbPulse = new System.Windows.Forms.GroupBox();
            this.mPbxPulse = new System.Windows.Forms.PictureBox();
            this.mRdoNotPulse = new System.Windows.Forms.RadioButton();
            this.mRdoOffPulse = new System.Windows.Forms.RadioButton();
            this.mRdoOnPulse = new System.Windows.Forms.RadioButton();
            this.mLblDelayType = new System.Windows.Forms.Label();
            this.mLblTimer = new System.Windows.Forms.Label();
            this.mLblDelay1 = new System.Windows.Forms.Label();
            this.mTbxDelay1 = new System.Windows.Forms.TextBox();
            this.mLblDelay2 = new System.Windows.Forms.Label();
            this.mTbxDelay2 = new System.Windows.Forms.TextBox();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mGrbPulse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPbxPulse)).BeginInit();
            this.SuspendLayout();
            // 
            // mLblKino
            // 
            this.mLblKino.AutoSize = true;
            this.mLblKino.Location = new System.Drawing.Point(12, 15);
            this.mLblKino.Name = "mLblKino";
            this.mLblKino.Size = new System.Drawing.Size(53, 12);
            this.mLblKino.TabIndex = 0;
            this.mLblKino.Text = "Output function";
            // 
            // mTbxKino
            // 
            this.mTbxKino.Location = new System.Drawing.Point(110, 12);
            this.mTbxKino.Name = "mTbxKino";
            this.mTbxKino.Size = new System.Drawing.Size(100, 19);
            this.mTbxKino.TabIndex = 1;
            // 
            // mGrbPulse
            // 
            this.mGrbPulse.Controls.Add(this.mPbxPulse);
            this.mGrbPulse.Controls.Add(this.mRdoNotPulse);
            this.mGrbPulse.Controls.Add(this.mRdoOffPulse);
            this.mGrbPulse.Controls.Add(this.mRdoOnPulse);
            this.mGrbPulse.Location = new System.Drawing.Point(12, 40);
            this.mGrbPulse.Name = "mGrbPulse";
            this.mGrbPulse.Size = new System.Drawing.Size(268, 86);
            this.mGrbPulse.TabIndex = 2;
            this.mGrbPulse.TabStop = false;
            this.mGrbPulse.Text = "Pulse";
            // 
            // mPbxPulse
            // 
            this.mPbxPulse.Location = new System.Drawing.Point(130, 16);
            this.mPbxPulse.Name = "mPbxPulse";
            this.mPbxPulse.Size = new System.Drawing.Size(128, 62);
            this.mPbxPulse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mPbxPulse.TabIndex = 3;
            this.mPbxPulse.TabStop = false;
            // 
            // mRdoNotPulse
            // 
            this.mRdoNotPulse.AutoSize = true;
            this.mRdoNotPulse.Location = new System.Drawing.Point(10, 62);
            this.mRdoNotPulse.Name = "mRdoNotPulse";
            this.mRdoNotPulse.Size = new System.Drawing.Size(77, 16);
            this.mRdoNotPulse.TabIndex = 2;
            this.mRdoNotPulse.Text = "NOT pulse";
            this.mRdoNotPulse.UseVisualStyleBackColor = true;
            // 
            // mRdoOffPulse
            // 
            this.mRdoOffPulse.AutoSize = true;
            this.mRdoOffPulse.Location = new System.Drawing.Point(10, 40);
            this.mRdoOffPulse.Name = "mRdoOffPulse";
            this.mRdoOffPulse.Size = new System.Drawing.Size(75, 16);
            this.mRdoOffPulse.TabIndex = 1;
            this.mRdoOffPulse.Text = "OFF pulse";
            this.mRdoOffPulse.UseVisualStyleBackColor = true;
            // 
            // mRdoOnPulse
            // 
            this.mRdoOnPulse.AutoSize = true;
            this.mRdoOnPulse.Location = new System.Drawing.Point(10, 18);
            this.mRdoOnPulse.Name = "mRdoOnPulse";
            this.mRdoOnPulse.Size = new System.Drawing.Size(70, 16);
            this.mRdoOnPulse.TabIndex = 0;
            this.mRdoOnPulse.Text = "ON pulse";
            this.mRdoOnPulse.UseVisualStyleBackColor = true;
            // 
            // mLblDelayType
            // 
            this.mLblDelayType.AutoSize = true;
            this.mLblDelayType.Location = new System.Drawing.Point(12, 137);
            this.mLblDelayType.Name = "mLblDelayType";
            this.mLblDelayType.Size = new System.Drawing.Size(65, 12);
            this.mLblDelayType.TabIndex = 3;
            this.mLblDelayType.Text = "Delay type";
            // 
            // mLblTimer
            // 
            this.mLblTimer.AutoSize = true;
            this.mLblTimer.Location = new System.Drawing.Point(110, 137);
            this.mLblTimer.Name = "mLblTimer";
            this.mLblTimer.Size = new System.Drawing.Size(39, 12);
            this.mLblTimer.TabIndex = 4;
            this.mLblTimer.Text = "TIMER";
            // 
            // mLblDelay1
            // 
            this.mLblDelay1.AutoSize = true;
            this.mLblDelay1.Location = new System.Drawing.Point(12, 162);
            this.mLblDelay1.Name = "mLblDelay1";
            this.mLblDelay1.Size = new System.Drawing.Size(47, 12);
            this.mLblDelay1.TabIndex = 5;
            this.mLblDelay1.Text = "Delay 1";
            // 
            // mTbxDelay1
            // 
            this.mTbxDelay1.Location = new System.Drawing.Point(110, 159);
            this.mTbxDelay1.MaxLength = 5;
            this.mTbxDelay1.Name = "mTbxDelay1";
            this.mTbxDelay1.Size = new System.Drawing.Size(60, 19);
            this.mTbxDelay1.TabIndex = 6;
            // 
            // mLblDelay2
            // 
            this.mLblDelay2.AutoSize = true;
            this.mLblDelay2.Location = new System.Drawing.Point(12, 187);
            this.mLblDelay2.Name = "mLblDelay2";
            this.mLblDelay2.Size = new System.Drawing.Size(47, 12);
            this.mLblDelay2.TabIndex = 7;
            this.mLblDelay2.Text = "Delay 2";
            // 
            // mTbxDelay2
            // 
            this.mTbxDelay2.Location = new System.Drawing.Point(110, 184);
            this.mTbxDelay2.MaxLength = 5;
            this.mTbxDelay2.Name = "mTbxDelay2";
            this.mTbxDelay2.Size = new System.Drawing.Size(60, 19);
            this.mTbxDelay2.TabIndex = 8;
            // 
            // mBtnOK
            // 
            this.mBtnOK.Location = new System.Drawing.Point(205, 182);
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Size = new System.Drawing.Size(75, 23);
            this.mBtnOK.TabIndex = 9;
            this.mBtnOK.Text = "OK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            // 
            // Pulse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 217);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mTbxDelay2);
            this.Controls.Add(this.mLblDelay2);
            this.Controls.Add(this.mTbxDelay1);
            this.Controls.Add(this.mLblDelay1);
            this.Controls.Add(this.mLblTimer);
            this.Controls.Add(this.mLblDelayType);
            this.Controls.Add(this.mGrbPulse);
            this.Controls.Add(this.mTbxKino);
            this.Controls.Add(this.mLblKino);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Location = new System.Drawing.Point(550, 350);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pulse";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pulse";
            this.mGrbPulse.ResumeLayout(false);
            this.mGrbPulse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPbxPulse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label mLblKino;
        private System.Windows.Forms.TextBox mTbxKino;
        private System.Windows.Forms.GroupBox mGrbPulse;
        private System.Windows.Forms.PictureBox mPbxPulse;
        private System.Windows.Forms.RadioButton mRdoNotPulse;
        private System.Windows.Forms.RadioButton mRdoOffPulse;
        private System.Windows.Forms.RadioButton mRdoOnPulse;
        private System.Windows.Forms.Label mLblDelayType;
        private System.Windows.Forms.Label mLblTimer;
        private System.Windows.Forms.Label mLblDelay1;
        private System.Windows.Forms.TextBox mTbxDelay1;
        private System.Windows.Forms.Label mLblDelay2;
        private System.Windows.Forms.TextBox mTbxDelay2;
        private System.Windows.Forms.Button mBtnOK;
    }
}
