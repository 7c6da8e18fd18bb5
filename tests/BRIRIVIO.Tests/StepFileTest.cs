/*
 * Round-trips step programs through .STP files and the main window. A program is built in a
 * StepMain grid with the Steps helpers, saved with a save button, then reopened with UserFileOpen
 * in a fresh StepMain and compared cell by cell. Other tests start Main with a file, open a second
 * file for comparison, close with unsaved changes, toggle display settings kept in the registry,
 * and check that bad files, a failed program check and an over-long comment are refused with a
 * message while the grid keeps its content. stepFile and openCompare build the shared starting
 * state.
 */
using System.IO;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using Xunit;

namespace BRIRIVIO.Tests
{
    public class StepFileTest
    {
        [Fact]
        public void SaveOverAndSaveAsOpenBackTheSameProgram()
        {
            string dir = Ui.NewFolder();
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            // Step 0 outputs Y0 HIGH with delay 10 on input X0. Step 1 jumps to L005, so its logic
            // and delay stay as the jump sets them, and it gets a comment in column 0.
            Steps.Step(grid, 0, "Y0", 1, "10");
            Steps.Step(grid, 1, "L005", -1, null);
            Steps.Type(grid, 0, 1, "jump back");
            using (Ui ui = new Ui(Ui.FileName(Path.Combine(dir, "A.STP"))))
            {
                Steps.Click(window, "mBtnNameSave");
                Assert.Empty(ui.Messages);
            }
            // After Save As, the window title is the bare file name, not the full path.
            Assert.Equal("A.STP", window.Text);

            // Logic index 0 turns step 0 from HIGH to LOW, and row 2 is then disabled. The plain
            // Save that follows writes both changes over A.STP, and only that save turns IsChange
            // back to false.
            Steps.Key(grid, o + 1, 0, 0);
            grid.CurrentCell = grid[o, 2];
            grid.RowMukou();
            Assert.True(grid.IsChange);
            Steps.Click(window, "mBtnSave");
            Assert.False(grid.IsChange);

            StepMain again = Steps.Open(OpenType.EDIT);
            again.UserFileOpen(Path.Combine(dir, "A.STP"), 0);
            StepData back = Steps.Grid(again);
            Assert.Equal("OUT Y0", Steps.Show(back, o, 0));
            Assert.Equal("LOW", Steps.Show(back, o + 1, 0));
            // The delay of 10 given to Steps.Step reads back as TIMER with 10 in the column after
            // it.
            Assert.Equal("TIMER", Steps.Show(back, o + 2, 0));
            Assert.Equal("10", Steps.Show(back, o + 3, 0));
            // Input keys 0 and 2 from Steps.Step read back as POS LEV and END beside X0.
            Assert.Equal("IN X0", Steps.Show(back, back.GetInpFirstCol(), 0));
            Assert.Equal("POS LEV", Steps.Show(back, back.GetInpFirstCol() + 1, 0));
            Assert.Equal("END", Steps.Show(back, back.GetInpFirstCol() + 2, 0));
            Assert.Equal("JMP L005", Steps.Show(back, o, 1));
            // The jump row shows *** in o+4, where an output step shows nothing.
            Assert.Equal("***", Steps.Show(back, o + 4, 1));
            Assert.Equal("jump back", back[0, 1].Value);
            // Row 2's disabled state survives the file, and opening a file leaves IsChange false.
            Assert.True(back.GetSelectRowMukou(2));
            Assert.False(back.IsChange);
            Assert.Equal("A.STP", again.Text);
            window.Dispose();
            again.Dispose();
        }

        /// <summary>A step file with one step, Y0 HIGH 10 on X0, written by the step window.</summary>
        private static string stepFile(string pDir)
        {
            string path = Path.Combine(pDir, "B.STP");
            // Steps.Saved leaves its window open. Only the written file is needed, so the window
            // is disposed at once.
            Steps.Saved(path).Dispose();
            return path;
        }

        /// <summary>The main window with a step file opened for comparison from the edit window.</summary>
        private static Main openCompare()
        {
            string path = stepFile(Ui.NewFolder());
            Main main = new Main();
            main.Show();
            Ui.Pump();
            // The compare button belongs to the edit window held inside Main, and path is the file
            // it opens for comparison.
            using (new Ui(Ui.FileName(path)))
            {
                Steps.Click(Ui.Field<StepMain>(main, "mEditStep"), "mBtnCmpOpen");
            }
            return main;
        }

