using System;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// 機能選択ダイアログ
    /// </summary>
    public partial class SelectKino : Form
    {
        #region 定数
        /// <summary>
        /// 全ステップ数
        /// </summary>
        private const int LENGTH = 500;
        #endregion

        #region イベント
        /// <summary>
        /// 機能を選択したときのイベント
        /// </summary>
        public event SelectedKinoEventHandler SelectedKino;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 入出力
        /// </summary>
        private InOut mInOut;
        /// <summary>
        /// 分割数
        /// </summary>
        private int mSplitCount;
        /// <summary>
        /// 選択したカテゴリ名称
        /// </summary>
        private string mCategoryName;
        /// <summary>
        /// 選択した機能値
        /// </summary>
        private int mKinoVal;
        /// <summary>
        /// 入力したステップNo(1から)
        /// </summary>
        private int mStepNum;
        #endregion

        #region プロパティ
        /// <summary>
        /// 分割数(ステップ数は500 / 分割数)
        /// </summary>
        public int SplitCount
        {
            set { this.mSplitCount = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pInOut">入出力</param>
        public SelectKino(InOut pInOut)
        {
            this.InitializeComponent();

            this.mInOut = pInOut;
            this.mSplitCount = 1;
            this.mCategoryName = "";
            this.mKinoVal = -1;
            this.mStepNum = 0;

            //機能リストの設定
            // The KinoList tree is shared, so its nodes are cloned (children, Name, Tag and
            // NodeFont included) rather than moved.
            foreach (TreeNode tNode in KinoList.GetInstance().GetKinoList(this.mInOut).Nodes)
            {
                this.mTrvKino.Nodes.Add((TreeNode)tNode.Clone());
            }
            //ステップNo入力欄初期化
            this.mTbxStepNo.Text = "";
            this.mTbxStepNo.Enabled = false;

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //ユーザーイベントの登録
            this.addUserEvent();
        }
        #endregion

        /// <summary>
        /// 選択したカテゴリ名称取得
        /// </summary>
        /// <returns>カテゴリ名称</returns>
        public string GetCategoryName()
        {
            return this.mCategoryName;
        }

        /// <summary>
        /// 選択したカテゴリ値取得
        /// </summary>
        /// <returns>カテゴリ値(グループ値を16ビットシフトした値)</returns>
        public int GetCategoryVal()
        {
            return KinoList.GetInstance().GetCateValue(this.mInOut, this.mCategoryName);
        }

        /// <summary>
        /// 選択した機能値取得
        /// </summary>
        /// <returns>機能値</returns>
        public int GetKinoVal()
        {
            return this.mKinoVal;
        }

        /// <summary>
        /// 入力したステップNo取得
        /// </summary>
        /// <returns>ステップNo - 1</returns>
        public int GetStepNum()
        {
            // Zero-based: step "L005" gives 4, and KinoList.GetKinoName adds the one back.
            return this.mStepNum - 1;
        }

        #region 追加イベント
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void load(object sender, EventArgs e)
        {
            //ウィンドウの位置・高さ・幅の取得
            string prefix = this.getRegistryPrefix();
            int height = this.Height;
            int width = this.Width;
            int left = this.Left;
            int top = this.Top;
            // As in InputMemo, values read before a failure are kept.
            try
            {
                height = int.Parse(BRIRIVIO.Util.Registry.Read(prefix + "Height"));
                width = int.Parse(BRIRIVIO.Util.Registry.Read(prefix + "Width"));
                left = int.Parse(BRIRIVIO.Util.Registry.Read(prefix + "Left"));
                top = int.Parse(BRIRIVIO.Util.Registry.Read(prefix + "Top"));
            }
            catch (Exception)
            {
            }
            //ウィンドウの設定
            this.Size = new System.Drawing.Size(width, height);
            this.Location = new System.Drawing.Point(left, top);
        }

        /// <summary>
        /// 閉まる直前のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void close(object sender, FormClosedEventArgs e)
        {
            //ウィンドウの位置・高さ・幅の設定
            string prefix = this.getRegistryPrefix();
            BRIRIVIO.Util.Registry.Write(prefix + "Height", this.Height);
            BRIRIVIO.Util.Registry.Write(prefix + "Width", this.Width);
            BRIRIVIO.Util.Registry.Write(prefix + "Left", this.Left);
            BRIRIVIO.Util.Registry.Write(prefix + "Top", this.Top);
        }

        /// <summary>
        /// 機能選択変更イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void selectNode(object sender, TreeViewEventArgs e)
        {
            // The step number box is usable only while the JMP, CALL or STEP placeholder is
            // selected.
            this.mTbxStepNo.Enabled = this.isStepNode(e.Node);
        }

        /// <summary>
        /// 機能ダブルクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void dblClickNode(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.isStepNode(e.Node))
            {
                //ステップNoの入力へ
                this.mTrvKino.SelectedNode = e.Node;
                this.mTbxStepNo.Enabled = true;
                this.mTbxStepNo.Focus();
            }
            else if (null != e.Node.Parent)
            {
                //機能を選択して閉じる
                this.mTrvKino.SelectedNode = e.Node;
                this.decide();
            }
        }

        /// <summary>
        /// OKボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void ok_Click(object sender, EventArgs e)
        {
            this.decide();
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

            //機能選択変更イベント
            this.mTrvKino.AfterSelect += new TreeViewEventHandler(this.selectNode);
            //機能ダブルクリックイベント
            this.mTrvKino.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.dblClickNode);

            this.mBtnOK.Click += new EventHandler(this.ok_Click);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            this.Text = Properties.Resources.T_Title_SelectKino;

            this.mBtnOK.Text = Properties.Resources.T_Ok;
            this.mBtnCancel.Text = Properties.Resources.T_Cancel;

            this.mLblStepNo.Text = Properties.Resources.T_StepNoInput;
            //ステップNo入力欄はラベルの右に置く
            this.mTbxStepNo.Left = this.mLblStepNo.Right + 6;
        }

        /// <summary>
        /// レジストリ項目名の接頭辞取得
        /// </summary>
        /// <returns>"Output_"または"Input_"</returns>
        private string getRegistryPrefix()
        {
            return (InOut.Input == this.mInOut) ? "Input_" : "Output_";
        }

        /// <summary>
        /// ステップNo指定のノードかどうか
        /// </summary>
        /// <param name="pNode">ノード</param>
        /// <returns>JMP、CALL、STEPの子ノードならtrue</returns>
        private bool isStepNode(TreeNode pNode)
        {
            if (null == pNode || null == pNode.Parent)
            {
                return false;
            }
            string cateName = pNode.Parent.Text;
            return ("JMP" == cateName || "CALL" == cateName || "STEP" == cateName);
        }

        /// <summary>
        /// 選択内容の確定
        /// </summary>
        private void decide()
        {
            TreeNode node = this.mTrvKino.SelectedNode;

            // A category node alone is no choice; the dialog stays open.
            if (null == node || null == node.Parent)
            {
                return;
            }

            if (this.isStepNode(node))
            {
                //ステップNoのチェック
                int stepNum = 0;
                if (!int.TryParse(this.mTbxStepNo.Text, out stepNum))
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error043, Properties.Resources.T_NXStep);
                    this.mTbxStepNo.Focus();
                    return;
                }
                if (stepNum < 1 || LENGTH / this.mSplitCount < stepNum)
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error011, Properties.Resources.T_NXStep);
                    this.mTbxStepNo.Focus();
                    return;
                }
                this.mStepNum = stepNum;
                this.mKinoVal = -1;
            }
            else
            {
                this.mKinoVal = BRIRIVIO.Util.Convert.Hex2Dec(node.Tag.ToString());
                this.mStepNum = 0;
            }
            this.mCategoryName = node.Parent.Text;

            //選択の通知
            if (null != this.SelectedKino)
            {
                this.SelectedKino(this, this.mInOut);
            }

            // The OK button has no DialogResult in the designer, so setting it here closes the
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
