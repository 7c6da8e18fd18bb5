/*
 * Edits or compares one fixed-size step file in a grid. readFile decodes the file's bytes into the
 * DataTable mData and the row-invalid array, and DataUpdate pushes both into the StepData grid. On
 * saving, writeFile pulls the grid's contents back into mData and re-encodes the whole file.
 * mData, the header fields and the two change flags are the state shared by these paths. Toolbar
 * clicks are wired in addUserEvent, and the EditCmp setter turns the editing buttons off on the
 * compare side. DataUpdate does nothing until the grid has a current cell, so the Load event calls
 * it again once the form is shown.
 */
using BRIRIVIO.Constant;
using BRIRIVIO.Dialog;
using BRIRIVIO.Properties;
using BRIRIVIO.Util;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BRIRIVIO
{
    public class StepMain : System.Windows.Forms.Form
    {
        //ステップファイルの構成(バイト数)
        private const int PASS_SIZE = 8;            //パスワード
        private const int AUTHOR_SIZE = 16;         //作者
        private const int MEMO_SIZE = 500;          //メモ
        private const int FUZOKU_SIZE = 12;         //付随ファイル名(8.3形式)
        private const int COMMENT_SIZE = 7692;      //ステップコメント領域
        private const int STEP_NUM = 500;           //ステップ数
        private const int OUT_SIZE = 8;             //出力1個
        private const int INP_SIZE = 6;             //入力1個
        /// <summary>
        /// One step is 8*2 + 6*8 + 1 = 65 bytes: two outputs, eight inputs, and a final byte that
        /// holds the invalid flag.
        /// </summary>
        private const int STEP_SIZE = OUT_SIZE * 2 + INP_SIZE * 8 + 1;     //1ステップ(出力2、入力8、無効フラグ)
        /// <summary>
        /// The header is 8 + 16 + 500 + 12 + 7692 = 8228 bytes, so step data always begins at
        /// offset 8228.
        /// </summary>
        private const int HEAD_SIZE = PASS_SIZE + AUTHOR_SIZE + MEMO_SIZE + FUZOKU_SIZE + COMMENT_SIZE;
        /// <summary>
        /// 8228 + 65 * 500 = 40728 bytes. readFile rejects any file whose length is not exactly
        /// this value, and writeFile always writes exactly this many bytes.
        /// </summary>
        internal const int FILE_SIZE = HEAD_SIZE + STEP_SIZE * STEP_NUM;

        //セル値の特別コード
        private const byte CODE_EMPTY = 0xF0;       //空欄
        private const byte CODE_AST = 0xF1;         //***

        //オブジェクト宣言
        private StepData mStepData;                 //ステップデータ
        /// <summary>
        /// Holds one row per step. Column 0 is the step comment, and the output and input columns
        /// start at the grid's GetOutFirstCol and GetInpFirstCol.
        /// </summary>
        private DataTable mData;                    //ファイルのデータ
        /// <summary>
        /// Filled by readFile and applied to the grid in DataUpdate. writeFile and print_Click take
        /// the flags from the grid instead, so this array can be older than the screen.
        /// </summary>
        private bool[] mRowMukou;                   //ファイルの行無効フラグ
        private Search mSearch;                     //検索ダイアログ
        private Pulse mPulse;                       //パルス出力ウィンドウ

        //ファイル情報
        private string mFileName;                   //ステップファイル名
        private string mPassword;                   //パスワード
        private string mAuthor;                     //作者
        private string mMemo;                       //メモ
        private string mFuzoku;                     //付随ファイル名
        /// <summary>
        /// Set by the memo and password dialogs and cleared after a load or save. SaveCheck prompts
        /// if this flag or the grid's IsChange is set.
        /// </summary>
        private bool mIsHeadChange;                 //ヘッダの変更フラグ

        /// <summary>
        /// Decides whether SaveCheck prompts, whether readFile clears undo, and which mode the
        /// dialogs and the pulse window receive.
        /// </summary>
        private OpenType mEditCmp;                  //編集/比較
        private bool mSecondFlg;                    //2番目のフラグ

        /// <summary>
        /// 比較ファイルを開くイベント
        /// </summary>
        public event FileOpenEventHandler FileOpen;

        //コントロール宣言
        private System.Windows.Forms.ToolStrip mMenu;
        private System.Windows.Forms.ToolStripButton mBtnNew;
        private System.Windows.Forms.ToolStripButton mBtnOpen;
        private System.Windows.Forms.ToolStripButton mBtnSave;
        private System.Windows.Forms.ToolStripButton mBtnNameSave;
        private System.Windows.Forms.ToolStripButton mBtnCmpOpen;
        private System.Windows.Forms.ToolStripButton mBtnUndo;
        private System.Windows.Forms.ToolStripButton mBtnCut;
        private System.Windows.Forms.ToolStripButton mBtnCopy;
        private System.Windows.Forms.ToolStripButton mBtnPaste;
        private System.Windows.Forms.ToolStripButton mBtnInsert;
        private System.Windows.Forms.ToolStripButton mBtnRowMukou;
        private System.Windows.Forms.ToolStripButton mBtnSearch;
        private System.Windows.Forms.ToolStripButton mBtnPulse;
        private System.Windows.Forms.ToolStripButton mBtnFuzoku;
        private System.Windows.Forms.ToolStripButton mBtnPassAuthor;
        private System.Windows.Forms.ToolStripButton mBtnPrint;
        private System.Windows.Forms.ToolStripButton mBtnTableSave;

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="pDual">2系統(並列化)かどうか</param>
        public StepMain(bool pDual)
        {
            // The grid must exist before mData, because mData is copied from the grid's table. A
            // dual layout initialises the grid with 2; otherwise it uses 1.
            InitializeComponent();

            //ステップデータ(2系統なら半分ずつ)
            mStepData = new StepData();
            mStepData.Dock = DockStyle.Fill;
            mStepData.Initialize(pDual ? 2 : 1);
            this.Controls.Add(mStepData);
            mStepData.BringToFront();

            //ファイルのデータ(空のプログラム)
            mData = ((DataTable)mStepData.DataSource).Copy();
            mRowMukou = new bool[mData.Rows.Count];
            // clearData sets mFileName to "", so the setTitle call that follows shows the default
            // title.
            this.clearData();

            this.Icon = Resources.i32_Step;
            Util.Convert.SetControlFont(this);
            this.setControlText();
            this.addUserEvent();

            this.BtnCaptionVisible();
            this.setTitle();
        }

        #region プロパティ
        /// <summary>
        /// 編集/比較
        /// </summary>
        public OpenType EditCmp
        {
            set
            {
                // The grid gets the same mode. Undo starts disabled in both modes and is
                // re-enabled only through the enableUndo notification, which is subscribed on the
                // edit side alone.
                mEditCmp = value;
                mStepData.EditCmp = value;

                // 比較側では変更するボタンを無効にする
                bool isEdit = (OpenType.EDIT == value);
                mBtnNew.Enabled = isEdit;
                mBtnSave.Enabled = isEdit;
                mBtnNameSave.Enabled = isEdit;
                mBtnCut.Enabled = isEdit;
                mBtnPaste.Enabled = isEdit;
                mBtnInsert.Enabled = isEdit;
                mBtnRowMukou.Enabled = isEdit;
                mBtnTableSave.Enabled = isEdit;
                mBtnUndo.Enabled = false;
                if (isEdit)
                {
                    UndoManager.GetInstance.EnableUndo += new SetEnableUndo(this.enableUndo);
                }
            }
        }

        /// <summary>
        /// 2番目のフラグ
        /// </summary>
        public bool SecondFlg
        {
            set { mSecondFlg = value; }
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 指定のステップファイルを開く
        /// </summary>
        /// <param name="pFileName">ファイル名</param>
        /// <param name="pTab">タブ番号</param>
        public void UserFileOpen(string pFileName, int pTab)
        {
            mStepData.TabIndex = pTab;
            // readFile reports its own errors, so only a successful read goes on to refresh the
            // grid.
            if (RetCode.OK == this.readFile(pFileName))
            {
                this.DataUpdate();
            }
        }

        /// <summary>
        /// 変更の保存確認
        /// </summary>
        /// <returns>Yes:保存した No:破棄 Cancel:中止</returns>
        public DialogResult SaveCheck()
        {
            // The compare side, or an edit side with no grid or header change, returns No without
            // prompting, so callers go ahead as if the changes had been discarded.
            if (OpenType.EDIT != mEditCmp || (!mStepData.IsChange && !mIsHeadChange))
            {
                return DialogResult.No;
            }

            DialogResult xRet = MessageBox.Show(Resources.T_Msg_AskSave, Resources.T_NXStep, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // 保存できなかった場合は画面を閉じない
            if (DialogResult.Yes == xRet && !this.save(SaveType.OVER))
            {
                xRet = DialogResult.Cancel;
            }
            return xRet;
        }

        /// <summary>
        /// ボタンの文字列の表示/非表示
        /// </summary>
        public void BtnCaptionVisible()
        {
            bool isDisp = true;
            try
            {
                // A missing or unparsable registry value throws and is swallowed, leaving the
                // default true, so captions are shown.
                isDisp = bool.Parse(Registry.Read("IsDispBtnStr"));
            }
            catch (Exception)
            {
            }

            foreach (ToolStripItem item in mMenu.Items)
            {
                // 画像の無いボタンは常に文字列を表示
                if (item is ToolStripButton && null != item.Image)
                {
                    item.DisplayStyle = isDisp ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
                }
            }
        }

        /// <summary>
        /// コメント列の表示/非表示
        /// </summary>
        public void CommentColumnVisible()
        {
            mStepData.CommentColumnVisible();
        }

        /// <summary>
        /// 比較ファイルを選んで読み込む
        /// </summary>
        /// <returns>読み込めたらtrue</returns>
        public bool CmpFileOpen()
        {
            string fileName = this.selectFile(Resources.T_Title_CmpOpen);
            // selectFile returns null on cancel, and the short-circuit then skips readFile.
            return (null != fileName && RetCode.OK == this.readFile(fileName));
        }

        /// <summary>
        /// 読み込んだデータをグリッドに表示
        /// </summary>
        public void DataUpdate()
        {
            // 値変更イベントがCurrentCellを参照するため、表示されるまで待つ
            if (null == mStepData.CurrentCell)
            {
                return;
            }
            // The grid receives a copy of mData through CreateNew and is then filled from mData
            // itself. The per-row invalid flags are applied after the data is set.
            mStepData.CreateNew(mData.Copy());
            mStepData.SetData(mData);
            for (int row = 0; row < mRowMukou.Length; row++)
            {
                mStepData.SetSelectRowMukou(row, mRowMukou[row]);
            }
            // Both change flags are reset last, so the freshly loaded content counts as unchanged
            // for SaveCheck.
            mStepData.IsChange = false;
            mIsHeadChange = false;
        }

        /// <summary>
        /// ステップファイルの保存
        /// </summary>
        /// <param name="pSaveType">保存の形式(上書き/名前を付けて/表)</param>
        /// <param name="pTab">タブ番号</param>
        public void SaveStepMain(SaveType pSaveType, int pTab)
        {
            mStepData.TabIndex = pTab;
            // The result of save is dropped here; failures have already been shown to the user
            // inside save.
            this.save(pSaveType);
        }
        #endregion

        #region イベントメソッド
        /// <summary>
        /// Load イベントメソッド
        /// </summary>
        private void load(object sender, EventArgs e)
        {
            this.DataUpdate();
        }

        /// <summary>
        /// Clickイベントメソッド「新規」
        /// </summary>
        private void new_Click(object sender, EventArgs e)
        {
            // A Cancel from the save prompt leaves the current program untouched.
            if (DialogResult.Cancel == this.SaveCheck()) return;

            // 空のプログラム
            this.clearData();
            this.DataUpdate();
            // Undo history is cleared after the reset, so undo cannot bring back rows from the
            // previous program.
            UndoManager.GetInstance.Clear();
            this.setTitle();
        }

        /// <summary>
        /// Clickイベントメソッド「開く」
        /// </summary>
        private void open_Click(object sender, EventArgs e)
        {
            if (DialogResult.Cancel == this.SaveCheck()) return;

            string fileName = this.selectFile(Resources.T_Title_Open);
            if (null != fileName)
            {
                // Files opened from the toolbar always use tab 0.
                this.UserFileOpen(fileName, 0);
            }
        }

        /// <summary>
        /// Clickイベントメソッド「上書保存」
        /// </summary>
        private void save_Click(object sender, EventArgs e)
        {
            this.SaveStepMain(SaveType.OVER, 0);
        }

        /// <summary>
        /// Clickイベントメソッド「名前を付けて保存」
        /// </summary>
        private void nameSave_Click(object sender, EventArgs e)
        {
            this.SaveStepMain(SaveType.NAME, 0);
        }

        /// <summary>
        /// Clickイベントメソッド「表保存」
        /// </summary>
        private void tableSave_Click(object sender, EventArgs e)
        {
            this.SaveStepMain(SaveType.TABLE, 0);
        }

        /// <summary>
        /// Clickイベントメソッド「比較を開く」
        /// </summary>
        private void cmpOpen_Click(object sender, EventArgs e)
        {
            // 比較側のウィンドウにはMainが登録しない
            if (null != FileOpen) FileOpen(OpenType.COMP);
        }

        /// <summary>
        /// Clickイベントメソッド「元に戻す」
        /// </summary>
        private void undo_Click(object sender, EventArgs e)
        {
            // The undo data is taken from the shared UndoManager instance and applied by the grid.
            mStepData.Undo(UndoManager.GetInstance.GetUndoData());
        }

        /// <summary>
        /// Clickイベントメソッド「切り取り」
        /// </summary>
        private void cut_Click(object sender, EventArgs e)
        {
            mStepData.Cut();
        }

        /// <summary>
        /// Clickイベントメソッド「コピー」
        /// </summary>
        private void copy_Click(object sender, EventArgs e)
        {
            mStepData.Copy();
        }

        /// <summary>
        /// Clickイベントメソッド「貼り付け」
        /// </summary>
        private void paste_Click(object sender, EventArgs e)
        {
            mStepData.Paste();
        }

        /// <summary>
        /// Clickイベントメソッド「行挿入」
        /// </summary>
        private void insert_Click(object sender, EventArgs e)
        {
            mStepData.RowInsert();
        }

        /// <summary>
        /// Clickイベントメソッド「行の無効」
        /// </summary>
        private void rowMukou_Click(object sender, EventArgs e)
        {
            mStepData.RowMukou();
        }

        /// <summary>
        /// Clickイベントメソッド「検索」
        /// </summary>
        private void search_Click(object sender, EventArgs e)
        {
            // 検索ダイアログは1つだけ
            if (null != mSearch && !mSearch.IsDisposed)
            {
                mSearch.Activate();
                return;
            }
            mSearch = new Search(mEditCmp, mStepData.GetSelectCateKino(), mStepData.GetInOut());
            mSearch.SearchKino += new SearchEventHandler(mStepData.SearchData);
            mSearch.ReplaceKino += new ReplaceEventHandler(mStepData.ReplaceData);
            mSearch.AllReplaceKino += new ReplaceEventHandler(mStepData.AllReplaceData);
            mSearch.Show(this);
        }

        /// <summary>
        /// Clickイベントメソッド「パルス」
        /// </summary>
        private void pulse_Click(object sender, EventArgs e)
        {
            this.showPulse(true);
        }

        /// <summary>
        /// Clickイベントメソッド「メモ・付随ファイル」
        /// </summary>
        private void fuzoku_Click(object sender, EventArgs e)
        {
            using (InputMemo dlg = new InputMemo())
            {
                dlg.EditCmp = mEditCmp;
                dlg.Memo = mMemo;
                dlg.FuzuiFile = mFuzoku;
                dlg.SetStepFilePath(mFileName);
                // Values are copied back only when the dialog returns OK and reports a change. The
                // header flag then makes SaveCheck prompt even if the grid is unchanged.
                if (DialogResult.OK == dlg.ShowDialog(this) && dlg.IsChange)
                {
                    mMemo = dlg.Memo;
                    mFuzoku = dlg.FuzuiFile;
                    mIsHeadChange = true;
                }
            }
        }

        /// <summary>
        /// Clickイベントメソッド「パスワード・作者」
        /// </summary>
        private void passAuthor_Click(object sender, EventArgs e)
        {
            using (InputPassAuthor dlg = new InputPassAuthor())
            {
                dlg.EditCmp = mEditCmp;
                dlg.Password = mPassword;
                dlg.Author = mAuthor;
                // Same rule as the memo dialog: the password and author are taken only when OK is
                // pressed and the dialog reports a change.
                if (DialogResult.OK == dlg.ShowDialog(this) && dlg.IsChange)
                {
                    mPassword = dlg.Password;
                    mAuthor = dlg.Author;
                    mIsHeadChange = true;
                }
            }
        }

        /// <summary>
        /// Clickイベントメソッド「印刷」
        /// </summary>
        private void print_Click(object sender, EventArgs e)
        {
            // Pulls the grid into mData first, so the printout matches the current edits and not
            // the last loaded state. The row flags likewise come from the grid.
            mStepData.DataUpdate(mData);
            Data data = new Data();
            data.DataTable = mData;
            data.RowMukou = mStepData.GetRowMukou();

            using (Print dlg = new Print())
            {
                dlg.SetStepData(data);
                dlg.PgsFileName = Path.GetFileName(mFileName);
                dlg.Memo = mMemo;
                dlg.IsEdit = (OpenType.EDIT == mEditCmp);
                dlg.DualStatus = false;
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// アンドゥ可否の通知
        /// </summary>
        private void enableUndo()
        {
            // Called by UndoManager, so the button follows whether undo data is available.
            mBtnUndo.Enabled = UndoManager.GetInstance.GetEnableUndo;
        }

        /// <summary>
        /// 選択セルの移動
        /// </summary>
        private void cellMove()
        {
            bool isAuto = false;
            try
            {
                // A missing or unparsable setting leaves automatic display off.
                isAuto = bool.Parse(Registry.Read("IsShowPulseAuto"));
            }
            catch (Exception)
            {
            }

            // パルスの行なら自動表示、表示中なら表示内容を更新
            if ((isAuto && Result.OK == mStepData.CheckPulse())
                || (null != mPulse && !mPulse.IsDisposed && mPulse.Visible))
            {
                this.showPulse(true);
            }
        }

        /// <summary>
        /// パルスの設定
        /// </summary>
        private void pulseData(string pCategory, string pKino, string pDirayType, string pLogic1, string pLogic2, string pDiray1, string pDiray2)
        {
            // Values entered in the pulse window are written into the grid first, and the window
            // is then redrawn from the grid's cells.
            mStepData.SetPulseData(pCategory, pKino, pDirayType, pLogic1, pLogic2, pDiray1, pDiray2);
            this.showPulse(true);
        }
        #endregion

        #region 共通メソッド
        /// <summary>
        /// パルス出力ウィンドウに現在のステップを表示
        /// </summary>
        private void showPulse(bool pShow)
        {
            // The window is created lazily and re-created after it has been closed. Each new
            // instance is wired to pulseData once.
            if (null == mPulse || mPulse.IsDisposed)
            {
                mPulse = new Pulse();
                mPulse.EditCmp = mEditCmp;
                mPulse.PulseData += new PulseDataEventHandler(this.pulseData);
            }

            // Each output spans four columns (function, two codes, delay). With col as the first
            // output's function column, the window gets output 1's function (col), output 1's
            // first code (col+1), output 2's first code (col+5), output 1's delay (col+3) and
            // output 2's delay (col+7).
            int col = mStepData.GetOutFirstCol();
            int row = mStepData.CurrentCell.RowIndex;
            if (Result.OK == mStepData.CheckPulse())
            {
                mPulse.SetPulse(cellText(col, row), cellText(col + 1, row), cellText(col + 5, row), cellText(col + 3, row), cellText(col + 7, row));
            }
            else
            {
                // Rows that fail CheckPulse clear the window instead of leaving the previous row's
                // values.
                mPulse.SetPulse("", "", "", "", "");
            }

            // Show is called only once; later calls just update the contents of the open window.
            if (pShow && !mPulse.Visible)
            {
                mPulse.Show(this);
            }
        }

        /// <summary>
        /// セルの値を文字列で取得
        /// </summary>
        private string cellText(int pCol, int pRow)
        {
            object val = mStepData[pCol, pRow].Value;
            // Empty cells give "", so SetPulse never receives null.
            return (null == val) ? "" : val.ToString();
        }

        /// <summary>
        /// ファイルのデータとヘッダ情報をクリア
        /// </summary>
        private void clearData()
        {
            // Rows are blanked in place, not removed, so the row count that readFile and writeFile
            // rely on stays the same.
            foreach (DataRow row in mData.Rows)
            {
                for (int col = 0; col < mData.Columns.Count; col++)
                {
                    row[col] = "";
                }
            }
            for (int row = 0; row < mRowMukou.Length; row++)
            {
                mRowMukou[row] = false;
            }

            // An empty file name makes setTitle show the default title and makes save ask for a
            // name.
            mFileName = "";
            mPassword = "";
            mAuthor = "";
            mMemo = "";
            mFuzoku = "";
            mIsHeadChange = false;
        }

        /// <summary>
        /// タイトルにファイル名を表示
        /// </summary>
        private void setTitle()
        {
            this.Text = ("" == mFileName) ? Resources.T_Step : Path.GetFileName(mFileName);
        }

        /// <summary>
        /// ステップファイルを選ぶ
        /// </summary>
        /// <returns>ファイル名(キャンセル時はnull)</returns>
        private string selectFile(string pTitle)
        {
            // The filter lists both cases of the extension, and readFile upper-cases the extension
            // before checking it.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = pTitle;
            dlg.Filter = "STEP (*.STP)|*.STP;*.stp";
            if (DialogResult.OK != dlg.ShowDialog(this))
            {
                return null;
            }
            return dlg.FileName;
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <returns>保存できたらtrue</returns>
        private bool save(SaveType pSaveType)
        {
            string fileName = mFileName;

            // A table is built from the saved file, so an unsaved program gets message 12 and is
            // refused before any dialog appears.
            if (SaveType.TABLE == pSaveType && "" == fileName)
            {
                // 保存されていないプログラムの表は作らない
                new MessageManager().ShowErrorMessageBox(12, MessageType.Error, MessageButton.OKOnly);
                return false;
            }

            // Save As, or a program that has never been saved, asks for a name. Cancelling returns
            // false, which SaveCheck turns into Cancel.
            if (SaveType.NAME == pSaveType || "" == fileName)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = Resources.T_Title_Save;
                dlg.Filter = "STEP (*.STP)|*.STP";
                dlg.DefaultExt = "STP";
                if (DialogResult.OK != dlg.ShowDialog(this))
                {
                    return false;
                }
                fileName = dlg.FileName;
            }

            // 保存前のチェック
            if (Result.OK != mStepData.CheckData())
            {
                return false;
            }
            if (RetCode.OK != this.writeFile(fileName))
            {
                return false;
            }

            // State is updated only after a successful write, so a failed save keeps the change
            // flags set and SaveCheck will still prompt.
            mFileName = fileName;
            mStepData.IsChange = false;
            mIsHeadChange = false;
            this.setTitle();

            // The table record is built only after the step file is written, because it is made
            // from that saved file.
            if (SaveType.TABLE == pSaveType)
            {
                this.tableSave();
            }
            return true;
        }

        /// <summary>
        /// 表IDレコードの保存
        /// </summary>
        private void tableSave()
        {
            ComSetting setting = new ComSetting();
            // The record takes the step file's base name under the configured path, so "A.STP"
            // becomes "A.REC" in RecSavePath.
            string recPath = Path.Combine(setting.RecSavePath, Path.GetFileNameWithoutExtension(mFileName) + ".REC");

            ComInfoDlg info = new ComInfoDlg();
            info.Info1 = Resources.T_TableSave;
            info.Info2 = mFileName;
            info.Info3 = recPath;
            // The progress window is shown and refreshed before the ST_W call, so it is drawn
            // while that call runs.
            info.Show(this);
            info.Refresh();

            int result = new RecordMake("W", true).ST_W(Path.GetDirectoryName(mFileName), Path.GetFileName(mFileName), setting.ComID, recPath);
            info.Close();

            // 結果ごとのメッセージ(0:正常 1:パターンが無い 2:パターンの容量が0 3:エラー)
            int[] msgNo = new int[] { 37, 13, 22, 27 };
            // The result selects both the message and its type. For example, result 1 shows
            // message 13 as an error, and only result 0 (message 37) is shown as a check.
            new MessageManager().ShowErrorMessageBox(msgNo[result], recPath, (0 == result) ? MessageType.Check : MessageType.Error, MessageButton.OKOnly);
        }

        /// <summary>
        /// ステップファイルの読み込み
        /// </summary>
        /// <returns>結果</returns>
        private RetCode readFile(string pFileName)
        {
            RetCode ret = RetCode.OK;
            byte[] buf = null;

            // The check ignores case, so ".stp" passes. Only a file of exactly 40728 bytes gets
            // past the size check, and any exception while reading becomes the read/write error.
            if (".STP" != Path.GetExtension(pFileName).ToUpper())
            {
                ret = RetCode.STP_FILE_EXTS_ERR;
            }
            else
            {
                try
                {
                    buf = File.ReadAllBytes(pFileName);
                    if (FILE_SIZE != buf.Length) ret = RetCode.STP_FILE_SIZE_ERR;
                }
                catch (Exception)
                {
                    ret = RetCode.STP_FILE_ReadWrite_ERR;
                }
            }

            if (RetCode.OK != ret)
            {
                // On any error the message is shown here and mData, the header and the file name
                // are left untouched.
                this.showFileError(ret);
                return ret;
            }

            // ヘッダ
            this.clearData();
            int pos = 0;
            mPassword = getString(buf, ref pos, PASS_SIZE);
            mAuthor = getString(buf, ref pos, AUTHOR_SIZE);
            mMemo = getString(buf, ref pos, MEMO_SIZE);
            mFuzoku = getString(buf, ref pos, FUZOKU_SIZE);

            // ステップコメント(ステップ番号2バイト、文字列、終端1バイト)
            int end = pos + COMMENT_SIZE;
            while (pos + 2 <= end)
            {
                int step = (buf[pos] << 8) + buf[pos + 1];
                if (0 == step) break;
                pos += 2;
                // The length is the distance to the next 0 byte after the text's start.
                int len = Array.IndexOf(buf, (byte)0, pos) - pos;
                // A step number beyond the table's rows is skipped, but pos still moves past its
                // text.
                if (step <= mData.Rows.Count)
                {
                    mData.Rows[step - 1][0] = Util.Convert.Byt2Str(getBytes(buf, pos, len));
                }
                pos += len + 1;
            }
            // Step data always starts at offset 8228, however many comment bytes were used.
            pos = end;

            // ステップ
            int outFirst = mStepData.GetOutFirstCol();
            int inpFirst = mStepData.GetInpFirstCol();
            // pos advances on every iteration, including skipped rows, so row r is always read
            // from 8228 + 65 * r.
            for (int row = 0; row < STEP_NUM; row++, pos += STEP_SIZE)
            {
                if (mData.Rows.Count <= row) continue;
                DataRow dr = mData.Rows[row];
                for (int i = 0; i < 2; i++)
                {
                    int p = pos + OUT_SIZE * i;
                    // Output i sits at byte offset 8 * i in the step and fills columns outFirst +
                    // 4 * i through +3. Bytes that match the grid's null-output pattern turn all
                    // four columns into "***".
                    int col = outFirst + 4 * i;
                    if (isSame(buf, p, mStepData.GetNullOutput()))
                    {
                        dr[col] = dr[col + 1] = dr[col + 2] = dr[col + 3] = "***";
                    }
                    else
                    {
                        dr[col] = getKino(buf, p);
                        dr[col + 1] = getCode(buf[p + 4]);
                        dr[col + 2] = getCode(buf[p + 5]);
                        // The delay is big-endian. 0xFFFF shows as an empty cell, 0xFFFE as "***",
                        // and anything else as a number; for example, 01 F4 gives "500".
                        int delay = (buf[p + 6] << 8) + buf[p + 7];
                        dr[col + 3] = (0xFFFF == delay) ? "" : (0xFFFE == delay) ? "***" : delay.ToString();
                    }
                }
                for (int i = 0; i < 8; i++)
                {
                    // Input i starts after the 16 output bytes, at 16 + 6 * i, and fills three
                    // columns from inpFirst + 3 * i.
                    int p = pos + OUT_SIZE * 2 + INP_SIZE * i;
                    int col = inpFirst + 3 * i;
                    if (isSame(buf, p, mStepData.GetNullInput()))
                    {
                        dr[col] = dr[col + 1] = dr[col + 2] = "***";
                    }
                    else
                    {
                        dr[col] = getKino(buf, p);
                        dr[col + 1] = getCode(buf[p + 4]);
                        dr[col + 2] = getCode(buf[p + 5]);
                    }
                }
                // Any nonzero last byte marks the step as invalid.
                mRowMukou[row] = (0 != buf[pos + STEP_SIZE - 1]);
            }

            mFileName = pFileName;
            mIsHeadChange = false;
            // Only the edit side clears undo, so loading a compare file leaves the edit side's
            // history alone.
            if (OpenType.EDIT == mEditCmp)
            {
                UndoManager.GetInstance.Clear();
            }
            this.setTitle();
            return ret;
        }

        /// <summary>
        /// ステップファイルの書き込み
        /// </summary>
        /// <returns>結果</returns>
        private RetCode writeFile(string pFileName)
        {
            // The same case-insensitive check as readFile. Nothing is written when it fails.
            if (".STP" != Path.GetExtension(pFileName).ToUpper())
            {
                this.showFileError(RetCode.STP_FILE_EXTS_ERR);
                return RetCode.STP_FILE_EXTS_ERR;
            }

            // The grid's current contents and row flags are pulled in before encoding, so unsaved
            // edits are written.
            mStepData.DataUpdate(mData);
            bool[] rowMukou = mStepData.GetRowMukou();
            // The new buffer is all zero, so unused string bytes stay zero and the comment area
            // ends in zeros, which readFile takes as step 0, the end of the list.
            byte[] buf = new byte[FILE_SIZE];

            // ヘッダ
            int pos = 0;
            setString(buf, ref pos, mPassword, PASS_SIZE);
            setString(buf, ref pos, mAuthor, AUTHOR_SIZE);
            setString(buf, ref pos, mMemo, MEMO_SIZE);
            setString(buf, ref pos, mFuzoku, FUZOKU_SIZE);

            // ステップコメント(領域を超えるものは書かない)
            int end = pos + COMMENT_SIZE;
            for (int row = 0; row < mData.Rows.Count; row++)
            {
                byte[] com = Util.Convert.Str2Byt(mData.Rows[row][0].ToString());
                // Empty comments are skipped. A record needs 2 + length + 1 bytes plus 2 spare
                // bytes for the ending step number 0. For example, at pos 8220 a 3-byte comment
                // gives 8220 + 2 + 3 + 1 + 2 = 8228, which is not past end, so it is written.
                // Later, shorter comments can still fit because the loop continues instead of
                // stopping.
                if (0 == com.Length || end < pos + 2 + com.Length + 1 + 2) continue;
                // The 1-based step number is written high byte first, matching the decoding in
                // readFile.
                buf[pos++] = (byte)((row + 1) >> 8);
                buf[pos++] = (byte)(row + 1);
                Array.Copy(com, 0, buf, pos, com.Length);
                // Skipping one byte leaves the buffer's existing 0 as the text terminator.
                pos += com.Length + 1;
            }
            pos = end;

            // ステップ
            int outFirst = mStepData.GetOutFirstCol();
            int inpFirst = mStepData.GetInpFirstCol();
            for (int row = 0; row < STEP_NUM; row++, pos += STEP_SIZE)
            {
                if (mData.Rows.Count <= row) continue;
                DataRow dr = mData.Rows[row];
                for (int i = 0; i < 2; i++)
                {
                    int p = pos + OUT_SIZE * i;
                    int col = outFirst + 4 * i;
                    // A "***" function cell writes the whole null-output pattern, whatever the
                    // other three columns hold.
                    if ("***" == dr[col].ToString())
                    {
                        Array.Copy(mStepData.GetNullOutput(), 0, buf, p, OUT_SIZE);
                        continue;
                    }
                    setKino(buf, p, dr[col].ToString());
                    buf[p + 4] = setCode(dr[col + 1].ToString());
                    buf[p + 5] = setCode(dr[col + 2].ToString());
                    string delay = dr[col + 3].ToString();
                    // The inverse of readFile: "" becomes 0xFFFF and "***" becomes 0xFFFE, and any
                    // other text must parse as an int. Only the low 16 bits are stored, high byte
                    // first, so 500 is written as 01 F4.
                    int val = ("" == delay) ? 0xFFFF : ("***" == delay) ? 0xFFFE : int.Parse(delay);
                    buf[p + 6] = (byte)(val >> 8);
                    buf[p + 7] = (byte)val;
                }
                for (int i = 0; i < 8; i++)
                {
                    int p = pos + OUT_SIZE * 2 + INP_SIZE * i;
                    int col = inpFirst + 3 * i;
                    if ("***" == dr[col].ToString())
                    {
                        Array.Copy(mStepData.GetNullInput(), 0, buf, p, INP_SIZE);
                        continue;
                    }
                    setKino(buf, p, dr[col].ToString());
                    buf[p + 4] = setCode(dr[col + 1].ToString());
                    buf[p + 5] = setCode(dr[col + 2].ToString());
                }
                // The invalid flag is stored as 1 or 0, taken from the grid's flags for the same
                // row.
                buf[pos + STEP_SIZE - 1] = (byte)(rowMukou[row] ? 1 : 0);
            }

            try
            {
                // The buffer is written in one call. Any exception shows the read/write message
                // and returns its code.
                File.WriteAllBytes(pFileName, buf);
            }
            catch (Exception)
            {
                this.showFileError(RetCode.STP_FILE_ReadWrite_ERR);
                return RetCode.STP_FILE_ReadWrite_ERR;
            }
            return RetCode.OK;
        }

        /// <summary>
        /// ファイルエラーのメッセージ
        /// </summary>
        private void showFileError(RetCode pRet)
        {
            // 1:拡張子 2:サイズ 3:読み書き
            int[] msgNo = new int[] { 0, 1, 9, 10 };
            new MessageManager().ShowErrorMessageBox(msgNo[(int)pRet], MessageType.Error, MessageButton.OKOnly);
        }

        /// <summary>
        /// 機能値(4バイト、空欄は-1)の取得
        /// </summary>
        private static string getKino(byte[] pBuf, int pPos)
        {
            // Four bytes are read big-endian into a signed int, so FF FF FF FF gives -1, shown as
            // an empty cell, and 00 00 01 00 gives "256".
            int val = (pBuf[pPos] << 24) + (pBuf[pPos + 1] << 16) + (pBuf[pPos + 2] << 8) + pBuf[pPos + 3];
            return (-1 == val) ? "" : val.ToString();
        }

        /// <summary>
        /// 機能値(4バイト、空欄は-1)の設定
        /// </summary>
        private static void setKino(byte[] pBuf, int pPos, string pValue)
        {
            // "" is stored as -1, which is four FF bytes; any other text must parse as an int.
            // Bytes are written high first, as getKino reads them.
            int val = ("" == pValue) ? -1 : int.Parse(pValue);
            pBuf[pPos] = (byte)(val >> 24);
            pBuf[pPos + 1] = (byte)(val >> 16);
            pBuf[pPos + 2] = (byte)(val >> 8);
            pBuf[pPos + 3] = (byte)val;
        }

        /// <summary>
        /// 論理・種別・状態・帯状のコードを値に
        /// </summary>
        private static string getCode(byte pCode)
        {
            return (CODE_EMPTY == pCode) ? "" : (CODE_AST == pCode) ? "***" : pCode.ToString();
        }

        /// <summary>
        /// 論理・種別・状態・帯状の値をコードに
        /// </summary>
        private static byte setCode(string pValue)
        {
            // Texts other than "" and "***" must parse as a byte from 0 to 255.
            return ("" == pValue) ? CODE_EMPTY : ("***" == pValue) ? CODE_AST : byte.Parse(pValue);
        }

        /// <summary>
        /// 同じバイト列か
        /// </summary>
        private static bool isSame(byte[] pBuf, int pPos, byte[] pPattern)
        {
            // Compares only the pattern's length, starting at pPos; the caller keeps pPos plus
            // that length inside the buffer.
            for (int i = 0; i < pPattern.Length; i++)
            {
                if (pBuf[pPos + i] != pPattern[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// バイト列の切り出し
        /// </summary>
        private static byte[] getBytes(byte[] pBuf, int pPos, int pLength)
        {
            byte[] data = new byte[pLength];
            Array.Copy(pBuf, pPos, data, 0, pLength);
            return data;
        }

        /// <summary>
        /// 固定長の文字列(0埋め)の取得
        /// </summary>
        private static string getString(byte[] pBuf, ref int pPos, int pSize)
        {
            // The 0 byte is searched for only inside the field. If none is found, the whole field
            // is decoded. For example, a 16-byte author field with 0 at its fifth byte decodes 4
            // bytes. pos always advances by the full width.
            int len = Array.IndexOf(pBuf, (byte)0, pPos, pSize);
            string str = Util.Convert.Byt2Str(getBytes(pBuf, pPos, ((len < 0) ? pPos + pSize : len) - pPos));
            pPos += pSize;
            return str;
        }

        /// <summary>
        /// 固定長の文字列(0埋め)の設定
        /// </summary>
        private static void setString(byte[] pBuf, ref int pPos, string pValue, int pSize)
        {
            // Text longer than the field is cut to its width. A shorter text leaves the rest of
            // the field as the buffer's zeros, which getString reads as the end; a full-width text
            // has no terminator.
            byte[] data = Util.Convert.Str2Byt(pValue);
            Array.Copy(data, 0, pBuf, pPos, Math.Min(data.Length, pSize));
            pPos += pSize;
        }
        #endregion

        /// <summary>
        /// イベントロジック定義
        /// </summary>
        private void addUserEvent()
        {
            // The Load handler re-runs DataUpdate once the form is shown, which is needed because
            // the constructor call happens before the grid has a current cell.
            Load += new System.EventHandler(load);                              //ロード
            mBtnNew.Click += new System.EventHandler(new_Click);                //新規
            mBtnOpen.Click += new System.EventHandler(open_Click);              //開く
            mBtnSave.Click += new System.EventHandler(save_Click);              //上書保存
            mBtnNameSave.Click += new System.EventHandler(nameSave_Click);      //名前を付けて保存
            mBtnCmpOpen.Click += new System.EventHandler(cmpOpen_Click);        //比較を開く
            mBtnUndo.Click += new System.EventHandler(undo_Click);              //元に戻す
            mBtnCut.Click += new System.EventHandler(cut_Click);                //切り取り
            mBtnCopy.Click += new System.EventHandler(copy_Click);              //コピー
            mBtnPaste.Click += new System.EventHandler(paste_Click);            //貼り付け
            mBtnInsert.Click += new System.EventHandler(insert_Click);          //行挿入
            mBtnRowMukou.Click += new System.EventHandler(rowMukou_Click);      //行の無効
            mBtnSearch.Click += new System.EventHandler(search_Click);          //検索
            mBtnPulse.Click += new System.EventHandler(pulse_Click);            //パルス
            mBtnFuzoku.Click += new System.EventHandler(fuzoku_Click);          //メモ・付随ファイル
            mBtnPassAuthor.Click += new System.EventHandler(passAuthor_Click);  //パスワード・作者
            mBtnPrint.Click += new System.EventHandler(print_Click);            //印刷
            mBtnTableSave.Click += new System.EventHandler(tableSave_Click);    //表保存
            // The grid's cell-move event drives the automatic display and refresh of the pulse
            // window.
            mStepData.CellMove += new CellMoveEventHandler(cellMove);          //セル移動
        }

        /// <summary>
        /// コントロールのテキスト文字列を設定するメソッド
        /// </summary>
        private void setControlText()
        {
            // The New button is not set here; it keeps the text given in InitializeComponent.
            mBtnOpen.Text = Resources.T_Open;
            mBtnSave.Text = Resources.T_OverSave;
            mBtnNameSave.Text = Resources.T_NameSave;
            mBtnCmpOpen.Text = Resources.T_CompOpen;
            mBtnUndo.Text = Resources.T_Undo;
            mBtnCut.Text = Resources.T_Cut;
            mBtnCopy.Text = Resources.T_Copy;
            mBtnPaste.Text = Resources.T_Paste;
            mBtnInsert.Text = Resources.T_Insert;
            mBtnRowMukou.Text = Resources.T_RowMukou;
            mBtnSearch.Text = Resources.T_Search;
            mBtnPulse.Text = Resources.T_Pulse;
            mBtnFuzoku.Text = Resources.T_Fuzoku;
            mBtnPassAuthor.Text = Resources.T_PasswordAuthor;
            mBtnPrint.Text = Resources.T_Print;
            mBtnTableSave.Text = Resources.T_TableSave;
        }

        /// <summary>
        /// コントロールの配置を行うメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.mMenu = new System.Windows.Forms.ToolStrip();
            this.mBtnNew = new System.Windows.Forms.ToolStripButton("New", BRIRIVIO.Properties.Resources.b16_New);
            this.mBtnOpen = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Open);
            this.mBtnSave = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Save);
            this.mBtnNameSave = new System.Windows.Forms.ToolStripButton();
            this.mBtnCmpOpen = new System.Windows.Forms.ToolStripButton();
            this.mBtnUndo = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Undo);
            this.mBtnCut = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Cut);
            this.mBtnCopy = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Copy);
            this.mBtnPaste = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Paste);
            this.mBtnInsert = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Insert);
            this.mBtnRowMukou = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Rem);
            this.mBtnSearch = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Find);
            this.mBtnPulse = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_PULSE);
            this.mBtnFuzoku = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Fuzoku);
            this.mBtnPassAuthor = new System.Windows.Forms.ToolStripButton();
            this.mBtnPrint = new System.Windows.Forms.ToolStripButton("", BRIRIVIO.Properties.Resources.b16_Print);
            this.mBtnTableSave = new System.Windows.Forms.ToolStripButton();
            this.mMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMenu
            // 
            this.mMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mBtnNew,
                this.mBtnOpen,
                this.mBtnSave,
                this.mBtnNameSave,
                this.mBtnCmpOpen,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mBtnUndo,
                this.mBtnCut,
                this.mBtnCopy,
                this.mBtnPaste,
                this.mBtnInsert,
                this.mBtnRowMukou,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mBtnSearch,
                this.mBtnPulse,
                this.mBtnFuzoku,
                this.mBtnPassAuthor,
                this.mBtnPrint,
                this.mBtnTableSave});
            this.mMenu.Name = "mMenu";
            this.mMenu.ShowItemToolTips = false;
            // 
            // StepMain
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.mMenu);
            this.Name = "StepMain";
            this.mMenu.ResumeLayout(false);
            this.mMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
