namespace BRIRIVIO.Dialog
{
    partial class InputMemo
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
            this.mTbxMemo = new System.Windows.Forms.TextBox();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mCbxFontSize = new System.Windows.Forms.ComboBox();
            this.mGrbFuzui = new System.Windows.Forms.GroupBox();
            this.mBtnOpen = new System.Windows.Forms.Button();
            this.mBtnSet = new System.Windows.Forms.Button();
            this.mLblFileName = new System.Windows.Forms.Label();
            this.mLblFontSize = new System.Windows.Forms.Label();
            this.mLblInputStrNum = new System.Windows.Forms.Label();
            this.mLblInputNum = new System.Windows.Forms.Label();
            this.mGrbFuzui.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTbxMemo
            // 
            this.mTbxMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTbxMemo.Location = new System.Drawing.Point(12, 12);
            this.mTbxMemo.Multiline = true;
            this.mTbxMemo.Name = "mTbxMemo";
            this.mTbxMemo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mTbxMemo.Size = new System.Drawing.Size(356, 476);
            this.mTbxMemo.TabIndex = 0;
            this.mTbxMemo.WordWrap = false;
            // 
            // mBtnOK
            // 
            this.mBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOK.Location = new System.Drawing.Point(387, 21);
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Size = new System.Drawing.Size(75, 23);
            this.mBtnOK.TabIndex = 1;
            this.mBtnOK.Text = "OK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Location = new System.Drawing.Point(388, 51);
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.mBtnCancel.TabIndex = 2;
            this.mBtnCancel.Text = "キャンセル";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mCbxFontSize
            // 
            this.mCbxFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mCbxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxFontSize.FormattingEnabled = true;
            this.mCbxFontSize.Location = new System.Drawing.Point(388, 114);
            this.mCbxFontSize.Name = "mCbxFontSize";
            this.mCbxFontSize.Size = new System.Drawing.Size(61, 20);
            this.mCbxFontSize.TabIndex = 3;
            // 
            // mGrbFuzui
            // 
            this.mGrbFuzui.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mGrbFuzui.Controls.Add(this.mBtnOpen);
            this.mGrbFuzui.Controls.Add(this.mBtnSet);
            this.mGrbFuzui.Controls.Add(this.mLblFileName);
            this.mGrbFuzui.Location = new System.Drawing.Point(378, 155);
            this.mGrbFuzui.Name = "mGrbFuzui";
            this.mGrbFuzui.Size = new System.Drawing.Size(94, 104);
            this.mGrbFuzui.TabIndex = 4;
            this.mGrbFuzui.TabStop = false;
            this.mGrbFuzui.Text = "付随ファイル";
            // 
            // mBtnOpen
            // 
            this.mBtnOpen.Location = new System.Drawing.Point(10, 76);
            this.mBtnOpen.Name = "mBtnOpen";
            this.mBtnOpen.Size = new System.Drawing.Size(75, 23);
            this.mBtnOpen.TabIndex = 2;
            this.mBtnOpen.Text = "開く";
            this.mBtnOpen.UseVisualStyleBackColor = true;
            // 
            // mBtnSet
            // 
            this.mBtnSet.Location = new System.Drawing.Point(10, 47);
            this.mBtnSet.Name = "mBtnSet";
            this.mBtnSet.Size = new System.Drawing.Size(75, 23);
            this.mBtnSet.TabIndex = 1;
            this.mBtnSet.Text = "指定";
            this.mBtnSet.UseVisualStyleBackColor = true;
            // 
            // mLblFileName
            // 
            this.mLblFileName.BackColor = System.Drawing.Color.Khaki;
            this.mLblFileName.Location = new System.Drawing.Point(7, 19);
            this.mLblFileName.Name = "mLblFileName";
            this.mLblFileName.Size = new System.Drawing.Size(77, 12);
            this.mLblFileName.TabIndex = 0;
            // 
            // mLblFontSize
            // 
            this.mLblFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblFontSize.AutoSize = true;
            this.mLblFontSize.Location = new System.Drawing.Point(388, 96);
            this.mLblFontSize.Name = "mLblFontSize";
            this.mLblFontSize.Size = new System.Drawing.Size(73, 12);
            this.mLblFontSize.TabIndex = 5;
            this.mLblFontSize.Text = "フォントサイズ：";
            // 
            // mLblInputStrNum
            // 
            this.mLblInputStrNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLblInputStrNum.AutoSize = true;
            this.mLblInputStrNum.Location = new System.Drawing.Point(10, 491);
            this.mLblInputStrNum.Name = "mLblInputStrNum";
            this.mLblInputStrNum.Size = new System.Drawing.Size(127, 12);
            this.mLblInputStrNum.TabIndex = 6;
            this.mLblInputStrNum.Text = "入力可能文字数(半角)：";
            // 
            // mLblInputNum
            // 
            this.mLblInputNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLblInputNum.AutoSize = true;
            this.mLblInputNum.Location = new System.Drawing.Point(144, 491);
            this.mLblInputNum.Name = "mLblInputNum";
            this.mLblInputNum.Size = new System.Drawing.Size(23, 12);
            this.mLblInputNum.TabIndex = 7;
            this.mLblInputNum.Text = "500";
            // 
            // InputMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 512);
            this.Controls.Add(this.mLblInputNum);
            this.Controls.Add(this.mLblInputStrNum);
            this.Controls.Add(this.mLblFontSize);
            this.Controls.Add(this.mGrbFuzui);
            this.Controls.Add(this.mCbxFontSize);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mTbxMemo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "InputMemo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InputMemo";
            this.mGrbFuzui.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox mTbxMemo;
        private System.Windows.Forms.Button mBtnOK;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.ComboBox mCbxFontSize;
        private System.Windows.Forms.GroupBox mGrbFuzui;
        private System.Windows.Forms.Button mBtnOpen;
        private System.Windows.Forms.Button mBtnSet;
        private System.Windows.Forms.Label mLblFileName;
        private System.Windows.Forms.Label mLblFontSize;
        private System.Windows.Forms.Label mLblInputStrNum;
        private System.Windows.Forms.Label mLblInputNum;
    }
}
