/*
 * Main window that hosts two StepMain child windows: a first one (editing, or comparison-only when
 * Define.ReadOnly is set) and a second comparison one. The constructor builds the toolbar and
 * settings menu, writes default registry values when Registry.CheckRegistry fails, and creates
 * both children, but shows only the first. Load restores the seven settings-menu check states from
 * the registry and opens the command-line file, if any, in the first child. Each settings click
 * toggles its item and rewrites all seven flags; the two display flags are also pushed to both
 * children. The first child's FileOpen event drives cmpFileOpen, which shows the comparison child
 * and tiles the windows, and closing asks the first child's SaveCheck before the window may close.
 */
using BRIRIVIO.Constant;
using BRIRIVIO.Properties;
using BRIRIVIO.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BRIRIVIO
{
    /// <summary>
    /// Only mEditStep subscribes to FileOpen, so the comparison child appears only through that
    /// event and never opens a third window.
    /// </summary>
    public class Main : System.Windows.Forms.Form
    {
        //オブジェクト宣言
        private StepMain mEditStep;                         //編集側ステップメイン
        /// <summary>
        /// Built hidden in the constructor and replaced by a new instance in cmpFileOpen once the
        /// user has closed it, so never cache this reference elsewhere.
        /// </summary>
        private StepMain mCmpStep;                          //比較側ステップメイン

        /// <summary>
        /// Static and public, so it holds the version read by the most recently constructed Main;
        /// it is reused in the title text.
        /// </summary>
        public static String mAppVer;                   //アプリケーションバージョン

        //起動コマンドライン引数
        private string mCmdLineFileName;

        //コントロール宣言
        private System.Windows.Forms.ToolStrip mMenu;
        private System.Windows.Forms.ToolStripButton mBtnClose;
        private System.Windows.Forms.ToolStripButton mBtnSetting;
        private System.Windows.Forms.ToolStripButton mBtnArrange;
        private System.Windows.Forms.ToolStripButton mBtnHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Popped up by setting_Click at offset (80, 20) relative to the toolbar; created with
        /// components, so Dispose frees it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip mSettingMenu;
        /// <summary>
        /// Submenu holding only the two display items, comment column and button captions; it has
        /// no Click handler of its own.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mDisp;
        private System.Windows.Forms.ToolStripMenuItem mTsDispComment;
        private System.Windows.Forms.ToolStripMenuItem mTsDispBtnStr;
        private System.Windows.Forms.ToolStripMenuItem mTsReplaceFunction;
        private System.Windows.Forms.ToolStripMenuItem mTsAskReplace;
        private System.Windows.Forms.ToolStripMenuItem mTsInpFirst;
        private System.Windows.Forms.ToolStripMenuItem mTsShowMsgFinding;
        private System.Windows.Forms.ToolStripMenuItem mTsShowPulseAuto;
        /// <summary>
        /// Hidden in InitializeComponent and wired to dual_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripButton mBtnDualSeq;

        // 起動コマンドライン引数を指定したコンストラクタ + 初期化メソッド
        public Main(string pFileName) : this()
        {
            // Chained through this(), so the whole parameterless constructor has run before the
            // name is stored; it is first used in load, which runs later.
            mCmdLineFileName = pFileName;          // 起動コマンドライン引数
        }

        #region VC++
        // --------------------------- //
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <remarks>親Mdiウインドウの初期化処理を行います。</remarks>
        public Main()
        {
            // Must come first: setControlText, addUserEvent and the Checked defaults used in load
            // all rely on the controls created here.
            InitializeComponent();

            //アイコンの設定
            this.Icon = BRIRIVIO.Properties.Resources.BRIRIVIO;
            //子ウィンドウの有効化
            this.IsMdiContainer = true;
            //ウインドウサイズをディスプレイサイズに合わせる
            this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,
                                    Screen.PrimaryScreen.WorkingArea.Height);
            //アプリケーションバージョン情報
            System.Diagnostics.FileVersionInfo FileVersion =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Taken from the executing assembly's file version resource.
            mAppVer = FileVersion.FileVersion.ToString();
            //ウインドウのタイトル文字列の設定
            this.Text = Resources.T_NXStep + "Ver. " + mAppVer;

            //レジストリが存在しない場合、既定の値を書き込み
            if (!Registry.CheckRegistry())
            {
                // Runs before load so the Boolean.Parse calls there find keys; defaults match the
                // designer Checked states, so a first start looks the same either way.
                this.registryCreate();
            }

            // In read-only mode the first child is still stored in mEditStep, so save checks on
            // close, command-line opening and cmpFileOpen all work the same; only its EditCmp
            // value differs.
            if (Define.ReadOnly)
            {
                Text = Resources.T_NXStep + "Ver. " + mAppVer + "(ReadOnly)";

                //比較側ステップメイン
                mEditStep = new StepMain(false);
                mEditStep.FileOpen += new FileOpenEventHandler(this.cmpFileOpen);
                mEditStep.MdiParent = this;
                // Marked COMP, so in read-only mode both children are comparison windows.
                mEditStep.EditCmp = OpenType.COMP;
                mEditStep.SecondFlg = false;
                mEditStep.Show();
            }
            else
            {
                //編集側ステップメイン
                mEditStep = new StepMain(false);
                // The first child raises FileOpen to ask Main to open the comparison side through
                // cmpFileOpen.
                mEditStep.FileOpen += new FileOpenEventHandler(this.cmpFileOpen);
                mEditStep.MdiParent = this;
                mEditStep.EditCmp = OpenType.EDIT;
                mEditStep.SecondFlg = false;
                mEditStep.Show();
            }

            //比較側ステップメイン
            mCmpStep = new StepMain(false);
            mCmpStep.EditCmp = OpenType.COMP;
            mCmpStep.SecondFlg = false;
            // Not shown here; cmpFileOpen shows it only after CmpFileOpen returns true.
            mCmpStep.MdiParent = this;

            // フォント(MS UI Gothic→Meiryo UI)
            Util.Convert.SetControlFont(this);
            
            //コントロールのテキストを設定
            this.setControlText();

            //コントロールのイベント追加
            this.addUserEvent();
        }

        /// <summary>
        /// Load イベントメソッド
        /// </summary>
        /// <remarks>親Mdiウインドウを左上座標に配置します。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void load(object sender, System.EventArgs e)
        {
            //起動位置を左上に設定
            this.Location = new System.Drawing.Point(0, 0);

            //保存されているレイアウトを取得
            bool rIsDispBtnStr = mTsDispBtnStr.Checked;
            // The designer Checked values serve as fallbacks: true for the two display items,
            // ReplaceFunc, AskReplace and ShowPulseAuto, false for InpFirst and ShowMsgFinding.
            bool rIsDispComment = mTsDispComment.Checked;
            bool rIsReplaceFunc = mTsReplaceFunction.Checked;
            bool rIsAskReplace = mTsAskReplace.Checked;
            bool rIsInpFirst = mTsInpFirst.Checked;
            bool rIsShowMsgFinding = mTsShowMsgFinding.Checked;
            bool rIsShowPulseAuto = mTsShowPulseAuto.Checked;

            // One try covers all seven reads, so a failure keeps earlier parsed values and leaves
            // the rest at their defaults; for example, a bad IsAskReplace keeps the registry
            // values for the first three flags and the designer values for the last four.
            try
            {
                rIsDispBtnStr = Boolean.Parse(Registry.Read("IsDispBtnStr"));
                rIsDispComment = Boolean.Parse(Registry.Read("IsDispComment"));
                rIsReplaceFunc = Boolean.Parse(Registry.Read("IsReplaceFunc"));
                rIsAskReplace = Boolean.Parse(Registry.Read("IsAskReplace"));
                rIsInpFirst = Boolean.Parse(Registry.Read("IsInpFirst"));
                rIsShowMsgFinding = Boolean.Parse(Registry.Read("IsShowMsgFinding"));
                rIsShowPulseAuto = Boolean.Parse(Registry.Read("IsShowPulseAuto"));
            }
            catch (Exception)
            { 
            }

            // Setting Checked in code does not raise Click, so these lines neither rewrite the
            // registry nor call the children's visibility methods.
            mTsDispBtnStr.Checked = rIsDispBtnStr;
            mTsDispComment.Checked = rIsDispComment;
            mTsReplaceFunction.Checked = rIsReplaceFunc;
            mTsAskReplace.Checked = rIsAskReplace;
            mTsInpFirst.Checked = rIsInpFirst;
            mTsShowMsgFinding.Checked = rIsShowMsgFinding;
            mTsShowPulseAuto.Checked = rIsShowPulseAuto;

            // File.Exists returns false for null or empty, so starting without an argument opens
            // nothing.
            if (File.Exists(mCmdLineFileName))
            {
                mEditStep.UserFileOpen(mCmdLineFileName, 0);
            }
        }

        /// <summary>
        /// Closing イベントメソッド
        /// </summary>
        /// <remarks>終了直前の確認処理をします。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only the edit-side child is asked; the comparison child has no save check here.
            DialogResult xRet = mEditStep.SaveCheck();
            // Any result other than Cancel, such as Yes or No, lets the window close.
            if (DialogResult.Cancel == xRet)
            {
                // Setting Cancel keeps the application open after the user cancels the save
                // prompt.
                e.Cancel = true;
            }
            else
            {
            }
        }

        /// <summary>
        /// Clickイベントメソッド「閉じる」
        /// </summary>
        /// <remarks>アプリケーションを終了する処理を呼びます。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void close_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, so closing runs the save check before anything is
            // destroyed.
            this.Close();
        }

        /// <summary>
        /// Clickイベント「メニュー表示」
        /// </summary>
        /// <remarks>メニューを表示する処理を呼び出します。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void setting_Click(object sender, System.EventArgs e)
        {
            //ツールバー上の位置にメニュー表示
            mSettingMenu.Show(mMenu, 80, 20);
        }

        /// <summary>
        /// Clickイベントメソッド「子画面を並べる」
        /// </summary>
        /// <remarks>子ウィンドウを、縦に並べて配置するメソッドを呼びます。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void arrange_Click(object sender, System.EventArgs e)
        {
            // 子ウインドウを縦に並べて表示
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// Clickイベントメソッド「ヘルプの表示」
        /// </summary>
        /// <remarks>ヘルプを表示するメソッドを呼びます。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void help_Click(object sender, System.EventArgs e)
        {
            //ヘルプファイルの表示
            System.Diagnostics.Process.Start(Application.StartupPath + "\\Help\\Eng\\index.html");
        }

        /// <summary>
        /// Clickイベントメソッド「並列化の実行」
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dual_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clickイベントメソッド「風車(Bool反転)」
        /// </summary>
        /// <remarks>グリッド内のMenuItemの状態を取得し、
        /// Checkの表示/非表示の切り替えを行います。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void settingMenuItem_Click(object sender, EventArgs e)
        {
            //Checkの表示/非表示の切り替え
            this.MenuCheckChange(sender);

            //レジストリに保存
            saveSettingReg();
        }

        /// <summary>
        /// Clickイベントメソッド「ボタンの文字列の表示」
        /// </summary>
        /// <remarks>グリッドメニューの選択値を保存し、
        /// ステップメインのすべてのユーザコントロールの
        /// ボタン文字列の表示をします。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dispBtn_Click(object sender, EventArgs e)
        {
            //Checkの表示/非表示の切り替え
            this.MenuCheckChange(sender);

            //レジストリに保存
            saveSettingReg();

            //ボタンの文字列の可視設定
            mEditStep.BtnCaptionVisible();
            // Both children are updated, so a hidden comparison child is already in step when it
            // is shown.
            mCmpStep.BtnCaptionVisible();
        }

        /// <summary>
        /// Clickイベントメソッド「コメント列の表示」
        /// </summary>
        /// <remarks>グリッドメニューの選択値を保存し、
        /// ステップメインのすべてのユーザコントロールのコメント列の表示をします。
        /// </remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dispComment_Click(object sender, EventArgs e)
        {
            //Checkの表示/非表示の切り替え
            MenuCheckChange(sender);

            //レジストリに保存
            saveSettingReg();

            //コメント列の可視設定
            mEditStep.CommentColumnVisible();
            // Same order as dispBtn_Click: toggle, persist, then refresh both children.
            mCmpStep.CommentColumnVisible();
        }

        /// <summary>
        /// Clickイベントメソッド「最初入力ファイルの表示」
        /// </summary>
        /// <remarks>グリッドメニューの選択値を保存し、アプリケーションを終了します。</remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void inpFirst_Click(object sender, EventArgs e)
        {
            //説明メッセージを表示　
            MessageBox.Show(Resources.T_Msg_Error061, Resources.T_NXStep);

            // The message appears before the save check, even if the user then cancels; a Cancel
            // leaves the item unchecked and nothing written.
            DialogResult xRet = mEditStep.SaveCheck();
            // Only Yes or No flip and store the flag; Close then raises FormClosing, which calls
            // SaveCheck a second time through closing.
            if ((DialogResult.Yes == xRet) || (DialogResult.No == xRet))
            {
                //Check切り替え
                MenuCheckChange(sender);
                //設定メニューの内容をレジストリへ書き込む
                saveSettingReg();

                //フォームクローズ
                Close();
            }
        }

        #region 共通メソッド
        /// <summary>
        /// StepMainから呼ばれるデリゲートメソッド
        /// </summary>
        /// <param name="pOpenType"></param>
        private void cmpFileOpen(BRIRIVIO.Constant.OpenType pOpenType)
        {
            // A shown modeless child that the user closes is disposed, so a new instance is built
            // in place of the dead one.
            if (mCmpStep.IsDisposed)
            {
                this.mCmpStep = null;

                //比較側ステップメイン
                mCmpStep = new StepMain(false);
                mCmpStep.EditCmp = OpenType.COMP;
                mCmpStep.MdiParent = this;
            }
            else { }

            // CmpFileOpen returns false when no file is opened; the window then stays hidden and
            // the layout is left alone.
            if (mCmpStep.CmpFileOpen())
            {
                mCmpStep.Show();
                // Called after Show so the newly visible window is filled before tiling.
                mCmpStep.DataUpdate();

                //子ウインドウを縦に並べて表示
                this.LayoutMdi(MdiLayout.TileHorizontal);
            }
        }

        /// <summary>
        /// StepMainで保存メソッドを呼び出す処理
        /// </summary>
        /// <param name="pSaveType"></param>
        private void saveStep(BRIRIVIO.Constant.SaveType pSaveType)
        {
            // Saving goes to the edit-side child only; the second argument is passed as 0.
            mEditStep.SaveStepMain(pSaveType, 0);
        }
        #endregion

        /// <summary>
        /// イベントロジック定義
        /// </summary>
        private void addUserEvent()
        {
            // Handlers are attached here rather than in InitializeComponent; Load fires later,
            // when the form is first shown.
            Load += new System.EventHandler(this.load);                //親ウィンドウFormLoad
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(closing);      //親ウィンドウ終了時確認
            mBtnClose.Click += new System.EventHandler(close_Click);  //アプリケーションを終了する
            mBtnSetting.Click += new System.EventHandler(setting_Click);              //設定ンーニュ設定
            mBtnArrange.Click += new System.EventHandler(arrange_Click);              //子画面の整列
            mBtnHelp.Click += new System.EventHandler(help_Click);     //ヘルプの表示
            mBtnDualSeq.Click += new System.EventHandler(dual_Click);  //並列化処理
            mTsDispBtnStr.Click += new System.EventHandler(dispBtn_Click);    //ボタンの文字列の表示
            mTsDispComment.Click += new System.EventHandler(dispComment_Click);         //コメント列の表示
            // ReplaceFunction, AskReplace, ShowMsgFinding and ShowPulseAuto share
            // settingMenuItem_Click because they only toggle and persist; the two display items
            // also refresh children, and InpFirst closes the application.
            mTsReplaceFunction.Click += new System.EventHandler(settingMenuItem_Click);

            mTsAskReplace.Click += new System.EventHandler(settingMenuItem_Click);        //メニューアイテムクリック
            mTsInpFirst.Click += new System.EventHandler(inpFirst_Click);            //最初入力ファイルの表示
            mTsShowMsgFinding.Click += new System.EventHandler(settingMenuItem_Click);
            mTsShowPulseAuto.Click += new System.EventHandler(settingMenuItem_Click);
        }

        /// <summary>
        /// コントロールのテキスト文字列を設定するメソッド
        /// </summary>
        /// <remarks>リソースから文字列を取得し、コントロールのテキストを設定します。</remarks>
        private void setControlText()
        {
            //閉じるボタンのテキスト設定
            mBtnClose.Text = Resources.T_Close;
            //設定ボタンのテキスト設定
            mBtnSetting.Text = Resources.T_Setting;
            //整列ボタンのテキスト設定
            mBtnArrange.Text = Resources.T_Arrange;
            //ヘルプボタンのテキスト設定
            mBtnHelp.Text = Resources.T_Help;
            //表示メニューのテキスト設定
            mDisp.Text = Resources.T_Disp;
            // Runs after InitializeComponent, so these resource strings replace the designer's
            // Japanese texts.
            mTsDispBtnStr.Text = Resources.T_BtnCaption;
            mTsDispComment.Text = Resources.T_CommentColumn;
            mTsReplaceFunction.Text = Resources.T_InsertReplace;
            mTsAskReplace.Text = Resources.T_InsertAskReplace;
            mTsInpFirst.Text = Resources.T_InpFirst;
            mTsShowMsgFinding.Text = Resources.T_IsShowMsgFind;
            mTsShowPulseAuto.Text = Resources.T_ShowPulseAuto;
        }

        /// <summary>
        /// メニューアイテムのチェックをトグルするメソッド
        /// </summary>
        /// <param name="sender"></param>
        private void MenuCheckChange(object sender)
        {
            // Throws InvalidCastException unless sender is a ToolStripMenuItem; every caller here
            // is a menu item Click handler.
            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            // CheckOnClick is never set, so this is the only place a click flips the check mark.
            mnu.Checked = !mnu.Checked;
        }

        /// <summary>
        /// 表示設定をレジストリへ書き込むメソッド
        /// </summary>
        private void registryCreate()
        {
            Registry.Write("IsDispBtnStr", true);                  //ボタンの文字列表示
            Registry.Write("IsDispComment", true);                 //コメント列表示
            Registry.Write("IsReplaceFunc", true);                 //行挿入、行削除時、関係する機能を置換する
            Registry.Write("IsAskReplace", true);                  //行挿入、行削除時、機能を置換するとき、確認する
            Registry.Write("IsInpFirst", false);                   //入力グループを先に表示する
            Registry.Write("IsShowMsgFinding", false);             //検索時、最下行に到達するとメッセージを出す
            Registry.Write("IsShowPulseAuto", true);               //パルス出力ウィンドウを自動的に表示する
            // IsOverWrite is written only here; load and saveSettingReg never touch it.
            Registry.Write("IsOverWrite", false);                  //上書保存のアラート時の値

            // The window size and position keys below are seeded here but never read in this file.
            Registry.Write("Memo_Height", 500);
            Registry.Write("Memo_Width", 550);
            Registry.Write("Memo_FontSize", 10);

            Registry.Write("Pulse_Left", 550);
            Registry.Write("Pulse_Top", 350);

            Registry.Write("Output_Height", 470);
            Registry.Write("Output_Width", 450);
            Registry.Write("Output_Left", 550);
            Registry.Write("Output_Top", 350);

            Registry.Write("Input_Height", 470);
            Registry.Write("Input_Width", 450);
            Registry.Write("Input_Left", 550);
            Registry.Write("Input_Top", 350);

            Registry.Write("CommentCol_Width", 100);               //コメント列の幅
            // Uses the working directory at first start, which can differ from
            // Application.StartupPath used by help_Click.
            Registry.Write("InitPath", Directory.GetCurrentDirectory());
            // Built by plain string concatenation, with the separator hard-coded.
            Registry.Write("LastExcelFile", Directory.GetCurrentDirectory() + @"\NX_STEP.xls");
        }

        /// <summary>
        /// 表示設定をレジストリへ書き込むメソッド
        /// </summary>
        private void saveSettingReg()
        {
            // All seven flags are rewritten on every click, whichever item changed; key names must
            // match those read in load.
            Registry.Write("IsDispBtnStr", mTsDispBtnStr.Checked);             //ボタンの文字列表示
            Registry.Write("IsDispComment", mTsDispComment.Checked);       //コメント列表示
            Registry.Write("IsReplaceFunc", mTsReplaceFunction.Checked);     //行挿入、行削除時、関係する機能を置換する
            Registry.Write("IsAskReplace", mTsAskReplace.Checked);         //行挿入、行削除時、機能を置換するとき、確認する
            Registry.Write("IsInpFirst", mTsInpFirst.Checked);            //入力グループを先に表示する
            Registry.Write("IsShowMsgFinding", mTsShowMsgFinding.Checked);      //検索時、最下行に到達するとメッセージを出す
            Registry.Write("IsShowPulseAuto", mTsShowPulseAuto.Checked);    //パルス出力ウィンドウを自動的に表示する
        }

        /// <summary>
        /// 使用中のリソースを解放するメソッド
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components holds mSettingMenu, so this frees the context menu; toolbar controls are
            // freed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, even when disposing is false, so the base Form releases its window
            // handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの配置を行うメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.mMenu = new System.Windows.Forms.ToolStrip();
            this.mBtnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnArrange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnDualSeq = new System.Windows.Forms.ToolStripButton();
            this.mSettingMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsDispComment = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsDispBtnStr = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsReplaceFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsAskReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsInpFirst = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsShowMsgFinding = new System.Windows.Forms.ToolStripMenuItem();
            this.mTsShowPulseAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenu.SuspendLayout();
            this.mSettingMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMenu
            // 
            this.mMenu.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.mMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mBtnClose,
                this.toolStripSeparator1,
                this.mBtnSetting,
                this.toolStripSeparator2,
                this.mBtnArrange,
                this.toolStripSeparator3,
                this.mBtnHelp,
                this.toolStripSeparator4,
                this.mBtnDualSeq});
            this.mMenu.Location = new System.Drawing.Point(0, 0);
            this.mMenu.Name = "mMenu";
            this.mMenu.ShowItemToolTips = false;
            this.mMenu.Size = new System.Drawing.Size(704, 25);
            this.mMenu.TabIndex = 0;
            this.mMenu.Text = "toolStrip1";
            // 
            // mBtnClose
            // 
            this.mBtnClose.Image = BRIRIVIO.Properties.Resources.b16_Close;
            this.mBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBtnClose.Name = "mBtnClose";
            this.mBtnClose.Size = new System.Drawing.Size(55, 22);
            this.mBtnClose.Text = "閉じる";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mBtnSetting
            // 
            this.mBtnSetting.Image = BRIRIVIO.Properties.Resources.b16_Set;
            this.mBtnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBtnSetting.Name = "mBtnSetting";
            this.mBtnSetting.Size = new System.Drawing.Size(49, 22);
            this.mBtnSetting.Text = "設定";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // mBtnArrange
            // 
            this.mBtnArrange.Image = BRIRIVIO.Properties.Resources.b16_WArrange;
            this.mBtnArrange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBtnArrange.Name = "mBtnArrange";
            this.mBtnArrange.Size = new System.Drawing.Size(49, 22);
            this.mBtnArrange.Text = "整列";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // mBtnHelp
            // 
            this.mBtnHelp.Image = BRIRIVIO.Properties.Resources.b16_Info;
            this.mBtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.Size = new System.Drawing.Size(54, 22);
            this.mBtnHelp.Text = "ヘルプ";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // mBtnDualSeq
            // 
            this.mBtnDualSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mBtnDualSeq.Image = ((System.Drawing.Image)(resources.GetObject("mBtnDualSeq.Image")));
            this.mBtnDualSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBtnDualSeq.Name = "mBtnDualSeq";
            this.mBtnDualSeq.Size = new System.Drawing.Size(45, 22);
            this.mBtnDualSeq.Text = "並列化";
            this.mBtnDualSeq.Visible = false;
            // 
            // mSettingMenu
            // 
            this.mSettingMenu.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.mSettingMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mDisp,
                this.mTsReplaceFunction,
                this.mTsAskReplace,
                this.mTsInpFirst,
                this.mTsShowMsgFinding,
                this.mTsShowPulseAuto});
            this.mSettingMenu.Name = "contextMenuStrip1";
            this.mSettingMenu.Size = new System.Drawing.Size(315, 136);
            // 
            // mDisp
            // 
            this.mDisp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mTsDispComment,
                this.mTsDispBtnStr});
            this.mDisp.Name = "mDisp";
            this.mDisp.Size = new System.Drawing.Size(314, 22);
            this.mDisp.Text = "表示";
            // 
            // mTsDispComment
            // 
            this.mTsDispComment.Checked = true;
            this.mTsDispComment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTsDispComment.Name = "mTsDispComment";
            this.mTsDispComment.Size = new System.Drawing.Size(143, 22);
            this.mTsDispComment.Text = "コメント列";
            // 
            // mTsDispBtnStr
            // 
            this.mTsDispBtnStr.Checked = true;
            this.mTsDispBtnStr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTsDispBtnStr.Name = "mTsDispBtnStr";
            this.mTsDispBtnStr.Size = new System.Drawing.Size(143, 22);
            this.mTsDispBtnStr.Text = "ボタンの文字列";
            // 
            // mTsReplaceFunction
            // 
            this.mTsReplaceFunction.Checked = true;
            this.mTsReplaceFunction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTsReplaceFunction.Name = "mTsReplaceFunction";
            this.mTsReplaceFunction.Size = new System.Drawing.Size(314, 22);
            this.mTsReplaceFunction.Text = "行挿入、行削除時、関係する機能を置換する";
            // 
            // mTsAskReplace
            // 
            this.mTsAskReplace.Checked = true;
            this.mTsAskReplace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTsAskReplace.Name = "mTsAskReplace";
            this.mTsAskReplace.Size = new System.Drawing.Size(314, 22);
            this.mTsAskReplace.Text = "行挿入、行削除時、機能を置換するとき、確認する";
            // 
            // mTsInpFirst
            // 
            this.mTsInpFirst.Name = "mTsInpFirst";
            this.mTsInpFirst.Size = new System.Drawing.Size(314, 22);
            this.mTsInpFirst.Text = "入力グループを先に表示する(EXE再起動要)";
            // 
            // mTsShowMsgFinding
            // 
            this.mTsShowMsgFinding.Name = "mTsShowMsgFinding";
            this.mTsShowMsgFinding.Size = new System.Drawing.Size(314, 22);
            this.mTsShowMsgFinding.Text = "検索時、最下行に到達するとメッセージを出す";
            // 
            // mTsShowPulseAuto
            // 
            this.mTsShowPulseAuto.Checked = true;
            this.mTsShowPulseAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTsShowPulseAuto.Name = "mTsShowPulseAuto";
            this.mTsShowPulseAuto.Size = new System.Drawing.Size(314, 22);
            this.mTsShowPulseAuto.Text = "パルス出力ウィンドウを自動的に表示する";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 332);
            this.Controls.Add(this.mMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(620, 370);
            this.Name = "Main";
            this.Text = "Form1";
            this.mMenu.ResumeLayout(false);
            this.mMenu.PerformLayout();
            this.mSettingMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
