/*
 * Shows a dialog that takes a copy of one or two step-data tables and lets the user tick which of
 * them to output. Each ticked table is written to its own sheet of a new Excel workbook through
 * COM interop, and the workbook is then either shown in print preview or saved to a chosen
 * .xlsx/.xls file. The caller sets the properties and calls SetStepData or SetStepDataDual before
 * the form loads, because Load builds the check list from DualStatus. createExcelPrint drives the
 * workbook. setData fills the rows through printInStep and printOutStep, which pass one
 * table-column cursor and one sheet-cell cursor between them by ref, and then the layout methods
 * restyle the sheet. mInpFirst, restored from the registry, decides whether the input or the
 * output columns come first, and every layout method branches on it so headers, widths, borders
 * and shading line up with the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// 印刷ダイアログ
    /// </summary>
    public class Print : Form
    {
        /// <summary>
        /// ステップデータ1ファイル時のもの
        /// </summary>
        private Data mStepData;

        /// <summary>
        /// ステップデータ2ファイル使用時の1個目
        /// </summary>
        private Data mStepDataFirst;

        /// <summary>
        /// ステップデータ2ファイル使用時の2個目
        /// </summary>
        private Data mStepDataSecond;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string mPgsFileName;

        /// <summary>
        /// メモ
        /// </summary>
        private string mMemo;

        /// <summary>
        /// 変更中かフラグ
        /// </summary>
        private bool mIsEdit;

        /// <summary>
        /// 2重化フラグ
        /// </summary>
        private bool mDualStatus;

        /// <summary>
        /// 入力出力に入ってくるやつ
        /// </summary>
        private bool mInpFirst;

        /// <summary>
        /// ファイル名セット
        /// </summary>
        public string PgsFileName
        {
            // Write-only; the value goes into cell A1 by printFileName and into each sheet's page
            // header by setData.
            set { mPgsFileName = value; }
        }

        /// <summary>
        /// メモセット
        /// </summary>
        public string Memo
        {
            // Write-only; printMemo splits it into lines and writes it only when the memo checkbox
            // is ticked, so it must be set before printing with that box ticked.
            set { mMemo = value; }
        }

        /// <summary>
        /// 編集中かのフラグセット
        /// </summary>
        public bool IsEdit
        {
            // When true, printFileName appends the T_Edit resource text to the file name in cell
            // A1.
            set { mIsEdit = value; }
        }

        /// <summary>
        /// Must be set before the form loads: createList reads it in Load to build one or two list
        /// items, and createExcelPrint reads it to choose one sheet or two.
        /// </summary>
        public bool DualStatus
        {
            set { mDualStatus = value; }
        }

        private System.Windows.Forms.GroupBox mGrbPrintList;
        /// <summary>
        /// In dual mode item 0 maps to mStepDataFirst and item 1 to mStepDataSecond;
        /// createExcelPrint reads the ticks by these indexes.
        /// </summary>
        private System.Windows.Forms.CheckedListBox mPrintList;
        private System.Windows.Forms.Button mBtnAllFree;
        private System.Windows.Forms.Button mBtnAllSelect;
        /// <summary>
        /// Its state is restored in the constructor and written back to the registry when the form
        /// closes; when ticked, Excel output reuses the last saved path without asking.
        /// </summary>
        private System.Windows.Forms.CheckBox mCbxOverWrite;
        private System.Windows.Forms.Button mBtnPrint;
        private System.Windows.Forms.Button mBtnCreateExcel;
        private System.Windows.Forms.Button mBtnClose;
        private System.Windows.Forms.CheckBox mCbxMemoPrint;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Shows the row that setData is writing, and is cleared once the sheets are built.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel mLblStatus;

        /// <summary>
        /// 必要な設計者変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 無引数コンストラクタ
        /// </summary>
        public Print()
        {
            // Must run first, because the controls read below are created here.
            InitializeComponent();
            // The current values are kept as defaults, so a missing or unparsable registry entry
            // leaves them unchanged.
            var tempInpF = mInpFirst;
            var tempOverW = mCbxOverWrite.Checked;
            try
            {
                // Both reads share one try. If the first read throws, the second is skipped and
                // both keep their defaults; if only the second throws, tempInpF keeps its parsed
                // value.
                tempInpF = bool.Parse(Registry.Read("IsInpFirst"));
                tempOverW = bool.Parse(Registry.Read("IsOverWrite"));
            }
            catch (Exception)
            {
                //握りつぶし
            }

            // Assigned after the try so that a value parsed before a failure still takes effect.
            mInpFirst = tempInpF;
            mCbxOverWrite.Checked = tempOverW;
            Util.Convert.SetControlFont(this);
            setControlText();
            // The buttons and FormClosed are wired here in code; the designer wires only Load.
            addUserEvent();
        }

        /// <summary>
        /// print画面表示直前にステップデータを受け取る。
        /// </summary>
        /// <param name="pStepData">ステップデータ全部</param>
        public void SetStepData(Data pStepData)
        {
            // DataTable.Copy copies the schema and rows, so later edits to the caller's table do
            // not change the printout. setData indexes RowMukou by row, so it needs an entry for
            // every printed row.
            mStepData.DataTable = pStepData.DataTable.Copy();
            mStepData.RowMukou = pStepData.RowMukou;
        }

        /// <summary>
        /// print画面表示直前にステップデータを受け取る。
        /// </summary>
        /// <param name="pStepDataFirst">1個目のステップデータ</param>
        /// <param name="pStepDataSecond">2個目のステップデータ</param>
        public void SetStepDataDual(Data pStepDataFirst, Data pStepDataSecond)
        {
            // Same as SetStepData for each of the two tables: the first feeds sheet STEP_F, the
            // second feeds sheet STEP_S.
            mStepDataFirst.DataTable = pStepDataFirst.DataTable.Copy();
            mStepDataFirst.RowMukou = pStepDataFirst.RowMukou;
            mStepDataSecond.DataTable = pStepDataSecond.DataTable.Copy();
            mStepDataSecond.RowMukou = pStepDataSecond.RowMukou;
        }

        /// <summary>
        /// 印刷ダイアログ表示前処理（ロード前）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_Load(object sender, EventArgs e)
        {
            //リストボックスの要素を作成する。
            createList();
        }

        /// <summary>
        /// フォームクローズ後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close(object sender, FormClosedEventArgs e)
        {
            // Only the overwrite flag is saved here; the input-first setting is read in the
            // constructor but never written by this form.
            Registry.Write("IsOverWrite", mCbxOverWrite.Checked);
        }

        /// <summary>
        /// 全て解除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allFree_Click(object sender, EventArgs e)
        {
            // Unticks every item; both output buttons then refuse to run, because they require at
            // least one ticked item.
            for (var i = 0; i < mPrintList.Items.Count; i++)
            {
                mPrintList.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// 全て選択ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allSelect_Click(object sender, EventArgs e)
        {
            // Ticks every item, the same state createList sets on load.
            for (var i = 0; i < mPrintList.Items.Count; i++)
            {
                mPrintList.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, so the overwrite setting is saved on this path as well.
            Close();
        }

        /// <summary>
        /// 作成ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createExcel_Click(object sender, EventArgs e)
        {
            // With nothing ticked, no workbook is built and Error052 is shown.
            if (0 < mPrintList.CheckedItems.Count)
            {
                var tFileName = "";
                // Overwrite mode takes the path saved by an earlier save. If the registry read
                // throws, tFileName stays empty, so File.Exists below is false and Error040 is
                // shown.
                if (mCbxOverWrite.Checked)
                {
                    try
                    {
                        tFileName = Registry.Read("LastExcelFile").ToString();
                    }
                    catch (Exception)
                    {
                        //握りつぶし
                    }
                }
                else
                {
                    // A new dialog is opened each time; the loop below reopens it until the user
                    // cancels, picks a wrong extension, or picks a file that can be created.
                    var dlgSave = new SaveFileDialog();
                    dlgSave.Filter = "Excel file(*.xlsx;*.xls)|*.xlsx;*.xls";
                    dlgSave.Title = Properties.Resources.T_Title_ExelSave;
                    while (true)
                    {
                        if (DialogResult.OK == dlgSave.ShowDialog())
                        {
                            // The extension check ignores case, so ".XLSX" is accepted as well.
                            var ext = Path.GetExtension(dlgSave.FileName);
                            if (ext.ToLower() == ".xlsx" || ext.ToLower() == ".xls")
                            {
                                // canCreateFile creates the file empty, truncating an existing
                                // one, so a path that passes here also passes the File.Exists
                                // check below.
                                if (canCreateFile(dlgSave.FileName))
                                {
                                    tFileName = dlgSave.FileName;
                                    // Saved so that overwrite mode can reuse this path next time.
                                    Registry.Write("LastExcelFile", tFileName);
                                    break;
                                }
                                else
                                {
                                    // The loop continues, so the save dialog opens again after
                                    // this message.
                                    MessageBox.Show(Properties.Resources.T_Msg_Error008, Properties.Resources.T_NXStep);
                                }
                            }
                            else
                            {
                                // tFileName is still empty at this point, so the message shows
                                // only the resource text; the method returns without building a
                                // workbook.
                                MessageBox.Show(Properties.Resources.T_Msg_Error040 + tFileName, Properties.Resources.T_NXStep);
                                return;
                            }
                        }
                        else
                        {
                            // Cancelling the save dialog ends the method without any output.
                            return;
                        }
                    }
                }
                // In overwrite mode the file saved earlier must still exist, or nothing is
                // written.
                if (!File.Exists(tFileName))
                {
                    MessageBox.Show(Properties.Resources.T_Msg_Error040 + tFileName, Properties.Resources.T_NXStep);
                }
                else
                {
                    // false selects the save branch in createExcelPrint, which saves the workbook
                    // to tFileName.
                    createExcelPrint(tFileName, false);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error052, Properties.Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 印刷ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void print_Click(object sender, EventArgs e)
        {
            // Same guard as the Excel button: at least one table must be ticked.
            if (0 < mPrintList.CheckedItems.Count)
            {
                try
                {
                    var tFileName = "BRIRIVIO " + mPgsFileName;
                    // true selects the print-preview branch. The catch below covers exceptions
                    // that escape createExcelPrint, which catches its own errors while building
                    // the workbook.
                    createExcelPrint(tFileName, true);
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.T_Msg_PrintError, Properties.Resources.T_NXStep);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error052, Properties.Resources.T_NXStep);
            }
        }

#region 内部処理関数

        /// <summary>
        /// イベントを追加する
        /// </summary>
        private void addUserEvent()
        {
            // Each handler is added once per instance; calling this method again would make every
            // button run its handler twice.
            FormClosed += close;
            mBtnAllFree.Click += allFree_Click;
            mBtnAllSelect.Click += allSelect_Click;
            mBtnClose.Click += close_Click;
            mBtnCreateExcel.Click += createExcel_Click;
            mBtnPrint.Click += print_Click;
        }

        /// <summary>
        /// コントロールテキストをセットする。
        /// </summary>
        private void setControlText()
        {
            // Replaces the designer texts with resource strings, so the shown labels come from the
            // resources.
            Text = Properties.Resources.T_Title_Print;
            mBtnPrint.Text = Properties.Resources.T_Print;
            mBtnCreateExcel.Text = Properties.Resources.T_CreateExcel;
            mBtnClose.Text = Properties.Resources.T_Close;
            mBtnAllSelect.Text = Properties.Resources.T_AllSelect;
            mBtnAllFree.Text = Properties.Resources.T_AllFree;
            mGrbPrintList.Text = Properties.Resources.T_PrintDesignation;
            mCbxMemoPrint.Text = Properties.Resources.T_MemoPrint;
            mCbxOverWrite.Text = Properties.Resources.T_FullTimeOverWrite;
        }

        /// <summary>
        /// リスト要素の作成と選択状態にする
        /// </summary>
        private void createList()
        {
            // The order matters: item 0 "_F" and item 1 "_S" are read by index in
            // createExcelPrint. Every item starts ticked.
            if (mDualStatus)
            {
                mPrintList.Items.Add(Properties.Resources.T_Step + "_F", true);
                mPrintList.Items.Add(Properties.Resources.T_Step + "_S", true);
            }
            else
            {
                // Single mode has one item, and createExcelPrint does not read its tick state.
                mPrintList.Items.Add(Properties.Resources.T_Step, true);
            }
        }

        /// <summary>
        /// 値から関係文字列を取得する
        /// </summary>
        /// <param name="pVal">値</param>
        /// <returns>関係文字列</returns>
        private string getRelString(int pVal)
        {
            // pVal must be a valid index into ALL_REL_LIST, or the lookup throws.
            return ItemList.ALL_REL_LIST[pVal];
        }

#endregion //内部処理関数

#region エクセル関連の処理関数

        /// <summary>
        /// 印刷処理 (エクセル)
        /// </summary>
        /// <param name="pFileName">エクセルファイル名</param>
        /// <param name="pIsPrint">印刷するかフラグ</param>
        private void createExcelPrint(string pFileName, bool pIsPrint)
        {
            // The COM references start as null so that the cleanup below can test which of them
            // were obtained.
            Microsoft.Office.Interop.Excel.Application xlsApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlsWorkbook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlsWorksheet = null;
            try
            {
                //エクセルのインスタンスを作成
                var type = System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")); //Excel.Application
                // The Excel application is created from its class id. A failure shows Error039 and
                // leaves xlsApp null, so the rest of the method is skipped.
                xlsApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(type);
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.T_Msg_Error039, Properties.Resources.T_NXStep);
            }

            if (xlsApp != null)
            {
                try
                {
                    //excel起動
                    xlsApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMinimized;
                    // Excel is shown minimised while the sheets are built; DisplayAlerts set to
                    // false below stops Excel prompts such as the overwrite question on SaveAs.
                    xlsApp.Visible = true;
                    //ダイアログ非表示
                    xlsApp.DisplayAlerts = false;
                    //ブック作成
                    xlsWorkbook = xlsApp.Workbooks.Add(System.Reflection.Missing.Value);
                    
                    //シートの作成
                    if (mDualStatus)
                    {
                        // Each new sheet is added after the current last sheet and then selected,
                        // so it becomes the active sheet that later window settings apply to.
                        if (mPrintList.GetItemChecked(0) == true)
                        {
                            //１周期目
                            xlsWorksheet = xlsWorkbook.Sheets.Add(System.Reflection.Missing.Value, xlsWorkbook.Sheets[xlsWorkbook.Sheets.Count]);
                            ((Microsoft.Office.Interop.Excel._Worksheet)xlsWorksheet).Select(System.Reflection.Missing.Value);
                            // Sheet names are fixed, so each table's sheet is named STEP_F, STEP_S
                            // or STEP.
                            xlsWorksheet.Name = "STEP_F";
                            setData(xlsWorksheet, mStepDataFirst);
                        }
                        else
                        {
                            //１周期しか無い
                        }
                        // An unticked item adds no sheet; at least one of the two is ticked,
                        // because the click handlers check this first.
                        if (mPrintList.GetItemChecked(1) == true)
                        {
                            xlsWorksheet = xlsWorkbook.Sheets.Add(System.Reflection.Missing.Value, xlsWorkbook.Sheets[xlsWorkbook.Sheets.Count]);
                            ((Microsoft.Office.Interop.Excel._Worksheet)xlsWorksheet).Select(System.Reflection.Missing.Value);
                            xlsWorksheet.Name = "STEP_S";
                            setData(xlsWorksheet, mStepDataSecond);
                        }
                        else
                        {
                            //２周期目なし
                        }
                    }
                    else
                    {
                        //シートを追加する
                        xlsWorksheet = xlsWorkbook.Sheets.Add(System.Reflection.Missing.Value, xlsWorkbook.Sheets[xlsWorkbook.Sheets.Count]);

                        ((Microsoft.Office.Interop.Excel._Worksheet)xlsWorksheet).Select(System.Reflection.Missing.Value);
                        // Single mode always writes the one table, whatever its list tick.
                        xlsWorksheet.Name = "STEP";
                        setData(xlsWorksheet, mStepData);
                    }

                    //空のシートを削除する
                    if ((xlsWorkbook.Sheets.Count) > mPrintList.CheckedItems.Count)
                    {
                        // New sheets are added after the last one, so sheet 1 is one of the
                        // workbook's starting sheets. Example: 1 starting sheet plus 2 added is 3
                        // > 2 ticked, so that sheet is removed. Only one sheet is deleted here.
                        xlsWorksheet = xlsWorkbook.Sheets[1];
                        xlsWorksheet.Delete();
                    }

                    //印刷物整形処理を呼ぶ
                    xlsWorksheet = xlsWorkbook.Sheets[1];

                    // Applies to the active window, which shows the last selected sheet.
                    xlsApp.ActiveWindow.DisplayGridlines = false;

                    // Clears the row counter left by setData.
                    mLblStatus.Text = "";

                    // For print, this dialog and its owner are minimised so the Excel preview is
                    // in front, and both are restored after PrintPreview returns.
                    if (pIsPrint)
                    {
                        //印刷処理
                        this.WindowState = FormWindowState.Minimized;
                        // Owner must be set, that is, the dialog shown with an owner; otherwise
                        // this access throws and the catch below reports a print error.
                        Owner.WindowState = FormWindowState.Minimized;

                        xlsApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlNormal;
                        xlsApp.Visible = true;
                        // The argument true lets the user change the page setup inside the
                        // preview.
                        xlsWorkbook.Sheets.PrintPreview(true);

                        Owner.WindowState = FormWindowState.Normal;
                        this.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        //保存処理
                        xlsWorkbook.SaveAs(pFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        // The save path and the print path both reach the file check below. In the
                        // print path, pFileName is "BRIRIVIO " plus the program file name, not a
                        // saved file.
                        MessageBox.Show(Properties.Resources.T_Msg_PrintSucces, Properties.Resources.T_NXStep);
                    }
                }
                catch (Exception)
                {
                    // Any failure while building, previewing or saving shows a print error and
                    // returns before the file check below.
                    MessageBox.Show(Properties.Resources.T_Msg_PrintError, Properties.Resources.T_NXStep);
                    return;
                }
                //ファイルが開けるか検証（これが通らないとExcelを閉じない不具合対策）
                try
                {
                    // The file is opened only to test that it can be read. The Excel objects are
                    // released and Excel quits only when this open throws; when it succeeds, Excel
                    // stays open with the workbook.
                    using (var fs = File.OpenRead(pFileName))
                    {
                        fs.Close();
                    }
                }
                catch (Exception)
                {
                    // Release order is sheet, workbook, application, with each reference set to
                    // null so it is not used again.
                    if (xlsWorksheet != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsWorksheet);
                        xlsWorksheet = null;
                    }
                    if (xlsWorkbook != null)
                    {
                        // Close(false) discards unsaved changes, so no save prompt appears before
                        // Quit.
                        xlsWorkbook.Close(false, Type.Missing, Type.Missing);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsWorkbook);
                        xlsWorkbook = null;
                    }
                    if (xlsApp != null)
                    {
                        // Quit is called before ReleaseComObject, while the application reference
                        // is still valid.
                        xlsApp.Quit();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsApp);
                        xlsApp = null;
                    }
                }
            }
        }

        /// <summary>
        /// ワークシートにデータを挿し込む。
        /// </summary>
        /// <param name="pWorkSheet">エクセルワークシート</param>
        /// <param name="pStepData">ステップデータ</param>
        private void setData(Microsoft.Office.Interop.Excel.Worksheet pWorkSheet, Data pStepData)
        {
            //エクセルに書く場所
            Microsoft.Office.Interop.Excel.Range xlsRange = null;

            //検索用インデックス
            var index = 0;

            //最終行の行数を取得する
            var dataLastRow = getDataLastRow(pStepData);

            //ステップデータを取得してエクセルに書き込む
            for (var i = 0; i <= dataLastRow; i++)
            {
                //ステータスバーに表示する
                mLblStatus.Text = (i + 1) + Properties.Resources.T_Row;
                //番号
                xlsRange = pWorkSheet.Cells[i + 3, 1];
                // Table row i goes to sheet row i+3, because row 1 holds the file name and row 2
                // the headers. Example: i=0 is written to row 3 with the number 1.
                xlsRange.Value2 = (i + 1);

                //ステータス
                index = 0;
                xlsRange = pWorkSheet.Cells[i + 3, 2];
                // Table column 0 is the status, written to column B with a leading apostrophe so
                // that Excel keeps it as text; index then points at column 1.
                xlsRange.Value2 = "'" + pStepData.DataTable.Rows[i][index++];

                // A DBNull in column 1 leaves the row with only its number and status: no input or
                // output cells are written and no strikethrough is applied.
                if (pStepData.DataTable.Rows[i][index] == DBNull.Value)
                {
                    //もし入力がなければスキップする
                }
                else
                {
                    // The order must match printTitle and setColSize. Both calls advance index and
                    // xlsRange by ref, so the second call continues from the table column and
                    // sheet cell where the first one stopped.
                    if (mInpFirst)
                    {
                        //入力側印刷
                        printInStep(pStepData, pWorkSheet, ref xlsRange, i, ref index);

                        //出力側印刷
                        printOutStep(pStepData, ref xlsRange, i, ref index);
                    }
                    else
                    {
                        //出力側印刷
                        printOutStep(pStepData, ref xlsRange, i, ref index);

                        //入力側印刷
                        printInStep(pStepData, pWorkSheet, ref xlsRange, i, ref index);
                    }

                    //無効状態の場合
                    if (pStepData.RowMukou[i])
                    {
                        // A through AR is the full 44-column table width (2 + 8×4 inputs + 2×5
                        // outputs), so an invalid row is struck through across the whole line.
                        xlsRange = pWorkSheet.Range["A" + (i + 3) + ":AR" + (i + 3)];
                        xlsRange.Font.Strikethrough = true;
                    }
                }
            }
            //一覧をExcelに印刷する。()
            //罫線・背景色・罫線を書く
            arrageFace(pWorkSheet);

            //印刷ファイル名を出力する
            printFileName(pWorkSheet);

            //印刷タイトルを印刷する
            printTitle(pWorkSheet);

            //メモを印刷する
            if (mCbxMemoPrint.Checked)
            {
                // Runs after the layout methods, so the memo is placed below the last row they
                // touched.
                printMemo(pWorkSheet);
            }

            // Selecting A1 leaves the sheet view at the top left.
            xlsRange = pWorkSheet.Cells[1, 1];
            xlsRange.Select();

            //ヘッダ情報の入力
            pWorkSheet.PageSetup.CenterHeader = Properties.Resources.T_PrintFileName + mPgsFileName
                + Properties.Resources.T_PrintSheetName + pWorkSheet.Name + " &PPage &D";

            // ズーム率が大きければ1ページに収める
            pWorkSheet.PageSetup.Zoom = false;
            // Zoom must be false for FitToPagesTall and FitToPagesWide to take effect.
            pWorkSheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlPortrait;
            // Together with the next line, this shrinks the whole sheet to one portrait page.
            pWorkSheet.PageSetup.FitToPagesTall = 1;
            pWorkSheet.PageSetup.FitToPagesWide = 1;
        }

        /// <summary>
        /// 印刷タイトルの印刷
        /// </summary>
        /// <param name="pWSheet">エクセルシート</param>
        private void printTitle(Microsoft.Office.Interop.Excel.Worksheet pWSheet)
        {
            // Headers go in row 2, starting at A2 with "STEP"; the comment header goes in B2.
            var i = 1;

            Microsoft.Office.Interop.Excel.Range xlsRange = null;
            //"ステップ"
            xlsRange = pWSheet.Cells[2, i++];
            xlsRange.Value2 = "STEP";
            // Next moves one cell to the right. pRange ends on B2, and each title method first
            // steps right before writing, so the headers start at C2.
            xlsRange = xlsRange.Next;
            xlsRange.Value2 = Properties.Resources.T_Comment;
            //入力側、出力側
            if (mInpFirst)
            {
                //入力側右
                printInTitle(ref xlsRange);

                //出力側左側
                printOutTitle(ref xlsRange);
            }
            else
            {
                //出力側右側
                printOutTitle(ref xlsRange);

                //入力側左
                printInTitle(ref xlsRange);
            }
        }

        /// <summary>
        /// 印刷ファイル名の印刷
        /// </summary>
        private void printFileName(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            //エクセルに書く場所
            Microsoft.Office.Interop.Excel.Range xlsRange;

            // Runs after setFont has centred all cells, so the left alignment set below is what
            // remains on A1.
            xlsRange = pWsheet.Cells[1, 1];
            xlsRange.Value2 = mPgsFileName;

            if (mIsEdit)
            {
                // Appends to the cell value just written, giving the file name followed by the
                // edit mark.
                xlsRange.Value2 += Properties.Resources.T_Edit;
            }
            xlsRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
        }

        /// <summary>
        /// 出力側のステップを追加
        /// </summary>
        /// <param name="pRange">指定の場所</param>
        private void printOutTitle(ref Microsoft.Office.Interop.Excel.Range pRange)
        {
            // Two output groups of five headers each, 10 cells. Each header first steps right, so
            // pRange ends on the last header, ready for the next caller.
            for (var i = 0; i < 2; i++)
            {
                //"分類"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Category;

                //"出力"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Output;

                //"論理"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Logic;

                //"動作条件"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_DelayType;
                // Wrap lets the condition header break onto two lines in its narrow column.
                pRange.WrapText = true;

                //"遅れ\r\n時間"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Print_Delay;
            }
        }

        /// <summary>
        /// 入力側のステップを追加
        /// </summary>
        /// <param name="pRange">指定の場所</param>
        private void printInTitle(ref Microsoft.Office.Interop.Excel.Range pRange)
        {
            // Eight input groups of four headers each, 32 cells, matching the per-input cells
            // written by printInStep.
            for (var i = 0; i < 8; i++)
            {
                //"分類"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Category;

                //"入力"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Input;

                //"状態"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Jyotai;

                //"関係"
                pRange = pRange.Next;
                pRange.Value2 = Properties.Resources.T_Relation;
            }
        }

        /// <summary>
        /// 出力側ステップを印刷
        /// </summary>
        /// <param name="pStepData">データ取得用</param>
        /// <param name="pRange">印刷場所</param>
        /// <param name="pRow">接続箇所</param>
        /// <param name="pCol">列位置</param>
        private void printOutStep(Data pStepData, ref Microsoft.Office.Interop.Excel.Range pRange, int pRow, ref int pCol)
        {
            // Each output uses 4 table columns (id, logic, one skipped column, delay) and 5 sheet
            // cells (category, function, logic, condition, delay); both counts are kept on every
            // branch.
            var tempInt = 0;

            //2個足
            for (var i = 0; i < 2; i++)
            {
                //空出力なければ飛ばして次を出力する,あれば分類出力へ
                var isInt = int.TryParse(pStepData.DataTable.Rows[pRow][pCol++].ToString(), out tempInt);

                //出力があれば以下動作
                if (isInt)
                {
                    //出力分類
                    var outCatName = KinoList.GetInstance().GetCategoryName(InOut.Output, tempInt);
                    //出力機能
                    var outKinoName = KinoList.GetInstance().GetKinoName(InOut.Output, tempInt);
                    // The category and function names are looked up from the output id before
                    // tempInt is reused for the logic value.
                    pRange = pRange.Next;
                    pRange.Value2 = outCatName;
                    pRange = pRange.Next;
                    pRange.Value2 = outKinoName;

                    //論理式の取得
                    tempInt = int.Parse(pStepData.DataTable.Rows[pRow][pCol++].ToString());
                    // int.Parse throws on a non-numeric logic column, and the exception ends up in
                    // the print-error catch of createExcelPrint.
                    pRange = pRange.Next;
                    pRange.Value2 = ItemList.ALL_LOGIC_LIST[tempInt];

                    //Returnなら出力書き込んで後終わり
                    if (outCatName == "RETURN")
                    {
                        // For a RETURN met as the first output, 2 columns are already read, and
                        // adding 6 covers all 8 output columns. Three cells plus the 7 "***" below
                        // fill all 10 output cells.
                        pCol = pCol + 2 + 4;
                        //"***" をとって終了
                        for (var j = 0; j < 7; j++)
                        {
                            pRange = pRange.Next;
                            pRange.Value2 = "***";
                        }
                        // Ends the output side for this row; the second output is not read.
                        return;
                    }
                    //Returnでないなら飛ばして次

                    //動作条件
                    pCol = pCol + 1;
                    // From here tempInt holds the logic value, not the output id, so the condition
                    // and delay cells depend on the logic number.
                    pRange = pRange.Next;
                    // Logic values 0 to 2 show "TIMER" in the condition cell; every other value
                    // shows "***".
                    if (0 <= tempInt && tempInt <= 2)
                    {
                        pRange.Value2 = "TIMER";
                    }
                    else
                    {
                        pRange.Value2 = "***";
                    }

                    //遅れ時間
                    pRange = pRange.Next;
                    // A delay is printed only for logic values 0, 1, 2, 6, 8 and 9. Any other
                    // value skips the delay column without reading it, so pCol still moves one
                    // column.
                    switch (tempInt)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 6:
                        case 8:
                        case 9:
                            // The post-increment consumes the delay column.
                            pRange.Value2 = pStepData.DataTable.Rows[pRow][pCol++].ToString();
                            break;
                        default:
                            pRange.Value2 = "***";
                            // Advances past the unread delay column so the next output starts at
                            // the right table column.
                            pCol = pCol + 1;
                            break;
                    }

                    //2個目の出力があったがSUBだったとき
                    if (outCatName == "SUB" && i == 0)
                    {
                        //SUB用の文字を埋める
                        for (var j = 0; j < 5; j++)
                        {
                            // A SUB in the first output fills the second output's 5 cells with
                            // "***" and skips its 4 table columns.
                            pRange = pRange.Next;
                            pRange.Value2 = "***";
                        }
                        //列位置を進める
                        pCol = pCol + 4;
                        //終了
                        return;
                    }
                    //1出力しか無かったのでループで2つ目を空判定する
                }
                else
                {
                    //1出力なしなら列位置をインクリメント（ステップデータを読み込む位置を更新するため、エクセルの列は固定）
                    pCol = pCol + 3;
                    // A non-numeric id skips the output's 4 table columns (1 above plus 3) and its
                    // 5 cells, leaving those cells blank.
                    pRange = pRange.Next.Next.Next.Next.Next;
                }
            }
        }

        /// <summary>
        /// 入力側ステップを印刷
        /// </summary>
        /// <param name="pStepData">データ取得用</param>
        /// <param name="pRange">印刷場所</param>
        /// <param name="pRow">接続箇所</param>
        /// <param name="pCol">列位置</param>
        private void printInStep(Data pStepData, Microsoft.Office.Interop.Excel.Worksheet pWks, ref Microsoft.Office.Interop.Excel.Range pRange, int pRow, ref int pCol)
        {
            // Each input uses 3 table columns (input, state, relation) and 4 sheet cells
            // (category, input, state, relation).
            var tempInt = 0;
            // Once a COUNT input has been seen, this flag changes how every later input in the row
            // is shown.
            var countSet = false;

            // With input first, inputs take table columns 1 to 24 and outputs 25 to 32; with
            // output first, the outputs come first.
            for (var i = 0; i < 8; i++)
            {
                //入力文字列を判定
                var isInt = int.TryParse(pStepData.DataTable.Rows[pRow][pCol].ToString(), out tempInt);

                //もし入力値が非数値なら何もせずに飛ばす
                if (!isInt)
                {
                    //もし登録がなくて空だった場合(FMGにするのでやめる)
                    if (string.IsNullOrEmpty(pStepData.DataTable.Rows[pRow][pCol++].ToString()))
                    {
                        // An empty input consumes its 3 columns (1 above plus 2) and leaves its 4
                        // cells blank.
                        pCol = pCol + 2;
                        for (var j = 0; j < 4; j++)
                        {
                            pRange = pRange.Next;
                        }
                    }
                    else
                    {
                        //列位置を飛ばす
                        pCol = pCol + 2;
                        //分類、入力、状態を***にする
                        for (var j = 0; j < 4; j++)
                        {
                            // Non-numeric text that is not empty shows "***" in all 4 cells.
                            pRange = pRange.Next;
                            pRange.Value2 = "***";
                        }
                    }
                }
                //あった場合文字へ変換
                else
                {
                    // Consumes the input column; the state and relation columns follow.
                    pCol = pCol + 1;
                    var catName = "";
                    var itemName = "";

                    //カウントを条件にする以外の場合
                    if (!countSet)
                    {
                        catName = KinoList.GetInstance().GetCategoryName(InOut.Input, tempInt);
                        itemName = KinoList.GetInstance().GetKinoName(InOut.Input, tempInt);

                        pRange = pRange.Next;
                        pRange.Value2 = catName;
                        pRange = pRange.Next;
                        pRange.Value2 = itemName;

                        //カウント判定を行ったので、次から入力はすべて状態になる
                        if (catName == "COUNT")
                        {
                            // Set on the COUNT input itself, so its own state cell is already
                            // written as "***" below.
                            countSet = true;
                        }
                    }
                    else
                    {
                        //オペランドの場合
                        if (0x600000 == (tempInt & 0x600000))
                        {
                            // After COUNT, a value with both bits of 0x600000 set is still shown
                            // by category and name.
                            catName = KinoList.GetInstance().GetCategoryName(InOut.Input, tempInt);
                            itemName = KinoList.GetInstance().GetKinoName(InOut.Input, tempInt);

                            pRange = pRange.Next;
                            pRange.Value2 = catName;
                            pRange = pRange.Next;
                            pRange.Value2 = itemName;
                        }
                        else
                        {
                            //飛ばす
                            pRange = pRange.Next;
                            // Otherwise the category cell is left blank and the raw integer is
                            // written into the input cell.
                            pRange = pRange.Next;

                            //整数値を打ち込む
                            pRange.Value2 = tempInt;
                        }
                    }

                    //Count選択時のみブランクになる
                    if (countSet)
                    {
                        // Under COUNT the state column is skipped and the state cell shows "***".
                        pCol = pCol + 1;
                        pRange = pRange.Next;
                        pRange.Value2 = "***";
                    }
                    //カテゴリーがすべてならブランクに
                    else if (catName == "ALL")
                    {
                        // An input whose category is "ALL" also gets no state and shows "***".
                        pCol = pCol + 1;
                        pRange = pRange.Next;
                        pRange.Value2 = "***";
                    }
                    else
                    {
                        //状態取得
                        pRange = pRange.Next;

                        // The state number becomes the file name of a bitmap under the program's
                        // Pictures folder.
                        var jyotaiNo = pStepData.DataTable.Rows[pRow][pCol++].ToString();
                        var ent = System.Windows.Forms.Application.StartupPath +
                                  "\\Pictures\\Jyotai" + jyotaiNo + ".bmp";

                        Microsoft.Office.Interop.Excel.Shapes shapes = pWks.Shapes;

                        float chiX = float.Parse(pRange.Left.ToString());
                        float chiY = float.Parse(pRange.Top.ToString());

                        // The picture is embedded, not linked, and placed at the cell's left and
                        // top, offset by 5 and 1 points with a size of 13×10 points; the state
                        // cell itself gets no text.
                        shapes.AddPicture(ent, Microsoft.Office.Core.MsoTriState.msoFalse,
                                          Microsoft.Office.Core.MsoTriState.msoTrue, chiX + 5f, chiY + 1f, 13f, 10f);
                    }
                
                    //関係取得
                    if (!int.TryParse(pStepData.DataTable.Rows[pRow][pCol++].ToString(), out tempInt))
                    {
                        // A non-numeric relation leaves the relation cell blank and moves on to
                        // the next input.
                        pRange = pRange.Next;
                        continue;
                    }
                    pRange = pRange.Next;
                    // tempInt must be a valid index into ALL_REL_LIST, or the lookup throws.
                    var tempStr = ItemList.ALL_REL_LIST[tempInt];
                    pRange.Value2 = tempStr;

                    //END条件なら↑を書き出して終了
                    if (tempStr == "END")
                    {
                        // An END relation ends the input side early. With input first, the outputs
                        // follow, so pCol jumps to table column 25, the first output column, and
                        // pRange to column 34 (AH), the last input cell, so printOutStep's first
                        // Next lands on AI.
                        if (mInpFirst)
                        {
                            pCol = 25;
                            pRange = pWks.Cells[pRange.Row, 34];
                        }

                        // With output first, the inputs are last in the row, so nothing needs
                        // repositioning.
                        return;
                    }
                }
            }

        }

        private void printMemo(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            // Memo lines start two rows below the last used row, leaving one blank row.
            var lastRow = getExcelLastRow(pWsheet);
            Microsoft.Office.Interop.Excel.Range xlsRange;

            // Removing CR first means CRLF and LF line breaks both split on LF alone.
            var memo = mMemo.Replace("\r", "");
            string[] memos = memo.Split(new[] {'\n'});

            for (var i = 0; i < memos.Length; i++)
            {
                xlsRange = pWsheet.Cells[lastRow + (i + 2), 1];
                // The leading apostrophe keeps each line as text; left alignment overrides the
                // centring that setFont applied to the whole sheet.
                xlsRange.Value2 = "'" + memos[i];
                xlsRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            }
        }
        #region 印刷物の整形用関数

        /// <summary>
        /// 印刷物の整形処理
        /// </summary>
        /// <param name="pWsheet"></param>
        private void arrageFace(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            //出力後に列間隔を設定
            setColSize(pWsheet);

            //出力後に罫線を書き込む
            setBorder(pWsheet);

            //色を付ける（背景黒、背景白で）
            setColor(pWsheet);

            //フォーマット形式の変更（文字列に固定する）
            setFormat(pWsheet);

            //フォント、ポイント
            setFont(pWsheet);
        }

        /// <summary>
        /// 書式を指定する
        /// </summary>
        /// <param name="pWsheet"></param>
        private void setFormat(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            // Covers A1 to AR on the last used row, so it applies only to rows written before this
            // call.
            var selectRange = pWsheet.Range["A" + 1, "AR" + getExcelLastRow(pWsheet)];

            selectRange.Select();
            //全列文字列に固定する
            selectRange.NumberFormat = "@";
        }

        /// <summary>
        /// 列幅を指定する
        /// </summary>
        /// <param name="pWsheet"></param>
        private void setColSize(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            Microsoft.Office.Interop.Excel.Range xlsRange;

            //1行目はほぼ見えない高さにする
            xlsRange = pWsheet.Rows[1];
            // Row 1 holds the file name; row 2 holds the headers set by printTitle.
            xlsRange.RowHeight = 13.5;

            //2行目（ステップ区分けとステップタイトル用）は見えるようにする
            xlsRange = pWsheet.Rows[2];
            xlsRange.RowHeight = 25.5;

            //列ごとの幅設定
            //番号
            xlsRange = pWsheet.Columns["A"];
            // Widths are in Excel character units. Each Next below moves one column right, with
            // the same order as printTitle.
            xlsRange.ColumnWidth = 4;

            //ステータス
            xlsRange = xlsRange.Next;
            xlsRange.ColumnWidth = 10;

            //入力部以下５列149pix
            if (mInpFirst)
            {
                // Input first: 8×4 input columns (C..AH), then 2×5 output columns (AI..AR).
                for (var i = 0; i < 8; i++)
                {
                    //分類
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //入力
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //状態（３.５）
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 3.5;

                    //関係
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;
                }

                for (var i = 0; i < 2; i++)
                {
                    //分類
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //区別
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;

                    //論理種別
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //動作条件
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;

                    //遅れ時間(13pix)
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;
                }
            }
            else
            {
                //出力側
                for (var i = 0; i < 2; i++)
                {
                    //分類
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //区別
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;

                    //論理種別
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //動作条件
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;

                    //遅れ時間(13pix)
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 7;
                }

                //入力側
                for (var i = 0; i < 8; i++)
                {
                    //分類
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //入力
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;

                    //状態
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 3.5;

                    //関係
                    xlsRange = xlsRange.Next;
                    xlsRange.ColumnWidth = 6;
                }
            }
        }

        /// <summary>
        /// 罫線を指定する
        /// </summary>
        /// <param name="pWsheet"></param>
        private void setBorder(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            // After setData has written rows, this is at least 3; a value of 1 means only row 1
            // holds content and no grid is drawn.
            var lastRow = getExcelLastRow(pWsheet);

            if (lastRow == 1)
            {
                return;
            }
            Microsoft.Office.Interop.Excel.Range xlsRange;

            // Header and data rows from column A to AR get hairlines between rows and a thin
            // outline.
            xlsRange = pWsheet.Range[pWsheet.Cells[2, 1], pWsheet.Cells[lastRow, "AR"]];
            xlsRange.Select();
            //横細線
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
            //外周線
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            //毎ステップごとに罫線設定
            xlsRange = pWsheet.Range["B2:B" + lastRow];
            // Column B, the status column, gets hairlines on both sides.
            xlsRange.Select();
            //左右細線
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
            xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;

            //入力出力区別の整形
            var tempLeft = 0;
            if (mInpFirst)
            {
                //入力出力の左右細線
                for (var i = 0; i < 8; i++)
                {
                    // 3+4i gives the first column of each input group: C, G, K and so on up to AE
                    // when i is 7.
                    tempLeft = 3 + 4 * i;
                    xlsRange = pWsheet.Range[pWsheet.Cells["2", tempLeft], pWsheet.Cells[lastRow, tempLeft]];
                    xlsRange.Select();
                    //左線
                    xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                }

                //出力間の線
                xlsRange = pWsheet.Range["AI2", "AI" + lastRow];
                // AI (35) and AN (40) are the first columns of the two output groups when input
                // comes first.
                xlsRange.Select();
                xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;

                xlsRange = pWsheet.Range["AN2", "AN" + lastRow];
                xlsRange.Select();
                xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
            }
            else
            {
                //入力、出力の間の罫線
                xlsRange = pWsheet.Range["H2", "H" + lastRow];
                // With output first, H (8) is where the second output group starts.
                xlsRange.Select();
                xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;

                //入力側の線
                for (var i = 0; i < 8; i++)
                {
                    // 13+4i gives the input group starts M, Q and so on up to AO when i is 7,
                    // after the 10 output columns C..L.
                    tempLeft = 13 + 4 * i;
                    xlsRange = pWsheet.Range[pWsheet.Cells["2", tempLeft], pWsheet.Cells[lastRow, tempLeft]];
                    xlsRange.Select();
                    //左線
                    xlsRange.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                }
            }
        }

        /// <summary>
        /// 色を変更する
        /// </summary>
        /// <param name="pWsheet"></param>
        private void setColor(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            Microsoft.Office.Interop.Excel.Range xlsRange;

            var lastRow = getExcelLastRow(pWsheet);

            //A2:AR2を黒に
            xlsRange = pWsheet.Range["A2", "AR2"];
            // The header row is black with white text, except B2, which is changed just below.
            xlsRange.Interior.Color = System.Drawing.Color.Black;
            xlsRange.Font.Color = System.Drawing.Color.White;
            //見づらいので
            xlsRange = pWsheet.Range["B2"];
            xlsRange.Interior.Color = System.Drawing.Color.LightGray;
            xlsRange.Font.Color = System.Drawing.Color.Black;            

            //A3:A{lastrow}を薄灰色に
            xlsRange = pWsheet.Range["A3", "A" + lastRow];
            // Row numbers in column A are shaded and bold from row 3 down.
            xlsRange.Interior.Color = System.Drawing.Color.LightGray;
            xlsRange.Font.Bold = true;

            //入出力を薄灰色に
            if (mInpFirst)
            {
                // Shades the output columns, which lie in AI..AR or C..L depending on mInpFirst,
                // matching setColSize.
                xlsRange = pWsheet.Range[pWsheet.Cells[3, "AI"], pWsheet.Cells[lastRow, "AR"]];
                xlsRange.Interior.Color = System.Drawing.Color.LightGray;
            }
            else
            {
                xlsRange = pWsheet.Range[pWsheet.Cells[3, "C"], pWsheet.Cells[lastRow, "L"]];
                xlsRange.Interior.Color = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// フォント種類、フォントサイズの変更
        /// </summary>
        /// <param name="pWsheet"></param>
        private void setFont(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            var lastRow = getExcelLastRow(pWsheet);

            Microsoft.Office.Interop.Excel.Range xlsRange;

            xlsRange = pWsheet.Cells;
            xlsRange.Select();
            // Applies to every cell of the sheet, so cells written later by printFileName,
            // printTitle and printMemo also get size 9 and centring unless they set their own
            // alignment.
            xlsRange.Font.Size = 9;

            //すべて中央揃え
            xlsRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
            xlsRange.VerticalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;

            //メモ部分だけは左揃え
            xlsRange = pWsheet.Range["B2", "B" + lastRow];
            // The status column B is left-aligned from the header row down.
            xlsRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
        }

        #endregion //印刷物の整形用関数

        /// <summary>
        /// ステップデータの最終行を取得する
        /// </summary>
        /// <param name="pStepData">ステップデータ</param>
        /// <returns>行位置</returns>
        private int getDataLastRow(Data pStepData)
        {
            // Returns 0 when no row from 1 upward has content, so setData still writes table row
            // 0.
            var row = 0;
            //下から上、右から左に向けてデータがあるか探す。
            for (var i = pStepData.DataTable.Rows.Count - 1; 0 < i; i--)
            {
                for (var j = 0; j < pStepData.DataTable.Columns.Count; j++)
                {
                    // DBNull.ToString() returns an empty string, so null cells count as empty.
                    // Example: in a 10-row table with content in rows 0 to 4, the scan stops at
                    // i=4 and returns 4.
                    if ("" != pStepData.DataTable.Rows[i][j].ToString())
                    {
                        //有効なデータを見つけたため、抜け出す。
                        row = i;
                        //ループ終了
                        i = 0;
                        break;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// エクセルワークシートの最終行を取得する
        /// </summary>
        /// <param name="pWsheet">エクセルワークシート</param>
        /// <returns>行位置</returns>
        private int getExcelLastRow(Microsoft.Office.Interop.Excel.Worksheet pWsheet)
        {
            // The last cell that Excel tracks as used, which can include cells that were only
            // formatted.
            return pWsheet.Cells.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell, Type.Missing).Row;
        }

#endregion //エクセル関連処理関数

        #region 雑多な関数

        /// <summary>
        /// ファイル生成判定
        /// </summary>
        /// <param name="pFileName"></param>
        /// <returns></returns>
        private bool canCreateFile(string pFileName)
        {
            try
            {
                // File.Create creates the file or truncates an existing one, and the handle is
                // disposed at once; any exception, such as a denied or invalid path, gives false.
                using (File.Create(pFileName))
                {
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mGrbPrintList = new System.Windows.Forms.GroupBox();
            this.mPrintList = new System.Windows.Forms.CheckedListBox();
            this.mBtnAllFree = new System.Windows.Forms.Button();
            this.mBtnAllSelect = new System.Windows.Forms.Button();
            this.mCbxOverWrite = new System.Windows.Forms.CheckBox();
            this.mBtnPrint = new System.Windows.Forms.Button();
            this.mBtnCreateExcel = new System.Windows.Forms.Button();
            this.mBtnClose = new System.Windows.Forms.Button();
            this.mCbxMemoPrint = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mLblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.mGrbPrintList.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGrbPrintList
            // 
            this.mGrbPrintList.Controls.Add(this.mPrintList);
            this.mGrbPrintList.Controls.Add(this.mBtnAllFree);
            this.mGrbPrintList.Controls.Add(this.mBtnAllSelect);
            this.mGrbPrintList.Location = new System.Drawing.Point(12, 12);
            this.mGrbPrintList.Name = "mGrbPrintList";
            this.mGrbPrintList.Size = new System.Drawing.Size(176, 291);
            this.mGrbPrintList.TabIndex = 0;
            this.mGrbPrintList.TabStop = false;
            this.mGrbPrintList.Text = "印刷対象の指定";
            // 
            // mPrintList
            // 
            this.mPrintList.FormattingEnabled = true;
            this.mPrintList.Location = new System.Drawing.Point(7, 74);
            this.mPrintList.Name = "mPrintList";
            this.mPrintList.Size = new System.Drawing.Size(157, 200);
            this.mPrintList.TabIndex = 2;
            // 
            // mBtnAllFree
            // 
            this.mBtnAllFree.Location = new System.Drawing.Point(89, 43);
            this.mBtnAllFree.Name = "mBtnAllFree";
            this.mBtnAllFree.Size = new System.Drawing.Size(75, 23);
            this.mBtnAllFree.TabIndex = 1;
            this.mBtnAllFree.Text = "全て解除";
            this.mBtnAllFree.UseVisualStyleBackColor = true;
            // 
            // mBtnAllSelect
            // 
            this.mBtnAllSelect.Location = new System.Drawing.Point(7, 44);
            this.mBtnAllSelect.Name = "mBtnAllSelect";
            this.mBtnAllSelect.Size = new System.Drawing.Size(75, 23);
            this.mBtnAllSelect.TabIndex = 0;
            this.mBtnAllSelect.Text = "すべて選択";
            this.mBtnAllSelect.UseVisualStyleBackColor = true;
            // 
            // mCbxOverWrite
            // 
            this.mCbxOverWrite.AutoSize = true;
            this.mCbxOverWrite.Location = new System.Drawing.Point(19, 320);
            this.mCbxOverWrite.Name = "mCbxOverWrite";
            this.mCbxOverWrite.Size = new System.Drawing.Size(140, 16);
            this.mCbxOverWrite.TabIndex = 1;
            this.mCbxOverWrite.Text = "ファイルを常に上書きする";
            this.mCbxOverWrite.UseVisualStyleBackColor = true;
            // 
            // mBtnPrint
            // 
            this.mBtnPrint.Location = new System.Drawing.Point(195, 29);
            this.mBtnPrint.Name = "mBtnPrint";
            this.mBtnPrint.Size = new System.Drawing.Size(136, 34);
            this.mBtnPrint.TabIndex = 2;
            this.mBtnPrint.Text = "印刷";
            this.mBtnPrint.UseVisualStyleBackColor = true;
            // 
            // mBtnCreateExcel
            // 
            this.mBtnCreateExcel.Location = new System.Drawing.Point(195, 69);
            this.mBtnCreateExcel.Name = "mBtnCreateExcel";
            this.mBtnCreateExcel.Size = new System.Drawing.Size(136, 34);
            this.mBtnCreateExcel.TabIndex = 2;
            this.mBtnCreateExcel.Text = "エクセルファイル作成";
            this.mBtnCreateExcel.UseVisualStyleBackColor = true;
            // 
            // mBtnClose
            // 
            this.mBtnClose.Location = new System.Drawing.Point(194, 109);
            this.mBtnClose.Name = "mBtnClose";
            this.mBtnClose.Size = new System.Drawing.Size(137, 34);
            this.mBtnClose.TabIndex = 2;
            this.mBtnClose.Text = "閉じる";
            this.mBtnClose.UseVisualStyleBackColor = true;
            // 
            // mCbxMemoPrint
            // 
            this.mCbxMemoPrint.AutoSize = true;
            this.mCbxMemoPrint.Location = new System.Drawing.Point(207, 166);
            this.mCbxMemoPrint.Name = "mCbxMemoPrint";
            this.mCbxMemoPrint.Size = new System.Drawing.Size(93, 16);
            this.mCbxMemoPrint.TabIndex = 3;
            this.mCbxMemoPrint.Text = "メモを印刷する";
            this.mCbxMemoPrint.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mLblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 351);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(347, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mLblStatus
            // 
            this.mLblStatus.Name = "mLblStatus";
            this.mLblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // Print
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 373);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mCbxMemoPrint);
            this.Controls.Add(this.mBtnClose);
            this.Controls.Add(this.mBtnCreateExcel);
            this.Controls.Add(this.mBtnPrint);
            this.Controls.Add(this.mCbxOverWrite);
            this.Controls.Add(this.mGrbPrintList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Print";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.Print_Load);
            this.mGrbPrintList.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