        [Fact]
        public void StartWithStepFileOpensItInEditWindowAndWritesDefaults()
        {
            string path = stepFile(Ui.NewFolder());
            // The settings key is deleted, with false meaning no error if it is absent. Main
            // therefore starts with no stored settings, and the two values read below are the
            // defaults it writes.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\BRIRIVIO\setting", false);

            Main main = new Main(path);
            main.Show();
            Ui.Pump();
            StepMain edit = Ui.Field<StepMain>(main, "mEditStep");
            StepData grid = Steps.Grid(edit);
            Assert.Equal("OUT Y0", Steps.Show(grid, grid.GetOutFirstCol(), 0));
            Assert.Equal("B.STP", edit.Text);
            Assert.Equal("True", Util.Registry.Read("IsDispBtnStr"));
            Assert.Equal("470", Util.Registry.Read("Output_Height"));
            main.Dispose();
        }

        [Fact]
        public void CompareOpenShowsSecondFileReadOnlyBesideEditWindow()
        {
            Main main = openCompare();
            StepMain edit = Ui.Field<StepMain>(main, "mEditStep");
            // Pumping again lets the compare window finish showing and placing itself before its
            // bounds are read.
            Ui.Pump();
            StepMain cmp = Ui.Field<StepMain>(main, "mCmpStep");
            StepData grid = Steps.Grid(cmp);
            Assert.True(cmp.Visible);
            Assert.Equal("OUT Y0", Steps.Show(grid, grid.GetOutFirstCol(), 0));
            Assert.False(Ui.Field<ToolStripButton>(cmp, "mBtnSave").Enabled);
            // o+3 is the delay cell. BeginEdit returning false shows that the compare grid refuses
            // edits.
            grid.CurrentCell = grid[grid.GetOutFirstCol() + 3, 0];
            Assert.False(grid.BeginEdit(true));
            // 並べて表示: 重ならない
            Assert.False(edit.Bounds.IntersectsWith(cmp.Bounds));
            main.Dispose();
        }

