/*
 * Edits a memo of at most 500 Shift_JIS bytes together with the name of one accompanying file
 * whose name must fit the 8.3 pattern. The caller sets Memo, FuzuiFile and EditCmp, and supplies
 * the folder through SetStepFilePath, before showing the dialog. load copies these values into the
 * controls and restores the last window size and font size from the registry. While the user
 * types, the label under the text box shows how many bytes are still free. On close the size and
 * font are always saved, but only an OK result copies the controls back into Memo and FuzuiFile,
 * raising IsChange when either one differs.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// メモ入力ダイアログ
    /// </summary>
    public partial class InputMemo : Form
    {
        #region 定数
        /// <summary>
        /// メモサイズ
        /// </summary>
        private const int MEMO_SIZE = 500;
        #endregion
        #region メンバ変数
        /// <summary>
        /// FuzuiFileを開く際の格納先
        /// </summary>
        private string mStepFilePath;
        /// <summary>
        /// メモの文字列
        /// </summary>
        private string mMemo;
        /// <summary>
        /// 付随ファイル名
        /// </summary>
        private string mFuzuiFileName;
        /// <summary>
        /// 変更されたかどうか
        /// </summary>
        private bool mIsChange;

        /// <summary>
        /// 編集用フラグ
        /// </summary>
        private Constant.OpenType mEditCmp;
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集フラグ
        /// </summary>
        public Constant.OpenType EditCmp
        {
            // Write-only; load reads it to decide whether OK can be pressed, so it must be set
            // before the dialog is shown.
            set { this.mEditCmp = value; }
        }

        /// <summary>
        /// メモプロパティ
        /// </summary>
        public string Memo
        {
            get
            {
                return this.mMemo;
            }
            set
            {
                this.mMemo = value;
            }
        }

        /// <summary>
        /// 付随ファイル名
        /// </summary>
        public string FuzuiFile
        {
            get
            {
                return this.mFuzuiFileName;
            }
            set
            {
                this.mFuzuiFileName = value;
            }
        }

        /// <summary>
        /// 変更チェック
        /// </summary>
        public bool IsChange
        {
            get
            {
                return this.mIsChange;
            }
            set
            {
                this.mIsChange = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        public InputMemo()
        {
            // Controls must exist before the fields below are reset; the text box is cleared
            // before addUserEvent runs, so no TextChanged fires here and the byte label keeps its
            // designer text of 500, which equals MEMO_SIZE.
            this.InitializeComponent();

            //STEP作業フォルダパス
            this.mStepFilePath = "";

            //メモ欄初期化
            this.mMemo = "";
            //付随ファイル名初期化
            this.mFuzuiFileName = "";
            //テキストボックス初期化
            this.mTbxMemo.Text = "";
            //付随ファイル名ラベル初期化
            this.mLblFileName.Text = "";
            //初回表示時はfalseにする
            this.mIsChange = false;

            //フォントサイズのコンボボックスの設定
            for (int num = 9; num <= 20; num++)
            {
                // Items are boxed ints 9 to 20, so index 1 selected next is 10; changeFontSize is
                // attached only later, so that default selection does not change the memo font
                // here.
                this.mCbxFontSize.Items.Add(num);
            }
            //デフォルトの選択値の設定
            this.mCbxFontSize.SelectedIndex = 1;

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //ユーザーイベントの登録
            this.addUserEvent();
        }
        #endregion

        /// <summary>
        /// STEP格納パスをセットする
        /// </summary>
        /// <param name="pFilePath">格納パス</param>
        public void SetStepFilePath(string pFilePath)
        {
            // Null, empty or nonexistent paths are ignored, leaving the folder from an earlier
            // call, or the constructor's empty string, in place; set_Click refuses to browse while
            // it is empty.
            if (string.IsNullOrEmpty(pFilePath))
            {
                return;
            }
            if (!System.IO.File.Exists(pFilePath))
            {
                return;
            }
            // Only the containing folder is kept, e.g. dir\a.stp becomes dir; both the file picker
            // and open_Click start from it.
            this.mStepFilePath = System.IO.Path.GetDirectoryName(pFilePath);
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void load(object sender, EventArgs e)
        {
            // In COMP mode OK is disabled, so the dialog can only close without OK and the memo is
            // never written back.
            if (Constant.OpenType.COMP == this.mEditCmp)
            {
                this.mBtnOK.Enabled = false;
            }
            else
            {
                this.mBtnOK.Enabled = true;
            }

            //ウィンドウの高さ・幅・フォントサイズの取得
            int height = this.Height;
            int width = this.Width;
            string fontSize = this.mCbxFontSize.Text;
            // Current size and combo text are the fallbacks; a failure reading or parsing the
            // registry keeps whatever was assigned before the failing line, so height may be
            // restored while width keeps its default.
            try
            {
                height = int.Parse(BRIRIVIO.Util.Registry.Read("Memo_Height"));
                width = int.Parse(BRIRIVIO.Util.Registry.Read("Memo_Width"));
                fontSize = BRIRIVIO.Util.Registry.Read("Memo_FontSize").ToString();
            }
            catch (Exception)
            {
            }
            //ウィンドウの設定
            this.Size = new System.Drawing.Size(width, height);
            // Selecting a different entry raises SelectedIndexChanged, which applies that size to
            // the memo box through changeFontSize.
            this.mCbxFontSize.Text = fontSize;

            // Setting the text raises TextChanged, so the remaining-byte label is recalculated for
            // the loaded memo.
            this.mTbxMemo.Text = this.mMemo;
            this.mLblFileName.Text = this.mFuzuiFileName;
        }

        /// <summary>
        /// 閉まる直前のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void close(object sender, FormClosedEventArgs e)
        {
            //ウィンドウの高さ・幅の設定
            BRIRIVIO.Util.Registry.Write("Memo_Height", this.Height);
            // Size and font are written for every close result, so a cancelled dialog still
            // remembers them for the next load.
            BRIRIVIO.Util.Registry.Write("Memo_Width", this.Width);
            BRIRIVIO.Util.Registry.Write("Memo_FontSize", this.mCbxFontSize.Text);

            // Only an OK close commits; Cancel or the window's close box leaves Memo and FuzuiFile
            // as they were and drops edits in the controls.
            if (DialogResult.OK == this.DialogResult)
            {
                // IsChange is only ever set to true here, never cleared, so the caller resets it
                // through the property between uses.
                if ((this.mMemo != this.mTbxMemo.Text) || (this.mFuzuiFileName != this.mLblFileName.Text))
                {
                    this.mIsChange = true;
                }
                this.mMemo = this.mTbxMemo.Text;
                this.mFuzuiFileName = this.mLblFileName.Text;
            }
            else
            {
            }
        }
        #region 追加イベント
        /// <summary>
        /// メモの入力イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void inputMemo(object sender, EventArgs e)
        {
            // Runs on every text change, including the one made in load.
            this.restInputNum();
        }

        /// <summary>
        /// 「指定」ボタン押下　付随ファイル名を入手
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void set_Click(object sender, EventArgs e)
        {
            // Without a folder from SetStepFilePath no picker is shown and an error message
            // appears instead.
            if (!string.IsNullOrEmpty(this.mStepFilePath))
            {
                // The picker reopens after each name that fails checkFileName, which shows its own
                // message, and stops on a valid choice or on cancel; cancel leaves the label
                // unchanged.
                while (true)
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.InitialDirectory = this.mStepFilePath;
                        if (DialogResult.OK == dlg.ShowDialog())
                        {
                            if (this.checkFileName(dlg.FileName) == Result.OK)
                            {
                                // SafeFileName drops the directory, so only the bare name is
                                // stored; open_Click later looks for it in mStepFilePath.
                                this.mLblFileName.Text = dlg.SafeFileName;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error002, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 「開く」ボタン押下　付随ファイルを開く
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void open_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty label the result is the folder itself, which File.Exists reports
                // as false; with no folder set, the bare name is resolved against the current
                // directory.
                string filePath = System.IO.Path.Combine(this.mStepFilePath, this.mLblFileName.Text);
                if (!System.IO.File.Exists(filePath))
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error003 + filePath, Properties.Resources.T_NXStep);
                    return;
                }
                else
                {
                    // Opens the file with the application the shell associates with it.
                    System.Diagnostics.Process.Start(filePath);
                }
            }
            catch
            {
                // Any exception in the try block, not only from Process.Start, ends up in this
                // single error message.
                MessageManager msg = new MessageManager();
                msg.ShowErrorMessageBox(85, MessageType.Error, MessageButton.OKOnly);
            }
        }

        /// <summary>
        /// OKボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void ok_Click(object sender, EventArgs e)
        {
            // A negative remaining count means the memo exceeds 500 bytes and the dialog stays
            // open; exactly 500 bytes gives 0 and is accepted.
            if (this.GetTxtNum() < 0)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error004, Properties.Resources.T_NXStep);
                return;
            }
            else
            {
                // mBtnOK has no DialogResult of its own, so setting it here is what closes the
                // form and lets close commit the text.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// フォントサイズ変更イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void changeFontSize(object sender, EventArgs e)
        {
            // The combo text is one of the integers 9 to 20 placed in the constructor; the new
            // Font keeps the current family and only changes the size.
            this.mTbxMemo.Font = new Font(this.mTbxMemo.Font.FontFamily, float.Parse(this.mCbxFontSize.Text));
        }

        /// <summary>
        /// ユーザーイベントの登録
        /// </summary>
        private void addUserEvent()
        {
            //ロードイベント
            this.Load += new EventHandler(this.load);
            //閉まる直前のイベント
            this.FormClosed += new FormClosedEventHandler(this.close);


            //メモ欄入力イベント
            this.mTbxMemo.TextChanged += new EventHandler(this.inputMemo);

            //付随ファイル設定イベント
            this.mBtnSet.Click += new EventHandler(this.set_Click);

            //付随ファイルオープンイベント
            this.mBtnOpen.Click += new EventHandler(this.open_Click);

            //フォントサイズ変更イベント
            this.mCbxFontSize.SelectedIndexChanged += new EventHandler(this.changeFontSize);

            // OK is wired as a handler rather than a button DialogResult so ok_Click can refuse an
            // oversize memo.
            this.mBtnOK.Click += new EventHandler(this.ok_Click);

        }
        #endregion

        #region メソッド

        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            // Captions come from the resources and replace the designer's literal texts.
            this.Text = Properties.Resources.T_Title_Memo;

            this.mBtnOK.Text = Properties.Resources.T_Ok;
            this.mBtnCancel.Text = Properties.Resources.T_Cancel;
            this.mBtnSet.Text = Properties.Resources.T_Designation;
            this.mBtnOpen.Text = Properties.Resources.T_Open;

            this.mLblFontSize.Text = Properties.Resources.T_FontSize;
            this.mLblInputStrNum.Text = Properties.Resources.T_InputStrNum;

            this.mGrbFuzui.Text = Properties.Resources.T_FuzokuFile;
        }

        /// <summary>
        /// 入力可能な文字数を再度取得して表示する
        /// </summary>
        private void restInputNum()
        {
            // Shows the remaining byte count, which goes negative once the memo is too long.
            this.mLblInputNum.Text = this.GetTxtNum().ToString();
        }

        /// <summary>
        /// 入力可能な文字数取得
        /// </summary>
        /// <returns></returns>
        private int GetTxtNum()
        {
            // Counts Shift_JIS bytes, where ASCII takes one byte and full-width characters two:
            // 'abc' leaves 497, three full-width characters leave 494, and 501 ASCII characters
            // give -1.
            int rtnNum = 0;

            //入力可能なバイト数算出
            int orgNum = 0;
            //入力した文字のバイト数を取得
            orgNum = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(this.mTbxMemo.Text);
            //残バイト数算出
            rtnNum = MEMO_SIZE - orgNum;	

            //値を呼出し元に返す
            return(rtnNum);
        }

        /// <summary>
        /// ファイル名が命名規則に沿っているかチェックを行います
        /// </summary>
        /// <param name="pFileName">ファイル名</param>
        /// <returns>規則正しければResult.OKを、正しくなければResult.NGを返却</returns>
        private Result checkFileName(string pFileName)
        {
            //ファイル名領域の確認
            string fileName = System.IO.Path.GetFileNameWithoutExtension(pFileName);
            // The name part is measured in Shift_JIS bytes and must be 1 to 8, so four full-width
            // characters pass while 'LONGNAME1' (9 bytes) fails.
            int len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(fileName);
            if (len <= 0 || 8 < len)
            {
                //8.3フォーマットになっていません
                MessageBox.Show(Properties.Resources.T_Msg_Error005, Properties.Resources.T_NXStep);
                return Result.NG;
            }
            //拡張子領域の確認
            string ext = System.IO.Path.GetExtension(pFileName).Replace(".", "");
            // GetExtension includes the dot; once it is removed the extension must be 1 to 3
            // bytes, so 'README.TXT' passes, 'DATA.HTML' (4) fails, and a name without an
            // extension gives 0 and fails.
            len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(ext);
            if (len <= 0 || 3 < len)
            {
                //8.3フォーマットになっていません
                MessageBox.Show(Properties.Resources.T_Msg_Error005, Properties.Resources.T_NXStep);
                return Result.NG;
            }

            //8.3フォーマットになっています
            return Result.OK;
        }
        #endregion
    }
}
