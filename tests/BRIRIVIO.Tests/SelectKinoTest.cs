/*
 * Drives the step grid's function chooser and jump references through the calls a user would make:
 * a double-click on an output cell opens the chooser, and the handler built by choose picks a tree
 * node, can type a step number, and presses OK. The tests then read the cells through Steps.Show
 * and compare the collected messages. The last test types jump steps and inserts rows above them,
 * checking how each jump target is rewritten. Each test opens its own StepMain and disposes it at
 * the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Properties;
using Xunit;

namespace BRIRIVIO.Tests
{
    public class SelectKinoTest
    {
        /// <summary>Double-clicks a cell, as a user opens the function list.</summary>
        private static void doubleClick(StepData pGrid, int pCol, int pRow)
        {
            // The current cell is set before the double-click, so it is the same cell the
            // double-click reports.
            pGrid.CurrentCell = pGrid[pCol, pRow];
            Ui.Call(pGrid, "OnCellDoubleClick", new DataGridViewCellEventArgs(pCol, pRow));
        }

        /// <summary>Chooses a function of a group, or the group's step node with a step number.</summary>
        private static Action<Form> choose(string pGroup, string pKino, string pStep) => form =>
        {
            TreeView tree = Ui.All(form).OfType<TreeView>().Single();
            TreeNode group = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == pGroup);
            // Without a step number, the function node is looked up by its key pKino inside the
            // group, and the indexer gives null if no node has that key. With a step number, the
            // group's first node is taken as its step node.
            tree.SelectedNode = (null == pStep) ? group.Nodes[pKino] : group.Nodes[0];
            // The chooser must hold exactly one TextBox; Single throws if it holds none or
            // several.
            if (null != pStep) Ui.All(form).OfType<TextBox>().Single().Text = pStep;
            button(form, Resources.T_Ok).PerformClick();
        };

        private static Button button(Form pForm, string pText) => Ui.All(pForm).OfType<Button>().Single(b => b.Text == pText);

        [Fact]
        public void DoubleClickOnOutputCellChoosesFunctionOrJumpStep()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            // The cells asserted below show the first double-click taking Y2 from OUT and the
            // second taking a jump to step 5.
            using (Ui ui = new Ui(choose("OUT", "Y2", null), choose("JMP", null, "5")))
            {
                doubleClick(grid, o, 0);
                doubleClick(grid, o, 1);
                Assert.Empty(ui.Messages);
            }
            Assert.Equal("OUT Y2", Steps.Show(grid, o, 0));
            // Choosing the output function puts LOW in the next column. For the jump, that column
            // shows JMP instead, and step number 5 is shown as L005.
            Assert.Equal("LOW", Steps.Show(grid, o + 1, 0));
            Assert.Equal("JMP L005", Steps.Show(grid, o, 1));
            Assert.Equal("JMP", Steps.Show(grid, o + 1, 1));
            window.Dispose();
        }

        [Fact]
        public void StepNumberOutOfRangeIsRefused()
        {
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            using (Ui ui = new Ui(form =>
                {
                    // Both attempts press OK on the same chooser. "501" gives Error011 and the
                    // empty number gives Error043, in that order. The chooser is still visible
                    // after both, so neither number was taken.
                    choose("JMP", null, "501")(form);
                    choose("JMP", null, "")(form);
                    Assert.True(form.Visible);
                    // Cancel closes the chooser with nothing chosen, so the cell stays empty as
                    // checked below.
                    form.DialogResult = DialogResult.Cancel;
                }, Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                doubleClick(grid, grid.GetOutFirstCol(), 0);
                Assert.Equal(new[] { Resources.T_Msg_Error011, Resources.T_Msg_Error043 }, ui.Messages);
            }
            Assert.Equal("", Steps.Show(grid, grid.GetOutFirstCol(), 0));
            window.Dispose();
        }

        [Fact]
        public void InsertingRowAboveJumpTargetsAsksForEachReference()
        {
            // Both flags are set before the window opens, so inserting a row asks about each jump
            // that refers past the insert point; the four answers below rely on this.
            Util.Registry.Write("IsReplaceFunc", true);
            Util.Registry.Write("IsAskReplace", true);
            StepMain window = Steps.Open(OpenType.EDIT);
            StepData grid = Steps.Grid(window);
            int o = grid.GetOutFirstCol();
            // Rows 0 to 3 get L005, L006, L007 and L008, and each becomes a jump to that step.
            for (int row = 0; row < 4; row++)
            {
                Steps.Type(grid, o, row, "L00" + (row + 5));
            }
            Action<Form> answer(string pText) => form => button(form, pText).PerformClick();
            using (Ui ui = new Ui(answer(Resources.T_Yes), answer(Resources.T_No), answer(Resources.T_AllYes), answer(Resources.T_AllNo)))
            {
                grid.CurrentCell = grid[o, 0];
                Ui.Field<ToolStripButton>(window, "mBtnInsert").PerformClick();
                // The steps move down to rows 1 to 4. Their targets read L006, L006, L008, L009:
                // the first is moved by one, the second kept, and the last two both moved. This
                // matches the answers Yes, No and All Yes, where All Yes covers the remaining
                // reference.
                Assert.Equal(new[] { "JMP L006", "JMP L006", "JMP L008", "JMP L009" }, Enumerable.Range(1, 4).Select(r => Steps.Show(grid, o, r)));

                grid.CurrentCell = grid[o, 0];
                Ui.Field<ToolStripButton>(window, "mBtnInsert").PerformClick();
                // After the second insert, the same four texts simply sit one row lower, rows 2 to
                // 5, as All No leaves every target unchanged.
                Assert.Equal(new[] { "JMP L006", "JMP L006", "JMP L008", "JMP L009" }, Enumerable.Range(2, 4).Select(r => Steps.Show(grid, o, r)));
                Assert.True(ui.Done);
                Assert.Empty(ui.Messages);
            }
            window.Dispose();
        }
    }
}