        [Fact]
        public void ClosingWithUnsavedChangesYesSavesNoLeavesCancelStays()
        {
            string path = stepFile(Ui.NewFolder());
            // Each answer gets a fresh Main on the same file. Yes comes last because it writes LOW
            // over the file's HIGH, which would make the No pass read LOW.
            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes })
            {
                Main main = new Main(path);
                main.Show();
                Ui.Pump();
                StepData grid = Steps.Grid(Ui.Field<StepMain>(main, "mEditStep"));
                // Changing the logic to index 0 (LOW) marks the program changed, so Close asks
                // T_Msg_AskSave.
                Steps.Key(grid, grid.GetOutFirstCol() + 1, 0, 0);
                using (Ui ui = new Ui(Ui.Answer(answer)))
                {
                    main.Close();
                    Assert.Equal(new[] { Properties.Resources.T_Msg_AskSave }, ui.Messages);
                }
                // Only Cancel keeps the main window open.
                Assert.Equal(DialogResult.Cancel == answer, main.Visible);
                main.Dispose();

                StepMain saved = Steps.Open(OpenType.EDIT);
                saved.UserFileOpen(path, 0);
                StepData back = Steps.Grid(saved);
                // Only Yes saves LOW. Cancel and No leave the HIGH written by stepFile.
                Assert.Equal(DialogResult.Yes == answer ? "LOW" : "HIGH", Steps.Show(back, back.GetOutFirstCol() + 1, 0));
                saved.Dispose();
            }
        }

        [Fact]
        public void SettingsMenuFlagsChangeBothWindows()
        {
            Main main = openCompare();
            StepMain edit = Ui.Field<StepMain>(main, "mEditStep");
            StepMain cmp = Ui.Field<StepMain>(main, "mCmpStep");
            // Each pass clicks both menu items once, so they toggle. The first pass expects hidden
            // comments and image-only buttons, which holds only if both were on before. The second
            // pass turns them back on.
            foreach (bool shown in new[] { false, true })
            {
                Ui.Field<ToolStripMenuItem>(main, "mTsDispComment").PerformClick();
                Ui.Field<ToolStripMenuItem>(main, "mTsDispBtnStr").PerformClick();
                foreach (StepMain window in new[] { edit, cmp })
                {
                    // Column 0 is the comment column, so the comment flag changes its visibility
                    // in both windows alike.
                    Assert.Equal(shown, Steps.Grid(window).Columns[0].Visible);
                    Assert.Equal(shown ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image,
                        Ui.Field<ToolStripButton>(window, "mBtnOpen").DisplayStyle);
                }
                Assert.Equal(shown.ToString(), Util.Registry.Read("IsDispComment"));
            }
            main.Dispose();
        }

        [Fact]
        public void WrongFilesAreRefusedAndTheProgramStays()
        {
            string dir = Ui.NewFolder();
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            Steps.Step(grid, 0, "Y0", 1, "10");
            File.WriteAllText(Path.Combine(dir, "C.txt"), "text");
            // The .STP file is one byte shorter than StepMain.FILE_SIZE, so only its size differs
            // from a valid file.
            File.WriteAllBytes(Path.Combine(dir, "D.STP"), new byte[StepMain.FILE_SIZE - 1]);
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK),
                Ui.FileName(Path.Combine(dir, "G.txt")), Ui.Answer(DialogResult.OK)))
            {
                window.UserFileOpen(Path.Combine(dir, "C.txt"), 0);
                window.UserFileOpen(Path.Combine(dir, "D.STP"), 0);
                window.UserFileOpen(Path.Combine(dir, "missing.STP"), 0);
                Steps.Click(window, "mBtnNameSave");
                // There are four messages: Error001 for C.txt, Error009 for the short D.STP,
                // Error010 for the missing file, and Error001 again for Save As under G.txt.
                // Contains is used because the messages may carry more text.
                Assert.Equal(4, ui.Messages.Count);
                Assert.Contains(Properties.Resources.T_Msg_Error001, ui.Messages[0]);
                Assert.Contains(Properties.Resources.T_Msg_Error009, ui.Messages[1]);
                Assert.Contains(Properties.Resources.T_Msg_Error010, ui.Messages[2]);
                Assert.Contains(Properties.Resources.T_Msg_Error001, ui.Messages[3]);
            }
            // None of the refusals wrote a file, renamed the window, cleared the grid or reset
            // IsChange.
            Assert.False(File.Exists(Path.Combine(dir, "G.txt")));
            Assert.Equal(Properties.Resources.T_Step, window.Text);
            Assert.Equal("OUT Y0", Steps.Show(grid, grid.GetOutFirstCol(), 0));
            Assert.True(grid.IsChange);
            window.Dispose();
        }

        [Fact]
        public void ProgramThatFailsCheckIsNotSaved()
        {
            string path = Path.Combine(Ui.NewFolder(), "E.STP");
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            // 入力にENDが無い
            Steps.Type(grid, grid.GetOutFirstCol(), 0, "Y0");
            Steps.Type(grid, grid.GetOutFirstCol() + 3, 0, "10");
            using (Ui ui = new Ui(Ui.FileName(path), Ui.Answer(DialogResult.OK)))
            {
                Steps.Click(window, "mBtnNameSave");
                // The check fails with Error026 at save time, so no file is written and the change
                // stays unsaved.
                Assert.Equal(new[] { Properties.Resources.T_Msg_Error026 }, ui.Messages);
            }
            Assert.False(File.Exists(path));
            Assert.True(grid.IsChange);
            window.Dispose();
        }

        [Fact]
        public void ReturnStepsCommentsAndEmptyStepsOpenBack()
        {
            string path = Path.Combine(Ui.NewFolder(), "F.STP");
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            int i = grid.GetInpFirstCol();
            // Typing RET in the output cell makes a return step. Its comment is in column 0, and
            // row 499, the last row, gets a comment too.
            Steps.Type(grid, o, 3, "RET");
            Steps.Type(grid, 0, 3, "戻り");
            Steps.Type(grid, 0, 499, "last");
            using (new Ui(Ui.FileName(path)))
            {
                Steps.Click(window, "mBtnNameSave");
            }
            Assert.True(File.Exists(path));

            StepMain again = Steps.Open(OpenType.EDIT);
            again.UserFileOpen(path, 0);
            StepData back = Steps.Grid(again);
            Assert.Equal("RETURN RET", Steps.Show(back, o, 3));
            // A return step shows *** both in o+4 and in input column i+21.
            Assert.Equal("***", back[o + 4, 3].Value);
            Assert.Equal("***", back[i + 21, 3].Value);
            Assert.Equal("戻り", back[0, 3].Value);
            Assert.Equal("last", back[0, 499].Value);
            // Untouched row 2 reads back as empty strings, not null, in both output and input
            // cells.
            Assert.Equal("", back[o, 2].Value);
            Assert.Equal("", back[i + 2, 2].Value);

            // The last step's comment counts toward the 7692-byte total too: 98 comments of 75
            // characters and "戻り" count 7651 bytes, and 40 characters in the last step 7694.
            for (int row = 10; row < 108; row++) back[0, row].Value = new string('A', 75);
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                // The refusal happens on entry: the 40 characters never reach the cell, which
                // still holds last.
                Steps.Type(back, 0, 499, new string('B', 40));
                Assert.Equal(new[] { Properties.Resources.T_Msg_Error059 }, ui.Messages);
            }
            Assert.Equal("last", back[0, 499].Value);
            window.Dispose();
            again.Dispose();
        }
    }
}
