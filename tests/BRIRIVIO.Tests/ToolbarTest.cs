/*
 * Checks each toolbar button of StepMain by clicking it on a window from Steps.Open, then reading
 * cells, button states and collected messages. Dialogs that a button opens are filled by handlers
 * that find their controls by name through Find. Handlers wrapped in Later run after the dialog's
 * answering tick, so a button pressed inside one may open a further dialog. Several tests save
 * with Steps.Saved and reopen the file to prove the data was stored. The last test checks which
 * buttons a compare window leaves enabled and that its dialogs cannot be confirmed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Util;
using Xunit;

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// The step window's toolbar: undo, cut/copy/paste/insert, row disable, memo, password and
    /// author, print and table record.
    /// </summary>
    public class ToolbarTest
    {
        /// <summary>
        /// First throws if no control has the name, and the cast throws if the control has another
        /// type, so a renamed or retyped control fails the test here.
        /// </summary>
        private static T Find<T>(Form pForm, string pName) where T : Control
        {
            return (T)Ui.All(pForm).First(c => c.Name == pName);
        }

        /// <summary>Runs pAction after the answering tick, so it may open further modal windows.</summary>
        private static Action<Form> Later(Action<Form> pAction) => form => form.BeginInvoke(new Action(() => pAction(form)));

        [Fact]
        public void UndoTakesBackADeleteAndThenDisablesItself()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            ToolStripButton undo = Ui.Field<ToolStripButton>(window, "mBtnUndo");
            Steps.Click(window, "mBtnNew");
            Steps.Step(grid, 0, "Y0", 1, "10");
            // After New and a typed complete step, undo is still off; the Delete key below is what
            // enables it.
            Assert.False(undo.Enabled);

            int o = grid.GetOutFirstCol();
            grid.CurrentCell = grid[o, 0];
            // Delete on the output cell empties the step's output and enables undo.
            Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal("", Steps.Show(grid, o, 0));
            Assert.True(undo.Enabled);

            using (Ui ui = new Ui(Ui.Answer(DialogResult.Yes)))
            {
                // Undo asks T_Msg_AskUndo first. Answered Yes, it brings back the output together
                // with its HIGH logic, then disables itself again.
                Steps.Click(window, "mBtnUndo");
                Assert.Equal(new[] { Properties.Resources.T_Msg_AskUndo }, ui.Messages);
            }
            Assert.Equal("OUT Y0", Steps.Show(grid, o, 0));
            Assert.Equal("HIGH", Steps.Show(grid, o + 1, 0));
            Assert.False(undo.Enabled);
            window.Close();
        }

        [Fact]
        public void CutCopyAndPasteCellsAndWholeRows()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            Steps.Step(grid, 0, "Y0", 1, "10");
            Steps.Step(grid, 1, "Y1", 1, "20");

            // セル: コピーして貼り付け、切り取り
            grid.CurrentCell = grid[o, 0];
            Steps.Click(window, "mBtnCopy");
            grid.CurrentCell = grid[o, 2];
            Steps.Click(window, "mBtnPaste");
            Assert.Equal("OUT Y0", Steps.Show(grid, o, 2));
            // Ctrl を先に離すと Mono には V を離したメッセージだけが来る。編集は始まらない
            Ui.Call(grid, "WndProc", Message.Create(grid.Handle, 0x101, (IntPtr)Keys.V, IntPtr.Zero));
            Assert.False(grid.IsCurrentCellInEditMode);
            // A comment typed in column 0 of row 1 is cut, which empties it, and pasted into row
            // 3.
            Steps.Type(grid, 0, 1, "NOTE");
            grid.CurrentCell = grid[0, 1];
            Steps.Click(window, "mBtnCut");
            Assert.Equal("", Steps.Show(grid, 0, 1));
            grid.CurrentCell = grid[0, 3];
            Steps.Click(window, "mBtnPaste");
            Assert.Equal("NOTE", Steps.Show(grid, 0, 3));

            // 行全体: コピーして貼り付け、切り取り(行は詰まる)
            grid.ClearSelection();
            // With a whole row selected, copy and paste work on rows: row 1's full step, including
            // its delay of 20, lands on row 4.
            grid.Rows[1].Selected = true;
            Steps.Click(window, "mBtnCopy");
            grid.ClearSelection();
            grid.Rows[4].Selected = true;
            Steps.Click(window, "mBtnPaste");
            Assert.Equal("OUT Y1", Steps.Show(grid, o, 4));
            Assert.Equal("20", Steps.Show(grid, o + 3, 4));
            using (Ui ui = new Ui(Ui.Answer(DialogResult.Yes)))
            {
                grid.ClearSelection();
                // Cutting a selected row asks T_Msg_AskDeleteRowCut. With Yes, the rows below move
                // up by one, so Y1 from row 1 is now row 0 and its copy from row 4 is now row 3.
                grid.Rows[0].Selected = true;
                Steps.Click(window, "mBtnCut");
                Assert.Equal(new[] { Properties.Resources.T_Msg_AskDeleteRowCut }, ui.Messages);
            }
            Assert.Equal("OUT Y1", Steps.Show(grid, o, 0));
            Assert.Equal("OUT Y1", Steps.Show(grid, o, 3));
            window.Close();
        }

        [Fact]
        public void InsertPutsABlankRowAboveTheSelectedRow()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            Steps.Step(grid, 0, "Y0", 1, "10");

            grid.CurrentCell = grid[o, 0];
            // Insert with the current cell on row 0 leaves row 0 empty and moves Y0 to row 1.
            Steps.Click(window, "mBtnInsert");
            Assert.Equal("", Steps.Show(grid, o, 0));
            Assert.Equal("OUT Y0", Steps.Show(grid, o, 1));
            window.Close();
        }

        [Fact]
        public void RowDisableTogglesTheSelectedRow()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            grid.CurrentCell = grid[grid.GetOutFirstCol(), 1];
            // Only the current row is toggled, so rows 0 and 2 stay enabled; the second click
            // enables row 1 again.
            Steps.Click(window, "mBtnRowMukou");
            Assert.Equal(new[] { false, true, false }, grid.GetRowMukou().Take(3));
            Steps.Click(window, "mBtnRowMukou");
            Assert.False(grid.GetSelectRowMukou(1));
            window.Close();
        }

        [Fact]
        public void MemoFilePasswordAndAuthorAreSavedWithTheFile()
        {
            string dir = Ui.NewFolder();
            string path = Path.Combine(dir, "MEMO.STP");
            // NOTE.TXT must exist so it can be chosen as the memo's file. Only its bare name is
            // read back below.
            File.WriteAllText(Path.Combine(dir, "NOTE.TXT"), "x");
            StepMain window = Steps.Saved(path);

            using (Ui ui = new Ui(Later(form =>
                {
                    // This handler runs under Later because mBtnSet opens the file choice that the
                    // second handler answers, and that must happen before OK closes the memo
                    // dialog.
                    Find<TextBox>(form, "mTbxMemo").Text = "Line one";
                    Find<Button>(form, "mBtnSet").PerformClick();
                    Find<Button>(form, "mBtnOK").PerformClick();
                }), Ui.FileName(Path.Combine(dir, "NOTE.TXT"))))
            {
                Steps.Click(window, "mBtnFuzoku");
                Assert.True(ui.Done);
            }
            using (Ui ui = new Ui(form =>
                {
                    Find<TextBox>(form, "mTbxPassWord").Text = "ABC123";
                    Find<TextBox>(form, "mTbxAuthor").Text = "Tanaka";
                    Find<Button>(form, "mBtnOK").PerformClick();
                }))
            {
                Steps.Click(window, "mBtnPassAuthor");
                // Save writes the memo, file name, password and author into MEMO.STP, with no
                // message shown.
                Steps.Click(window, "mBtnSave");
                Assert.True(ui.Done);
                Assert.Empty(ui.Messages);
            }
            window.Close();

            StepMain again = Steps.Open(OpenType.EDIT);
            again.UserFileOpen(path, 0);
            string memo = null, file = null, pass = null, author = null;
            // Reading the values back, both dialogs are closed with Cancel, so nothing is changed
            // again.
            using (Ui ui = new Ui(form =>
                {
                    memo = Find<TextBox>(form, "mTbxMemo").Text;
                    file = Find<Label>(form, "mLblFileName").Text;
                    form.DialogResult = DialogResult.Cancel;
                }, form =>
                {
                    pass = Find<TextBox>(form, "mTbxPassWord").Text;
                    author = Find<TextBox>(form, "mTbxAuthor").Text;
                    form.DialogResult = DialogResult.Cancel;
                }))
            {
                Steps.Click(again, "mBtnFuzoku");
                Steps.Click(again, "mBtnPassAuthor");
            }
            Assert.Equal(new[] { "Line one", "NOTE.TXT", "ABC123", "Tanaka" }, new[] { memo, file, pass, author });
            again.Close();
        }

        [Fact]
        public void PrintDialogShowsTheFileAndItsButtonsAnswer()
        {
            Registry.Write("IsOverWrite", false);
            string dir = Ui.NewFolder();
            StepMain window = Steps.Saved(Path.Combine(dir, "PRN.STP"));

            Data data = default(Data);
            string name = null;
            int[] checks = new int[3];
            // The print dialog's Data and file name are captured for the checks after the window
            // closes.
            using (Ui ui = new Ui(Later(form =>
                {
                    data = Ui.Field<Data>(form, "mStepData");
                    name = Ui.Field<string>(form, "mPgsFileName");
                    CheckedListBox list = Find<CheckedListBox>(form, "mPrintList");
                    // The counts come out 1, then 0 after All Free, then 1 after All Select, so
                    // the list holds a single item.
                    checks[0] = list.CheckedItems.Count;
                    Find<Button>(form, "mBtnAllFree").PerformClick();
                    checks[1] = list.CheckedItems.Count;
                    Find<Button>(form, "mBtnAllSelect").PerformClick();
                    checks[2] = list.CheckedItems.Count;
                    // Print and Create Excel each end with Error039, so two OK answers are needed.
                    // PRN.xlsx is the name offered to Create Excel between them.
                    Find<Button>(form, "mBtnPrint").PerformClick();
                    Find<Button>(form, "mBtnCreateExcel").PerformClick();
                    Find<Button>(form, "mBtnClose").PerformClick();
                }), Ui.Answer(DialogResult.OK), Ui.FileName(Path.Combine(dir, "PRN.xlsx")), Ui.Answer(DialogResult.OK)))
            {
                Steps.Click(window, "mBtnPrint");
                Assert.True(ui.Done);
                Assert.Equal(new[] { Properties.Resources.T_Msg_Error039, Properties.Resources.T_Msg_Error039 }, ui.Messages);
            }
            Assert.Equal("PRN.STP", name);
            int o = Steps.Grid(window).GetOutFirstCol();
            // The print dialog's table holds the grid's values, compared here at output column o
            // of row 0.
            Assert.Equal(Steps.Grid(window)[o, 0].Value.ToString(), data.DataTable.Rows[0][o].ToString());
            Assert.Equal(new[] { 1, 0, 1 }, checks);
            window.Close();
        }

        [Fact]
        public void TableRecordIsMadeForASavedProgramOnly()
        {
            // The record file goes into RecSavePath, which is created in case it does not exist
            // yet.
            string docs = new ComSetting().RecSavePath;
            Directory.CreateDirectory(docs);
            string rec = Path.Combine(docs, "TBLTEST.REC");
            string path = Path.Combine(Ui.NewFolder(), "TBLTEST.STP");
            StepMain window = Steps.Saved(path);
            try
            {
                using (Ui ui = new Ui(Ui.Answer(DialogResult.OK)))
                {
                    // Table save reports a single message that carries Error037 and the record
                    // file's path.
                    Steps.Click(window, "mBtnTableSave");
                    Assert.Single(ui.Messages);
                    Assert.Contains(Properties.Resources.T_Msg_Error037, ui.Messages[0]);
                    Assert.Contains(rec, ui.Messages[0]);
                }
                byte[] file = File.ReadAllBytes(path);
                string[] lines = File.ReadAllLines(rec);
                // Each line carries 2000 file bytes as 4000 hex digits, so the line count is the
                // byte length divided by 2000 rounded up; a 4001-byte file needs 3 lines.
                Assert.Equal((file.Length + 1999) / 2000, lines.Length);
                Assert.All(lines, l => Assert.StartsWith("<0000W", l));
                // Each line's data field starts at character 70 and is read whole, so even the
                // last line must reach 4070 characters. Only the first file.Length*2 digits are
                // compared, which drops what fills out the last line. BitConverter yields
                // dash-separated uppercase pairs, and the dashes are removed.
                string hex = string.Concat(lines.Select(l => l.Substring(70, 4000)));
                Assert.Equal(BitConverter.ToString(file).Replace("-", ""), hex.Substring(0, file.Length * 2));
            }
            finally
            {
                // The record is deleted even when an assertion fails, so a later run starts
                // without it.
                File.Delete(rec);
                window.Close();
            }

            StepMain unsaved = Steps.Open(OpenType.EDIT);
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                // A window whose program was never saved refuses the table record with Error012.
                Steps.Click(unsaved, "mBtnTableSave");
                Assert.Single(ui.Messages);
                Assert.Contains(Properties.Resources.T_Msg_Error012, ui.Messages[0]);
            }
            unsaved.Close();
        }

        [Fact]
        public void CompareWindowKeepsOnlyTheButtonsThatChangeNothing()
        {
            StepMain window = Steps.Open(OpenType.COMP);
            // A window opened as COMP keeps the buttons that only read or show data, and disables
            // every button that edits, saves or records.
            string[] on = { "mBtnCopy", "mBtnPrint", "mBtnFuzoku", "mBtnPassAuthor" };
            string[] off = { "mBtnUndo", "mBtnCut", "mBtnPaste", "mBtnInsert", "mBtnRowMukou", "mBtnTableSave", "mBtnSave", "mBtnNameSave" };
            Assert.All(on, b => Assert.True(Ui.Field<ToolStripButton>(window, b).Enabled, b));
            Assert.All(off, b => Assert.False(Ui.Field<ToolStripButton>(window, b).Enabled, b));

            bool[] ok = new bool[2];
            DialogResult enter = DialogResult.None;
            using (Ui ui = new Ui(form =>
                {
                    // In a compare window, the memo dialog's OK is disabled, and so is the
                    // password dialog's OK below.
                    ok[0] = Find<Button>(form, "mBtnOK").Enabled;
                    form.DialogResult = DialogResult.Cancel;
                }, form =>
                {
                    ok[1] = Find<Button>(form, "mBtnOK").Enabled;
                    TextBox pass = Find<TextBox>(form, "mTbxPassWord");
                    pass.Text = "ABC123";
                    // Enter is sent straight to the password box's key handler after a password is
                    // typed; the dialog result is read right after.
                    Ui.Call(pass, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    enter = form.DialogResult;
                    form.DialogResult = DialogResult.Cancel;
                }))
            {
                Steps.Click(window, "mBtnFuzoku");
                Steps.Click(window, "mBtnPassAuthor");
                Assert.True(ui.Done);
            }
            Assert.Equal(new[] { false, false }, ok);
            // Enter in a text box does not stand in for the disabled OK.
            Assert.Equal(DialogResult.None, enter);
            window.Close();
        }
    }
}
