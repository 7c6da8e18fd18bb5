/*
 * Shows and edits one pulse step: an output function, a pulse kind picked from three logic pairs,
 * and two delays. SetPulse turns incoming logic-index strings into a checked radio button and
 * shows Delay 2 as the gap between two cumulative delays. ok_Click checks the function category
 * and the delay ranges, then raises PulseData with the logic pair and both delays as typed.
 * changePicture and changeEditState both end in changeButtonState, which enables OK only outside
 * COMP mode with a kind checked. The window position is read from the registry on Load and written
 * back on FormClosed.
 */
using System;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// パルス出力ウィンドウ
    /// </summary>
    public partial class Pulse : Form
    {
        #region 定数
        /// <summary>
        /// 論理 LOW (ALL_LOGIC_LIST のインデックス)
        /// </summary>
        private const string LOGIC_LOW = "0";
        /// <summary>
        /// 論理 HIGH (ALL_LOGIC_LIST のインデックス)
        /// </summary>
        private const string LOGIC_HIGH = "1";
        /// <summary>
        /// 論理 NOT (ALL_LOGIC_LIST のインデックス)
        /// </summary>
        private const string LOGIC_NOT = "2";
        /// <summary>
        /// ディレイ種別 TIMER
        /// </summary>
        private const string DIRAY_TYPE_TIMER = "0";
        /// <summary>
        /// ディレイ時間の最大
        /// </summary>
        private const int DELAY_MAX = 65000;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 編集用フラグ
        /// </summary>
        private Constant.OpenType mEditCmp;
        #endregion

        #region イベント
        /// <summary>
        /// パルスデータ設定イベント
        /// </summary>
        public event PulseDataEventHandler PulseData;
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集フラグ
        /// </summary>
        public Constant.OpenType EditCmp
        {
            // The property has only a setter, so code in this class reads the mode through
            // mEditCmp.
            set
            {
                this.mEditCmp = value;
                // The window is modeless, so the new mode is applied at once.
                this.changeEditState();
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        public Pulse()
        {
            // Controls must exist before anything below touches them. mEditCmp is set directly,
            // not through EditCmp, so changeEditState does not run and the controls keep their
            // designer state. Events are wired last, so the clearing done by SetPulse here does
            // not call changeKind.
            this.InitializeComponent();

            //編集モード初期化
            this.mEditCmp = Constant.OpenType.EDIT;

            //フォント設定
            BRIRIVIO.Util.Convert.SetControlFont(this);
            //テキストの設定
            this.setControlText();

            //パルスなしで初期化
            this.SetPulse("", "", "", "", "");

            //ユーザーイベントの登録
            this.addUserEvent();
        }
        #endregion

        /// <summary>
        /// 現在のステップのパルスを表示する
        /// </summary>
        /// <param name="pKinoValue">出力機能の値((グループ値&lt;&lt;16)+機能値)</param>
        /// <param name="pLogic1">出力1の論理インデックス</param>
        /// <param name="pLogic2">出力2の論理インデックス</param>
        /// <param name="pDelay1">出力1のディレイ</param>
        /// <param name="pDelay2">出力2のディレイ(累積)</param>
        public void SetPulse(string pKinoValue, string pLogic1, string pLogic2, string pDelay1, string pDelay2)
        {
            //パルス種類の判定
            RadioButton kind = null;
            // Pairs map as "1","0" to ON, "0","1" to OFF and "2","2" to NOT. Any other pair, such
            // as "1","1", leaves kind null and falls into the no-pulse branch.
            if (LOGIC_HIGH == pLogic1 && LOGIC_LOW == pLogic2)
            {
                kind = this.mRdoOnPulse;
            }
            else if (LOGIC_LOW == pLogic1 && LOGIC_HIGH == pLogic2)
            {
                kind = this.mRdoOffPulse;
            }
            else if (LOGIC_NOT == pLogic1 && LOGIC_NOT == pLogic2)
            {
                kind = this.mRdoNotPulse;
            }

            int kinoValue;
            // An unknown logic pair, or a function value that is not an integer (such as the ""
            // the constructor passes), clears every field.
            if (null == kind || !int.TryParse(pKinoValue, out kinoValue))
            {
                //パルスなし
                this.mTbxKino.Text = "";
                // With no button checked, changePicture shows the NONE image and changeButtonState
                // disables OK.
                this.mRdoOnPulse.Checked = false;
                this.mRdoOffPulse.Checked = false;
                this.mRdoNotPulse.Checked = false;
                this.mTbxDelay1.Text = "";
                this.mTbxDelay2.Text = "";
                this.changePicture();
                return;
            }

            //機能名称
            this.mTbxKino.Text = KinoList.GetInstance().GetKinoName(InOut.Output, kinoValue);
            //パルス種類
            kind.Checked = true;
            // Checking the button fires changeKind only when its state changes, so this call
            // covers a button that was already checked and the constructor path before events are
            // wired.
            this.changePicture();

            //ディレイ(出力2は累積なので差を表示)
            int delay1;
            int delay2;
            this.mTbxDelay1.Text = pDelay1;
            // For example, pDelay1 "100" and pDelay2 "350" show 100 and 250. If either fails to
            // parse, pDelay2 is shown as it came.
            if (int.TryParse(pDelay1, out delay1) && int.TryParse(pDelay2, out delay2))
            {
                this.mTbxDelay2.Text = (delay2 - delay1).ToString();
            }
            else
            {
                this.mTbxDelay2.Text = pDelay2;
            }
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void load(object sender, EventArgs e)
        {
            //ウィンドウの位置の取得
            int left = this.Left;
            int top = this.Top;
            // A missing key or value makes Read or Parse throw; the designer position is kept then.
            try
            {
                left = int.Parse(BRIRIVIO.Util.Registry.Read("Pulse_Left"));
                top = int.Parse(BRIRIVIO.Util.Registry.Read("Pulse_Top"));
            }
            catch (Exception)
            {
            }
            //ウィンドウの設定
            this.Location = new System.Drawing.Point(left, top);
        }

        /// <summary>
        /// 閉まる直前のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void close(object sender, FormClosedEventArgs e)
        {
            //ウィンドウの位置の設定
            BRIRIVIO.Util.Registry.Write("Pulse_Left", this.Left);
            // These are the same keys that load reads, so the next Pulse opens where this one
            // closed.
            BRIRIVIO.Util.Registry.Write("Pulse_Top", this.Top);
        }

        #region 追加イベント
        /// <summary>
        /// パルス種類の変更イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void changeKind(object sender, EventArgs e)
        {
            // A switch between kinds fires this for both the unchecked and the checked button.
            // changePicture only reads the current state, so running it twice gives the same
            // result.
            this.changePicture();
        }

        /// <summary>
        /// OKボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void ok_Click(object sender, EventArgs e)
        {
            //機能のチェック(TIMERディレイを持つ入力・出力・レジスタのみ)
            int kinoValue = KinoList.GetInstance().GetKinoValue(InOut.Output, this.mTbxKino.Text.Trim());
            // category stays "" when the trimmed name is not in the list (GetKinoValue returns
            // -1), so an unknown name fails the same check as a wrong category.
            string category = "";
            if (-1 != kinoValue)
            {
                category = KinoList.GetInstance().GetCategoryName(InOut.Output, kinoValue);
            }
            if ("IN" != category && "OUT" != category && "RGST" != category)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                return;
            }

            //ディレイのチェック
            int delay1;
            int delay2;
            // Blank or non-numeric text fails here with error 043 before any range check.
            if (!int.TryParse(this.mTbxDelay1.Text, out delay1) || !int.TryParse(this.mTbxDelay2.Text, out delay2))
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error043, Properties.Resources.T_NXStep);
                return;
            }
            // パルス幅(ディレイ2)は1以上: 出力2のディレイは出力1より長い
            if (delay1 < 0 || DELAY_MAX < delay1 || delay2 < 1 || DELAY_MAX < delay1 + delay2)
            {
                // Delay 1 must be 0 to 65000, Delay 2 at least 1, and their sum at most 65000. For
                // example, 64000 with 1000 passes, but 64000 with 1001 fails.
                MessageBox.Show(Properties.Resources.T_Msg_Error011, Properties.Resources.T_NXStep);
                return;
            }

            //論理の取得
            string logic1;
            string logic2;
            // OK is enabled only while some kind is checked, so when the button is pressed the
            // final else stands for NOT pulse.
            if (this.mRdoOnPulse.Checked)
            {
                logic1 = LOGIC_HIGH;
                logic2 = LOGIC_LOW;
            }
            else if (this.mRdoOffPulse.Checked)
            {
                logic1 = LOGIC_LOW;
                logic2 = LOGIC_HIGH;
            }
            else
            {
                logic1 = LOGIC_NOT;
                logic2 = LOGIC_NOT;
            }

            //パルスデータ設定
            if (this.PulseData != null)
            {
                // The name is looked up again by value rather than taken from the box. The delay
                // type is always TIMER, and Delay 2 is passed as entered, not added to Delay 1.
                // ok_Click never closes the form, and with no subscriber nothing further happens.
                this.PulseData(category, KinoList.GetInstance().GetKinoName(InOut.Output, kinoValue), DIRAY_TYPE_TIMER,
                    logic1, logic2, delay1.ToString(), delay2.ToString());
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
            this.FormClosed += new FormClosedEventHandler(this.close);

            //パルス種類変更イベント
            this.mRdoOnPulse.CheckedChanged += new EventHandler(this.changeKind);
            this.mRdoOffPulse.CheckedChanged += new EventHandler(this.changeKind);
            this.mRdoNotPulse.CheckedChanged += new EventHandler(this.changeKind);

            // OK is wired only here; the designer attaches no handler to it.
            this.mBtnOK.Click += new EventHandler(this.ok_Click);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ダイアログのテキスト設定
        /// </summary>
        private void setControlText()
        {
            // These calls replace the designer's texts with resource strings, so they must run
            // after InitializeComponent.
            this.Text = Properties.Resources.T_Title_Pulse;

            this.mBtnOK.Text = Properties.Resources.T_Ok;

            this.mLblKino.Text = Properties.Resources.T_OutputFunc;
            this.mLblDelayType.Text = Properties.Resources.T_DelayType;
            this.mLblDelay1.Text = Properties.Resources.T_Delay1;
            this.mLblDelay2.Text = Properties.Resources.T_Delay2;

            this.mGrbPulse.Text = Properties.Resources.T_Pulse;
            this.mRdoOnPulse.Text = Properties.Resources.T_OnPulse;
            this.mRdoOffPulse.Text = Properties.Resources.T_OffPulse;
            this.mRdoNotPulse.Text = Properties.Resources.T_NotPulse;
        }

        /// <summary>
        /// 編集可否の切り替え
        /// </summary>
        private void changeEditState()
        {
            // Every mode other than COMP counts as editable.
            bool isEdit = (Constant.OpenType.COMP != this.mEditCmp);

            this.mTbxKino.ReadOnly = !isEdit;
            this.mTbxDelay1.ReadOnly = !isEdit;
            this.mTbxDelay2.ReadOnly = !isEdit;
            this.mRdoOnPulse.Enabled = isEdit;
            this.mRdoOffPulse.Enabled = isEdit;
            this.mRdoNotPulse.Enabled = isEdit;
            // Recomputing OK here means a switch to COMP disables it even while a kind is checked.
            this.changeButtonState();
        }

        /// <summary>
        /// パルス種類の画像とOKボタンの切り替え
        /// </summary>
        private void changePicture()
        {
            // The buttons share one group box, so at most one is checked when the user selects a
            // kind; if none is checked, the NONE image is shown.
            if (this.mRdoOnPulse.Checked)
            {
                this.mPbxPulse.Image = Properties.Resources.ONPulse;
            }
            else if (this.mRdoOffPulse.Checked)
            {
                this.mPbxPulse.Image = Properties.Resources.OFFPulse;
            }
            else if (this.mRdoNotPulse.Checked)
            {
                this.mPbxPulse.Image = Properties.Resources.NOTPulse;
            }
            else
            {
                this.mPbxPulse.Image = Properties.Resources.NONEPulse;
            }
            // The picture and the OK state are always refreshed together.
            this.changeButtonState();
        }

        /// <summary>
        /// OKボタンの有効・無効の切り替え
        /// </summary>
        private void changeButtonState()
        {
            // Applying needs EDIT mode and a chosen pulse kind.
            this.mBtnOK.Enabled = (Constant.OpenType.COMP != this.mEditCmp)
                && (this.mRdoOnPulse.Checked || this.mRdoOffPulse.Checked || this.mRdoNotPulse.Checked);
        }
        #endregion
    }
}
