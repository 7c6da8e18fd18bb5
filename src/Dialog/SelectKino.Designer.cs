namespace BRIRIVIO.Dialog
{
    partial class SelectKino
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
            this.mTrvKino = new System.Windows.Forms.TreeView();
            this.mLblStepNo = new System.Windows.Forms.Label();
            this.mTbxStepNo = new System.Windows.Forms.TextBox();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mTrvKino
            // 
            this.mTrvKino.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTrvKino.HideSelection = false;
            this.mTrvKino.Location = new System.Drawing.Point(12, 12);
            this.mTrvKino.Name = "mTrvKino";
            this.mTrvKino.Size = new System.Drawing.Size(410, 370);
            this.mTrvKino.TabIndex = 0;
            // 
            // mLblStepNo
            // 
            this.mLblStepNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLblStepNo.AutoSize = true;
            this.mLblStepNo.Location = new System.Drawing.Point(12, 396);
            this.mLblStepNo.Name = "mLblStepNo";
            this.mLblStepNo.Size = new System.Drawing.Size(47, 12);
            this.mLblStepNo.TabIndex = 1;
            this.mLblStepNo.Text = "Step No.";
            // 
            // mTbxStepNo
            // 
            this.mTbxStepNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mTbxStepNo.Location = new System.Drawing.Point(120, 393);
            this.mTbxStepNo.MaxLength = 3;
            this.mTbxStepNo.Name = "mTbxStepNo";
            this.mTbxStepNo.Size = new System.Drawing.Size(50, 19);
            this.mTbxStepNo.TabIndex = 2;
            // 
            // mBtnOK
            // 
            this.mBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOK.Location = new System.Drawing.Point(266, 391);
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Size = new System.Drawing.Size(75, 23);
            this.mBtnOK.TabIndex = 3;
            this.mBtnOK.Text = "OK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Location = new System.Drawing.Point(347, 391);
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.mBtnCancel.TabIndex = 4;
            this.mBtnCancel.Text = "Cancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectKino
            // 
            this.AcceptButton = this.mBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.ClientSize = new System.Drawing.Size(434, 426);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mTbxStepNo);
            this.Controls.Add(this.mLblStepNo);
            this.Controls.Add(this.mTrvKino);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "SelectKino";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SelectKino";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView mTrvKino;
        private System.Windows.Forms.Label mLblStepNo;
        private System.Windows.Forms.TextBox mTbxStepNo;
        private System.Windows.Forms.Button mBtnOK;
        private System.Windows.Forms.Button mBtnCancel;
    }
}
