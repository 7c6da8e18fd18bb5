/*
 * Drives the step window's Find dialog as a user would: typing into its boxes, clicking its
 * buttons and reading which grid cell gets selected and which message boxes appear. Every test
 * builds the same five-step program with program(), then opens the dialog through the window's
 * Find button. The Ui wrapper answers each expected message box in order and records its text.
 * Most tests turn IsShowMsgFinding off, so finding past the last match goes back to the first
 * without asking; one test turns it on to check the question.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Dialog;
using BRIRIVIO.Util;
using Xunit;

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// Issue 6: finding and replacing functions through the step window's Find dialog.
    /// </summary>
    public class SearchTest
    {
        /// <summary>
        /// Steps 2, 3 and 5 use output Y0, steps 1 and 4 Y1; the cursor is on step 1's output.
        /// </summary>
        private static StepData program(StepMain pWindow)
        {
            StepData grid = Steps.Grid(pWindow);
            // Rows 0 to 4; each gets its output function, logic 1 and delay 10.
            string[] outs = { "Y1", "Y0", "Y0", "Y1", "Y0" };
            for (int row = 0; row < outs.Length; row++)
            {
                Steps.Step(grid, row, outs[row], 1, "10");
            }
            // Finds start from this cell, so the first Y0 found is at row 1.
            grid.CurrentCell = grid[grid.GetOutFirstCol(), 0];
            return grid;
        }

        /// <summary>Clicks the step window's Find button and returns the dialog it opened.</summary>
        private static Search open(StepMain pWindow)
        {
            Steps.Click(pWindow, "mBtnSearch");
            // The dialog lives in the window's mSearch field, which is how a second click can
            // return the same dialog.
            return Ui.Field<Search>(pWindow, "mSearch");
        }

        private static void type(Search pDialog, string pBox, string pText) => Ui.Field<TextBox>(pDialog, pBox).Text = pText;

        private static void click(Search pDialog, string pButton)
        {
            Ui.Field<Button>(pDialog, pButton).PerformClick();
            // Lets the click's handlers and any message boxes run before the caller reads the
            // grid.
            Ui.Pump();
        }

        /// <summary>Row and column of the selected cell.</summary>
        private static string at(StepData pGrid) => pGrid.CurrentCell.RowIndex + "," + pGrid.CurrentCell.ColumnIndex;

        [Fact]
        public void FindNextSelectsEachUseInTurnAndGoesRound()
        {
            Registry.Write("IsShowMsgFinding", false);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            int o = grid.GetOutFirstCol();
            using (Ui ui = new Ui())
            {
                Search dlg = open(window);
                Assert.Same(window, dlg.Owner);
                Assert.Equal(Properties.Resources.T_Title_SearchUser, dlg.Text);
                // Lower case y0 still finds Y0.
                type(dlg, "mTbxSearch", "y0");
                string seen = "";
                for (int i = 0; i < 4; i++)
                {
                    click(dlg, "mBtnNextSearch");
                    seen += at(grid) + " ";
                }
                // Rows 1, 2 and 4 in turn, then back to row 1 with no question asked.
                Assert.Equal($"1,{o} 2,{o} 4,{o} 1,{o} ", seen);
                // Clicking Find again returns the dialog already open instead of making a second
                // one.
                Assert.Same(dlg, open(window));
                click(dlg, "mBtnClose");
                // Close disposes the dialog rather than hiding it.
                Assert.True(dlg.IsDisposed);
                Assert.Empty(ui.Messages);
            }
            window.Close();
        }

        [Fact]
        public void ReplaceChangesTheOneFoundAndReplaceAllTheRest()
        {
            Registry.Write("IsShowMsgFinding", false);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            int o = grid.GetOutFirstCol();
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                Search dlg = open(window);
                type(dlg, "mTbxSearch", "Y0");
                type(dlg, "mTbxReplace", "EMAKE");
                click(dlg, "mBtnNextSearch");
                // Replace changes the match under the cursor at row 1 and moves on to the next
                // match at row 2.
                click(dlg, "mBtnReplace");
                Assert.Equal("OUT EMAKE", Steps.Show(grid, o, 1));
                Assert.Equal("OUT Y0", Steps.Show(grid, o, 2));
                Assert.Equal($"2,{o}", at(grid));
                // Replace all changes the two that are left, rows 2 and 4, and reports the count
                // in one message with the number on its own line.
                click(dlg, "mBtnAllReplace");
                Assert.Equal(new[] { "OUT Y1", "OUT EMAKE", "OUT EMAKE", "OUT Y1", "OUT EMAKE" },
                    new[] { 0, 1, 2, 3, 4 }.Select(r => Steps.Show(grid, o, r)));
                Assert.Equal(new[] { Properties.Resources.T_Msg_ReplaceNum + "\r\n2" + Properties.Resources.T_Msg_Num }, ui.Messages);
                Assert.True(grid.IsChange);
            }
            window.Close();
        }

        [Fact]
        public void FunctionNotInTheProgramIsNotFoundAndAnUnknownNameIsRefused()
        {
            Registry.Write("IsShowMsgFinding", false);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            int o = grid.GetOutFirstCol();
            // One OK answer for each of the four messages expected below.
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                Search dlg = open(window);
                type(dlg, "mTbxSearch", "Y3");
                // No step uses Y3, so it is not found: Error050.
                click(dlg, "mBtnNextSearch");
                type(dlg, "mTbxSearch", "Y9");
                // Y9 is refused as a name with Error016, both as search text here and as the
                // replacement below.
                click(dlg, "mBtnNextSearch");
                type(dlg, "mTbxSearch", "Y0");
                type(dlg, "mTbxReplace", "Y9");
                click(dlg, "mBtnAllReplace");
                // The same function as replacement: Replace all would never end.
                type(dlg, "mTbxReplace", "y0");
                // y0 differs from the search text only in case and is refused like Y9.
                click(dlg, "mBtnAllReplace");
                Assert.Equal(new[] { Properties.Resources.T_Msg_Error050, Properties.Resources.T_Msg_Error016,
                    Properties.Resources.T_Msg_Error016, Properties.Resources.T_Msg_Error016 }, ui.Messages);
                Assert.Equal("OUT Y0", Steps.Show(grid, o, 1));
                // None of the searches moved the cursor, so it is still on row 0.
                Assert.Equal($"0,{o}", at(grid));
            }
            window.Close();
        }

        [Fact]
        public void CompareWindowFindsButOffersNoReplace()
        {
            Registry.Write("IsShowMsgFinding", false);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            // Switching the window to comparing before the dialog opens is enough to give it the
            // compare title and disable every replace control.
            window.EditCmp = OpenType.COMP;
            int o = grid.GetOutFirstCol();
            using (Ui ui = new Ui())
            {
                Search dlg = open(window);
                Assert.Equal(Properties.Resources.T_Title_SearchComp, dlg.Text);
                Assert.False(Ui.Field<TextBox>(dlg, "mTbxReplace").Enabled || Ui.Field<Button>(dlg, "mBtnReplaceSelect").Enabled
                    || Ui.Field<Button>(dlg, "mBtnReplace").Enabled || Ui.Field<Button>(dlg, "mBtnAllReplace").Enabled);
                type(dlg, "mTbxSearch", "Y0");
                click(dlg, "mBtnNextSearch");
                Assert.Equal($"1,{o}", at(grid));
                Assert.Empty(ui.Messages);
            }
            window.Close();
        }

        [Fact]
        public void IsShowMsgFindingAsksBeforeGoingRoundButNotForReplaceAll()
        {
            Registry.Write("IsShowMsgFinding", true);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            int o = grid.GetOutFirstCol();
            // Answers in order: Yes to the first question, No to the second, then OK for later
            // boxes.
            using (Ui ui = new Ui(Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.No), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                Search dlg = open(window);
                type(dlg, "mTbxSearch", "Y0");
                type(dlg, "mTbxReplace", "Y2");
                string seen = "";
                for (int i = 0; i < 7; i++)
                {
                    click(dlg, "mBtnNextSearch");
                    seen += at(grid) + " ";
                }
                // After row 4 the first click asks and, answered Yes, goes back to row 1; the
                // second time the answer is No, so the cursor stays at row 4.
                Assert.Equal($"1,{o} 2,{o} 4,{o} 1,{o} 2,{o} 4,{o} 4,{o} ", seen);
                Assert.Equal(new[] { Properties.Resources.T_Msg_AskTopSearch, Properties.Resources.T_Msg_AskTopSearch }, ui.Messages.Take(2));
                // Replace all changes all three Y0 steps, rows 1, 2 and 4, wherever the cursor is,
                // so the count is 3.
                click(dlg, "mBtnAllReplace");
                Assert.Equal(Properties.Resources.T_Msg_ReplaceNum + "\r\n3" + Properties.Resources.T_Msg_Num, ui.Messages.Last());
                Assert.DoesNotContain("OUT Y0", new[] { 1, 2, 4 }.Select(r => Steps.Show(grid, o, r)));
            }
            // Puts the setting back for tests that run later.
            Registry.Write("IsShowMsgFinding", false);
            window.Close();
        }

        [Fact]
        public void StepNumbersNameJmpCallAndStepAndNothingElseDoes()
        {
            Registry.Write("IsShowMsgFinding", false);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            int o = grid.GetOutFirstCol();
            int n = grid.GetInpFirstCol();
            // An L name typed as an output shows as JMP; row 7 gets S002 as an input.
            Steps.Type(grid, o, 5, "L007");
            Steps.Type(grid, o, 6, "L005");
            Steps.Type(grid, n, 7, "S002");
            // Back to row 0 so the search starts from the top.
            grid.CurrentCell = grid[o, 0];
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                Search dlg = open(window);
                type(dlg, "mTbxSearch", "l005");
                // l005 matches only row 6's target, not row 5's L007.
                click(dlg, "mBtnNextSearch");
                Assert.Equal($"6,{o}", at(grid));
                type(dlg, "mTbxReplace", "C003");
                // Replacing an L name with a C name turns JMP into CALL, and row 5 is left as it
                // was.
                click(dlg, "mBtnReplace");
                Assert.Equal("CALL C003", Steps.Show(grid, o, 6));
                Assert.Equal("JMP L007", Steps.Show(grid, o, 5));
                type(dlg, "mTbxSearch", "L007");
                foreach (string name in new[] { "JMP", "L501" })
                {
                    type(dlg, "mTbxReplace", name);
                    click(dlg, "mBtnAllReplace");
                }
                // Neither JMP nor L501 replaced anything, so row 5 still jumps to L007.
                Assert.Equal("JMP L007", Steps.Show(grid, o, 5));
                // With the input option checked, the search runs over the input column, where S002
                // sits at row 7.
                Ui.Field<RadioButton>(dlg, "mRdoInput").Checked = true;
                type(dlg, "mTbxSearch", "S002");
                click(dlg, "mBtnNextSearch");
                Assert.Equal($"7,{n}", at(grid));
                // One not-found message, then the two refusals.
                Assert.Equal(new[] { Properties.Resources.T_Msg_Error050, Properties.Resources.T_Msg_Error016,
                    Properties.Resources.T_Msg_Error016 }, ui.Messages);
            }
            window.Close();
        }

        [Fact]
        public void FunctionComesFromTheSelectedCellOrTheSelectDialog()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = program(window);
            // With the cursor on row 2's input column, the dialog opens with that step's input,
            // X0, in the search box and the input option checked.
            grid.CurrentCell = grid[grid.GetInpFirstCol(), 2];
            // Handler the Ui runs on the select dialog: it picks the first node under STEP, types
            // step 5 and clicks OK.
            Action<Form> choose = form =>
            {
                TreeView tree = Ui.Field<TreeView>(form, "mTrvKino");
                tree.SelectedNode = tree.Nodes["STEP"].Nodes[0];
                Ui.Field<TextBox>(form, "mTbxStepNo").Text = "5";
                Ui.Field<Button>(form, "mBtnOK").PerformClick();
            };
            using (Ui ui = new Ui(choose))
            {
                Search dlg = open(window);
                Assert.Equal("X0", Ui.Field<TextBox>(dlg, "mTbxSearch").Text);
                Assert.True(Ui.Field<RadioButton>(dlg, "mRdoInput").Checked);
                click(dlg, "mBtnSearchSelect");
                // Done shows the handler ran, and the chosen step comes back as S005.
                Assert.True(ui.Done);
                Assert.Equal("S005", Ui.Field<TextBox>(dlg, "mTbxSearch").Text);
            }
            window.Close();
        }
    }
}
