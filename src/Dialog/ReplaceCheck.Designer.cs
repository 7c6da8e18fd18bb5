namespace BRIRIVIO.Dialog
{
    partial class ReplaceCheck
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
            this.mLblMessage = new System.Windows.Forms.Label();
            this.mLblKino = new System.Windows.Forms.Label();
            this.mBtnYes = new System.Windows.Forms.Button();
            this.mBtnNo = new System.Windows.Forms.Button();
            this.mBtnAllYes = new System.Windows.Forms.Button();
            this.mBtnAllNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mLblMessage
            // 
            this.mLblMessage.Location = new System.Drawing.Point(12, 12);
            this.mLblMessage.Name = "mLblMessage";
            this.mLblMessage.Size = new System.Drawing.Size(338, 36);
            this.mLblMessage.TabIndex = 0;
            this.mLblMessage.Text = "Replace the next cell?";
            // 
            // mLblKino
            // 
            this.mLblKino.AutoSize = true;
            this.mLblKino.Location = new System.Drawing.Point(12, 54);
            this.mLblKino.Name = "mLblKino";
            this.mLblKino.Size = new System.Drawing.Size(83, 12);
            this.mLblKino.TabIndex = 1;
            this.mLblKino.Text = "L005 -> L006";
            // 
            // mBtnYes
            // 
            this.mBtnYes.Location = new System.Drawing.Point(12, 78);
            this.mBtnYes.Name = "mBtnYes";
            this.mBtnYes.Size = new System.Drawing.Size(80, 23);
            this.mBtnYes.TabIndex = 2;
            this.mBtnYes.Text = "Yes";
            this.mBtnYes.UseVisualStyleBackColor = true;
            // 
            // mBtnNo
            // 
            this.mBtnNo.Location = new System.Drawing.Point(98, 78);
            this.mBtnNo.Name = "mBtnNo";
            this.mBtnNo.Size = new System.Drawing.Size(80, 23);
            this.mBtnNo.TabIndex = 3;
            this.mBtnNo.Text = "No";
            this.mBtnNo.UseVisualStyleBackColor = true;
            // 
            // mBtnAllYes
            // 
            this.mBtnAllYes.Location = new System.Drawing.Point(184, 78);
            this.mBtnAllYes.Name = "mBtnAllYes";
            this.mBtnAllYes.Size = new System.Drawing.Size(80, 23);
            this.mBtnAllYes.TabIndex = 4;
            this.mBtnAllYes.Text = "Yes to all";
            this.mBtnAllYes.UseVisualStyleBackColor = true;
            // 
            // mBtnAllNo
            // 
            this.mBtnAllNo.Location = new System.Drawing.Point(270, 78);
            this.mBtnAllNo.Name = "mBtnAllNo";
            this.mBtnAllNo.Size = new System.Drawing.Size(80, 23);
            this.mBtnAllNo.TabIndex = 5;
            this.mBtnAllNo.Text = "No to all";
            this.mBtnAllNo.UseVisualStyleBackColor = true;
            // 
            // ReplaceCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 113);
            this.ControlBox = false;
            this.Controls.Add(this.mBtnAllNo);
            this.Controls.Add(this.mBtnAllYes);
            this.Controls.Add(this.mBtnNo);
            this.Controls.Add(this.mBtnYes);
            this.Controls.Add(this.mLblKino);
            this.Controls.Add(this.mLblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceCheck";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReplaceCheck";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label mLblMessage;
        private System.Windows.Forms.Label mLblKino;
        private System.Windows.Forms.Button mBtnYes;
        private System.Windows.Forms.Button mBtnNo;
        private System.Windows.Forms.Button mBtnAllYes;
        private System.Windows.Forms.Button mBtnAllNo;
    }
}
