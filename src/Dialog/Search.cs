using System;
using System.Windows.Forms;
using BRIRIVIO.Constant;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// 検索・置換ダイアログ
    /// </summary>
    public partial class Search : Form
    {
        #region 定数
        /// <summary>
        /// ステップNoの最大値
        /// </summary>
        private const int STEP_MAX = 500;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 編集用フラグ
        /// </summary>
        private Constant.OpenType mEditCmp;
        #endregion

        #region イベント
        /// <summary>
        /// 「次を検索」で発生するイベント
        /// </summary>
        public event SearchEventHandler SearchKino;

        /// <summary>
        /// 「置換」で発生するイベント
        /// </summary>
        public event ReplaceEventHandler ReplaceKino;

        /// <summary>
        /// 「すべて置換」で発生するイベント
        /// </summary>
        public event ReplaceEventHandler AllReplaceKino;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pEditCmp">編集フラグ</param>
        /// <param name="pKinoValue">選択セルの値（機能処理値）</param>
        /// <param name="pInOut">選択セルの入出力</param>
        public Search(Constant.OpenType pEditCmp, string pKinoValue, Constant.InOut pInOut)
        {
            this.InitializeComponent();

            this.mEditCmp = pEditCmp;

            //入出力の初期化（機能欄以外は出力）
            if (InOut.Input == pInOut)
            {
                this.mRdoInput.Checked = true;
            }
            else
            {
                this.mRdoOutput.Checked = true;
            }

            //検索機能の初期化
            // Only a function cell holds a function value; other cells (None) leave the field
            // empty, as does "" or "***".
            int val = 0;
            if (InOut.None != pInOut && int.TryParse(pKinoValue, out val))
            {
                this.mTbxSearch.Text = KinoList.GetInstance().GetKinoName(this.getInOut(), val);
            }

            //みなしの場合は置換不可
            if (Constant.OpenType.COMP == this.mEditCmp)
            {
                this.mTbxReplace.Enabled = false;
                this.mBtnReplaceSelect.Enabled = false;
                this.mBtnReplace.Enabled = false;
                this.mBtnAllReplace.Enabled = false;
            }

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //ユーザーイベントの登録
            this.addUserEvent();
        }
        #endregion

        #region 追加イベント
        /// <summary>
        /// 「選択」ボタン押下　検索機能を選択
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void searchSelect_Click(object sender, EventArgs e)
        {
            this.selectKino(this.mTbxSearch);
        }

        /// <summary>
        /// 「選択」ボタン押下　置換機能を選択
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void replaceSelect_Click(object sender, EventArgs e)
        {
            this.selectKino(this.mTbxReplace);
        }

        /// <summary>
        /// 「次を検索」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void nextSearch_Click(object sender, EventArgs e)
        {
            InOut inOut = this.getInOut();
            string seaKino = this.mTbxSearch.Text.ToUpper();
            string seaCate = this.getCategory(seaKino, inOut);

            // 機能チェック
            if ("" == seaCate)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                return;
            }

            if (null != this.SearchKino)
            {
                this.SearchKino(seaCate, seaKino, inOut);
            }
        }

        /// <summary>
        /// 「置換」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void replace_Click(object sender, EventArgs e)
        {
            this.raiseReplace(this.ReplaceKino);
        }

        /// <summary>
        /// 「すべて置換」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void allReplace_Click(object sender, EventArgs e)
        {
            this.raiseReplace(this.AllReplaceKino);
        }

        /// <summary>
        /// 「閉じる」ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ユーザーイベントの登録
        /// </summary>
        private void addUserEvent()
        {
            //機能選択イベント
            this.mBtnSearchSelect.Click += new EventHandler(this.searchSelect_Click);
            this.mBtnReplaceSelect.Click += new EventHandler(this.replaceSelect_Click);

            //検索・置換イベント
            this.mBtnNextSearch.Click += new EventHandler(this.nextSearch_Click);
            this.mBtnReplace.Click += new EventHandler(this.replace_Click);
            this.mBtnAllReplace.Click += new EventHandler(this.allReplace_Click);

            //閉じるイベント
            this.mBtnClose.Click += new EventHandler(this.close_Click);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            if (Constant.OpenType.COMP == this.mEditCmp)
            {
                this.Text = Properties.Resources.T_Title_SearchComp;
            }
            else
            {
                this.Text = Properties.Resources.T_Title_SearchUser;
            }

            this.mLblSearch.Text = Properties.Resources.T_SearchFunc;
            this.mLblReplace.Text = Properties.Resources.T_ReplaceFunc;
            this.mBtnSearchSelect.Text = Properties.Resources.T_Select;
            this.mBtnReplaceSelect.Text = Properties.Resources.T_Select;

            this.mRdoOutput.Text = Properties.Resources.T_Output;
            this.mRdoInput.Text = Properties.Resources.T_Input;

            this.mBtnNextSearch.Text = Properties.Resources.T_NextSearch;
            this.mBtnReplace.Text = Properties.Resources.T_Replace;
            this.mBtnAllReplace.Text = Properties.Resources.T_AllReplace;
            this.mBtnClose.Text = Properties.Resources.T_Close;
        }

        /// <summary>
        /// 選択中の入出力を取得
        /// </summary>
        /// <returns>入出力</returns>
        private InOut getInOut()
        {
            if (this.mRdoInput.Checked)
            {
                return InOut.Input;
            }
            return InOut.Output;
        }

        /// <summary>
        /// ステップNoで指定するカテゴリか
        /// </summary>
        /// <param name="pCate">カテゴリ名称</param>
        /// <returns>JMP,CALL,STEPならtrue</returns>
        private bool isStepCategory(string pCate)
        {
            return ("JMP" == pCate) || ("CALL" == pCate) || ("STEP" == pCate);
        }

        /// <summary>
        /// 機能選択ダイアログで選んだ機能をテキストボックスに設定
        /// </summary>
        /// <param name="pTbx">設定先のテキストボックス</param>
        private void selectKino(TextBox pTbx)
        {
            InOut inOut = this.getInOut();
            SelectKino dlg = new SelectKino(inOut);
            dlg.SplitCount = 1;

            if (DialogResult.OK == dlg.ShowDialog())
            {
                // JMP, CALL and STEP are named from the step number (L005 and so on), the others
                // from the function value.
                int val = dlg.GetCategoryVal();
                if (this.isStepCategory(dlg.GetCategoryName()))
                {
                    val += dlg.GetStepNum();
                }
                else
                {
                    val += dlg.GetKinoVal();
                }
                pTbx.Text = KinoList.GetInstance().GetKinoName(inOut, val);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// 機能名称からカテゴリ名称を取得
        /// </summary>
        /// <param name="pKino">機能名称（大文字）</param>
        /// <param name="pInOut">入出力</param>
        /// <returns>カテゴリ名称（該当しない機能は""）</returns>
        private string getCategory(string pKino, InOut pInOut)
        {
            string cate = "";
            int stepNum = 0;

            //ステップNoで指定（出力はL***、C***、入力はS***）
            if (4 == pKino.Length && int.TryParse(pKino.Substring(1, 3), out stepNum)
                && 0 < stepNum && stepNum <= STEP_MAX)
            {
                string str = pKino.Substring(0, 1);
                if (InOut.Output == pInOut)
                {
                    if ("L" == str) cate = "JMP";
                    else if ("C" == str) cate = "CALL";
                }
                else
                {
                    if ("S" == str) cate = "STEP";
                }

                if ("" != cate)
                {
                    // カテゴリが機能処理リストに無い場合
                    if (KinoList.GetInstance().GetCateValue(pInOut, cate) < 0)
                    {
                        cate = "";
                    }
                    return cate;
                }
            }

            //機能名称で指定
            int val = KinoList.GetInstance().GetKinoValue(pInOut, pKino);
            // The JMP, CALL and STEP list entries are named after the category itself and have no
            // value of their own; those categories are given by step number only.
            if (0 <= val && !this.isStepCategory(pKino))
            {
                cate = KinoList.GetInstance().GetCategoryName(pInOut, val);
            }

            return cate;
        }

        /// <summary>
        /// 置換イベントの発生
        /// </summary>
        /// <param name="pEvent">発生させるイベント</param>
        private void raiseReplace(ReplaceEventHandler pEvent)
        {
            InOut inOut = this.getInOut();
            string seaKino = this.mTbxSearch.Text.ToUpper();
            string repKino = this.mTbxReplace.Text.ToUpper();
            string seaCate = this.getCategory(seaKino, inOut);
            string repCate = this.getCategory(repKino, inOut);

            // 機能チェック
            // A function replaced by itself is refused too: "Replace all" would find it forever.
            if ("" == seaCate || "" == repCate || seaKino == repKino)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                return;
            }

            if (null != pEvent)
            {
                pEvent(seaCate, seaKino, repCate, repKino, inOut);
            }
        }
        #endregion
    }
}
