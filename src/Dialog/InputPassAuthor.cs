/*
 * Asks for a file password and an author name; the caller sets Password, Author and EditCmp before
 * showing the dialog. load puts the stored values into the two text boxes, and OK, or Enter in
 * either box, starts a close that closing checks first: the password must be empty or up to 8
 * upper-case letters and digits, the author empty or up to 16 letters and digits. A failed check
 * shows a message and cancels the close, keeping the dialog open. A passing check copies the boxes
 * back and sets IsChange when either value differs, while Cancel closes without checking or
 * copying.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// パスワード入力ダイアログ
    /// </summary>
    public partial class InputPassAuthor : Form
    {
        #region メンバ変数

        /// <summary>
        /// ファイルパスワード(8byte)
        /// </summary>
        private string mPassword;

        /// <summary>
        /// 作者(16byte)
        /// </summary>
        private string mAuthor;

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
            // Write-only; read in load, so it must be set before the dialog is shown.
            set { this.mEditCmp = value; }
        }

        /// <summary>
        /// パスワードプロパティ
        /// </summary>
        public string Password
        {
            get
            {
                return this.mPassword;
            }
            set
            {
                this.mPassword = value;
            }
        }

        /// <summary>
        /// 作者プロパティ
        /// </summary>
        public string Author
        {
            get
            {
                return this.mAuthor;
            }
            set
            {
                this.mAuthor = value;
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
        public InputPassAuthor()
        {
            this.InitializeComponent();
            //パスワードのクリア
            this.mPassword = "";

            //作者のクリア
            this.mAuthor = "";

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //ユーザーイベントの登録
            this.addUserEvent();
        }

        #endregion

        /// <summary>
        /// パスワード、作者をクリアする
        /// </summary>
        public void ClearPassAuthor()
        {
            // Clears only the stored values, not the text boxes, so the next load shows empty
            // strings; IsChange is left as it is.
            mAuthor = "";
            mPassword = "";
        }

        #region 追加イベント
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void load(object sender, EventArgs e)
        {
            // There is no else branch, so OK keeps whatever Enabled state it already had; in COMP
            // mode the dialog can only close without OK.
            if (Constant.OpenType.COMP == this.mEditCmp)
            {
                this.mBtnOK.Enabled = false;
            }
            this.mTbxPassWord.Text = this.mPassword;
            this.mTbxAuthor.Text = this.mAuthor;

        }

        /// <summary>
        /// 閉まる直前のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void closing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the close box skip validation and keep the stored values.
            if (DialogResult.OK == this.DialogResult)
            {

                // The && stops at the first failure, so at most one message is shown and the
                // author is not checked while the password is invalid.
                if ((Result.OK == this.checkPass()) && (Result.OK == this.checkAuthor()))
                {
                    // IsChange is only ever set to true here; a later OK with unchanged values
                    // does not clear it.
                    if ((this.mPassword != this.mTbxPassWord.Text) || (this.mAuthor != this.mTbxAuthor.Text))
                    {
                        this.mIsChange = true;
                    }
                    this.mPassword = this.mTbxPassWord.Text;
                    this.mAuthor = this.mTbxAuthor.Text;

                }
                else
                {
                    // Cancelling the close keeps the dialog open with the entered text so it can
                    // be corrected.
                    e.Cancel = true;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Enterキーが押された場合
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void key_Down(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.mBtnOK.Enabled)
            {
                // Enter in either text box closes with OK, which goes through the same validation
                // in closing. Where OK is disabled (COMP mode), Enter does nothing.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// ユーザーイベントの登録
        /// </summary>
        private void addUserEvent()
        {
            //ロードイベント
            this.Load += new EventHandler(this.load);
            //閉まる直前のイベント
            this.FormClosing += new FormClosingEventHandler(this.closing);

            //作者欄入力イベント
            this.mTbxAuthor.KeyDown += new KeyEventHandler(this.key_Down);

            //パスワード欄入力イベント
            this.mTbxPassWord.KeyDown += new KeyEventHandler(this.key_Down);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            // Captions come from the resources and replace the designer's literal texts.
            this.Text = Properties.Resources.T_Title_PassAuthor;

            this.mBtnOK.Text = Properties.Resources.T_Ok;
            this.mBtnCancel.Text = Properties.Resources.T_Cancel;

            this.mLblAuthor.Text = Properties.Resources.T_Author;
            this.mLblPassword.Text = Properties.Resources.T_Password;
            this.mLblAuthorDescription.Text = Properties.Resources.T_AuthorDescription;
            this.mLblPassDescription.Text = Properties.Resources.T_PasswordDescription;

        }

        /// <summary>
        /// パスワードの入力ルールチェック
        /// </summary>
        /// <returns>入力ルールが正しいかどうか</returns>
        private Result checkPass()
        {
            string checkStr = this.mTbxPassWord.Text;
            // Length is measured in Shift_JIS bytes; every character that passes the loop is one
            // byte, so the 8-byte limit amounts to 8 characters.
            int num = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(checkStr);
            // An empty password is accepted and stored as empty.
            if (0 < num)
            {
                if (num <= 8)
                {
                    //大文字数字チェック
                    for (int cnt = 0; cnt < checkStr.Length; cnt++)
                    {
                        //小文字があったら
                        if (Char.IsLower(checkStr, cnt))
                        {
                            MessageBox.Show(BRIRIVIO.Properties.Resources.T_Msg_Error006, BRIRIVIO.Properties.Resources.T_NXStep);
                            return Result.NG;
                        }
                        else
                        {
                            // Each character is tested alone against A-Z or 0-9, and the IsLower
                            // test above gives the same message earlier for lower-case letters:
                            // 'AB12' passes, 'Ab12' stops at 'b' and 'AB-1' stops at '-'.
                            string chkWord = checkStr.Substring(cnt, 1);
                            if (!System.Text.RegularExpressions.Regex.IsMatch(chkWord, @"^[A-Z0-9]"))
                            {
                                MessageBox.Show(BRIRIVIO.Properties.Resources.T_Msg_Error006, BRIRIVIO.Properties.Resources.T_NXStep);
                                return Result.NG;
                            }
                        }
                    }
                }
                else
                {
                    // More than 8 bytes, e.g. 'ABCDEFGHI', fails before any character is examined.
                    MessageBox.Show(BRIRIVIO.Properties.Resources.T_Msg_Error006, BRIRIVIO.Properties.Resources.T_NXStep);
                    return Result.NG;
                }
            }
            else
            {
                //空だったらOK
            }
            return Result.OK;
        }

        /// <summary>
        /// 作者の入力ルールチェック
        /// </summary>
        /// <returns>入力ルールが正しいかどうか</returns>
        private Result checkAuthor()
        {
            string checkStr = this.mTbxAuthor.Text;
            // Measured the same way as the password, with a 16-byte limit; an empty author is
            // accepted.
            int num = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(checkStr);
            if (0 < num)
            {
                if (num <= 16)
                {
                    //大文字小文字数字チェック
                    for (int cnt = 0; cnt < checkStr.Length; cnt++)
                    {
                        string chkWord = checkStr.Substring(cnt, 1);
                        // Letters of either case and digits are allowed, so 'Abc123' passes while
                        // a space or a full-width character fails with T_Msg_Error007.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(chkWord, @"^[a-zA-Z0-9]"))
                        {
                            MessageBox.Show(BRIRIVIO.Properties.Resources.T_Msg_Error007, BRIRIVIO.Properties.Resources.T_NXStep);
                            return Result.NG;
                        }
                    }
                }
                else
                {
                    // More than 16 bytes fails without examining the characters.
                    MessageBox.Show(BRIRIVIO.Properties.Resources.T_Msg_Error007, BRIRIVIO.Properties.Resources.T_NXStep);
                    return Result.NG;
                }
            }
            else
            {
                //空だったらOK
            }
            return Result.OK;
        }

        #endregion
    }
}
