namespace BRIRIVIO.Dialog
{
    partial class Search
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
            this.mLblSearch = new System.Windows.Forms.Label();
            this.mTbxSearch = new BRIRIVIO.MyTextBox();
            this.mBtnSearchSelect = new System.Windows.Forms.Button();
            this.mLblReplace = new System.Windows.Forms.Label();
            this.mTbxReplace = new BRIRIVIO.MyTextBox();
            this.mBtnReplaceSelect = new System.Windows.Forms.Button();
            this.mRdoOutput = new System.Windows.Forms.RadioButton();
            this.mRdoInput = new System.Windows.Forms.RadioButton();
            this.mBtnNextSearch = new System.Windows.Forms.Button();
            this.mBtnReplace = new System.Windows.Forms.Button();
            this.mBtnAllReplace = new System.Windows.Forms.Button();
            this.mBtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mLblSearch
            // 
            this.mLblSearch.AutoSize = true;
            this.mLblSearch.Location = new System.Drawing.Point(12, 15);
            this.mLblSearch.Name = "mLblSearch";
            this.mLblSearch.Size = new System.Drawing.Size(53, 12);
            this.mLblSearch.TabIndex = 0;
            this.mLblSearch.Text = "Find:";
            // 
            // mTbxSearch
            // 
            this.mTbxSearch.Location = new System.Drawing.Point(100, 12);
            this.mTbxSearch.Name = "mTbxSearch";
            this.mTbxSearch.Size = new System.Drawing.Size(120, 19);
            this.mTbxSearch.TabIndex = 1;
            // 
            // mBtnSearchSelect
            // 
            this.mBtnSearchSelect.Location = new System.Drawing.Point(226, 10);
            this.mBtnSearchSelect.Name = "mBtnSearchSelect";
            this.mBtnSearchSelect.Size = new System.Drawing.Size(75, 23);
            this.mBtnSearchSelect.TabIndex = 2;
            this.mBtnSearchSelect.Text = "Select";
            this.mBtnSearchSelect.UseVisualStyleBackColor = true;
            // 
            // mLblReplace
            // 
            this.mLblReplace.AutoSize = true;
            this.mLblReplace.Location = new System.Drawing.Point(12, 44);
            this.mLblReplace.Name = "mLblReplace";
            this.mLblReplace.Size = new System.Drawing.Size(53, 12);
            this.mLblReplace.TabIndex = 3;
            this.mLblReplace.Text = "Replace with:";
            // 
            // mTbxReplace
            // 
            this.mTbxReplace.Location = new System.Drawing.Point(100, 41);
            this.mTbxReplace.Name = "mTbxReplace";
            this.mTbxReplace.Size = new System.Drawing.Size(120, 19);
            this.mTbxReplace.TabIndex = 4;
            // 
            // mBtnReplaceSelect
            // 
            this.mBtnReplaceSelect.Location = new System.Drawing.Point(226, 39);
            this.mBtnReplaceSelect.Name = "mBtnReplaceSelect";
            this.mBtnReplaceSelect.Size = new System.Drawing.Size(75, 23);
            this.mBtnReplaceSelect.TabIndex = 5;
            this.mBtnReplaceSelect.Text = "Select";
            this.mBtnReplaceSelect.UseVisualStyleBackColor = true;
            // 
            // mRdoOutput
            // 
            this.mRdoOutput.AutoSize = true;
            this.mRdoOutput.Checked = true;
            this.mRdoOutput.Location = new System.Drawing.Point(100, 72);
            this.mRdoOutput.Name = "mRdoOutput";
            this.mRdoOutput.Size = new System.Drawing.Size(58, 16);
            this.mRdoOutput.TabIndex = 6;
            this.mRdoOutput.TabStop = true;
            this.mRdoOutput.Text = "Output";
            this.mRdoOutput.UseVisualStyleBackColor = true;
            // 
            // mRdoInput
            // 
            this.mRdoInput.AutoSize = true;
            this.mRdoInput.Location = new System.Drawing.Point(180, 72);
            this.mRdoInput.Name = "mRdoInput";
            this.mRdoInput.Size = new System.Drawing.Size(47, 16);
            this.mRdoInput.TabIndex = 7;
            this.mRdoInput.Text = "Input";
            this.mRdoInput.UseVisualStyleBackColor = true;
            // 
            // mBtnNextSearch
            // 
            this.mBtnNextSearch.Location = new System.Drawing.Point(320, 10);
            this.mBtnNextSearch.Name = "mBtnNextSearch";
            this.mBtnNextSearch.Size = new System.Drawing.Size(90, 23);
            this.mBtnNextSearch.TabIndex = 8;
            this.mBtnNextSearch.Text = "Find next";
            this.mBtnNextSearch.UseVisualStyleBackColor = true;
            // 
            // mBtnReplace
            // 
            this.mBtnReplace.Location = new System.Drawing.Point(320, 39);
            this.mBtnReplace.Name = "mBtnReplace";
            this.mBtnReplace.Size = new System.Drawing.Size(90, 23);
            this.mBtnReplace.TabIndex = 9;
            this.mBtnReplace.Text = "Replace";
            this.mBtnReplace.UseVisualStyleBackColor = true;
            // 
            // mBtnAllReplace
            // 
            this.mBtnAllReplace.Location = new System.Drawing.Point(320, 68);
            this.mBtnAllReplace.Name = "mBtnAllReplace";
            this.mBtnAllReplace.Size = new System.Drawing.Size(90, 23);
            this.mBtnAllReplace.TabIndex = 10;
            this.mBtnAllReplace.Text = "Replace all";
            this.mBtnAllReplace.UseVisualStyleBackColor = true;
            // 
            // mBtnClose
            // 
            this.mBtnClose.Location = new System.Drawing.Point(320, 97);
            this.mBtnClose.Name = "mBtnClose";
            this.mBtnClose.Size = new System.Drawing.Size(90, 23);
            this.mBtnClose.TabIndex = 11;
            this.mBtnClose.Text = "Close";
            this.mBtnClose.UseVisualStyleBackColor = true;
            // 
            // Search
            // 
            this.AcceptButton = this.mBtnNextSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnClose;
            this.ClientSize = new System.Drawing.Size(422, 132);
            this.Controls.Add(this.mBtnClose);
            this.Controls.Add(this.mBtnAllReplace);
            this.Controls.Add(this.mBtnReplace);
            this.Controls.Add(this.mBtnNextSearch);
            this.Controls.Add(this.mRdoInput);
            this.Controls.Add(this.mRdoOutput);
            this.Controls.Add(this.mBtnReplaceSelect);
            this.Controls.Add(this.mTbxReplace);
            this.Controls.Add(this.mLblReplace);
            this.Controls.Add(this.mBtnSearchSelect);
            this.Controls.Add(this.mTbxSearch);
            this.Controls.Add(this.mLblSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Search";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label mLblSearch;
        private BRIRIVIO.MyTextBox mTbxSearch;
        private System.Windows.Forms.Button mBtnSearchSelect;
        private System.Windows.Forms.Label mLblReplace;
        private BRIRIVIO.MyTextBox mTbxReplace;
        private System.Windows.Forms.Button mBtnReplaceSelect;
        private System.Windows.Forms.RadioButton mRdoOutput;
        private System.Windows.Forms.RadioButton mRdoInput;
        private System.Windows.Forms.Button mBtnNextSearch;
        private System.Windows.Forms.Button mBtnReplace;
        private System.Windows.Forms.Button mBtnAllReplace;
        private System.Windows.Forms.Button mBtnClose;
    }
}
