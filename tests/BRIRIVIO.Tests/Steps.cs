using System.IO;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using Xunit;

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// Opens step windows and enters steps into their grid as a user types them.
    /// </summary>
    internal static class Steps
    {
        public static StepMain Open(OpenType pType)
        {
            StepMain window = new StepMain(false);
            window.EditCmp = pType;
            window.Show();
            Ui.Pump();
            return window;
        }

        public static StepData Grid(StepMain pWindow) => Ui.Field<StepData>(pWindow, "mStepData");

        /// <summary>Clicks a toolbar button of the step window.</summary>
        public static void Click(StepMain pWindow, string pButton)
        {
            Ui.Field<ToolStripButton>(pWindow, pButton).PerformClick();
            Ui.Pump();
        }

        /// <summary>A step window with one step, Y0 HIGH 10 on X0, saved as pPath.</summary>
        public static StepMain Saved(string pPath)
        {
            StepMain window = Open(OpenType.EDIT);
            Step(Grid(window), 0, "Y0", 1, "10");
            using (Ui ui = new Ui(Ui.FileName(pPath)))
            {
                Click(window, "mBtnNameSave");
                Assert.True(ui.Done);
            }
            Assert.True(File.Exists(pPath));
            return window;
        }

        /// <summary>Types text into a text cell.</summary>
        public static void Type(StepData pGrid, int pCol, int pRow, string pText)
        {
            pGrid.CurrentCell = pGrid[pCol, pRow];
            pGrid.BeginEdit(true);
            pGrid.EditingControl.Text = pText;
            pGrid.EndEdit();
        }

        /// <summary>Chooses an item of a list cell by its number key.</summary>
        public static void Key(StepData pGrid, int pCol, int pRow, int pIndex)
        {
            pGrid.CurrentCell = pGrid[pCol, pRow];
            pGrid[pCol, pRow].Value = pIndex;
        }

        /// <summary>
        /// A complete step: output 1 pOut with logic pLogic and delay pDelay, input 1 X0 in state
        /// POS LEV ending the step. A negative pLogic leaves the logic and delay that the function
        /// fixes (JMP, CALL, ...).
        /// </summary>
        public static void Step(StepData pGrid, int pRow, string pOut, int pLogic, string pDelay)
        {
            int o = pGrid.GetOutFirstCol();
            int i = pGrid.GetInpFirstCol();
            Type(pGrid, o, pRow, pOut);
            if (0 <= pLogic)
            {
                Key(pGrid, o + 1, pRow, pLogic);
                Type(pGrid, o + 3, pRow, pDelay);
            }
            Type(pGrid, i, pRow, "X0");
            Key(pGrid, i + 1, pRow, 0);
            Key(pGrid, i + 2, pRow, 2);
        }

        /// <summary>What a cell shows: its group and name, or its text.</summary>
        public static string Show(StepData pGrid, int pCol, int pRow)
        {
            DataGridViewCell cell = pGrid[pCol, pRow];
            if (cell is TextBoxCell text) return (text.Category + " " + text.Kino).Trim();
            if (cell is ComboBoxCell combo) return combo.Logic;
            return cell.Value?.ToString() ?? "";
        }
    }
}
