using System;
using System.Windows.Forms;
using BRIRIVIO.Constant;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// 行挿入・削除時の置換確認ダイアログ
    /// </summary>
    public partial class ReplaceCheck : Form
    {
        #region メンバ変数
        /// <summary>
        /// 選択結果
        /// </summary>
        private ReplaceRet mRet;
        #endregion

        #region プロパティ
        /// <summary>
        /// 選択結果(初期値はYES)
        /// </summary>
        public ReplaceRet Ret
        {
            get { return this.mRet; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        public ReplaceCheck()
        {
            this.InitializeComponent();

            // StepData reads Ret without showing the dialog when asking is turned off, so a new
            // dialog answers YES.
            this.mRet = ReplaceRet.YES;
            //置換内容ラベル初期化
            this.mLblKino.Text = "";

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //ユーザーイベントの登録
            this.addUserEvent();
        }
        #endregion

        /// <summary>
        /// 置換内容を設定する
        /// </summary>
        /// <param name="pKino">置換対象の機能名称(L、C、Sで始まる)</param>
        /// <param name="pIndex">置換前のステップNo - 1</param>
        /// <param name="pCnt">ずらす行数(削除時は負)</param>
        public void SetRepKino(string pKino, int pIndex, int pCnt)
        {
            // For example "L005" with pIndex 4 and pCnt 1 shows "L005 -> L006".
            string head = pKino.Substring(0, 1);
            string before = head + (pIndex + 1).ToString().PadLeft(3, '0');
            string after = head + (pIndex + pCnt + 1).ToString().PadLeft(3, '0');
            this.mLblKino.Text = before + " -> " + after;
        }

        #region 追加イベント
        /// <summary>
        /// 「はい」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void yes_Click(object sender, EventArgs e)
        {
            this.mRet = ReplaceRet.YES;
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 「いいえ」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void no_Click(object sender, EventArgs e)
        {
            this.mRet = ReplaceRet.NO;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// 「すべてはい」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void allYes_Click(object sender, EventArgs e)
        {
            this.mRet = ReplaceRet.ALL_YES;
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 「すべていいえ」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void allNo_Click(object sender, EventArgs e)
        {
            this.mRet = ReplaceRet.ALL_NO;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// ユーザーイベントの登録
        /// </summary>
        private void addUserEvent()
        {
            this.mBtnYes.Click += new EventHandler(this.yes_Click);
            this.mBtnNo.Click += new EventHandler(this.no_Click);
            this.mBtnAllYes.Click += new EventHandler(this.allYes_Click);
            this.mBtnAllNo.Click += new EventHandler(this.allNo_Click);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            this.Text = Properties.Resources.T_NXStep;

            this.mBtnYes.Text = Properties.Resources.T_Yes;
            this.mBtnNo.Text = Properties.Resources.T_No;
            this.mBtnAllYes.Text = Properties.Resources.T_AllYes;
            this.mBtnAllNo.Text = Properties.Resources.T_AllNo;

            this.mLblMessage.Text = Properties.Resources.T_AslNextCellReplace;
        }
        #endregion
    }
}
