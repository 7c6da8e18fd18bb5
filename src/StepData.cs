/*
 * Shows and edits step program data in a fixed-size grid made of a comment column, two four-column
 * output groups and eight three-column input groups, and it checks every edit. Initialize builds
 * the columns, the rows and the bound DataTable, and it attaches the handlers last. After that,
 * cellValueChange sends each changed cell, by column name, to a change* method. That method
 * resolves the key through KinoList, resets the dependent cells, and restores mBefoValue on bad
 * input. Bulk writers set mDoesInputAsk so that doesInput lets their writes through. Row insert
 * and row delete renumber JMP, CALL and STEP references through adjustRow, and CheckData runs the
 * per-row rules before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Dialog;
using BRIRIVIO.Properties;
using BRIRIVIO.Util;

namespace BRIRIVIO
{
    // Dataを表示させるDataGridViewのクラス
    class StepData : DataGridView
    {
        /// <summary>
        /// Total step count shared by all splits. Each grid holds LENGTH / mSplitCount rows, for
        /// example 250 rows (indexes 0 to 249) when Initialize gets 2. With that split, the
        /// expression (LENGTH - 1) / mSplitCount used below gives 499 / 2 = 249, the last row
        /// index.
        /// </summary>
        private readonly int LENGTH = 500;

        /// <summary>
        /// 選択セルの移動イベントの登録
        /// </summary>
        public event CellMoveEventHandler CellMove;

        #region フィールド
        // 取消データ格納用
        private List<Data> mUndoData;

        // データ変更フラグ
        private bool mIsChange;

        // 行の無効フラグ
        private bool[] mRowMukou;

        // 行の元々の背景色
        private List<Color> mOrgColor;

        // 入力の先頭列格納用
        private int mInpFirst;

        // 出力の先頭列格納用
        private int mOutFirst;

        // 表示方法
        private OpenType mEditCmp;

        // 前回の列位置
        private int mPrevCol;

        // 前回の行位置
        private int mPrevRow;

        // 置換時のフォーム破棄して通知するときの結果格納用
        private ReplaceCheck mRepCheck;

        // カーソル移動前の値
        private string mBefoValue;

        // キー入力の際のフラグ
        private bool mKeyInput;

        // 選択ダイアログからの入力フラグ
        private bool mDlgInput;

        // 質問付で入力するかどうかのフラグ
        private bool mDoesInputAsk;

        // 置換中かどうかのフラグ
        private bool mRepFlg;

        // 帯状機能の登録
        private Dictionary<string, int> mRelList;

        // 論理機能の登録
        private Dictionary<string, int> mLogicList;

        // 状態機能の登録
        private Dictionary<string, int> mJotaiList;

        // 右クリックで表示させるメニューのクラス
        private ContextMenuStrip mConTxtMenu;

        // 分割数
        private int mSplitCount;

        // タブ番号
        private int mTabIndex;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StepData()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(int pSplitCount)
        {
            // Must be stored first, because the flag array, the row loop and several range checks
            // in this class divide LENGTH by it.
            mSplitCount = pSplitCount;

            // Holds one invalidation (REM) flag per row, indexed like the grid rows. rowInsert and
            // rowDelete replace this array with a shifted copy.
            mRowMukou = new bool[LENGTH / mSplitCount];
            // Filled in column order by the styling loop below, so mOrgColor[j] is the default
            // back color of column j. changeRowBackColor restores that color when a row's flag is
            // cleared.
            mOrgColor = new List<Color>();
            // -1 means "not yet set". addOutGroup and addInGroup store an index only while the
            // field is still negative, so the fields end up on the key columns of output 1 and
            // input 1.
            mOutFirst = -1;
            mInpFirst = -1;
            mPrevCol = 0;
            mPrevRow = 0;
            mBefoValue = "";
            mIsChange = false;
            mKeyInput = false;
            mDlgInput = false;
            mDoesInputAsk = false;

            //ダブルバッファリング
            DoubleBuffered = true;

            // 行ヘッダ設定
            #region 行ヘッダ設定
            this.EnableHeadersVisualStyles = false; //VisualStyle無視
            // Columns are added by hand below. Their names (COMMENT, OUT_KINO1, IN_JOTAI3 and so
            // on) are what the name-based routing in cellValueChange and the checks depend on.
            this.AutoGenerateColumns = false; //列の自動生成抑制
            this.AllowUserToDeleteRows = false; //列の削除抑制
            // The row count stays at LENGTH / mSplitCount. rowInsert and rowDelete keep it
            // constant by removing or adding one row for each row they insert or remove.
            this.AllowUserToAddRows = false; //行の追加抑制(ステップ数は固定)

            // The grid's own copying is disabled. Ctrl+C goes through cell_KeyDown to
            // clipboardCopy, which writes the text format that paste reads back.
            ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable; //コピーモード無効
            // Editing starts on a keystroke, but cell_BeginEdit still cancels it unless the grid
            // is in EDIT mode and Ctrl is up.
            EditMode = DataGridViewEditMode.EditOnKeystroke; //セル編集モードはキーストローク時に編集

            mIsChange = false;

            // セル右クリックメニューの設定
            #region セル右クリックメニューの設定
            mConTxtMenu = new ContextMenuStrip();
            // The item order here matters: menu_Opening enables and disables the items by index 0
            // to 3, while menu_Click dispatches by the Name values set just below.
            mConTxtMenu.Items.Add(Properties.Resources.T_Cut);
            mConTxtMenu.Items.Add(Properties.Resources.T_Copy);
            mConTxtMenu.Items.Add(Properties.Resources.T_Paste);
            mConTxtMenu.Items.Add(Properties.Resources.T_Insert);

            mConTxtMenu.Items[0].Name = "mMenuCut";
            mConTxtMenu.Items[1].Name = "mMenuCopy";
            mConTxtMenu.Items[2].Name = "mMenuPaste";
            mConTxtMenu.Items[3].Name = "mMenuRowInsert";
            #endregion

            mUndoData = new List<Data>();

            // Each lookup maps an item text from ItemList to its array position, which is the
            // number the combo cells store. The change* methods use it to turn a chosen or typed
            // name into that number, and back again.
            mRelList = new Dictionary<string, int>();
            mLogicList = new Dictionary<string, int>();
            mJotaiList = new Dictionary<string, int>();
            // Dictionary.Add throws on a duplicate key, so each ItemList array must hold distinct
            // texts.
            for (int i = 0; i < ItemList.ALL_REL_LIST.Length; i++)
            {
                mRelList.Add(ItemList.ALL_REL_LIST[i], i);
            }
            for (int i = 0; i < ItemList.ALL_LOGIC_LIST.Length; i++)
            {
                mLogicList.Add(ItemList.ALL_LOGIC_LIST[i], i);
            }
            for (int i = 0; i < ItemList.ALL_JOTAI_LIST.Length; i++)
            {
                mJotaiList.Add(ItemList.ALL_JOTAI_LIST[i], i);
            }

            // The corner header shows STEP above the step numbers that cellDraw paints into the
            // row headers.
            this.TopLeftHeaderCell.Value = "STEP";
            this.TopLeftHeaderCell.Style.ForeColor = Color.Green;
            this.TopLeftHeaderCell.Style.BackColor = Color.LightGray;
            RowHeadersDefaultCellStyle.BackColor = Color.LightGray;
            RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            // The row header width is fixed. cellDraw places the step numbers at a fixed offset
            // inside it.
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            #endregion

            // ヘッダ設定
            #region ヘッダ設定
            ColumnHeadersHeight = 40;
            // Column 0 is always the comment column. Code below tests index 0, or 1 > pColIndex,
            // to mean this column.
            this.Columns.Add("COMMENT", Properties.Resources.T_Comment);
            this.Columns["COMMENT"].HeaderCell.Style.BackColor = Color.FromArgb(209, 216, 167);
            this.Columns["COMMENT"].HeaderCell.Style.ForeColor = Color.Green;
            this.Columns["COMMENT"].DefaultCellStyle.BackColor = Color.FromArgb(239, 230, 224);
            this.Columns[0].Resizable = DataGridViewTriState.True;
            this.Columns[0].MinimumWidth = 20;

            // Defaults to the width the grid gave the new column. If CommentCol_Width cannot be
            // read or parsed, the catch keeps this width and IsInpFirst is never read, so outputs
            // come first. If only IsInpFirst fails, the stored width is kept and outputs still
            // come first.
            int wi = this.Columns[0].Width;
            bool isInp = false;
            try
            {
                wi = int.Parse(Util.Registry.Read("CommentCol_Width"));
                isInp = bool.Parse(Util.Registry.Read("IsInpFirst"));
            }
            catch (Exception)
            {
            }
            this.Columns[0].Width = wi;

            // 設定値により、グループを格納
            if (isInp)
            {
                // Input-first layout: inputs take columns 1 to 24 and outputs take 25 to 32, so
                // mInpFirst is 1 and mOutFirst is 25.
                addInGroup();
                addOutGroup();
            }
            else
            {
                // Default layout: outputs take columns 1 to 8 (output 2 starts at 5) and inputs
                // take 9 to 32, so mOutFirst is 1 and mInpFirst is 9. Every later offset
                // (mOutFirst + 4, mInpFirst + 3 * n, mInpFirst + 23) is relative, so both orders
                // give the same behaviour.
                addOutGroup();
                addInGroup();
            }

            ColumnHeadersDefaultCellStyle.ForeColor = Color.White; //ヘッダテキスト部分の文字色を設定
            RowTemplate.Height = 24; //セルの高さを24dotにする
            #endregion

            // 各カラムの設定
            #region 各カラムの設定
            foreach (DataGridViewColumn col in this.Columns)
            {
                // Sorting is off because row order is step order. cellDraw paints each step number
                // from the row index, so a sort would move steps away from their numbers.
                col.SortMode = DataGridViewColumnSortMode.NotSortable; //ソート機能を無効化

                //ヘッダーテキストをセル中央に
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //標準セルスタイル
                //セルテキストをセル下部中央に
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;

                // ヘッダテキストを複数行に設定
                col.HeaderCell.Style.WrapMode = DataGridViewTriState.True;

                // 入力・出力の場合、配色を変更する
                if (col.Name.Contains("OUT"))
                {
                    // OUT is tested before IN because every OUT_KINO name also contains the
                    // letters IN (in KINO). If the order were reversed, output key columns would
                    // get the input colors.
                    col.HeaderCell.Style.BackColor = Color.Navy;
                    col.DefaultCellStyle.BackColor = Color.AliceBlue;
                }
                else if (col.Name.Contains("IN"))
                {
                    col.HeaderCell.Style.BackColor = Color.PaleVioletRed;
                    col.DefaultCellStyle.BackColor = Color.Khaki;
                }

                // COMMENT contains neither OUT nor IN, so the comment column keeps the colors set
                // for it earlier; only its text alignment changes here.
                if (col.Name.Contains("COMMENT")) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;

                // OUT_DELAY also matches OUT_DELAY_TYPE, so the type column is excluded and only
                // the delay-time text columns are right-aligned.
                if (col.Name.Contains("OUT_DELAY") && !col.Name.Contains("OUT_DELAY_TYPE"))
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                }

                // Captured after the group colors above, so clearing a row's invalid flag restores
                // the input or output color, not the grid default.
                mOrgColor.Add(col.DefaultCellStyle.BackColor);
            }
            #endregion

            // 行を追加
            for (int i = 0; i < LENGTH / mSplitCount; i++)
            {
                // Rows are added before setTableData so that it has one grid row per DataTable row
                // to copy.
                Rows.Add();
            }

            // データ型の宣言
            setTableData();

            // コメントの列の表示／非表示
            CommentColumnVisible();

            // The event handlers are attached only after this, as the last step, so none of the
            // writes made above ran through cellValueChange or the other handlers.
            KinoList.GetInstance();

            // ユーザーイベント追加
            addUserEvent();
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        public void CreateNew(DataTable pData)
        {
            // Clear empties pData and unlocks the grid cells before SetData copies pData back.
            // After a new document, the cells covered by pData are empty and editable, and no row
            // is invalidated.
            Clear(pData);
            SetData(pData);

            mIsChange = false;
        }

        /// <summary>
        /// プログラムデータの設定
        /// </summary>
        public void SetData(DataTable pData)
        {
            // Lets every write below pass doesInput. The change handlers still run for each cell,
            // and they rebuild categories, combo items and read-only state from the loaded values.
            mDoesInputAsk = true;
            // Rows, then columns from left to right. Each key column is therefore set before the
            // logic, delay, state and relation cells to its right, and the loaded values overwrite
            // the defaults its handler put there.
            for (int row = 0; row < pData.Rows.Count; row++)
            {
                for (int col = 0; col < pData.Columns.Count; col++)
                {
                    // Read-only cells are skipped. A cell that a key handler earlier in the same
                    // row locked with *** keeps what the handler wrote.
                    if (base[col, row].ReadOnly)
                    {
                    }
                    else base[col, row].Value = pData.Rows[row][col];
                }
            }
            // The handlers set mIsChange on every write above, so the flag is reset once loading
            // is done.
            mIsChange = false;
            mDoesInputAsk = false;
        }

        /// <summary>
        /// データの書き戻し
        /// </summary>
        public void DataUpdate(DataTable pData)
        {
            // Copies every grid cell into the matching pData cell. pData must not have more rows
            // or columns than the grid, because the loop bounds come from pData.
            for (int row = 0; row < pData.Rows.Count; row++)
            {
                for (int col = 0; col < pData.Columns.Count; col++)
                {
                    pData.Rows[row][col] = base[col, row].Value;
                }
            }
        }

        /// <summary>
        /// 更新時の事前チェック
        /// </summary>
        public Result CheckData()
        {
            // Single selection while checking, so a failing rule's Selected = true selects only
            // the offending cell. Every exit sets MultiSelect back to true.
            MultiSelect = false;
            // The rules run row by row in the order listed. The first failure shows its own
            // message and ends the check with NG.
            for (int row = 0; row < LENGTH / mSplitCount; row++)
            {
                // isRowComCheck takes no row; it measures the comments of the whole grid each
                // time.
                if (!isRowComCheck()) { MultiSelect = true; return Result.NG; }
                if (!isBlockCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isInputBlockCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isOutBlockCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isInputRenzokuCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isCombinationCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isAstInputCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isEMAKECheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isDoubleEndCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isDelayRangeCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isPulseDelayCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isOutRowCheck(row)) { MultiSelect = true; return Result.NG; }
                if (!isInRowCheck(row)) { MultiSelect = true; return Result.NG; }
            }
            MultiSelect = true;
            return Result.OK;
        }

        /// <summary>
        /// パルス用チェック
        /// </summary>
        public Result CheckPulse()
        {
            // Works only on the row of the current cell.
            int row = CurrentCell.RowIndex;
            // All eight output cells, mOutFirst to mOutFirst + 7, must hold a value, or the row is
            // not a pulse.
            if (base[mOutFirst, row].Value == null || "" == base[mOutFirst, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 1, row].Value == null || "" == base[mOutFirst + 1, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 2, row].Value == null || "" == base[mOutFirst + 2, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 3, row].Value == null || "" == base[mOutFirst + 3, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 4, row].Value == null || "" == base[mOutFirst + 4, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 1 + 4, row].Value == null || "" == base[mOutFirst + 1 + 4, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 2 + 4, row].Value == null || "" == base[mOutFirst + 2 + 4, row].Value.ToString()) return Result.NG;
            else if (base[mOutFirst + 3 + 4, row].Value == null || "" == base[mOutFirst + 3 + 4, row].Value.ToString()) return Result.NG;
            else
            {
                // 出力1と出力2が同じキーで
                // 論理が出力1と出力2で逆か
                if (base[mOutFirst, row].Value.ToString() == base[mOutFirst + 4, row].Value.ToString())
                {
                    // Both logic cells hold item numbers, which int.Parse needs. The pair is
                    // accepted when output 1 and output 2 are 0 and 1 in either order, or both 2.
                    // For example, logic1 0 with logic2 1 gives OK, and 0 with 0 gives NG.
                    int logic1 = int.Parse(base[mOutFirst + 1, row].Value.ToString());
                    int logic2 = int.Parse(base[mOutFirst + 1 + 4, row].Value.ToString());
                    if ((0 == logic1 && 1 == logic2) || (1 == logic1 && 0 == logic2) || (2 == logic1 && 2 == logic2))
                    {
                        return Result.OK;
                    }
                }

                // Different keys in the two outputs, or any other logic pair, end here with NG.
                return Result.NG;
            }
        }

        /// <summary>
        /// 選択範囲の先頭セルの値を取得
        /// </summary>
        public string GetSelectCateKino()
        {
            // Returns the value at the smallest selected column and the smallest selected row. The
            // two minimums are found separately, so with a non-rectangular selection that cell
            // need not be selected itself. An empty or null value gives "".
            string txt = "";
            int col = this.Columns.Count - 1;
            int row = this.Rows.Count - 1;

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ColumnIndex < col)
                {
                    col = cell.ColumnIndex;
                }
                if (cell.RowIndex < row)
                {
                    row = cell.RowIndex;
                }
            }

            if (this[col, row].Value != null && "" != this[col, row].Value.ToString())
            {
                txt = this[col, row].Value.ToString();
            }
            else
            {
            }

            return txt;
        }

        /// <summary>
        /// 入力か出力のリスト
        /// </summary>
        public InOut GetInOut()
        {
            // Looks only at the leftmost selected column: OUT_KINO gives Output, IN_KINO gives
            // Input, and any other column gives None. Every branch overwrites the initial value.
            InOut inout = InOut.Output;
            int col = this.Columns.Count - 1;

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ColumnIndex < col)
                {
                    col = cell.ColumnIndex;
                }
                else
                {
                }
            }

            if (Columns[col].Name.Contains("OUT_KINO"))
            {
                inout = InOut.Output;
            }
            else if (Columns[col].Name.Contains("IN_KINO"))
            {
                inout = InOut.Input;
            }
            else
            {
                inout = InOut.None;
            }

            return inout;
        }

        /// <summary>
        /// 切り取り
        /// </summary>
        public void Cut()
        {
            // Same path as Ctrl+X and the context menu: an undo snapshot, a clipboard copy, then
            // clearing or removing the selection.
            cut();
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        public void Paste()
        {
            paste();
        }

        /// <summary>
        /// 上に1行挿入
        /// </summary>
        public void RowInsert()
        {
            rowInsert();
        }

        /// <summary>
        /// 変更されているか
        /// </summary>
        public bool IsChange
        {
            get { return mIsChange; }
            set { mIsChange = value; }
        }

        /// <summary>
        /// コピー
        /// </summary>
        public void Copy()
        {
            copy();
        }

        /// <summary>
        /// 行の無効化のオンオフ
        /// </summary>
        public void RowMukou()
        {
            // Toggles each selected row once. A row with several selected cells appears several
            // times in SelectedCells, and the list stops a second visit from toggling it back.
            List<int> rowList = new List<int>();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                if (rowList.Contains(cell.RowIndex))
                {
                }
                else
                {
                    rowList.Add(cell.RowIndex);
                    changeRowMukou(cell.RowIndex, !mRowMukou[cell.RowIndex]);
                    changeRowBackColor(cell.RowIndex);
                }
            }
            mIsChange = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Undo(Data pUndoData)
        {
            // Asks first. On No, UndoManager.UndoCancel is called and the grid is left as it is.
            if (DialogResult.Yes == MessageBox.Show(Properties.Resources.T_Msg_AskUndo, Properties.Resources.T_NXStep, MessageBoxButtons.YesNo))
            {
                // Lets the restored values pass doesInput. The value handlers still run and
                // rebuild cell state from them.
                mDoesInputAsk = true;
                for (int row = 0; row < this.Rows.Count; row++)
                {
                    for (int col = 0; col < this.Columns.Count; col++)
                    {
                        // pUndoData must have at least as many rows and columns as the grid.
                        // setUndoBuf builds snapshots of exactly this shape.
                        this.Rows[row].Cells[col].Value = pUndoData.DataTable.Rows[row].ItemArray[col];
                        mRowMukou[row] = pUndoData.RowMukou[row];
                        changeRowMukou(row, mRowMukou[row]);
                        changeRowBackColor(row);
                    }
                }
                mDoesInputAsk = false;
            }
            else
            {
                UndoManager.GetInstance.UndoCancel();
            }
        }

        /// <summary>
        /// 検索
        /// </summary>
        public void SearchData(string pCate, string pSeaKino, InOut pInOut)
        {
            // Turns the text key into the stored number. For JMP, CALL and STEP, the three digits
            // after the first letter are a 1-based step, so L012 becomes the category base from
            // GetCateValue plus 11. Any other key is looked up by name.
            int inKou = -1;
            if (("JMP" == pCate) || ("CALL" == pCate) || ("STEP" == pCate))
            {
                // 入力か出力かでインデックスを分けておく
                int keyInt = int.Parse(pSeaKino.Substring(1, 3));
                inKou = KinoList.GetInstance().GetCateValue(pInOut, pCate) + (keyInt - 1);
            }
            else
            {
                inKou = KinoList.GetInstance().GetKinoValue(pInOut, pSeaKino);
            }

            // 該当のデータを検索
            int findRow = 0;
            int findCol = 0;
            // The search starts from the remembered mPrevRow and mPrevCol, which cell_Enter and
            // earlier hits set, not directly from the current cell.
            bool find = findData(pCate, inKou, pInOut, ref findRow, ref findCol, false);

            if (find)
            {
                CurrentCell = this[findCol, findRow];
                CurrentCell.Selected = true;

                // 前回の検索位置を格納
                mPrevCol = findCol + 1;
                mPrevRow = findRow;
            }
            else
            {
                CurrentCell.Selected = true;
                MessageBox.Show(Properties.Resources.T_Msg_Error050, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 置換
        /// </summary>
        public void ReplaceData(string pSeaCate, string pSeaKino, string pRepCate, string pRepKino, InOut pInOut)
        {
            // 置き換え対象のデータ
            int seaData = -1;
            // 置き換え後のデータ
            int repData = -1;

            setUndoBuf();

            // 入力する値をデータに戻す
            if (("JMP" == pSeaCate) || ("CALL" == pSeaCate) || ("STEP" == pSeaCate))
            {
                // The search key and the replacement key are converted the same way as in
                // SearchData: step categories from their three digits, other categories by key
                // name.
                int key = int.Parse(pSeaKino.Substring(1, 3));
                seaData = KinoList.GetInstance().GetCateValue(pInOut, pSeaCate) + (key - 1);
            }
            else
            {
                seaData = KinoList.GetInstance().GetKinoValue(pInOut, pSeaKino);
            }

            // 入力する値をデータに戻す
            if (("JMP" == pRepCate) || ("CALL" == pRepCate) || ("STEP" == pRepCate))
            {
                int key = int.Parse(pRepKino.Substring(1, 3));
                repData = KinoList.GetInstance().GetCateValue(pInOut, pRepCate) + (key - 1);
            }
            else
            {
                repData = KinoList.GetInstance().GetKinoValue(pInOut, pRepKino);
            }

            int findRow = 0;
            int findCol = 0;
            int inKou = 0;

            // 現在指し示しているセルが置き換えの値かどうか
            if (CurrentCell.Value != null)
            {
                // 現在指し示しているセルの値を格納
                if (Int32.TryParse(CurrentCell.Value.ToString(), out inKou))
                {
                    // 置き換え前と現在指し示しているセルの値が同じなら置き換える
                    if (inKou == seaData)
                    {
                        // Replace works in two steps. The cell already selected is replaced only
                        // if it holds the search value. Then the next match is found and selected
                        // but left unchanged, for the following call to replace.
                        CurrentCell.Value = repData;
                    }
                }
            }

            // Starts from mPrevRow and mPrevCol, which the previous hit set to the cell just after
            // it.
            bool find = findData(pSeaCate, seaData, pInOut, ref findRow, ref findCol, false);

            if (find)
            {
                CurrentCell = this[findCol, findRow];
                CurrentCell.Selected = true;

                // 前回検索位置の格納
                mPrevCol = findCol + 1;
                mPrevRow = findRow;

                // The grid is marked changed only when a next match is found.
                mIsChange = true;
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error050, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 全て置換
        /// </summary>
        public void AllReplaceData(string pSeaCate, string pSeaKino, string pRepCate, string pRepKino, InOut pInOut)
        {
            // One snapshot is taken before all the replacements of this call.
            setUndoBuf();

            int cnt = 0;
            int seaData = -1;
            int repData = -1;

            // 入力する値をデータに戻す
            if (("JMP" == pSeaCate) || ("CALL" == pSeaCate) || ("STEP" == pSeaCate))
            {
                int key = int.Parse(pSeaKino.Substring(1, 3));
                seaData = KinoList.GetInstance().GetCateValue(pInOut, pSeaCate) + (key - 1);
            }
            else
            {
                seaData = KinoList.GetInstance().GetKinoValue(pInOut, pSeaKino);
            }

            // 入力する値をデータに戻す
            if (("JMP" == pRepCate) || ("CALL" == pRepCate) || ("STEP" == pRepCate))
            {
                int key = int.Parse(pRepKino.Substring(1, 3));
                repData = KinoList.GetInstance().GetCateValue(pInOut, pRepCate) + (key - 1);
            }
            else
            {
                repData = KinoList.GetInstance().GetKinoValue(pInOut, pRepKino);
            }

            int findRow = 0;
            int findCol = 0;

            // 置き換え対象のデータが見つかる限りループ
            while (findData(pSeaCate, seaData, pInOut, ref findRow, ref findCol, true))
            {
                // Each hit is made the current cell while it is written, because cellValueChange
                // checks doesInput against CurrentCell. The previous current cell is restored
                // afterwards. With isReplace set, findData wraps to the top without asking.
                DataGridViewCell cell = CurrentCell;
                CurrentCell = this[findCol, findRow];
                // セルに値を設定
                this[findCol, findRow].Value = repData;
                cnt++;
                // 前回検索位置の格納
                mPrevCol = findCol + 1;
                mPrevRow = findRow;
                CurrentCell = cell;
            }

            mIsChange = true;

            if (0 < cnt)
            {
                // Selects the last replaced cell. findRow and findCol still hold the last hit,
                // because findData leaves them alone when it finds nothing.
                CurrentCell = this[findCol, findRow];
                CurrentCell.Selected = true;

                // The message gives the count. For example, three replacements show the count
                // text, a line break, then 3 followed by the T_Msg_Num text.
                MessageBox.Show(Properties.Resources.T_Msg_ReplaceNum + "\r\n" + cnt + Properties.Resources.T_Msg_Num, Properties.Resources.T_NXStep);
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error050, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// パルスの場合の出力処理
        /// </summary>
        public void SetPulseData(string pCategory, string pKino, string pDirayType, string pLogic1, string pLogic2, string pDiray1, string pDiray2)
        {
            // Writes both outputs of the current row as one pulse. Output 1 gets the key, pLogic1,
            // pDirayType and pDiray1. Output 2 gets the same key, pLogic2, the same type, and
            // pDiray1 + pDiray2.
            int startCol = mOutFirst;
            DataGridViewCell curCell = CurrentCell;
            int rowIndx = CurrentCell.RowIndex;

            // Each cell is made current before it is written, because cellValueChange checks
            // doesInput against CurrentCell. The order key, logic, type, delay matches the
            // left-to-right chain that doesInput expects to be filled.
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = KinoList.GetInstance().GetKinoValue(InOut.Output, pKino).ToString();
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = pLogic1;
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = pDirayType;
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = pDiray1;

            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = KinoList.GetInstance().GetKinoValue(InOut.Output, pKino).ToString();
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = pLogic2;
            CurrentCell = this[startCol++, rowIndx];
            CurrentCell.Value = pDirayType;
            CurrentCell = this[startCol++, rowIndx];
            // Output 2's delay is the sum: pDiray1 100 and pDiray2 50 give 150. This keeps delay 1
            // below delay 2, as isPulseDelayCheck requires, whenever pDiray2 is positive. Both
            // strings must parse as int.
            CurrentCell.Value = int.Parse(pDiray1) + int.Parse(pDiray2);

            // Puts back the current cell the caller had.
            CurrentCell = curCell;

            Invalidate();
            mIsChange = true;
        }

        /// <summary>
        /// 選択された行の無効フラグをセット
        /// </summary>
        public void SetSelectRowMukou(int pRowIndex, bool pIsMukou)
        {
            // Sets the flag and recolors the row without marking the grid changed.
            mRowMukou[pRowIndex] = pIsMukou;
            changeRowBackColor(pRowIndex);
        }

        /// <summary>
        /// 選択された行の無効フラグを取得
        /// </summary>
        public bool GetSelectRowMukou(int pRowIndex)
        {
            return mRowMukou[pRowIndex];
        }

        /// <summary>
        /// 現在のテーブルの無効状態を取得
        /// </summary>
        public bool[] GetRowMukou()
        {
            // Returns the array itself, not a copy. rowInsert and rowDelete swap in a new array,
            // and after that a reference taken here no longer follows the grid.
            return mRowMukou;
        }

        /// <summary>
        /// 行を無効化
        /// </summary>
        public void SetRowMukou(int pRowIndex)
        {
            // Only sets the flag. Unlike RowMukou it never clears it, and it does not mark the
            // grid changed.
            changeRowMukou(pRowIndex, true);
            changeRowBackColor(pRowIndex);
        }

        /// <summary>
        /// 指定したDataTableのデータを空にする
        /// </summary>
        public void Clear(DataTable pData)
        {
            //データを空に。
            for (int row = 0; row < pData.Rows.Count; row++)
            {
                // Clears pData cell by cell, unlocks the grid cell at the same position, and
                // clears the row's invalid flag and color. pData must not have more rows or
                // columns than the grid.
                for (int col = 0; col < pData.Columns.Count; col++)
                {
                    base[col, row].ReadOnly = false;
                    pData.Rows[row][col] = "";
                }

                changeRowMukou(row, false);
                changeRowBackColor(row);
            }

            Invalidate();
        }

        /// <summary>
        /// コメントの表示／非表示の振る舞い
        /// </summary>
        public void CommentColumnVisible()
        {
            // Keeps the current visibility when IsDispComment is missing or does not parse.
            // Initialize calls this after building the columns.
            bool isDispComm = this.Columns[0].Visible;
            try
            {
                isDispComm = bool.Parse(Util.Registry.Read("IsDispComment"));
            }
            catch (Exception)
            {
            }

            this.Columns[0].Visible = isDispComm;
        }

        /// <summary>
        /// 禁止出力
        /// </summary>
        public byte[] GetNullOutput()
        {
            // Builds a new 8-byte array with the fixed values below on every call, so a caller may
            // change its copy freely.
            byte[] nullOut = new byte[8];

            nullOut[0] = 0;
            nullOut[1] = 0;
            nullOut[2] = 0;
            nullOut[3] = 0;
            nullOut[4] = 0;
            nullOut[5] = 241;
            nullOut[6] = 0;
            nullOut[7] = 0;

            return nullOut;
        }

        /// <summary>
        /// 禁止入力
        /// </summary>
        public byte[] GetNullInput()
        {
            // Builds a new 6-byte array with the fixed values below on every call, so a caller may
            // change its copy freely.
            byte[] nullInp = new byte[6];

            nullInp[0] = 0;
            nullInp[1] = 0;
            nullInp[2] = 0;
            nullInp[3] = 0;
            nullInp[4] = 3;
            nullInp[5] = 2;

            return nullInp;
        }

        /// <summary>
        /// 出力の先頭列を取得
        /// </summary>
        /// <returns></returns>
        public int GetOutFirstCol()
        {
            // Index of OUT_KINO1: 1 when outputs come first, 25 when inputs come first, and -1
            // before Initialize.
            return mOutFirst;
        }

        /// <summary>
        /// 入力の先頭列を取得
        /// </summary>
        /// <returns></returns>
        public int GetInpFirstCol()
        {
            // Index of IN_KINO1: 9 when outputs come first, 1 when inputs come first, and -1
            // before Initialize.
            return mInpFirst;
        }

        /// <summary>
        /// 各行の背景色を無効フラグに合わせて変更するメソッド(全要素)
        /// </summary>
        public void UpdateAllRowMukou()
        {
            // Reapplies the color of every row from mRowMukou, for example after flags were set
            // one by one through SetSelectRowMukou.
            for (int i = 0; i < this.RowCount; i++)
            {
                this.changeRowBackColor(i);
            }
        }
        #region イベントメソッド

        /// <summary>
        /// セルを描画
        /// </summary>
        private void cellDraw(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row header only: paints the background, then the 1-based step number, and marks the
            // cell handled so the default header content is not drawn over it.
            if (e.ColumnIndex < 0 && 0 <= e.RowIndex)
            {    //行ヘッダ
                 //行に1から始まる数字を入れる
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background);
                Rectangle rect = e.CellBounds;
                rect.Inflate(-2, -2);
                // For a header W pixels wide, Inflate(-2, -2) leaves a width of W - 4. Moving the
                // left edge to x = -10 then puts the right edge at W - 14, so the right-aligned
                // number ends short of the header border.
                rect.Location = new Point(-10, rect.Top);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font, rect, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                e.Handled = true; // セルの描画完了をTrueで伝える
            }

            // Right borders are removed from every cell. The only vertical lines left are the left
            // borders set below, one before each output group and one before each input triple.
            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;

            // 出力の際、先頭は線を引く
            if (mOutFirst == e.ColumnIndex || mOutFirst + 4 == e.ColumnIndex)
            {
                // Column mOutFirst starts output 1 and mOutFirst + 4 starts output 2.
                e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.Single;
            }

            // 入力の際、先頭は線を引く
            for (int c = 0; c < 8; c++)
            {
                // Input triples start at mInpFirst, +3, and so on up to +21. When outputs come
                // first these are columns 9, 12, ..., 30.
                if (mInpFirst + 3 * c == e.ColumnIndex)
                {
                    e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.Single;
                }
            }
        }

        /// <summary>
        /// セルの値が変わったら
        /// </summary>
        private void cellValueChange(object sender, DataGridViewCellEventArgs e)
        {
            // 置き換え処理中でなければ
            if (!mRepFlg)
            {
                // 入力可能かどうか
                bool doesInput = this.doesInput(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                // The check uses CurrentCell, not the cell in e, which is why SetPulseData and
                // AllReplaceData make each cell current before writing it. When doesInput refuses,
                // it has already reset the cell or shown a message, so the routing below is
                // skipped.
                if (!doesInput) return;
            }

            // Routing is by column name and order matters: OUT_DELAY_TYPE must be tested before
            // OUT_DELAY, which also matches it.
            if (Columns[e.ColumnIndex].Name.Contains("COMMENT"))
            {
                changeRowCom();
            }
            else if (Columns[e.ColumnIndex].Name.Contains("OUT_KINO"))
            {
                changeOutKino(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("IN_KINO"))
            {
                changeInKino(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("OUT_LOGIC"))
            {
                changeLogic(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("OUT_DELAY_TYPE"))
            {
                changeDirayType(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("OUT_DELAY"))
            {
                changeDiray(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("IN_JOTAI"))
            {
                changeJotai(e.ColumnIndex, e.RowIndex);
            }
            else if (Columns[e.ColumnIndex].Name.Contains("IN_RELATION"))
            {
                changeRelation(e.ColumnIndex, e.RowIndex);
            }

            // mRepFlg is cleared after every change, so the flag set by replaceValue covers only
            // the one write it makes.
            mIsChange = true;
            mRepFlg = false;
        }

        /// <summary>
        /// セルの編集開始直前
        /// </summary>
        private void cell_BeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Direct editing is only allowed in EDIT mode. The value before the edit is kept so
            // that validators can revert to it.
            // A key held with Ctrl (Ctrl+X/C/V) does not start it, as in .NET's text cells; Mono's
            // text cells start it.
            if (OpenType.EDIT == mEditCmp && (Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                // 編集前の変更を復帰する際のフラグ
                mBefoValue = "";

                // 編集前の値を格納
                if (CurrentCell.Value != null)
                {
                    mBefoValue = CurrentCell.Value.ToString();
                }

                // mKeyInput tells setDispKino and the *** branches that the value was typed. Typed
                // text such as L012 or a key name is then converted to its number. cell_EndEdit
                // and setDispKino clear the flag.
                mKeyInput = true;
            }
            else
            {
                // Cancelled in view mode and while Ctrl is held.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// セルの編集後
        /// </summary>
        private void cell_EndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Resets what cell_BeginEdit set, so later writes made by code are not treated as
            // typed input by setDispKino.
            mBefoValue = "";
            mKeyInput = false;
        }

        /// <summary>
        /// セルの編集コントロール表示
        /// </summary>
        private void cellEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl dataGridViewTextBox = (DataGridViewTextBoxEditingControl)e.Control;
            }
        }

        /// <summary>
        /// データエラー
        /// </summary>
        private void dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every data error is handled here with Cancel set, so the grid's default error dialog
            // is not shown.
            e.Cancel = true;
        }

        /// <summary>
        /// セルのフォーカスが入った時
        /// </summary>
        private void cell_Enter(object sender, DataGridViewCellEventArgs e)
        {
            // Each cell entered becomes the start point of the next search, so a search continues
            // from where the user clicked or moved.
            mPrevCol = CurrentCell.ColumnIndex;
            mPrevRow = CurrentCell.RowIndex;
            // CellMove is invoked directly, so a handler must be attached before any cell is
            // entered.
            CellMove();
        }

        /// <summary>
        /// 列幅変更
        /// </summary>
        private void colHeadWidth_Change(object sender, DataGridViewColumnEventArgs e)
        {
            // A width change on any column stores the comment column's width, which Initialize
            // reads back as CommentCol_Width.
            Util.Registry.Write("CommentCol_Width", this.Columns[0].Width);
        }

        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        private void menu_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches by the Name values that Initialize gave the menu items.
            switch (e.ClickedItem.Name)
            {
                case "mMenuCut":
                    cut();
                    break;
                case "mMenuCopy":
                    copy();
                    break;
                case "mMenuPaste":
                    paste();
                    break;
                case "mMenuRowInsert":
                    rowInsert();
                    break;
                default: break;
            }

        }

        /// <summary>
        /// メニュー開いた時
        /// </summary>
        private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 表示するだけの画面ならコピー以外は無効
            if (OpenType.EDIT == mEditCmp)
            {
            }
            else
            {
                // Outside EDIT mode only Copy stays enabled; Cut, Paste and Row insert are
                // disabled by index.
                mConTxtMenu.Items[0].Enabled = false;
                mConTxtMenu.Items[1].Enabled = true;
                mConTxtMenu.Items[2].Enabled = false;
                mConTxtMenu.Items[3].Enabled = false;
            }
        }

        /// <summary>
        /// セルのマウスクリック時
        /// </summary>
        private void cell_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 右クリックの場合
            if (MouseButtons.Right == e.Button)
            {
                // コントロール座標
                Point mPos = PointToClient(Cursor.Position);

                // The hit test uses the cursor position read when the event is handled.
                DataGridView.HitTestInfo hit = this.HitTest(mPos.X, mPos.Y);

                // 選択セルの内部かどうかを判定（内部じゃなかったら選択範囲変更）
                if (!isInsideSelect(hit.ColumnIndex, hit.RowIndex))
                {
                    // A right click on the top-left corner does nothing.
                    if (hit.ColumnIndex < 0 && hit.RowIndex < 0)
                    {
                        return;
                    }
                    else if (hit.ColumnIndex < 0)
                    {
                        // 行ヘッダを選択
                        SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        // コメント行が表示されているかどうか
                        if (this[hit.ColumnIndex + 1, hit.RowIndex].Visible)
                        {
                            // Row header click: hit.ColumnIndex is -1 there, so +1 is comment
                            // column 0 and +2 is column 1, used when the comment column is hidden.
                            // The first visible cell becomes current and the whole row is
                            // selected.
                            CurrentCell = this[hit.ColumnIndex + 1, hit.RowIndex];
                        }
                        else
                        {
                            CurrentCell = this[hit.ColumnIndex + 2, hit.RowIndex];
                        }

                    }
                    else
                    {
                        // Column headers (row -1) get no menu.
                        if (hit.RowIndex < 0)
                        {
                            return;
                        }
                        // A cell outside the selection becomes the new current cell before the
                        // menu opens, so the menu acts on that cell.
                        SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                        CurrentCell = this[hit.ColumnIndex, hit.RowIndex];
                    }
                }

                // 編集中かどうか
                Control editCtl = EditingControl;

                // No menu is shown while a cell is being edited.
                if (editCtl == null)
                {
                }
                else
                {
                    return;
                }

                // コントロール座標
                mConTxtMenu.Show(this, mPos.X, mPos.Y);
            }
            else if (MouseButtons.Left == e.Button)
            {
                // A left click goes back to cell selection; row headers still select whole rows in
                // RowHeaderSelect mode.
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

                // Controlキーが押されていたら
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl+click gives single selection until the next key release, when
                    // cell_KeyUp turns MultiSelect back on.
                    MultiSelect = false;
                }
            }
        }

        /// <summary>
        /// マウスダウン
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Hit-tested before the base handling, so the click can be compared with the current
            // cell.
            DataGridView.HitTestInfo hit = this.HitTest(e.X, e.Y);

            if (e.Button == MouseButtons.Left)
            {
                // With no current cell, takes the cell one column right of the hit column, or two
                // columns right when that one is hidden. For a row-header hit (column -1) this is
                // column 0 or 1.
                if (CurrentCell == null)
                {
                    // コメント行が表示されているかどうか
                    if (this[hit.ColumnIndex + 1, hit.RowIndex].Visible)
                    {
                        CurrentCell = this[hit.ColumnIndex + 1, hit.RowIndex];
                    }
                    else
                    {
                        CurrentCell = this[hit.ColumnIndex + 2, hit.RowIndex];
                    }
                }

                // 名前が「入力名」か「出力名」かによって設定値が変わるように
                string name = Columns[CurrentCell.ColumnIndex].Name;

                // 入出力の欄ならマウスダウンはしない
                if ((name.Contains("OUT_KINO") || name.Contains("IN_KINO"))
                    && CurrentCell.RowIndex == hit.RowIndex
                    && CurrentCell.ColumnIndex == hit.ColumnIndex)
                {
                }
                else
                {
                    // A left click on the key cell that is already current is not passed to the
                    // grid's own mouse handling. Key cells are filled through kinoSelect on double
                    // click or F2.
                    base.OnMouseDown(e);
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        private void cell_DblClick(object sender, DataGridViewCellEventArgs e)
        {
            // 編集画面なら
            if (OpenType.EDIT == mEditCmp)
            {
                // 編集中かどうか
                if (!IsCurrentCellInEditMode)
                {
                    // A double click outside an active edit opens the key dialog. kinoSelect
                    // returns without a dialog for columns other than the key columns.
                    kinoSelect();
                }
                else
                {
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// キーを離した時
        /// </summary>
        private void cell_KeyUp(object sender, KeyEventArgs e)
        {
            // 複数選択を戻す
            MultiSelect = true;
        }

        /// <summary>
        /// キーを押した時
        /// </summary>
        private void cell_KeyDown(object sender, KeyEventArgs e)
        {
            // 編集画面なら
            if (mEditCmp == OpenType.EDIT)
            {
                switch (e.KeyCode)
                {
                    case Keys.D0:
                    case Keys.NumPad0:
                        e.Handled = true;
                        break;
                    case Keys.F2:
                        string name = Columns[CurrentCell.ColumnIndex].Name;
                        // F2 on a key column opens the selection dialog. On any other column it
                        // starts a text edit only if doesInput allows the cell.
                        if (name.Contains("OUT_KINO") || name.Contains("IN_KINO"))
                        {
                            kinoSelect();
                        }
                        else
                        {
                            bool doesInput = this.doesInput(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                            if (!doesInput)
                            {
                                return;
                            }
                            BeginEdit(false);
                        }
                        break;
                    case Keys.Space:
                        // Space moves a combo cell to its next item through changeSpaceKey; empty
                        // combo cells are left as they are.
                        if (CurrentCell is ComboBoxCell)
                        {
                            if (CurrentCell.Value != null)
                            {
                                changeSpaceKey();
                            }
                        }
                        break;
                    case Keys.Delete:
                        // With whole rows selected, Delete only shows a message; rows are removed
                        // through Cut instead.
                        if (0 < this.SelectedRows.Count)
                        {
                            MessageBox.Show(Properties.Resources.T_Msg_Error062, Properties.Resources.T_NXStep);
                            // 行削除はしない。
                        }
                        else
                        {
                            delete();
                        }
                        break;
                    case Keys.X:
                        // Controlキーが押されていたら
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            cut();
                        }
                        break;
                    case Keys.C:
                        // Controlキーが押されていたら
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            copy();
                        }
                        break;
                    case Keys.V:
                        // Controlキーが押されていたら
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            paste();
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Outside EDIT mode only Ctrl+C does anything.
                if (e.KeyCode == Keys.C)
                {
                    // Controlキーが押されていたら
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        copy();
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// イベントの追加
        /// </summary>
        private void addUserEvent()
        {
            // These handlers are attached at the end of Initialize. Initialize must run only once
            // per grid, because attaching again would make every handler run twice.
            CellPainting += new DataGridViewCellPaintingEventHandler(cellDraw);
            CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
            CellEnter += new DataGridViewCellEventHandler(cell_Enter);
            ColumnWidthChanged += new DataGridViewColumnEventHandler(colHeadWidth_Change);
            DataError += new DataGridViewDataErrorEventHandler(dataError);
            KeyDown += new KeyEventHandler(cell_KeyDown);
            CellMouseDown += new DataGridViewCellMouseEventHandler(cell_MouseDown);
            CellDoubleClick += new DataGridViewCellEventHandler(cell_DblClick);
            KeyUp += new KeyEventHandler(cell_KeyUp);
            CellBeginEdit += new DataGridViewCellCancelEventHandler(cell_BeginEdit);
            CellEndEdit += new DataGridViewCellEventHandler(cell_EndEdit);
            EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(cellEditingControlShowing);

            mConTxtMenu.ItemClicked += new ToolStripItemClickedEventHandler(menu_Click);
            mConTxtMenu.Opening += new System.ComponentModel.CancelEventHandler(menu_Opening);
        }



        /// <summary>
        /// データテーブルの作成と各カラムの型を宣言
        /// </summary>
        public void setTableData()
        {
            // Builds a DataTable shaped like the grid: one column per grid column, typed when the
            // column has a value type, and one row per grid row with the current cell values.
            DataTable data = new DataTable();

            foreach (DataGridViewColumn col in Columns)
            {
                if (col.ValueType != null)
                {
                    data.Columns.Add(col.Name, col.ValueType);
                }
                else
                {
                    data.Columns.Add(col.Name);
                }
            }

            foreach (DataGridViewRow row in Rows)
            {
                List<object> valus = new List<object>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    valus.Add(cell.Value);
                }
                data.Rows.Add(valus.ToArray());
            }

            // Binds a copy, so the grid has a table of its own. rowInsert and rowDelete later cast
            // DataSource back to DataTable to add rows.
            this.DataSource = data.Copy();
        }

        /// <summary>
        /// 出力のグループをヘッダに追加
        /// </summary>
        private void addOutGroup()
        {
            // 出力端子の定数
            for (int j = 1; j <= 2; j++)
            {
                // Each output j adds four columns in a fixed order: key, logic, delay type, delay
                // time. Other code reaches them as key + 1, + 2 and + 3, and reaches output 2's
                // key as output 1's key + 4.
                this.Columns.Add(addTextBoxColum("OUT_KINO" + j, Properties.Resources.T_Output));
                this.Columns.Add(addComboBoxColum("OUT_LOGIC" + j, Properties.Resources.T_Logic));
                this.Columns.Add(addComboBoxColum("OUT_DELAY_TYPE" + j, Properties.Resources.T_DelayType));
                this.Columns.Add(addTextBoxColum("OUT_DELAY" + j, Properties.Resources.T_Delay));

                this.Columns["OUT_KINO" + j].DefaultCellStyle.ForeColor = Color.Blue;
                this.Columns["OUT_DELAY_TYPE" + j].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 0);
                this.Columns["OUT_DELAY" + j].DefaultCellStyle.ForeColor = Color.Red;

                this.Columns["OUT_KINO" + j].Width = 50;
                this.Columns["OUT_LOGIC" + j].Width = 50;
                this.Columns["OUT_DELAY_TYPE" + j].Width = 50;
                this.Columns["OUT_DELAY" + j].Width = 50;

                // Records only the index of OUT_KINO1; the second pass finds it already set.
                if (0 > mOutFirst) mOutFirst = this.Columns["OUT_KINO" + j].Index;
            }
        }

        /// <summary>
        /// 入力のグループをヘッダに追加
        /// </summary>
        private void addInGroup()
        {
            // 入力端子の定数
            for (int j = 1; j <= 8; j++)
            {
                // Each input j adds key, state and relation in that order, reached as key + 1 and
                // key + 2. Input n's key is at mInpFirst + 3 * (n - 1), so input 8's relation is
                // at mInpFirst + 23.
                Columns.Add(addTextBoxColum("IN_KINO" + j, Properties.Resources.T_Input));
                Columns.Add(addComboBoxColum("IN_JOTAI" + j, Properties.Resources.T_Jyotai));
                Columns.Add(addComboBoxColum("IN_RELATION" + j, Properties.Resources.T_Relation));

                Columns["IN_KINO" + j].DefaultCellStyle.ForeColor = Color.Red;
                Columns["IN_JOTAI" + j].DefaultCellStyle.ForeColor = Color.Blue;
                Columns["IN_RELATION" + j].DefaultCellStyle.ForeColor = Color.Red;

                Columns["IN_KINO" + j].Width = 50;
                Columns["IN_JOTAI" + j].Width = 35;
                Columns["IN_RELATION" + j].Width = 50;

                if (0 > mInpFirst) mInpFirst = Columns["IN_KINO" + j].Index;
            }
        }

        /// <summary>
        /// ComboBoxタイプの列の追加
        /// </summary>
        private ComboBoxColumn addComboBoxColum(string pName, string pHeadText)
        {
            // No items are set here. The change*Selection methods and changeComboItem fill each
            // cell's items according to its key's category.
            ComboBoxColumn col = new ComboBoxColumn();
            col.Name = pName;
            col.HeaderText = pHeadText;

            // データメンバ名設定
            col.ValueMember = pName;

            col.DropDownWidth = 60;
            return col;
        }

        /// <summary>
        /// テキストボックスタイプの列の追加
        /// </summary>
        private TextBoxColumn addTextBoxColum(string pName, string pHeadText)
        {
            TextBoxColumn col = new TextBoxColumn();
            col.Name = pName;
            col.HeaderText = pHeadText;
            return col;
        }

        /// <summary>
        /// 入力・出力欄のキー選択
        /// </summary>
        private void kinoSelect()
        {
            InOut inOut = InOut.Output;

            string name = Columns[CurrentCell.ColumnIndex].Name;

            // 対象セルが読み取り専用かどうか
            if (CurrentCell.ReadOnly)
            {
                // Cells locked with *** are read-only and refuse the dialog.
                MessageBox.Show(Properties.Resources.T_Msg_Error018, Properties.Resources.T_NXStep);
            }
            else
            {
                if (CurrentCell.Value != null)
                {
                    // Kept so that a validator can restore the value if the dialog's choice is
                    // rejected.
                    mBefoValue = CurrentCell.Value.ToString();
                }

                bool doesInput = this.doesInput(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                if (!doesInput)
                {
                    return;
                }

                // 名前が「入力名」か「出力名」かによって設定値が変わるように
                if (name.Contains("OUT_KINO"))
                {
                    inOut = InOut.Output;
                }
                else if (name.Contains("IN_KINO"))
                {
                    inOut = InOut.Input;
                }
                else return;

                // キー選択用のフォームを表示
                SelectKino frmKey = new SelectKino(inOut);
                frmKey.SplitCount = mSplitCount;
                if (DialogResult.OK == frmKey.ShowDialog())
                {
                    // mDlgInput is set only around this write. isJyosu refuses any value while it
                    // is set, so a dialog pick is never taken as a counter comparison number.
                    mDlgInput = true;

                    string categoryName = frmKey.GetCategoryName();
                    int categoryCnt = -1;
                    if (("JMP" == categoryName) || ("CALL" == categoryName) || ("STEP" == categoryName))
                    {
                        categoryCnt = frmKey.GetStepNum();
                    }
                    else
                    {
                        categoryCnt = frmKey.GetKinoVal();
                    }
                    int categoryKazu = frmKey.GetCategoryVal();
                    // The stored value is the category base plus the count: the dialog's step
                    // number for JMP, CALL and STEP, otherwise its key number.
                    CurrentCell.Value = (categoryKazu + categoryCnt);
                    mDlgInput = false;
                }
                // Disposed whatever the result, since a form shown with ShowDialog is not disposed
                // when it closes.
                frmKey.Dispose();
            }
        }

        /// <summary>
        /// 出力のロジックドロップダウン内容切替
        /// </summary>
        private void changeLogicSelection(string pCategory, ComboBoxCell pCmbCell)
        {
            // Fills the logic combo from a slice of ItemList.ALL_LOGIC_LIST and picks its default.
            // The stored value is the item's position in that list, matching the ranges
            // changeLogic accepts: 0 to 2 by default, 4 to 9 for COUNT.
            switch (pCategory)
            {
                case "COUNT":
                    // COUNT: items 4 to 9, default 4, editable.
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 4, 6);
                    pCmbCell.Value = "4";
                    pCmbCell.ReadOnly = false;
                    break;
                case "JMP":
                    // JMP, SUB, CALL and RETURN each get one fixed item (3, 9, 10 and 11) and a
                    // read-only cell.
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 3, 1);
                    pCmbCell.Value = "3";
                    pCmbCell.ReadOnly = true;
                    break;
                case "SUB":
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 9, 1);
                    pCmbCell.Value = "9";
                    pCmbCell.ReadOnly = true;
                    break;
                case "CALL":
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 10, 1);
                    pCmbCell.Value = "10";
                    pCmbCell.ReadOnly = true;
                    break;
                case "RETURN":
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 11, 1);
                    pCmbCell.Value = "11";
                    pCmbCell.ReadOnly = true;
                    break;
                default:
                    // Any other category, including IN, OUT and RGST, gets items 0 to 2 and
                    // default 0.
                    changeComboItem(pCmbCell, ItemList.ALL_LOGIC_LIST, 0, 3);
                    pCmbCell.Value = "0";
                    pCmbCell.ReadOnly = false;
                    break;
            }

            // Logic holds the shown name. In every case above the default value points at the
            // first item, so Logic is set to that item's text.
            pCmbCell.Logic = pCmbCell.Items[0].ToString();
        }

        /// <summary>
        /// 出力のパルスディレイ内容切替
        /// </summary>
        private void changeDiraySelection(string pCategory, ComboBoxCell pCmbCell)
        {
            // Control categories have no delay type, so the cell gets *** and is made read-only.
            // Other categories get the single TIMER item and the value 0.
            switch (pCategory)
            {
                case "COUNT":
                case "JMP":
                case "SUB":
                case "CALL":
                case "RETURN":
                    pCmbCell.Value = "***";
                    pCmbCell.ReadOnly = true;
                    break;
                default:
                    pCmbCell.Items.Clear();
                    pCmbCell.Items.Add("TIMER");
                    pCmbCell.Value = "0";
                    pCmbCell.ReadOnly = false;
                    break;
            }
        }

        /// <summary>
        /// 入力の状態ドロップダウン内容切替
        /// </summary>
        private void changeJotaiSelection(string pCategory, ComboBoxCell pCmbCell)
        {
            // COUNT, ALL and an empty category have no state, so the cell gets *** and is made
            // read-only. Any other category gets the whole state list and starts empty.
            switch (pCategory)
            {
                case "COUNT":
                case "ALL":
                case "":
                    pCmbCell.Value = "***";
                    pCmbCell.ReadOnly = true;
                    break;
                default:
                    changeComboItem(pCmbCell, ItemList.ALL_JOTAI_LIST, 0, ItemList.ALL_JOTAI_LIST.Length);
                    pCmbCell.Value = "";
                    pCmbCell.ReadOnly = false;
                    break;
            }
        }

        /// <summary>
        /// 帯状内容、ドロップダウン内容切替
        /// </summary>
        private void changeRelSelection(int pColIndex, int pRowIndex)
        {
            // pColIndex is an input key column; its relation cell is two columns to the right.
            TextBoxCell txtCel = (TextBoxCell)(this[pColIndex, pRowIndex]);
            ComboBoxCell cmbCel = (ComboBoxCell)(this[pColIndex + 2, pRowIndex]);

            // カウンタ動作かどうか
            if (topIsCount(pRowIndex))
            {
                int inpData = KinoList.GetInstance().GetKinoValue(InOut.Input, txtCel.Kino);
                // On counter rows the relation choices depend on the low byte of the key's number:
                // below 0x20 gives items 3 to 8, otherwise items 3 to 6. changeRelation applies
                // the same bound to input 1's relation, accepting values below 9 or below 7.
                if ((inpData & 0xFF) < 0x20)
                {
                    changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 3, 6);
                }
                else
                {
                    changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 3, 4);
                }
                cmbCel.Value = "3";
                cmbCel.ReadOnly = false;

                // Counter rows also lock input 2's relation to items 0 to 2 and reset the items of
                // input 3's relation.
                cmbCel = (ComboBoxCell)(this[mInpFirst + 5, pRowIndex]);
                changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
                cmbCel.ReadOnly = true;

                cmbCel = (ComboBoxCell)(this[mInpFirst + 8, pRowIndex]);
                changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
            }
            else
            {
                changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
                // ALL keys preset relation 2, as does input 8 (key column mInpFirst + 21), whose
                // relation doesInput also forces to 2.
                if ("ALL" == txtCel.Category)
                {
                    cmbCel.Value = "2";
                }
                else if (mInpFirst + 24 - 3 == pColIndex)
                {
                    cmbCel.Value = 2;
                }
                else
                {
                    cmbCel.Value = "";
                }
            }
        }

        /// <summary>
        /// 論理・状態変更時のコンボ切替
        /// </summary>
        private void changeComboItem(ComboBoxCell pCmbCell, string[] pItems, int pItemStart, int pItemNum)
        {
            // Copies pItemNum items starting at pItemStart. For example, start 4 and count 6 give
            // list items 4 to 9. Array.Copy throws if the slice runs past the end of pItems.
            string[] items = new string[pItemNum];
            Array.Copy(pItems, pItemStart, items, 0, pItemNum);

            pCmbCell.Items.Clear();
            pCmbCell.Items.AddRange(items);
        }

        /// <summary>
        /// スペース
        /// </summary>
        private void changeSpaceKey()
        {
            // 対象セルが読み取り専用かどうか
            if (CurrentCell.ReadOnly)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error018, Properties.Resources.T_NXStep);
            }
            else
            {
                // The value is non-null here, because cell_KeyDown calls this only when it is.
                mBefoValue = CurrentCell.Value.ToString();

                bool doesInput = this.doesInput(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                if (doesInput)
                {
                    ComboBoxCell cmbCel = (ComboBoxCell)this[CurrentCell.ColumnIndex, CurrentCell.RowIndex];
                    // コンボ欄の内容をスペースキーで切り替えるように
                    int inx = -1;
                    // Finds the item whose text equals Logic and moves to the next one, wrapping.
                    // With three items and Logic on the third, inx goes 2, then 3, then back to 0.
                    // If Logic matches no item, inx goes from -1 to 0, the first item.
                    for (int i = 0; i < cmbCel.Items.Count; i++)
                    {
                        if (cmbCel.Items[i].ToString() == cmbCel.Logic)
                        {
                            inx = i;
                            break;
                        }
                    }
                    inx = inx + 1;
                    if (cmbCel.Items.Count <= inx)
                    {
                        inx = 0;
                    }
                    cmbCel.Value = cmbCel.Items[inx];
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// ステップNoで指定しても、キーで指定しても、その値に変更
        /// </summary>
        private int getStepNoKino(string pStr)
        {
            // Turns a four-character step reference into its key number, or returns -1 so the
            // caller looks the text up as a key name. L and C are accepted in output key columns
            // (JMP and CALL), and S in input key columns (STEP). The step must be 1 to the row
            // count. For example, L012 in an output column gives the JMP base + 11.
            string str = pStr.Substring(0, 1);
            int kinoVal = -1;
            int stepNum = -1;
            int cateVal = -1;

            // 文字列チェック
            if (4 == pStr.Length)
            {
                if (int.TryParse(pStr.Substring(1, 3), out stepNum))
                {
                    if (0 < stepNum && stepNum <= (LENGTH / mSplitCount))
                    {
                        // L*** or Ｃ***ならば
                        if (Columns[CurrentCell.ColumnIndex].Name.Contains("OUT_KINO"))
                        {
                            if ("L" == str || "C" == str)
                            {
                                string cateName = "";
                                if ("L" == str) cateName = "JMP";
                                else if ("C" == str) cateName = "CALL";

                                cateVal = KinoList.GetInstance().GetCateValue(InOut.Output, cateName);
                                kinoVal = cateVal + (stepNum - 1);
                            }
                            else
                            {
                            }
                        }
                        else if (Columns[CurrentCell.ColumnIndex].Name.Contains("IN_KINO"))
                        {
                            if ("S" == str)
                            {
                                string cateName = "STEP";
                                cateVal = KinoList.GetInstance().GetCateValue(InOut.Input, cateName);
                                kinoVal = cateVal + (stepNum - 1);
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                }
            }
            else
            {
            }

            return kinoVal;
        }

        /// <summary>
        /// データ型からキーの値を取得して表示
        /// </summary>
        private bool setDispKino(InOut pInOut, TextBoxCell pTxtCell)
        {
            // データを格納しているだけだからここのメソッド内では必要ない
            CellValueChanged -= new DataGridViewCellEventHandler(cellValueChange);

            // キーチェック
            // ステップNoで指定しても、キーで指定しても、その値に変更
            if (mKeyInput)
            {
                // Typed text is tried first as a step reference such as L012, C005 or S003, then
                // as a key name. The number found replaces the text.
                string str = pTxtCell.Value.ToString();
                int val = getStepNoKino(str);
                if (val < 0)
                {
                    val = KinoList.GetInstance().GetKinoValue(pInOut, str);
                }
                else
                {
                }
                pTxtCell.Value = val;
                mKeyInput = false;
            }

            // キーが値に変わるように
            int inx = -1;
            // From here the cell must hold a number; if it does not, the previous value is
            // restored. The handler was detached at the start so these writes do not re-enter
            // cellValueChange, and every return path attaches it again. Removing it with a new
            // delegate works because delegates with the same method and target compare equal.
            if (!Int32.TryParse(pTxtCell.Value.ToString(), out inx))
            {
                pTxtCell.Value = mBefoValue;
                // イベントを戻す
                CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
                return false;
            }

            // The number gives both the category (such as JMP, COUNT or IN) and the key name. An
            // empty name means the number matches no known key, and the old value is restored.
            string cat = KinoList.GetInstance().GetCategoryName(pInOut, inx);
            string kino = KinoList.GetInstance().GetKinoName(pInOut, inx);

            // キーチェック
            if ("" == kino)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                pTxtCell.Value = mBefoValue;
                // イベントを戻す
                CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
                return false;
            }

            // Category and Kino are what the other handlers and the CheckData rules read, instead
            // of the raw cell value.
            pTxtCell.Category = cat;
            pTxtCell.Kino = kino;

            // イベントを戻す
            CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);

            return true;
        }

        /// <summary>
        /// コメントの変化
        /// </summary>
        private void changeRowCom()
        {
            // A comment edit that pushes the grid's comment total over the limit in isRowComCheck
            // is undone.
            if (!isRowComCheck())
            {
                CurrentCell.Value = mBefoValue;
            }
            else
            {
            }
        }

        /// <summary>
        /// 出力欄のキーの変化
        /// </summary>
        private void changeOutKino(int pColIndex, int pRowIndex)
        {
            // pColIndex is the key column of output 1 or output 2; its logic, delay type and delay
            // are the next three columns.
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex, pRowIndex];
            txtCel.ReadOnly = false;

            // Clearing a key also clears its three dependent cells.
            if (txtCel.Value == null || "" == txtCel.Value.ToString())
            {
                txtCel.Category = "";
                txtCel.Kino = "";
                ((ComboBoxCell)this[pColIndex + 1, pRowIndex]).Value = "";
                ((ComboBoxCell)this[pColIndex + 2, pRowIndex]).Value = "";
                ((TextBoxCell)this[pColIndex + 3, pRowIndex]).Value = "";
            }
            else if ("***" == txtCel.Value.ToString())
            {
                // *** written by code locks the cell; *** typed by the user goes through key
                // lookup instead.
                if (!mKeyInput)
                {
                    txtCel.Category = "";
                    txtCel.Kino = "***";
                    txtCel.ReadOnly = true;
                }
                else
                {
                    setDispKino(InOut.Output, txtCel);
                }
            }
            else
            {
                bool kinoCheck = setDispKino(InOut.Output, txtCel);
                if (!kinoCheck)
                {
                    return;
                }

                // 出力欄の1列目でないか
                if (mOutFirst != pColIndex)
                {
                    // リターン処理のキー指定は無効
                    if ("RETURN" == txtCel.Category)
                    {
                        // RETURN is allowed only as output 1's key.
                        txtCel.Value = mBefoValue;
                        MessageBox.Show(Properties.Resources.T_Msg_Error042, Properties.Resources.T_NXStep);
                        return;
                    }
                }

                // 論理欄の変更
                ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex + 1, pRowIndex];
                // The key's category decides this output's logic items, delay type and delay
                // default.
                changeLogicSelection(txtCel.Category, cmbCel);

                // パルスディレイ欄
                cmbCel = (ComboBoxCell)this[pColIndex + 2, pRowIndex];
                cmbCel.Items.Clear();
                changeDiraySelection(txtCel.Category, cmbCel);

                // パルスディレイ欄設定
                if ("COUNT" == txtCel.Category || "JMP" == txtCel.Category || "SUB" == txtCel.Category
                    || "CALL" == txtCel.Category || "RETURN" == txtCel.Category)
                {
                    // Control categories get *** as delay time; other categories get an empty
                    // delay to fill in.
                    this[pColIndex + 3, pRowIndex].Value = "***";
                }
                else
                {
                    this[pColIndex + 3, pRowIndex].Value = "";
                }

                // 以降の出力欄設定
                for (int i = pColIndex + 4; i < mOutFirst + 8; i++)
                {
                    // For output 1 this walks output 2's four columns, mOutFirst + 4 to + 7. For
                    // output 2 the loop starts at mOutFirst + 8 and does not run.
                    if (isReturn(mOutFirst, pRowIndex))
                    {
                        // RETURN
                        if ("RETURN" == txtCel.Category)
                        {
                            // Output 1 is RETURN: output 2's cells become ***, and all 24 input
                            // columns are filled with ***, which locks the row's inputs.
                            this[i, pRowIndex].Value = "***";
                            inpChangeNotEdit(pRowIndex, "***");
                        }
                        else
                        {
                            // 組み合わせチェック
                            if (!isCombinationCheck(pRowIndex))
                            {
                                txtCel.Value = mBefoValue;
                            }
                            else
                            {
                                if (i < pColIndex + 4)
                                {
                                    if ("JMP" == txtCel.Category || "SUB" == txtCel.Category || "CALL" == txtCel.Category)
                                    {
                                        this[i, pRowIndex].Value = "***";
                                    }
                                    else
                                    {
                                        this[i, pRowIndex].Value = "";
                                    }
                                }
                            }
                        }
                    }
                    else if (isNotEditCategory(mOutFirst, pRowIndex)
                         || isNotEditCategory(mOutFirst + 4, pRowIndex))
                    {
                        // One output is JMP, SUB or CALL: inputs locked earlier with *** are
                        // unlocked, and output 2's cells become *** when this key is JMP, SUB or
                        // CALL.
                        inpChangeNotEdit(pRowIndex, "");

                        // 出力欄だけ変更
                        if (Columns[i].Name.Contains("OUT"))
                        {
                            if ("JMP" == txtCel.Category || "SUB" == txtCel.Category || "CALL" == txtCel.Category)
                            {
                                this[i, pRowIndex].Value = "***";
                            }
                            else
                            {
                                if (i < pColIndex + 3)
                                {
                                    this[i, pRowIndex].Value = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Plain keys: locked inputs are unlocked. If output 2's key still holds
                        // *** from an earlier control key, output 2's cells are cleared.
                        inpChangeNotEdit(pRowIndex, "");

                        // ***が設定されているセルは、空白にする
                        if (this[pColIndex + 4, pRowIndex].Value != null
                           && "***" == this[pColIndex + 4, pRowIndex].Value.ToString())
                        {
                            this[i, pRowIndex].Value = "";
                        }
                        else
                        {
                        }
                    }
                }
            }

            // 先頭の出力がリターン・サブルーチンの場合は***固定
            if ((topIsReturn(pRowIndex)
                || topIsNotEditCategory(pRowIndex))
                && mOutFirst != pColIndex)
            {
                // Output 2 is forced to a locked *** while output 1 is RETURN, JMP, SUB or CALL.
                txtCel.Value = "***";
                txtCel.Category = "";
                txtCel.Kino = "***";
                txtCel.ReadOnly = true;
            }
        }

        /// <summary>
        /// 出力欄のロジックの変化
        /// </summary>
        private void changeLogic(int pColIndex, int pRowIndex)
        {
            // The key cell to the left of this logic cell decides which numbers are valid.
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex - 1, pRowIndex];
            ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex, pRowIndex];
            cmbCel.ReadOnly = false;

            if (cmbCel.Value == null || "" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "";
            }
            else if ("***" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "***";
                cmbCel.ReadOnly = true;
            }
            else
            {

                bool kinoCheck = false;
                int number = -1;
                // A name from the drop-down is turned into its number first, so from here on the
                // value is either a number or unknown text.
                if (mLogicList.ContainsKey(cmbCel.Value.ToString()))
                {
                    cmbCel.Value = mLogicList[cmbCel.Value.ToString()];
                }
                // IN, OUT and RGST accept 0 to 2, and COUNT accepts 4 to 9, the same ranges
                // changeLogicSelection offers. A valid number updates Logic to its name. Anything
                // else goes back to the number of the previous Logic, or to empty, and shows a
                // message.
                switch (txtCel.Category)
                {
                    case "IN":
                    case "OUT":
                    case "RGST":
                        if (!int.TryParse(cmbCel.Value.ToString(), out number))
                        {
                            kinoCheck = true;
                            if (mLogicList.ContainsKey(cmbCel.Logic))
                            {
                                cmbCel.Value = mLogicList[cmbCel.Logic];
                            }
                            else
                            {
                                cmbCel.Value = "";
                            }
                        }
                        else
                        {
                            if (0 <= number && number <= 2)
                            {
                                foreach (KeyValuePair<string, int> logic in mLogicList)
                                {
                                    if (number == logic.Value)
                                    {
                                        cmbCel.Logic = logic.Key;
                                    }
                                }
                            }
                            else
                            {
                                kinoCheck = true;
                                if (mLogicList.ContainsKey(cmbCel.Logic))
                                {
                                    cmbCel.Value = mLogicList[cmbCel.Logic];
                                }
                                else
                                {
                                    cmbCel.Value = "";
                                }
                            }
                        }
                        break;
                    case "COUNT":
                        if (!int.TryParse(cmbCel.Value.ToString(), out number))
                        {
                            kinoCheck = true;
                            if (mLogicList.ContainsKey(cmbCel.Logic))
                            {
                                cmbCel.Value = mLogicList[cmbCel.Logic];
                            }
                            else
                            {
                                cmbCel.Value = "";
                            }
                        }
                        else
                        {
                            if (4 <= number && number <= 9)
                            {
                                foreach (KeyValuePair<string, int> logic in mLogicList)
                                {
                                    if (number == logic.Value)
                                    {
                                        cmbCel.Logic = logic.Key;
                                    }
                                }
                            }
                            else
                            {
                                kinoCheck = true;
                                if (mLogicList.ContainsKey(cmbCel.Logic))
                                {
                                    cmbCel.Value = mLogicList[cmbCel.Logic];
                                }
                                else
                                {
                                    cmbCel.Value = "";
                                }
                            }
                        }

                        // START/END
                        if (4 == number || 5 == number || 7 == number)
                        {
                            // Counter logic 4, 5 or 7 takes no delay (***). Logic 6, 8 or 9 gets
                            // delay 1 when KinoList gives the key a positive minimum, otherwise 0.
                            this[pColIndex + 2, pRowIndex].Value = "***";
                        }
                        else if (6 == number || 8 == number || 9 == number)
                        {
                            int xx = 0;
                            if (0 < KinoList.GetInstance().GetMin(InOut.Input, txtCel.Kino)) xx = 1;
                            this[pColIndex + 2, pRowIndex].Value = xx;
                        }
                        break;
                    default:
                        break;
                }

                // メッセージ
                if (kinoCheck)
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                }
            }

            // 先頭の出力がリターン・サブルーチンの場合は***固定
            if ((topIsReturn(pRowIndex)
                || topIsNotEditCategory(pRowIndex))
                && mOutFirst + 1 != pColIndex)
            {
                // Output 2's logic is locked to *** while output 1 is RETURN, JMP, SUB or CALL.
                // Output 1's own logic cell (mOutFirst + 1) is exempt.
                cmbCel.Value = "***";
                cmbCel.Logic = "***";
                cmbCel.ReadOnly = true;
            }
        }

        /// <summary>
        /// 出力欄のパルスディレイ種別の変化
        /// </summary>
        private void changeDirayType(int pColIndex, int pRowIndex)
        {
            ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex, pRowIndex];
            cmbCel.ReadOnly = false;

            if (cmbCel.Value == null || "" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "";
            }
            else if ("***" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "***";
                cmbCel.ReadOnly = true;
            }
            else
            {
                bool kinoCheck = false;
                // This output's key is two columns to the left of its delay type.
                TextBoxCell txtCel = (TextBoxCell)this[pColIndex - 2, pRowIndex];

                // 入力・出力かレジスタのみ
                if ("IN" == txtCel.Category || "OUT" == txtCel.Category || "RGST" == txtCel.Category)
                {
                    // Only IN, OUT and RGST keys take a delay type, and TIMER (stored as 0) is the
                    // only one. Any other text is also set to 0, but reported.
                    if ("0" == cmbCel.Value.ToString() || "TIMER" == cmbCel.Value.ToString())
                    {
                        cmbCel.Value = 0;
                        cmbCel.Logic = "TIMER";
                    }
                    else
                    {
                        cmbCel.Value = 0;
                        kinoCheck = true;
                    }
                }
                else
                {
                    cmbCel.Value = "***";
                    cmbCel.Logic = "***";
                }

                // メッセージ
                if (kinoCheck)
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                }
            }

            // 編集不可の場合は***固定
            if (topIsReturn(pRowIndex)
                || isNotEditCategory(pColIndex - 2, pRowIndex)
                || topIsNotEditCategory(pRowIndex)
                || isAst(pColIndex - 2, pRowIndex))
            {
                // The type is locked to *** when output 1 is RETURN, JMP, SUB or CALL, when this
                // output's key is JMP, SUB or CALL, or when this output's key is ***.
                cmbCel.Value = "***";
                cmbCel.Logic = "***";
                cmbCel.ReadOnly = true;
            }
        }

        /// <summary>
        /// 出力欄のパルスディレイ時間の変化
        /// </summary>
        private void changeDiray(int pColIndex, int pRowIndex)
        {
            // This output's key, three columns to the left, gives the valid delay range.
            TextBoxCell txtOut = (TextBoxCell)this[pColIndex - 3, pRowIndex];
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex, pRowIndex];
            txtCel.ReadOnly = false;

            if (txtCel.Value == null || "" == txtCel.Value.ToString())
            {
                txtCel.Kino = "";
            }
            else if ("***" == txtCel.Value.ToString())
            {
                txtCel.Kino = "***";
                txtCel.ReadOnly = true;
            }
            else
            {
                // 出力キーの範囲取得
                int min = KinoList.GetInstance().GetMin(InOut.Output, txtOut.Kino);
                // The range comes from KinoList for this output's key. With min 0 and max 100, 50
                // is stored as the number 50 with Kino "50", 150 is reverted with a range message,
                // and text is reverted with a number message.
                int max = KinoList.GetInstance().GetMax(InOut.Output, txtOut.Kino);

                int numVal = 0;
                if (Int32.TryParse(txtCel.Value.ToString(), out numVal))
                {
                    if (min <= numVal && numVal <= max)
                    {
                        txtCel.Value = numVal;
                        txtCel.Kino = numVal.ToString();
                    }
                    else
                    {
                        txtCel.Value = mBefoValue;
                        MessageBox.Show(Properties.Resources.T_Msg_Error011, Properties.Resources.T_NXStep);
                    }
                }
                else
                {
                    txtCel.Value = mBefoValue;
                    MessageBox.Show(Properties.Resources.T_Msg_Error043, Properties.Resources.T_NXStep);
                }
            }

            // 編集不可の場合は***固定
            if (topIsReturn(pRowIndex)
                || isNotEditCategory(pColIndex - 3, pRowIndex)
                || topIsNotEditCategory(pRowIndex)
                || isAst(pColIndex - 3, pRowIndex))
            {
                // Same locking rules as the delay type: no delay time under RETURN, JMP, SUB or
                // CALL rows, or under a *** key.
                txtCel.Value = "***";
                txtCel.Category = "";
                txtCel.Kino = "***";
                txtCel.ReadOnly = true;
            }

            // パルスディレイ・カウンタ クリアの変化
            if (isCount_Output(pColIndex - 3, pRowIndex)
                && isNotEditDiray_CntLogic(pColIndex - 2, pRowIndex))
            {
                // Counter outputs with INC, DEC or CLR logic take no delay time.
                txtCel.Value = "***";
                txtCel.Category = "";
                txtCel.Kino = "***";
                txtCel.ReadOnly = true;
            }
        }

        /// <summary>
        /// 入力欄のキーの変化
        /// </summary>
        private void changeInKino(int pColIndex, int pRowIndex)
        {
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex, pRowIndex];
            txtCel.ReadOnly = false;

            // Clearing an input key also clears its state and relation cells.
            if (txtCel.Value == null || "" == txtCel.Value.ToString())
            {
                txtCel.Category = "";
                txtCel.Kino = "";
                ((ComboBoxCell)this[pColIndex + 1, pRowIndex]).Value = "";
                ((ComboBoxCell)this[pColIndex + 2, pRowIndex]).Value = "";
            }
            else if ("***" == txtCel.Value.ToString())
            {
                if (!mKeyInput)
                {
                    txtCel.Category = "";
                    txtCel.Kino = "***";
                    txtCel.ReadOnly = true;
                }
                else
                {
                    setDispKino(InOut.Input, txtCel);
                }
            }
            else if (isReturn(mOutFirst, pRowIndex) || isReturn(mOutFirst + 4, pRowIndex))
            {
                // 対象が出力 RETURN の場合は ***固定入力不可へ
                txtCel.Value = "***";
                // A RETURN in either output locks every input key it reaches to ***.
                txtCel.Category = "";
                txtCel.Kino = "***";
                txtCel.ReadOnly = true;
            }
            // カウンタ動作時の取り扱い
            // 比較先データかどうか
            else if (mInpFirst != pColIndex && topIsCount(pRowIndex))
            {
                // Counter rows (input 1 holds a COUNT key), inputs 2 to 8: a number whose category
                // is not COUNT is a literal comparison value, checked by isJyosu against input 1's
                // range. COUNT keys and key names go through key lookup and exactInputKino.
                int inpData = -1;
                if (Int32.TryParse(txtCel.Value.ToString(), out inpData))
                {
                    string cateName = KinoList.GetInstance().GetCategoryName(InOut.Input, inpData);
                    // カウンタ動作時の対象外
                    if ("COUNT" != cateName)
                    {
                        // 数値指定か
                        // INPUT_KINO1の数値取得
                        if (isJyosu(txtCel.Value.ToString(), pRowIndex, out inpData))
                        {
                            txtCel.Category = "";
                            // A literal keeps an empty category and its number as Kino. For
                            // example, 50 is accepted when input 1's range is 0 to 100.
                            txtCel.Value = inpData;
                            txtCel.Kino = inpData.ToString();
                        }
                    }
                    else
                    {
                        bool kinoCheck = setDispKino(InOut.Input, txtCel);
                        if (!kinoCheck)
                        {
                            return;
                        }

                        // 取り込みキーの入力判定
                        if (!exactInputKino(pColIndex, pRowIndex, txtCel.Category))
                        {
                            // A key that exactInputKino refuses is put back to the value before
                            // the edit.
                            txtCel.Value = mBefoValue;
                        }
                    }
                }
                else
                {
                    bool kinoCheck = setDispKino(InOut.Input, txtCel);
                    if (!kinoCheck)
                    {
                        return;
                    }

                    // 取り込みキーの入力判定
                    if (!exactInputKino(pColIndex, pRowIndex, txtCel.Category))
                    {
                        txtCel.Value = mBefoValue;
                    }
                }
            }
            else
            {
                bool kinoCheck = setDispKino(InOut.Input, txtCel);
                if (!kinoCheck)
                {
                    return;
                }

                // 置き換え処理中であるならば
                if (mRepFlg)
                {
                    // During the renumbering done by replaceValue only the key lookup runs, and
                    // the state and relation cells are left unchanged.
                    return;
                }

                // 取り込みキーの入力判定
                if (!exactInputKino(pColIndex, pRowIndex, txtCel.Category))
                {
                    // Here a key refused by exactInputKino is cleared rather than reverted.
                    txtCel.Value = "";
                }
                else
                {
                    // 状態欄
                    ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex + 1, pRowIndex];
                    // A new key resets its state and relation choices from its category.
                    cmbCel.Items.Clear();
                    changeJotaiSelection(txtCel.Category, cmbCel);

                    // 帯状欄
                    cmbCel = (ComboBoxCell)this[pColIndex + 2, pRowIndex];
                    cmbCel.Items.Clear();
                    cmbCel.Tag = "";
                    changeRelSelection(pColIndex, pRowIndex);

                    // ----- 以下、COUNT機能の場合の処理 -----

                    // 入力の1番目かどうか
                    if (mInpFirst == pColIndex)
                    {
                        // Input 1 now makes this a counter row. Input 2 becomes the literal 0, or
                        // 1 when the key's minimum is positive. Its state is rebuilt for an empty
                        // category, which gives *** locked, and its relation is set to 2 from
                        // items 0 to 2.
                        if (topIsCount(pRowIndex))
                        {
                            mDlgInput = false;
                            // 1番目の入力なら、比較先データ参照データ内容変更
                            int xx = 0;
                            if (0 < KinoList.GetInstance().GetMin(InOut.Input, txtCel.Kino)) xx = 1;
                            txtCel = (TextBoxCell)this[mInpFirst + 3, pRowIndex];
                            txtCel.Value = xx;
                            txtCel.Category = "";
                            txtCel.Kino = xx.ToString();

                            // 状態欄
                            cmbCel = (ComboBoxCell)this[mInpFirst + 4, pRowIndex];
                            cmbCel.Items.Clear();
                            changeJotaiSelection(txtCel.Category, cmbCel);

                            // 帯状欄
                            cmbCel = (ComboBoxCell)this[mInpFirst + 5, pRowIndex];
                            changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
                            cmbCel.Value = "2";
                        }
                        else
                        {
                            // 2番めのキー以降
                            txtCel = (TextBoxCell)this[pColIndex + 3, pRowIndex];
                            // Input 1 is not a counter now. If input 2 is empty or still a counter
                            // key, inputs 2 to 8 (mInpFirst + 3 to + 23) are cleared.
                            if ("" == txtCel.Category || isCount(pColIndex + 3, pRowIndex))
                            {
                                for (int i = pColIndex + 3; i < mInpFirst + 24; i++)
                                {
                                    this[i, pRowIndex].Value = "";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入力欄の状態の変化
        /// </summary>
        private void changeJotai(int pColIndex, int pRowIndex)
        {
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex - 1, pRowIndex];
            ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex, pRowIndex];
            cmbCel.ReadOnly = false;

            if (cmbCel.Value == null || "" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "";
                cmbCel.Index = "";
            }
            else if ("***" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "***";
                cmbCel.Index = "";
                cmbCel.ReadOnly = true;
            }
            else if (isReturn(mOutFirst, pRowIndex) || isReturn(mOutFirst + 4, pRowIndex))
            {
                // Rows with a RETURN output take no state.
                cmbCel.Value = "***";
                cmbCel.ReadOnly = true;
            }
            else if (topIsCount(pRowIndex) || "ALL" == txtCel.Category)
            {
                // Counter rows and ALL keys take no state.
                cmbCel.Value = "***";
                cmbCel.ReadOnly = true;
            }
            else
            {
                bool kinoCheck = false;
                int number = -1;
                // Names are turned into their list numbers. Numbers 0 to 3 are accepted and set
                // Logic and Index. Anything else goes back to the previous Logic's number, or to
                // empty, and shows a message.
                if (mJotaiList.ContainsKey(cmbCel.Value.ToString()))
                {
                    cmbCel.Value = mJotaiList[cmbCel.Value.ToString()];
                }
                if (int.TryParse(cmbCel.Value.ToString(), out number))
                {
                    foreach (KeyValuePair<string, int> logic in mJotaiList)
                    {
                        if (number < 4)
                        {
                            if (number == logic.Value)
                            {
                                cmbCel.Logic = logic.Key;
                                cmbCel.Index = logic.Value.ToString();
                                break;
                            }
                        }
                        else
                        {
                            kinoCheck = true;
                            if (mJotaiList.ContainsKey(cmbCel.Logic))
                            {
                                cmbCel.Value = mJotaiList[cmbCel.Logic];
                            }
                            else
                            {
                                cmbCel.Value = "";
                            }
                        }
                    }
                }
                else
                {
                    kinoCheck = true;
                    if (mJotaiList.ContainsKey(cmbCel.Logic))
                    {
                        cmbCel.Value = mJotaiList[cmbCel.Logic];
                    }
                    else
                    {
                        cmbCel.Value = "";
                    }
                }

                // メッセージ
                if (kinoCheck)
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                }
            }
        }

        /// <summary>
        /// 入力欄の帯状の変化
        /// </summary>
        private void changeRelation(int pColIndex, int pRowIndex)
        {
            // The key two columns to the left decides which relation numbers are valid.
            TextBoxCell txtCel = (TextBoxCell)this[pColIndex - 2, pRowIndex];
            ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex, pRowIndex];

            if (cmbCel.Value == null || "" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "";
                cmbCel.ReadOnly = false;
            }
            else if ("***" == cmbCel.Value.ToString())
            {
                cmbCel.Logic = "***";
                cmbCel.ReadOnly = true;
            }
            else if (isReturn(mOutFirst, pRowIndex) || isReturn(mOutFirst + 4, pRowIndex))
            {
                // Rows with a RETURN output take no relation.
                cmbCel.Value = "***";
                cmbCel.ReadOnly = true;
            }
            else
            {
                bool kinoCheck = false;
                int number = -1;
                if (mRelList.ContainsKey(cmbCel.Value.ToString()))
                {
                    cmbCel.Value = mRelList[cmbCel.Value.ToString()];
                }
                switch (txtCel.Category)
                {
                    case "COUNT":
                    case "":
                        // Counter keys and keys with no category (literal values): the bound is 7,
                        // raised to 9 for input 1's relation when input 1's number has a low byte
                        // below 0x20. So 3 to 6, or 3 to 8, are accepted. 2 is accepted only while
                        // the cell is read-only, which is where code set it.
                        TextBoxCell txtCelInx0 = (TextBoxCell)this[mInpFirst, pRowIndex];
                        int data = KinoList.GetInstance().GetKinoValue(InOut.Input, txtCelInx0.Kino);
                        int max = 7;
                        if ((data & 0xFF) < 0x20)
                        {
                            if (mInpFirst + 2 == pColIndex) max = 9;
                        }

                        if (!int.TryParse(cmbCel.Value.ToString(), out number))
                        {
                            kinoCheck = true;
                            if (mRelList.ContainsKey(cmbCel.Logic))
                            {
                                cmbCel.Value = mRelList[cmbCel.Logic];
                            }
                            else
                            {
                                cmbCel.Value = "";
                            }
                        }
                        else
                        {
                            if (3 <= number && number < max)
                            {
                                foreach (KeyValuePair<string, int> logic in mRelList)
                                {
                                    if (number == logic.Value)
                                    {
                                        cmbCel.Logic = logic.Key;
                                        break;
                                    }
                                }
                            }
                            else if (2 == number)
                            {
                                if (cmbCel.ReadOnly)
                                {
                                    foreach (KeyValuePair<string, int> logic in mRelList)
                                    {
                                        if (number == logic.Value)
                                        {
                                            cmbCel.Logic = logic.Key;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    kinoCheck = true;
                                    if (mRelList.ContainsKey(cmbCel.Logic))
                                    {
                                        cmbCel.Value = mRelList[cmbCel.Logic];
                                    }
                                    else
                                    {
                                        cmbCel.Value = "";
                                    }
                                }
                            }
                            else
                            {
                                kinoCheck = true;
                                if (mRelList.ContainsKey(cmbCel.Logic))
                                {
                                    cmbCel.Value = mRelList[cmbCel.Logic];
                                }
                                else
                                {
                                    cmbCel.Value = "";
                                }
                            }
                        }

                        // カウント入力の場合
                        if (mInpFirst + 2 == pColIndex)
                        {
                            // 取り込みで済ませるようにする。
                            cmbCel = (ComboBoxCell)this[mInpFirst + 2, pRowIndex];
                            // Input 1's relation on a counter row drives inputs 2 and 3. A value
                            // of 7 or 8 opens input 2's relation (items 3 to 6, value 3), sets
                            // input 3 to the literal 0 with a *** state, and locks input 3's
                            // relation at 2.
                            if (cmbCel.Value == null) return;
                            if ("7" == cmbCel.Value.ToString() || "8" == cmbCel.Value.ToString())
                            {
                                cmbCel = (ComboBoxCell)this[mInpFirst + 5, pRowIndex];
                                changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 3, 4);
                                cmbCel.Value = "3";
                                cmbCel.ReadOnly = false;

                                // 比較先のデータ
                                txtCel = (TextBoxCell)this[mInpFirst + 6, pRowIndex];
                                txtCel.Value = "0";
                                txtCel.Category = "";

                                cmbCel = (ComboBoxCell)this[mInpFirst + 7, pRowIndex];
                                cmbCel.Items.Clear();
                                changeJotaiSelection(txtCel.Category, cmbCel);

                                // 論理積
                                cmbCel = (ComboBoxCell)this[mInpFirst + 8, pRowIndex];
                                changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
                                cmbCel.ReadOnly = true;
                                cmbCel.Value = "2";
                            }
                            else
                            {
                                // カウンタ動作か
                                if (topIsCount(pRowIndex))
                                {
                                    // Any other value on a counter row locks input 2's relation at
                                    // 2, clears input 3's key and state, and unlocks and empties
                                    // input 3's relation.
                                    if (mInpFirst + 2 == pColIndex)
                                    {
                                        cmbCel = (ComboBoxCell)this[mInpFirst + 5, pRowIndex];
                                        changeComboItem(cmbCel, ItemList.ALL_REL_LIST, 0, 3);
                                        cmbCel.ReadOnly = true;
                                        cmbCel.Value = "2";

                                        // 比較先のデータ
                                        txtCel = (TextBoxCell)this[mInpFirst + 6, pRowIndex];
                                        txtCel.Value = "";
                                        txtCel.Category = "";

                                        cmbCel = (ComboBoxCell)this[mInpFirst + 7, pRowIndex];
                                        cmbCel.Value = "";
                                        cmbCel.Logic = "";

                                        // 条件欄
                                        cmbCel = (ComboBoxCell)this[mInpFirst + 8, pRowIndex];
                                        cmbCel.ReadOnly = false;
                                        cmbCel.Value = "";
                                        cmbCel.Logic = "";
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        // Other categories accept relation 0 to 2 only.
                        if (int.TryParse(cmbCel.Value.ToString(), out number))
                        {
                            if (number < 3)
                            {
                                foreach (KeyValuePair<string, int> logic in mRelList)
                                {
                                    if (number == logic.Value)
                                    {
                                        cmbCel.Logic = logic.Key;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                kinoCheck = true;
                                if (mRelList.ContainsKey(cmbCel.Logic))
                                {
                                    cmbCel.Value = mRelList[cmbCel.Logic];
                                }
                                else
                                {
                                    cmbCel.Value = "";
                                }
                            }
                        }
                        else
                        {
                            kinoCheck = true;
                            if (mRelList.ContainsKey(cmbCel.Logic))
                            {
                                cmbCel.Value = mRelList[cmbCel.Logic];
                            }
                            else
                            {
                                cmbCel.Value = "";
                            }
                        }
                        break;
                }

                // メッセージ
                if (kinoCheck)
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error016, Properties.Resources.T_NXStep);
                }
            }
        }

        /// <summary>
        /// 入力可能かどうか
        /// </summary>
        private bool doesInput(int pColIndex, int pRowIndex)
        {
            // Bulk writers set mDoesInputAsk and skip every rule below. The comment column and the
            // first output and first input key columns are always writable, since no cell to their
            // left must be filled first.
            if (mDoesInputAsk) return true;

            // コメントなら
            if (1 > pColIndex) return true;

            // 出力の最初なら
            if (mOutFirst == pColIndex) return true;

            // 入力の最初なら
            if (mInpFirst == pColIndex) return true;

            // 入力最後なら
            if (mInpFirst + 24 - 1 == pColIndex)
            {
                // Input 8's relation, the last input column, is forced to 2 and the edit is
                // refused. The handler is detached so this write does not recurse, and
                // changeRelation is called by hand to update Logic.
                CellValueChanged -= new DataGridViewCellEventHandler(cellValueChange);
                if ("2" != CurrentCell.Value.ToString())
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error060, Properties.Resources.T_NXStep);
                }
                CurrentCell.Value = 2;
                changeRelation(pColIndex, pRowIndex);
                CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
                return false;
            }

            // ENDの場合は何も動作しない
            if (isEnd(pColIndex, pRowIndex))
            {
                // After an END relation, later input columns are refused and restored; output
                // columns are not affected by END.
                if (Columns[pColIndex].Name.Contains("IN_"))
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error017, Properties.Resources.T_NXStep);
                    CellValueChanged -= new DataGridViewCellEventHandler(cellValueChange);
                    CurrentCell.Value = mBefoValue;
                    CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
                    return false;
                }
            }
            else
            {
                string name = Columns[pColIndex].Name;
                DataGridViewCell cel;
                string str = "";

                int nn = 0;
                // Otherwise the cell must follow a filled cell. A key column checks the previous
                // group's key, 4 columns back for outputs and 3 for inputs; any other column
                // checks the cell directly to its left. For example, typing into IN_KINO3 at
                // mInpFirst + 6 needs mInpFirst + 3 to be filled.
                if (name.Contains("OUT_KINO"))
                {
                    nn = 4;
                }
                else if (name.Contains("IN_KINO"))
                {
                    nn = 3;
                }
                else
                {
                    nn = 1;
                }
                cel = this[pColIndex - nn, pRowIndex];
                str = Columns[pColIndex - nn].HeaderText;

                if (cel.Value == null || "" == cel.Value.ToString())
                {
                    CellValueChanged -= new DataGridViewCellEventHandler(cellValueChange);
                    // The missing cell is named in the message by its column header, and the typed
                    // value is undone.
                    CurrentCell.Value = mBefoValue;
                    MessageBox.Show(Properties.Resources.T_Msg_Error044 + str, Properties.Resources.T_NXStep);
                    CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 入力欄へ変更不可の状況に入力する
        /// </summary>
        private void inpChangeNotEdit(int pRow, string pVal)
        {
            // ***以外が入力された場合
            if ("***" != pVal)
            {
                // 入力の最初が***でなければ何もしない
                if (null != base[mInpFirst, pRow].Value && "***" != base[mInpFirst, pRow].Value.ToString())
                {
                    // A value other than *** replaces inputs only when they are locked, that is,
                    // when input 1 is null or ***. Filled inputs are left alone.
                    return;
                }
            }

            // Writes pVal into all 24 input columns: key, state and relation of each input.
            for (int j = mInpFirst; j < mInpFirst + 24; j++)
            {
                this[j, pRow].Value = pVal;
            }
        }

        /// <summary>
        /// 編集不可セルかどうかのチェック
        /// </summary>
        private bool doesEditCell(int pCOlIndex, int pRowIndex)
        {
            // On a read-only cell, puts the current cell back to mBefoValue and reports the
            // refusal.
            bool can = true;

            // 対象セルが読み取り専用かどうか
            if (this[pCOlIndex, pRowIndex].ReadOnly)
            {
                CurrentCell.Value = mBefoValue;
                MessageBox.Show(Properties.Resources.T_Msg_Error018, Properties.Resources.T_NXStep);
                can = false;
            }
            else
            {
                can = true;
            }

            return can;
        }

        /// <summary>
        /// 正しく入力されているか
        /// </summary>
        private bool exactInputKino(int pColIndex, int pRowIndex, string pCategory)
        {
            // Input 1 may hold any key. On counter rows, inputs 2 and 3 must be COUNT keys, since
            // literal numbers are handled in changeInKino before this. On other rows, COUNT keys
            // are allowed only in input 1.
            if (!(mInpFirst == pColIndex))
            {
                TextBoxCell inpFst = (TextBoxCell)this[mInpFirst, pRowIndex];

                // INPUT_KINO1の内容を編集
                if (topIsCount(pRowIndex))
                {
                    if (pColIndex == mInpFirst + 3 || pColIndex == mInpFirst + 6)
                    {
                        // カウンタ動作の入力
                        if ("COUNT" != pCategory)
                        {
                            // The message gives input 1's key range, from KinoList minimum to
                            // maximum.
                            int min = KinoList.GetInstance().GetMin(InOut.Input, inpFst.Kino);
                            int max = KinoList.GetInstance().GetMax(InOut.Input, inpFst.Kino);
                            MessageBox.Show(Properties.Resources.T_Msg_Error019 + Properties.Resources.T_Msg_Error014
                                            + min + "," + Properties.Resources.T_Msg_Error015 + max, Properties.Resources.T_NXStep);
                            return false;
                        }
                    }
                }
                else
                {
                    if (pColIndex != mInpFirst && "COUNT" == pCategory)
                    {
                        MessageBox.Show(Properties.Resources.T_Msg_Error020, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// 行が終了か
        /// </summary>
        private bool isEnd(int pColIndex, int pRowIndex)
        {
            // Scans the relation cells from the column before pColIndex down to input 1's
            // relation, or from pColIndex itself when it is input 8's relation, and reports
            // whether any of them holds END. Only input columns are checked. For IN_KINO3 the
            // relations of inputs 2 and 1 are scanned.
            int loopBegin = 0;
            if (pColIndex == mInpFirst + 24 - 1)
            {
                loopBegin = pColIndex;
            }
            else
            {
                loopBegin = pColIndex - 1;
            }

            // 入力行
            if (Columns[pColIndex].Name.Contains("IN_"))
            {
                ComboBoxCell cmbCell;
                for (int i = loopBegin; mInpFirst < i; i--)
                {
                    if (Columns[i].Name.Contains("IN_RELATION"))
                    {
                        cmbCell = (ComboBoxCell)this[i, pRowIndex];
                        if ("END" == cmbCell.Logic)
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
            }

            return false;
        }

        /// <summary>
        /// サブルーチン行か
        /// </summary>
        private bool isNotEditCategory(int pColIndex, int pRowIndex)
        {
            // JMP, SUB and CALL keys lock the cells that follow them, so callers test them as one
            // group.
            TextBoxCell txtCell = (TextBoxCell)this[pColIndex, pRowIndex];
            if ("JMP" == txtCell.Category || "SUB" == txtCell.Category || "CALL" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// リターン行か
        /// </summary>
        private bool isReturn(int pColIndex, int pRowIndex)
        {
            TextBoxCell txtCell = (TextBoxCell)this[pColIndex, pRowIndex];
            if ("RETURN" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// カウンタ動作かどうか
        /// </summary>
        private bool isCount_Output(int pColIndex, int pRowIndex)
        {
            TextBoxCell txtCell = (TextBoxCell)this[pColIndex, pRowIndex];
            if ("COUNT" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ***が入力されているか
        /// </summary>
        private bool isAst(int pColIndex, int pRowIndex)
        {
            // Tests Kino rather than the value, so a cell that code locked with *** is recognised.
            TextBoxCell txtCell = (TextBoxCell)this[pColIndex, pRowIndex];
            if ("***" == txtCell.Kino)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// パルスディレイ・カウンタ クリアの判定
        /// </summary>
        private bool isNotEditDiray_CntLogic(int pColIndex, int pRowIndex)
        {
            // Counter logics INC, DEC and CLR take no delay time.
            ComboBoxCell cmbCel = (ComboBoxCell)this[pColIndex, pRowIndex];
            if ("INC" == cmbCel.Logic || "DEC" == cmbCel.Logic || "CLR" == cmbCel.Logic)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// カウンタ動作かどうか
        /// </summary>
        private bool isCount(int pColIndex, int pRowIndex)
        {
            TextBoxCell txtCell = (TextBoxCell)this[pColIndex, pRowIndex];
            if ("COUNT" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力欄(左)にリターンが入っているか
        /// </summary>
        private bool topIsReturn(int pRowIndex)
        {
            TextBoxCell txtCell = (TextBoxCell)this[mOutFirst, pRowIndex];
            if ("RETURN" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力欄(左)にサブルーチンが入っているか
        /// </summary>
        private bool topIsNotEditCategory(int pRowIndex)
        {
            TextBoxCell txtCell = (TextBoxCell)this[mOutFirst, pRowIndex];
            if ("JMP" == txtCell.Category || "SUB" == txtCell.Category || "CALL" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 入力欄(先頭)にカウンタが入っているか
        /// </summary>
        private bool topIsCount(int pRowIndex)
        {
            // A row is a counter row when input 1's key has category COUNT. Many input rules
            // switch on this.
            TextBoxCell txtCell = (TextBoxCell)this[mInpFirst, pRowIndex];
            if ("COUNT" == txtCell.Category)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 数値かどうかと、数値 取得
        /// </summary>
        private bool isJyosu(string pValu, int pRowIndex, out int pNumValu)
        {
            // Accepts a number within input 1's key range from KinoList. A number out of range, or
            // any number while mDlgInput is set, restores the current cell's previous value and
            // reports the range. Text that is not a number returns false without a message.
            TextBoxCell txtCell = (TextBoxCell)this[mInpFirst, pRowIndex];

            int value = 0;
            if (Int32.TryParse(pValu, out value))
            {
                // INPUT_KINO1の数値取得
                int min = KinoList.GetInstance().GetMin(InOut.Input, txtCell.Kino);
                int max = KinoList.GetInstance().GetMax(InOut.Input, txtCell.Kino);

                if (!mDlgInput && (min <= value && value <= max))
                {
                    pNumValu = value;
                    return true;
                }
                else
                {
                    CellValueChanged -= new DataGridViewCellEventHandler(cellValueChange);
                    CurrentCell.Value = mBefoValue;
                    CellValueChanged += new DataGridViewCellEventHandler(cellValueChange);

                    MessageBox.Show(Properties.Resources.T_Msg_Error019 + Properties.Resources.T_Msg_Error014
                        + min + "," + Properties.Resources.T_Msg_Error015 + max, Properties.Resources.T_NXStep);
                }
            }

            pNumValu = 0;
            return false;
        }

        /// <summary>
        /// 切り取りの削除
        /// </summary>
        private void cutDelete()
        {
            // Clears cells with mDoesInputAsk set, so doesInput does not refuse them.
            mDoesInputAsk = true;
            List<int> rowLst = new List<int>();
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                rowLst.Add(row.Index);
            }
            // Sorted so rowDelete can read the first and last selected rows.
            rowLst.Sort();

            // With whole rows selected, every selected cell is cleared, read-only ones included,
            // and the rows are then removed through rowDelete. Otherwise only writable cells are
            // cleared.
            if (0 < rowLst.Count)
            {
                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    this[cell.ColumnIndex, cell.RowIndex].Value = "";
                }
                rowDelete(rowLst);
            }
            else
            {
                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    if (!cell.ReadOnly)
                    {
                        this[cell.ColumnIndex, cell.RowIndex].Value = "";
                    }
                }
            }
            mDoesInputAsk = false;
        }

        /// <summary>
        /// セル全体の選択で行の削除
        /// </summary>
        private void rowDelete(List<int> pRowList)
        {
            // 行の最後を選択しているかどうか
            int lastIndex = pRowList[pRowList.Count - 1];
            // Nothing is removed when the last selected row is the grid's last row (index 249 for
            // 250 rows); cutDelete has already cleared the cells.
            if (lastIndex == (LENGTH - 1) / mSplitCount)
                return;

            if (DialogResult.Yes == MessageBox.Show(Properties.Resources.T_Msg_AskDeleteRowCut, Properties.Resources.T_NXStep, MessageBoxButtons.YesNo))
            {
                // 行の無効化
                List<bool> buf = new List<bool>();
                buf.AddRange(mRowMukou);

                // 行を削除する。
                for (int i = pRowList.Count - 1; 0 <= i; i--)
                {
                    // Removed from the highest index down, so the indexes still to be removed stay
                    // valid. The flag list loses the same entries.
                    Rows.RemoveAt(pRowList[i]);
                    buf.RemoveAt(pRowList[i]);
                }

                // 行の追加
                DataTable tbl = (DataTable)this.DataSource;
                for (int i = 0; i < pRowList.Count; i++)
                {
                    DataRow rw = tbl.NewRow();
                    // One new empty row per removed row is added at the end, which keeps the row
                    // count fixed. The flags get false for each new row.
                    tbl.Rows.InsertAt(rw, LENGTH / mSplitCount);
                    buf.Add(false);
                }
                mRowMukou = buf.ToArray();

                // References to rows after the removed ones move up by the removed count. For
                // example, removing rows 3 to 5 turns a JMP to index 7 into index 4. lastIndex
                // lets replaceValue report references into the removed range.
                adjustRow(pRowList[0], -pRowList.Count, lastIndex);
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void delete()
        {
            // 入力か出力、注釈で選択しているかどうか
            bool canDel = false;
            // Delete needs at least one selected comment or key cell, and a writable current cell.
            // State, logic and delay cells are cleared through their key.
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (Columns[cell.ColumnIndex].Name.Contains("COMMENT")
                    || Columns[cell.ColumnIndex].Name.Contains("OUT_KINO")
                    || Columns[cell.ColumnIndex].Name.Contains("IN_KINO"))
                {
                    canDel = true;
                }
            }

            // 入力か出力、注釈で選択しているかどうか、かつ、書き込みが出来るか
            if (!CurrentCell.ReadOnly && canDel)
            {
                mDoesInputAsk = true;

                // 取消データ格納
                setUndoBuf();

                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    // 出力欄なら
                    if (Columns[cell.ColumnIndex].Name.Contains("OUT_KINO"))
                    {
                        if (this[cell.ColumnIndex, cell.RowIndex].Value != null)
                        {
                            string str = this[cell.ColumnIndex, cell.RowIndex].Value.ToString();

                            if ("" != str)
                            {
                                if ("***" != str)
                                {
                                    str = KinoList.GetInstance().GetCategoryName(InOut.Output, Int32.Parse(str));
                                }

                                // Deleting a RETURN key clears the whole row except the comment.
                                // When the key is output 2's, the four cells of output 1 are kept.
                                if (isReturn(cell.ColumnIndex, cell.RowIndex))
                                {
                                    this[cell.ColumnIndex, cell.RowIndex].Value = "";
                                    // 列全てクリア
                                    for (int col = 1; col < ColumnCount; col++)
                                    {
                                        if (Columns[cell.ColumnIndex].Name.Contains("OUT_KINO2")
                                           && (cell.ColumnIndex - 4 <= col && col < cell.ColumnIndex))
                                        {
                                        }
                                        else this[col, cell.RowIndex].Value = "";
                                    }
                                }
                                else if (isNotEditCategory(cell.ColumnIndex, cell.RowIndex))
                                {
                                    // 選択セルからサブルーチン系のセルクリア
                                    for (int col = cell.ColumnIndex; col < ColumnCount; col++)
                                    {
                                        // 出力欄のみを消す。入力欄は残す
                                        if (Columns[col].Name.Contains("OUT"))
                                        {
                                            // Deleting a JMP, SUB or CALL key clears every output
                                            // column from this key to the end of the row and keeps
                                            // the inputs.
                                            this[col, cell.RowIndex].Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    // 選択セルからセルクリア
                                    for (int col = cell.ColumnIndex; col < (mOutFirst + 8); col++)
                                    {
                                        // Any other key clears this output and any output to its
                                        // right, up to mOutFirst + 7, so deleting output 1's key
                                        // clears both outputs.
                                        this[col, cell.RowIndex].Value = "";
                                    }
                                }
                            }
                        }
                    }
                    // 入力欄なら
                    else if (Columns[cell.ColumnIndex].Name.Contains("IN_KINO"))
                    {
                        // Clears the key, state and relation of this input. The key is read before
                        // its cell is cleared, so only the first pass sees the old value and runs
                        // the checks below.
                        for (int col = cell.ColumnIndex; col < (cell.ColumnIndex + 3); col++)
                        {
                            if (this[cell.ColumnIndex, cell.RowIndex].Value != null)
                            {
                                string str = this[cell.ColumnIndex, cell.RowIndex].Value.ToString();
                                this[col, cell.RowIndex].Value = "";

                                if ("" != str)
                                {
                                    if ("***" != str)
                                    {
                                        str = KinoList.GetInstance().GetCategoryName(InOut.Input, Int32.Parse(str));
                                    }
                                    else
                                    {
                                        // Deleting a *** input unlocks the row's inputs.
                                        inpChangeNotEdit(cell.RowIndex, "");
                                    }

                                    // カウンタ機能なら、入力部をクリアにする。
                                    if ("COUNT" == str)
                                    {
                                        // Deleting a COUNT input clears every column from
                                        // mInpFirst to the last column, except output key columns.
                                        for (int x = mInpFirst; x < ColumnCount; x++)
                                        {
                                            // 出力キー欄は消さない
                                            if (Columns[x].Name.Contains("OUT_KINO"))
                                            {
                                            }
                                            else this[x, cell.RowIndex].Value = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // コメントなら
                    else if (Columns[cell.ColumnIndex].Name.Contains("COMMENT"))
                    {
                        this[cell.ColumnIndex, cell.RowIndex].Value = "";
                    }
                }
                mDoesInputAsk = false;
            }
            else
            {
                // Reported when no comment or key cell is selected, or when the current cell is
                // read-only.
                MessageBox.Show(Properties.Resources.T_Msg_Error046, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 切り取り
        /// </summary>
        private void cut()
        {
            // 取消データ格納
            setUndoBuf();

            // コピー
            clipboardCopy();

            // 切り取りの削除
            cutDelete();
        }

        /// <summary>
        /// コピー
        /// </summary>
        private void copy()
        {
            // クリップボードにコピー
            clipboardCopy();
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        private void paste()
        {
            // 取消データ格納
            setUndoBuf();

            string copydatas = Clipboard.GetText();

            if (copydatas.Contains("\r\n"))
            {
                string[] lines = copydatas.Replace("\r\n", "\n").Split('\n');
                string colHed = "";
                int col = this.Columns.Count - 1;
                int row = this.Rows.Count - 1;
                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    if (cell.ColumnIndex <= col)
                    {
                        colHed = Columns[cell.ColumnIndex].HeaderText;
                        col = cell.ColumnIndex;
                    }
                    if (cell.RowIndex < row)
                    {
                        row = cell.RowIndex;
                    }
                }

                // 行全体のコピーか
                if ("1" == lines[0])
                {
                    // A whole-row paste always starts at column 0 and the topmost selected row.
                    // Field j of a line goes to column j - 1, because field 0 is the REM marker.
                    col = 0;
                    DataGridViewCell bef = CurrentCell;

                    for (int i = 2; i < lines.Length; i++)
                    {
                        // 最終行を超える貼り付けは不可
                        if (this.RowCount <= row + (i - 2))
                        {
                            // A row past the last grid row stops the paste. Rows already written
                            // stay as written.
                            MessageBox.Show(Properties.Resources.T_Msg_Error047, Properties.Resources.T_NXStep);
                            return;
                        }
                        string[] s = lines[i].Split('\t');

                        // REM lines invalidate the target row, and NOTREM lines make it valid
                        // again.
                        if ("REM" == s[0])
                        {
                            changeRowMukou(row + (i - 2), true);
                            changeRowBackColor(row + (i - 2));
                        }
                        else
                        {
                            changeRowMukou(row + (i - 2), false);
                            changeRowBackColor(row + (i - 2));
                        }
                        Win32Api.StopDrawing(this);
                        mDoesInputAsk = true;
                        for (int j = 1; j < s.Length; j++)
                        {
                            // 空白の場合は、何も貼り付けない
                            if (s[j].Length == 0)
                            {
                                // An empty field leaves the target cell as it is.
                                continue;
                            }
                            else this[col + (j - 1), row + (i - 2)].Value = s[j];
                        }
                        mDoesInputAsk = false;
                        Win32Api.StartDrawing(this);
                    }

                    CurrentCell = bef;
                }
                // セル単位のコピーか
                else if ("0" == lines[0])
                {
                    // 同じ種類のデータか
                    if (colHed == lines[1])
                    {
                        // A cell paste needs matching header text and a writable current cell that
                        // doesInput allows. Each line fills from the target column rightwards.
                        if (CurrentCell.ReadOnly)
                        {
                            MessageBox.Show(Properties.Resources.T_Msg_Error018, Properties.Resources.T_NXStep);
                            UndoManager.GetInstance.UndoErr();
                        }
                        else
                        {
                            bool canInput = doesInput(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                            if (!canInput) return;

                            Win32Api.StopDrawing(this);
                            for (int i = 2; i < lines.Length; i++)
                            {
                                // Rows past the end stop the cell paste with a message.
                                if (this.RowCount <= row + (i - 2))
                                {
                                    MessageBox.Show(Properties.Resources.T_Msg_Error047, Properties.Resources.T_NXStep);
                                    break;
                                }
                                string[] s = lines[i].Split('\t');
                                mDoesInputAsk = true;
                                for (int j = 1; j < s.Length; j++)
                                {
                                    // Stops after column 32, the last index of the 1 + 24 + 8 = 33
                                    // columns.
                                    if (32 < col + (j - 1))
                                    {
                                        break;
                                    }

                                    this[col + (j - 1), row + (i - 2)].Value = s[j];
                                }
                                mDoesInputAsk = false;
                            }
                            Win32Api.StartDrawing(this);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.T_Msg_Error048, Properties.Resources.T_NXStep);
                        UndoManager.GetInstance.UndoErr();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error049, Properties.Resources.T_NXStep);
                    UndoManager.GetInstance.UndoErr();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error049, Properties.Resources.T_NXStep);
                UndoManager.GetInstance.UndoErr();
            }
        }

        /// <summary>
        /// 表示されている列の数を取得
        /// </summary>
        /// <returns>列の数</returns>
        private int getVisibleColCount()
        {
            int cnt = 0;
            for (int i = 0; i < ColumnCount; i++)
            {
                if (Columns[i].Visible)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// 選択した列の上に行を入れる
        /// </summary>
        private void rowInsert()
        {
            // Snapshot first, since the insert below changes rows and flags in place.
            setUndoBuf();

            DataTable tbl = (DataTable)this.DataSource;

            // 行情報格納
            List<int> rowLst = new List<int>();
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                // 重複チェック
                if (rowLst.Contains(cell.RowIndex))
                {

                }
                else rowLst.Add(cell.RowIndex);
            }

            // 行情報が取れているか
            if (0 < rowLst.Count)
            {   // ソート
                // Sorted so rowLst[0] is the topmost selected row. All new rows go in above it,
                // one per distinct selected row.
                rowLst.Sort();

                // Inserting pushes the last rows out of the grid. With 250 rows and the last used
                // row at 248, inserting 2 gives 250, which reaches the row count, so the user is
                // asked before row 248's data would be lost.
                int val = GetLastDataRow();

                // 行追加数が最終行を超えるときはメッセージ
                if (LENGTH / mSplitCount <= val + rowLst.Count)
                {
                    if (DialogResult.No == MessageBox.Show(Properties.Resources.T_Msg_Error041, Properties.Resources.T_NXStep, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                // 行の無効化
                List<bool> buf = new List<bool>();
                buf.AddRange(mRowMukou);

                for (int i = 0; i < rowLst.Count; i++)
                {
                    DataRow rw = tbl.NewRow();
                    // Each pass removes the last row and inserts an empty row at rowLst[0], so the
                    // count stays at LENGTH / mSplitCount. The flag list is shifted the same way,
                    // with false for the new row.
                    this.Rows.RemoveAt((LENGTH - 1) / mSplitCount);
                    tbl.Rows.InsertAt(rw, rowLst[0]);
                    buf.RemoveAt((LENGTH - 1) / mSplitCount);
                    buf.Insert(rowLst[0], false);
                }

                mRowMukou = buf.ToArray();

                // Mono's grid adds a row added to the bound table at the end, not at its index, so
                // the values are moved down below the inserted rows as the insert does on .NET.
                if (null != Type.GetType("Mono.Runtime"))
                {
                    mDoesInputAsk = true;
                    // Walks from the last row up to rowLst[0]. Each row takes the values from
                    // rowLst.Count rows above it, and the new rows get empty strings. Inserting 2
                    // at row 10 copies row 247 into 249, and so on down to row 10 into 12, and
                    // empties rows 10 and 11.
                    for (int row = LENGTH / mSplitCount - 1; rowLst[0] <= row; row--)
                    {
                        for (int col = 0; col < ColumnCount; col++)
                        {
                            this[col, row].Value = (rowLst[0] + rowLst.Count <= row) ? this[col, row - rowLst.Count].Value : "";
                        }
                        changeRowBackColor(row);
                    }
                    mDoesInputAsk = false;
                }

                // References to rows at or after the first inserted row move down by the inserted
                // count. For example, a JMP to index 12 becomes 14 after inserting 2 at row 10.
                adjustRow(rowLst[0], rowLst.Count, 0);
            }
            else
            {
            }
        }

        /// <summary>
        /// 取消データ作成
        /// </summary>
        private void setUndoBuf()
        {
            // 取消データ
            Data undo = new Data();
            // The snapshot is an untyped copy of every cell, plus the invalid flags and the tab
            // index, pushed to UndoManager. Its shape matches the grid, which Undo relies on when
            // writing it back by position.
            undo.DataTable = new DataTable();
            undo.RowMukou = new bool[LENGTH / mSplitCount];
            undo.TabIndex = mTabIndex;

            // テーブルの枠を作成
            foreach (DataGridViewColumn col in this.Columns)
            {
                undo.DataTable.Columns.Add();
            }

            // テーブルの中にデータを挿入
            foreach (DataGridViewRow row in this.Rows)
            {
                List<object> value = new List<object>();
                foreach (DataGridViewCell c in row.Cells)
                {
                    value.Add(c.Value);
                }
                undo.DataTable.Rows.Add(value.ToArray());
            }

            // 行の無効を記録しておく
            Array.Copy(mRowMukou, undo.RowMukou, LENGTH / mSplitCount);
            UndoManager.GetInstance.Add(undo);
        }

        /// <summary>
        ///  クリップボードにコピーする処理
        /// </summary>
        private void clipboardCopy()
        {

            string copydatas = "";

            // 行全体を選択しているか
            int lne = 0;
            // lne becomes 1 when any whole row is selected.
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                lne = 1;
            }

            copydatas += lne + "\r\n";

            // 基準にする&選択列取得
            string colHed = "";
            // colHed is the header text of the leftmost selected column; paste compares it to
            // decide whether a cell paste fits.
            int col = this.Columns.Count - 1;
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ColumnIndex < col)
                {
                    colHed = Columns[cell.ColumnIndex].HeaderText;
                    col = cell.ColumnIndex;
                }
            }

            copydatas += colHed + "\r\n";

            // 選択をしている行を取得
            List<int> rowVal = new List<int>();
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (rowVal.Contains(cell.RowIndex))
                {
                }
                else rowVal.Add(cell.RowIndex);
            }
            rowVal.Sort();

            // 選択をしている列を取得
            List<int> colVal = new List<int>();
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (colVal.Contains(cell.ColumnIndex))
                {
                }
                else colVal.Add(cell.ColumnIndex);
            }
            colVal.Sort();

            for (int i = 0; i < rowVal.Count; i++)
            {
                int rowInx = rowVal[i];

                if (mRowMukou[rowInx])
                {
                    copydatas += "REM" + "\t";
                }
                else
                {
                    copydatas += "NOTREM" + "\t";
                }

                // 上で取得した行を一行ずつコピー
                for (int j = 0; j < colVal.Count; j++)
                {
                    int colInx = colVal[j];
                    // A null value adds nothing, so an empty cell becomes an empty field.
                    copydatas += this[colInx, rowInx].Value;

                    // 最後はタブを入れない
                    if (j != (colVal.Count - 1)) copydatas += "\t";
                }

                // 最後は改行を入れない
                if (i != rowVal.Count - 1) copydatas += "\r\n";
            }

            // With copy set to true, the text stays on the clipboard after the program exits.
            Clipboard.SetDataObject(copydatas, true);
        }

        /// <summary>
        /// 使用する最終行の行番号を取得
        /// </summary>
        /// <returns>行番号</returns>
        private int GetLastDataRow()
        {
            // Scans from the last row up to row 1 for any non-empty cell. Row 0 is never scanned,
            // so 0 is returned both for an empty grid and when only row 0 holds data.
            for (int i = (LENGTH - 1) / mSplitCount; 0 < i; i--)
            {
                for (int j = 0; j < Columns.Count; j++)
                {
                    if (this[j, i].Value != null && ("" != this[j, i].Value.ToString()))
                        return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// 選択した行の無効フラグを書き換える
        /// </summary>
        private void changeRowMukou(int pRowIndex, bool pIsMukou)
        {
            // Only stores the flag; callers recolor the row through changeRowBackColor.
            mRowMukou[pRowIndex] = pIsMukou;
        }

        /// <summary>
        /// 選択した行の背景色を変更
        /// </summary>
        private void changeRowBackColor(int pRowIndex)
        {
            // Invalidated rows are painted light gray in every column. Otherwise each column gets
            // back its original color from mOrgColor.
            if (mRowMukou[pRowIndex])
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    this[j, pRowIndex].Style.BackColor = Color.LightGray;
                }
            }
            else
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    this[j, pRowIndex].Style.BackColor = mOrgColor[j];
                }
            }
        }

        /// <summary>
        /// 検索
        /// </summary>
        private bool findData(string pSeaCate, int pSeaKino, InOut pInOut, ref int pFindRow, ref int pFindColumn, bool isReplace)
        {
            // Searches the key columns of one side (IN_KINO or OUT_KINO) for a cell whose Category
            // equals pSeaCate and whose value text equals pSeaKino. It goes row by row from
            // mPrevRow and mPrevCol, stops at the cell just before the current one, and wraps to
            // the top at most once.
            string col = "";
            // 入力欄か、出力欄か
            if (InOut.Input == pInOut)
            {
                col = "IN_KINO";
            }
            else
            {
                col = "OUT_KINO";
            }
            // 先頭から再検索済み
            bool sIn = false;
            // 見つかったか
            bool tIn = false;

            MultiSelect = false;

            // 検索終了位置（現在セルの1つ前）
            int col2 = 0;
            int row2 = 0;
            // The stop position is the cell before the current one. From column 1 it is the last
            // column of the row above, or of the last row when on row 0; otherwise it is the
            // column to the left. From column 1 of row 0 on a 250-row grid, it is the last column
            // of row 249.
            if (1 == CurrentCell.ColumnIndex)
            {
                if (CurrentCell.RowIndex == 0)
                {
                    row2 = (LENGTH - 1) / mSplitCount;
                }
                else
                {
                    row2 = CurrentCell.RowIndex - 1;
                }

                col2 = Columns.Count - 1;
            }
            else
            {
                col2 = CurrentCell.ColumnIndex - 1;
                row2 = CurrentCell.RowIndex;
            }

            bool loopEnd = false;
            bool DispMsg = false;
            try
            {
                // IsShowMsgFinding decides whether wrapping to the top asks first. When it cannot
                // be read, the search wraps without asking.
                DispMsg = bool.Parse(Registry.Read("IsShowMsgFinding"));
            }
            catch (Exception) { }

            // 行ループ
            for (int i = mPrevRow; i < Rows.Count; i++)
            {
                // 列ループ
                for (int j = mPrevCol; j < Columns.Count; j++)
                {
                    // 検索終了位置に達したら終了
                    if (row2 == i && col2 == j)
                    {
                        // Reaching the stop position ends the search and moves the start back to
                        // the current cell.
                        mPrevRow = CurrentCell.RowIndex;
                        mPrevCol = CurrentCell.ColumnIndex;
                        loopEnd = true;
                        break;
                    }

                    if (null != this[j, i].Value)
                    {
                        if (Columns[j].Name.Contains(col))
                        {
                            // 入出力欄か
                            if (this[j, i] is TextBoxCell)
                            {
                                TextBoxCell txtCell = (TextBoxCell)this[j, i];
                                // 入力区分が同じか
                                if (pSeaCate == txtCell.Category)
                                {
                                    // キーが同じか
                                    if (this[j, i].Value.ToString() == pSeaKino.ToString())
                                    {
                                        // The first match ends both loops and reports its row and
                                        // column through the ref parameters.
                                        tIn = true;
                                        loopEnd = true;
                                        pFindRow = i;
                                        pFindColumn = j;
                                        break;
                                    }
                                }
                            }
                        }
                        else continue;
                    }
                    else continue;
                }
                if (loopEnd) break;

                // Every row after the first starts at column 0.
                mPrevCol = 0;

                // 最終行まで来たら
                if ((LENGTH - 1) / mSplitCount == i)
                {
                    if (!sIn)
                    {
                        if (DispMsg)
                        {
                            // 置き換えは無条件で先頭から
                            if (isReplace || DialogResult.Yes == MessageBox.Show(Properties.Resources.T_Msg_AskTopSearch, Properties.Resources.T_NXStep, MessageBoxButtons.YesNo))
                            {
                                // 選択開始行を再検索
                                i = -1;
                                // Wrapping set i to -1, so the loop increment restarts at row 0. A
                                // replace-all always wraps, while a search asks first when
                                // IsShowMsgFinding is true.
                                row2 = CurrentCell.RowIndex;
                                // 検索済み
                                sIn = true;
                            }
                            else
                            {
                                // カーソル位置を移動
                                CurrentCell.Selected = true;
                                // Declining the wrap leaves the start at the current cell.
                                mPrevRow = CurrentCell.RowIndex;
                                mPrevCol = CurrentCell.ColumnIndex;
                            }
                        }
                        else
                        {
                            if (!tIn)
                            {
                                // 先頭から再検索
                                if (!sIn)
                                {
                                    // Without the setting, the search wraps once, and only when
                                    // nothing was found.
                                    sIn = true;
                                    i = -1;
                                }
                                else { }
                            }
                        }
                    }
                    else { }
                }
            }
            // Single selection was used only while searching.
            MultiSelect = true;
            return tIn;
        }

        /// <summary>
        /// 内側判定のメソッド
        /// </summary>
        private bool isInsideSelect(int pColIndex, int pRowIndex)
        {
            // Tests the point against the bounding rectangle of the selection. When whole rows are
            // selected, only the row range counts.
            bool ok = true;

            // 選択した場所の1番端検索
            int selY1 = Rows.Count - 1;
            int selY2 = 0;
            int selX1 = Columns.Count - 1;
            int selX2 = 0;

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ColumnIndex < selX1)
                {
                    selX1 = cell.ColumnIndex;
                }
                if (cell.RowIndex < selY1)
                {
                    selY1 = cell.RowIndex;
                }
                if (selX2 < cell.ColumnIndex)
                {
                    selX2 = cell.ColumnIndex;
                }
                if (selY2 < cell.RowIndex)
                {
                    selY2 = cell.RowIndex;
                }
            }

            if (pRowIndex < selY1 || selY2 < pRowIndex)
            {
                ok = false;
            }
            else
            {
                // 行ヘッダーを選択している時は内と判断する
                if (0 < this.SelectedRows.Count)
                {
                }
                else
                {
                    if (pColIndex < selX1 || selX2 < pColIndex)
                    {
                        ok = false;
                    }
                    else
                    {
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// 行挿入・削除時のキーの値を調整
        /// </summary>
        private void adjustRow(int pStartRow, int pCnt, int deleteRow)
        {
            // Renumbers step references after rows were inserted (pCnt > 0) or removed (pCnt < 0)
            // starting at pStartRow. Output JMP and CALL keys and input STEP keys pass through
            // replaceValue. The whole pass is skipped when IsReplaceFunc reads false, and it runs
            // when the setting cannot be read.
            bool check = true;
            var bef = CurrentCell;

            try
            {
                check = bool.Parse(Util.Registry.Read("IsReplaceFunc"));
            }
            catch (Exception)
            {
            }

            if (!check) return;

            if (mRepCheck != null)
            {
                mRepCheck = null;
            }
            // A new ReplaceCheck is made for each call, so an "all" answer given in its dialog
            // applies only to this insert or delete.
            mRepCheck = new ReplaceCheck();
            Win32Api.StopDrawing(this);
            for (int i = 0; i < this.Rows.Count; i++)
            {
                // Visits output 1's key (mOutFirst) and output 2's key (mOutFirst + 4).
                for (int j = mOutFirst; j <= mOutFirst + 4; j = j + 4)
                {
                    if (null != this[j, i].Value)
                    {
                        string str = "";
                        str = this[j, i].Value.ToString();

                        if ("" != str && "***" != str)
                        {
                            int seaData = Int32.Parse(str);
                            string categoryName = KinoList.GetInstance().GetCategoryName(InOut.Output, seaData);
                            string kinoName = KinoList.GetInstance().GetKinoName(InOut.Output, seaData);

                            // サブルーチンの場合
                            if ("JMP" == categoryName || "CALL" == categoryName)
                            {
                                // 置き換え処理の内容(データ入れ替え)
                                replaceValue(kinoName, i, j, seaData, pCnt, pStartRow, deleteRow);
                            }
                        }
                    }
                }

                // Visits the eight input keys, at mInpFirst, +3, and so on up to +21.
                for (int j = mInpFirst; j < mInpFirst + 24; j = j + 3)
                {
                    if (null == this[j, i].Value) continue;
                    else
                    {
                        string str = "";
                        str = this[j, i].Value.ToString();

                        if ("" != str && "***" != str)
                        {
                            int seaData = Int32.Parse(str);
                            string categoryName = KinoList.GetInstance().GetCategoryName(InOut.Input, seaData);
                            string kinoName = KinoList.GetInstance().GetKinoName(InOut.Input, seaData);

                            // ステップ指定の場合
                            if ("STEP" == categoryName)
                            {
                                replaceValue(kinoName, i, j, seaData, pCnt, pStartRow, deleteRow);
                            }
                        }
                    }
                }
            }

            // Restores the current cell, which replaceValue moves onto each reference.
            CurrentCell = bef;
            Win32Api.StartDrawing(this);
        }

        /// <summary>
        /// キーの置き換え処理
        /// </summary>
        /// <param name="pKino">キーネーム</param>
        /// <param name="pRow">行</param>
        /// <param name="pCol">列</param>
        /// <param name="pValu">入力している数値</param>
        /// <param name="pCnt">変更する数値</param>
        private void replaceValue(string pKino, int pRow, int pCol, int pValu, int pCnt, int startRow, int delMaxRow)
        {
            // 置き換えが発生した行を選択
            CurrentCell = this[pCol, pRow];

            // The code treats the low 16 bits as the zero-based step the reference points to: it
            // compares them with row indexes and shows them plus one.
            int numInxKino = (pValu & 0xFFFF);

            // 置き換えによって、範囲外の行指定を超えないかのチェック
            if ((startRow <= numInxKino && numInxKino <= delMaxRow)
                 && pCnt < 0)
            {
                // A reference into removed rows (startRow to delMaxRow) cannot be renumbered, so
                // it is reported with its step text. For example, index 4 of an L key shows L005.
                string strStepKino = pKino.Substring(0, 1) + (numInxKino + 1).ToString().PadLeft(3, '0');
                MessageBox.Show(Properties.Resources.T_Msg_Error025 + strStepKino, Properties.Resources.T_NXStep);
            }
            else if ((LENGTH - 1) / mSplitCount < (numInxKino + pCnt))
            {
                // A reference pushed past the last row is reported and left unchanged. For
                // example, index 248 plus 2 on a 250-row grid goes past 249.
                string strStepKino = pKino.Substring(0, 1) + (numInxKino + 1).ToString().PadLeft(3, '0');
                MessageBox.Show(Properties.Resources.T_Msg_Error066 + strStepKino, Properties.Resources.T_NXStep);
            }
            else
            {
                // 追加削除による変更の際は表示するか確認
                bool isAsk = true;
                try
                {
                    // IsAskReplace decides whether the dialog is shown. When the setting cannot be
                    // read, the dialog is shown.
                    isAsk = bool.Parse(Util.Registry.Read("IsAskReplace"));
                }
                catch (Exception)
                {
                }

                // 挿入・削除行より前は置換対象じゃない
                if (startRow <= numInxKino)
                {   // 選択した行以降のステップが存在したら置き換えるか質問する
                    // Only references at or after startRow move; earlier steps keep their index.
                    if (isAsk)
                    {
                        // 「すべて」が選択されていなければ表示させる
                        if (ReplaceRet.ALL_YES != mRepCheck.Ret
                            && ReplaceRet.ALL_NO != mRepCheck.Ret)
                        {
                            // Once ALL_YES or ALL_NO is chosen, the dialog is not shown again in
                            // this pass, and that answer applies to every later reference.
                            mRepCheck.SetRepKino(pKino, numInxKino, pCnt);
                            mRepCheck.ShowDialog();
                        }
                    }

                    // 指示通りの動作
                    if (ReplaceRet.YES == mRepCheck.Ret || ReplaceRet.ALL_YES == mRepCheck.Ret)
                    {
                        // 置き換え処理中フラグ
                        mRepFlg = true;

                        // 値を置き換える
                        pValu = pValu + pCnt;
                        // mRepFlg makes cellValueChange skip doesInput and lets changeInKino stop
                        // after the key lookup for this write. Adding pCnt keeps the high bits and
                        // moves the step: a reference to index 12 with pCnt 2 becomes index 14.
                        CurrentCell.Value = pValu;
                    }
                }
            }
        }

        /// <summary>
        /// 入力欄の境界チェック
        /// </summary>
        private bool isInputBlockCheck(int pRow)
        {
            // A row with an output 1 key and no RETURN output must have an END relation among its
            // inputs. isEnd is called for input 8's relation, which scans all eight relations.
            TextBoxCell txtCel = (TextBoxCell)this[mOutFirst, pRow];

            if ("" != txtCel.Category)
            {
                if (!isReturn(mOutFirst, pRow) && !isReturn(mOutFirst + 4, pRow))
                {
                    if (!isEnd(mInpFirst + 24 - 1, pRow))
                    {
                        this[mInpFirst, pRow].Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error026, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 出力欄の境界チェック
        /// </summary>
        private bool isOutBlockCheck(int pRow)
        {
            // If input 1 holds a key, output 1 must hold one as well.
            TextBoxCell txtCel = (TextBoxCell)this[mInpFirst, pRow];

            if ("" != txtCel.Category)
            {
                txtCel = (TextBoxCell)this[mOutFirst, pRow];
                if ("" == txtCel.Category)
                {
                    txtCel.Selected = true;
                    MessageBox.Show(Properties.Resources.T_Msg_Error028, Properties.Resources.T_NXStep);
                    return false;
                }
            }
            else
            {
            }

            return true;
        }

        /// <summary>
        /// サブルーチンの組み合わせチェック
        /// </summary>
        private bool isCombinationCheck(int pRow)
        {
            // Output 1 and output 2 may not both be JMP, CALL or RETURN. For example, JMP with
            // CALL fails and JMP with OUT passes.
            TextBoxCell txtCel1 = (TextBoxCell)this[mOutFirst, pRow];
            TextBoxCell txtCel2 = (TextBoxCell)this[mOutFirst + 4, pRow];

            if (("JMP" == txtCel1.Category || "CALL" == txtCel1.Category || "RETURN" == txtCel1.Category)
                && ("JMP" == txtCel2.Category || "CALL" == txtCel2.Category || "RETURN" == txtCel2.Category))
            {
                txtCel1.Selected = true;
                MessageBox.Show(Properties.Resources.T_Msg_Error029, Properties.Resources.T_NXStep);
                return false;
            }

            return true;
        }

        /// <summary>
        /// EMAKE論理・入力の記号チェック
        /// </summary>
        private bool isEMAKECheck(int pRow)
        {
            // A state in this row whose name contains EDG requires some row of the grid to have
            // EMAKE as an output key. The first such state found decides the result.
            TextBoxCell txtCel;
            TextBoxCell txtCel2;
            ComboBoxCell cmbCell;

            // 各入力の状態欄
            for (int pInx = mInpFirst + 1; pInx < mInpFirst + 24; pInx = pInx + 3)
            {
                // 各行の論理最初からチェック
                cmbCell = (ComboBoxCell)this[pInx, pRow];
                if (cmbCell.Logic.Contains("EDG"))
                {
                    for (int j = 0; j < (LENGTH / mSplitCount); j++)
                    {
                        txtCel = (TextBoxCell)this[mOutFirst, j];
                        txtCel2 = (TextBoxCell)this[mOutFirst + 4, j];

                        // EMAKE記号が出力欄にあるかどうか
                        if ("EMAKE" == txtCel.Kino || "EMAKE" == txtCel2.Kino)
                        {
                            return true;
                        }
                    }

                    MessageBox.Show(Properties.Resources.T_Msg_Error030, Properties.Resources.T_NXStep);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 入力の場合、1ch目からの連続の入力かどうかのチェック
        /// </summary>
        private bool isInputRenzokuCheck(int pRow)
        {
            // Builds one character per input: 1 for a key, 0 for none. Keys must be filled from
            // input 1 with no gaps, so 11100000 passes and 11010000 fails.
            TextBoxCell txtCel;
            string checkVal = "";

            // 最初の状態を作成
            checkVal = "";
            for (int pInx = mInpFirst; pInx < mInpFirst + 24; pInx = pInx + 3)
            {
                txtCel = (TextBoxCell)this[pInx, pRow];

                if ("" != txtCel.Kino)
                {
                    checkVal += "1";
                }
                else
                {
                    checkVal += "0";
                }
            }

            // もし状態と違う入力をしていた場合ＮＧとする
            switch (checkVal)
            {
                case "00000000":
                case "10000000":
                case "11000000":
                case "11100000":
                case "11110000":
                case "11111000":
                case "11111100":
                case "11111110":
                case "11111111": break;
                default:
                    this[mInpFirst, pRow].Selected = true;
                    MessageBox.Show(Properties.Resources.T_Msg_Error031, Properties.Resources.T_NXStep);
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 出力・入力のチェック
        /// </summary>
        private bool isBlockCheck(int pRow)
        {
            // Every output group (key, logic, delay type, delay) and every input group (key,
            // state, relation) must be either completely empty or completely filled, judged by
            // Kino and Logic rather than by cell values.
            TextBoxCell txtCel;
            ComboBoxCell cmbCel;
            ComboBoxCell combCel;
            TextBoxCell txtRact;

            // 各行の出力欄処理
            for (int i = mOutFirst; i < mOutFirst + 8; i = i + 4)
            {
                // 一部だけ入力されていないかのチェック
                txtCel = (TextBoxCell)this[i, pRow];
                cmbCel = (ComboBoxCell)this[i + 1, pRow];
                combCel = (ComboBoxCell)this[i + 2, pRow];
                txtRact = (TextBoxCell)this[i + 3, pRow];
                // いずれかが入力されている場合
                if ((txtCel.Kino != "" || cmbCel.Logic != "" || combCel.Logic != "") || txtRact.Kino != "")
                {
                    // いずれかが空欄の場合
                    if ((txtCel.Kino == "" || cmbCel.Logic == "" || combCel.Logic == "") || txtRact.Kino == "")
                    {
                        txtCel.Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error032, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
            }

            // 各行の入力欄処理
            for (int i = mInpFirst; i < mInpFirst + 24; i = i + 3)
            {
                // 一部だけ入力されていないかのチェック
                txtCel = (TextBoxCell)this[i, pRow];
                cmbCel = (ComboBoxCell)this[i + 1, pRow];
                combCel = (ComboBoxCell)this[i + 2, pRow];

                if (txtCel.Kino != "" || cmbCel.Logic != "" || combCel.Logic != "")
                {
                    if (txtCel.Kino == "" || cmbCel.Logic == "" || combCel.Logic == "")
                    {
                        txtCel.Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error032, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// END信号1行2チェック
        /// </summary>
        private bool isDoubleEndCheck(int pRow)
        {
            // At most one END relation per row; the second END found is selected and fails.
            ComboBoxCell cmbCell;
            bool flg = false;

            // 各行の入力部最初からチェック
            flg = false;
            for (int pInx = mInpFirst + 2; pInx < mInpFirst + 24; pInx = pInx + 3)
            {
                cmbCell = (ComboBoxCell)this[pInx, pRow];
                if ("END" == cmbCell.Logic)
                {
                    if (flg)
                    {
                        cmbCell.Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error033, Properties.Resources.T_NXStep);
                        return false;
                    }
                    flg = true;
                }
            }

            return true;
        }

        /// <summary>
        /// パルスディレイのチェック
        /// </summary>
        private bool isPulseDelayCheck(int pRow)
        {
            // When both outputs use the same key with logic HIGH and LOW in either order, or both
            // NOT, output 1's delay must be less than output 2's. For example, 100 and 150 pass,
            // while 150 and 100 fail. Both delay values are parsed with Int32.Parse.
            TextBoxCell txtCel1;
            TextBoxCell txtCel2;
            ComboBoxCell cmbCel1;
            ComboBoxCell cmbCel2;
            TextBoxCell txtCelDelay1;
            TextBoxCell txtCelDelay2;

            // 出力欄1と出力欄2を取得
            int inx = mOutFirst;
            txtCel1 = (TextBoxCell)this[inx, pRow];
            cmbCel1 = (ComboBoxCell)this[inx + 1, pRow];
            txtCelDelay1 = (TextBoxCell)this[inx + 3, pRow];
            txtCel2 = (TextBoxCell)this[inx + 4, pRow];
            cmbCel2 = (ComboBoxCell)this[inx + 5, pRow];
            txtCelDelay2 = (TextBoxCell)this[inx + 7, pRow];
            // パルスディレイの条件
            // 出力1と出力2が同じキーの場合のチェック
            // 出力1と出力2のHi/Loが逆、またはどちらもNOTの場合
            // パルスdlyが出力1<出力2でなかったらＮＧ
            if (txtCel1.Kino == txtCel2.Kino)
            {
                if (("HIGH" == cmbCel1.Logic && "LOW" == cmbCel2.Logic)
                    || ("LOW" == cmbCel1.Logic && "HIGH" == cmbCel2.Logic)
                    || ("NOT" == cmbCel1.Logic && "NOT" == cmbCel2.Logic))
                {
                    if (!(Int32.Parse(txtCelDelay1.Value.ToString()) < Int32.Parse(txtCelDelay2.Value.ToString())))
                    {
                        txtCelDelay2.Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error034, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// サブルーチン用ステップで * 以外入力変更していないかどうか
        /// </summary>
        private bool isAstInputCheck(int pRow)
        {
            // Output 1 with SUB, JMP, CALL or RETURN needs the matching logic name (RET for
            // RETURN), and every cell from mOutFirst + 2 to mOutFirst + 7 must be ***.
            TextBoxCell txtCel1;
            ComboBoxCell cmbCel1;
            string kindArw = "";

            // ジャンプ行かどうか。
            // 出力欄がすべて ***かどうか
            txtCel1 = (TextBoxCell)this[mOutFirst, pRow];
            cmbCel1 = (ComboBoxCell)this[mOutFirst + 1, pRow];

            // サブルーチンの行の種類を取得
            switch (txtCel1.Category)
            {
                case "SUB": kindArw = "SUB"; break;
                case "JMP": kindArw = "JMP"; break;
                case "CALL": kindArw = "CALL"; break;
                case "RETURN": kindArw = "RET"; break;
                default: kindArw = "-1"; break;
            }

            if ("-1" != kindArw)
            {
                if (kindArw == cmbCel1.Logic)
                {
                    for (int x = mOutFirst + 2; x < mOutFirst + 8; x++)
                    {
                        if ("***" != this[x, pRow].Value.ToString())
                        {
                            txtCel1.Selected = true;
                            MessageBox.Show(Properties.Resources.T_Msg_Error035, Properties.Resources.T_NXStep);
                            return false;
                        }
                    }
                }
                else
                {
                    cmbCel1.Selected = true;
                    MessageBox.Show(Properties.Resources.T_Msg_Error036, Properties.Resources.T_NXStep);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 出力欄のサブルーチンで入力した行が今の帯の行数を超えないかのチェック
        /// </summary>
        private bool isOutRowCheck(int pRow)
        {
            // JMP and CALL keys such as L012 must name a step from 1 to the row count. The digits
            // after the first character of Kino are read.
            TextBoxCell txtCel;
            int InputVal = 0;
            bool ret = false;

            // 各行の出力欄処理
            for (int i = mOutFirst; i < mOutFirst + 8; i = i + 4)
            {
                txtCel = (TextBoxCell)this[i, pRow];

                if ("JMP" == txtCel.Category || "CALL" == txtCel.Category)
                {
                    // 数値取得
                    if (int.TryParse(txtCel.Kino.Substring(1, 3), out InputVal))
                    {
                        // 行範囲チェック
                        if (1 <= InputVal && InputVal <= Rows.Count)
                        {
                            ret = true;
                        }
                        else
                        {
                            txtCel.Selected = true;
                            MessageBox.Show(Properties.Resources.T_Msg_Error011, Properties.Resources.T_NXStep);
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // ジャンプ、CALLではないならチェックしない用に。
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 入力欄のステップ指定で入力した行が今の帯の行数を超えないかのチェック
        /// </summary>
        private bool isInRowCheck(int pRow)
        {
            // STEP keys such as S003 must name a step from 1 to the row count. The digits after
            // the first character of Kino are read.
            TextBoxCell txtCel;
            int InputVal = 0;
            bool ret = false;

            // 各行の入力欄処理
            for (int i = mInpFirst; i < mInpFirst + 24; i += 3)
            {
                txtCel = (TextBoxCell)this[i, pRow];

                if ("STEP" == txtCel.Category)
                {
                    // 数値取得
                    if (Int32.TryParse(txtCel.Kino.Substring(1, 3), out InputVal))
                    {
                        if (1 <= InputVal && InputVal <= Rows.Count)
                        {
                            ret = true;
                        }
                        else
                        {
                            txtCel.Selected = true;
                            MessageBox.Show(Properties.Resources.T_Msg_Error011, Properties.Resources.T_NXStep);
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
                else
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// パルスディレイ時間の範囲計算
        /// </summary>
        private bool isDelayRangeCheck(int pRow)
        {
            // Delay times must lie in 0 to 65000, or in the KinoList range of a COUNT key. *** and
            // empty delays do not parse and are skipped.
            TextBoxCell txtCel;
            int min;
            int max;

            for (int j = mOutFirst; j < mOutFirst + 8; j = j + 4)
            {
                min = 0;
                max = 65000;
                txtCel = (TextBoxCell)this[j, pRow];
                if ("COUNT" == txtCel.Category)
                {
                    min = KinoList.GetInstance().GetMin(InOut.Output, txtCel.Kino);
                    max = KinoList.GetInstance().GetMax(InOut.Output, txtCel.Kino);
                }
                else
                {
                }

                txtCel = (TextBoxCell)this[j + 3, pRow];

                int DelayData;

                if (Int32.TryParse(txtCel.Kino, out DelayData))
                {
                    if (DelayData < min || max < DelayData)
                    {
                        txtCel.Selected = true;
                        MessageBox.Show(Properties.Resources.T_Msg_Error051, Properties.Resources.T_NXStep);
                        return false;
                    }
                }
                else
                {
                }
            }

            // 通過
            return true;
        }

        /// <summary>
        /// コメントのチェック
        /// </summary>
        private bool isRowComCheck()
        {
            // Joins every non-empty comment of the grid and counts them. The result feeds the size
            // estimate below, and it is the same for every row CheckData passes in.
            string chkStr = "";
            bool retVal = true;
            int stepCnt = 0;

            // ステップコメントの文字数計算
            for (int i = 0; i < LENGTH / mSplitCount; i++)
            {
                if (this[0, i].Value != null && "" != this[0, i].Value.ToString())
                {
                    chkStr += this[0, i].Value.ToString();
                    stepCnt++;
                }
            }

            // Estimated size of the step comments: the Shift_JIS byte count of all non-empty
            // comments, plus 3 bytes for each such comment. For example, 10 comments totalling 100
            // bytes give 20 + 100 + 10 = 130.
            int sumByte = (stepCnt * 2) + (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(chkStr) + stepCnt);
            // Above 7692 estimated bytes the comments are rejected with a message.
            if (7692 < sumByte)
            {
                retVal = false;
                MessageBox.Show(Properties.Resources.T_Msg_Error059, Properties.Resources.T_NXStep);
            }
            return retVal;
        }

        /// <summary>
        /// Write-only. EDIT enables editing, the key dialog, Cut, Paste, Delete and Row insert; any
        /// other value leaves only viewing and copying.
        /// </summary>
        public OpenType EditCmp
        {
            set { mEditCmp = value; }
        }

        /// <summary>
        /// Messages with id 0x7B are dropped here and never reach the base grid; all other messages
        /// are handled as usual.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x7B:
                    return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// キーメッセージの処理(キーを離した時は編集を始めない。Monoは始めるため)
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // WM_KEYUP only raises KeyUp, as on .NET. Under Mono the key of Ctrl+V released after
            // Ctrl would open an edit box on a text cell or set a list cell to "V".
            if (0x101 == m.Msg)
            {
                // Builds the key data from wParam with the current modifier keys and raises KeyUp
                // directly, which runs cell_KeyUp. The base handling is skipped for this message.
                KeyEventArgs e = new KeyEventArgs((Keys)m.WParam.ToInt32() | Control.ModifierKeys);
                OnKeyUp(e);
                return e.Handled;
            }
            return base.ProcessKeyEventArgs(ref m);
        }

        /// <summary>
        /// Column where the next search or replace starts. findData advances it and resets it.
        /// </summary>
        public int PrvCol
        {
            set { mPrevCol = value; }
            get { return mPrevCol; }
        }

        public int PrvRow
        {
            set { mPrevRow = value; }
            get { return mPrevRow; }
        }

        /// <summary>
        /// Declares a TabIndex that hides the inherited Control.TabIndex. It only stores the value
        /// written into each undo snapshot.
        /// </summary>
        public int TabIndex
        {
            set { mTabIndex = value; }
        }
    }
}
