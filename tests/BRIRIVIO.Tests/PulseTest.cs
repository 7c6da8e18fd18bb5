/*
 * Drives the pulse output window through the step window as a user would, and checks what it
 * writes into a step's two outputs, which inputs it refuses and what it shows as the current step
 * changes. Each test gets a fresh step window opened for editing, with automatic showing turned
 * off. The helpers reach private controls through Ui.Field, and each action is followed by Ui.Pump
 * so queued window messages run before the asserts. Tests that expect message boxes wrap their
 * actions in a Ui given one answer per expected box, and compare the recorded texts with
 * Ui.Messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Dialog;
using BRIRIVIO.Util;
using Xunit;

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// The pulse output window, as the step window opens it with its Pulse button, hands its pulse
    /// to the grid and refreshes it when the current step changes.
    /// </summary>
    public class PulseTest : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test has its own step window; registry
        /// values written by a test do carry over to later ones.
        /// </summary>
        private readonly StepMain mWindow;
        private readonly StepData mGrid;
        /// <summary>
        /// Index of the first output column; a step's two outputs take the eight columns from here,
        /// four each, as type and outputs use them.
        /// </summary>
        private readonly int mOut;

        public PulseTest()
        {
            // Automatic showing stays off unless a test turns it on, so changing step does not
            // open the pulse window by itself; tests that need it write true before their first
            // step change.
            Registry.Write("IsShowPulseAuto", false);
            mWindow = Steps.Open(OpenType.EDIT);
            mGrid = Steps.Grid(mWindow);
            mOut = mGrid.GetOutFirstCol();
        }

        public void Dispose()
        {
            mWindow.Close();
            mWindow.Dispose();
            // Lets the close run its queued messages before the next test opens a new window.
            Ui.Pump();
        }

        /// <summary>Goes to a step as a user clicks its comment cell.</summary>
        private void go(int pRow)
        {
            // Setting CurrentCell raises the grid's current-cell change; the pump lets any handler
            // it queued, such as the pulse window's refresh, run before the caller reads anything.
            mGrid.CurrentCell = mGrid[0, pRow];
            Ui.Pump();
        }

        /// <summary>The pulse window the step window holds (null before the first one).</summary>
        private Pulse pulse() => Ui.Field<Pulse>(mWindow, "mPulse");

        /// <summary>
        /// False when no pulse window has been made yet, when the last one was closed and disposed,
        /// and when one exists but is hidden.
        /// </summary>
        private bool pulseShown() => pulse() != null && !pulse().IsDisposed && pulse().Visible;

        /// <summary>Clicks the Pulse button, fills the window in and clicks its OK button.</summary>
        private void apply(string pKino, string pKind, string pDelay1, string pDelay2)
        {
            // After the click mPulse refers to the shown window, so each pulse() call below
            // reaches that window.
            Steps.Click(mWindow, "mBtnPulse");
            Ui.Field<TextBox>(pulse(), "mTbxKino").Text = pKino;
            // pKind must be On, Off or Not, giving for example mRdoOnPulse.
            Ui.Field<RadioButton>(pulse(), "mRdo" + pKind + "Pulse").Checked = true;
            Ui.Field<TextBox>(pulse(), "mTbxDelay1").Text = pDelay1;
            Ui.Field<TextBox>(pulse(), "mTbxDelay2").Text = pDelay2;
            // OK writes into the current step, or raises a message box that the surrounding Ui
            // answers; the window stays open afterwards, which later calls to shows() rely on.
            Ui.Field<Button>(pulse(), "mBtnOK").PerformClick();
            Ui.Pump();
        }

        /// <summary>Types the two outputs of a step into the grid.</summary>
        private void type(int pRow, string pKino1, int pLogic1, string pDelay1, string pKino2, int pLogic2, string pDelay2)
        {
            // Columns mOut+2 and mOut+6 are not typed; outputs() reads TIMER there for every
            // output written. As the tests read back, logic 1 then 0 pairs into an On pulse, and 2
            // with 2 into a Not pulse.
            Steps.Type(mGrid, mOut, pRow, pKino1);
            Steps.Key(mGrid, mOut + 1, pRow, pLogic1);
            Steps.Type(mGrid, mOut + 3, pRow, pDelay1);
            Steps.Type(mGrid, mOut + 4, pRow, pKino2);
            Steps.Key(mGrid, mOut + 5, pRow, pLogic2);
            Steps.Type(mGrid, mOut + 7, pRow, pDelay2);
        }

        /// <summary>What the window shows: function, checked kind, delay 1, delay 2.</summary>
        private string shows()
        {
            // Stays empty when no radio button is checked, so a window that shows nothing reads as
            // three bars, |||.
            string kind = "";
            foreach (string name in new[] { "On", "Off", "Not" })
            {
                if (Ui.Field<RadioButton>(pulse(), "mRdo" + name + "Pulse").Checked) kind += name;
            }
            return Ui.Field<TextBox>(pulse(), "mTbxKino").Text + "|" + kind + "|"
                + Ui.Field<TextBox>(pulse(), "mTbxDelay1").Text + "|" + Ui.Field<TextBox>(pulse(), "mTbxDelay2").Text;
        }

        /// <summary>What the step's two outputs show.</summary>
        private string outputs(int pRow)
        {
            string s = "";
            // Each of the eight cells is followed by a bar, so an empty step reads as eight bars.
            for (int c = mOut; c < mOut + 8; c++) s += Steps.Show(mGrid, c, pRow) + "|";
            return s;
        }

        [Fact]
        public void OnPulseIsWrittenIntoTheStepsOutputs()
        {
            go(3);
            using (Ui ui = new Ui())
            {
                apply("Y0", "On", "100", "50");

                Assert.Empty(ui.Messages);
                // The second delay is the first plus the width, 100 + 50 = 150; On writes HIGH
                // first and LOW second, and the cursor stays on row 3.
                Assert.Equal("OUT Y0|HIGH|TIMER|100|OUT Y0|LOW|TIMER|150|", outputs(3));
                Assert.Equal(3, mGrid.CurrentCell.RowIndex);
                Assert.Equal("Y0|On|100|50", shows());
            }
        }

        [Fact]
        public void PulseAppliedOverAPulseStepWithAutoShowReplacesIt()
        {
            // With automatic showing on, go(3) onto the pulse typed below brings the window up
            // already filled with Y0, On, 100, 50 before apply overwrites its fields.
            Registry.Write("IsShowPulseAuto", true);
            type(3, "Y0", 1, "100", "Y0", 0, "150");
            go(3);
            using (Ui ui = new Ui())
            {
                apply("Y3", "Off", "20", "5");

                Assert.Empty(ui.Messages);
                // Off starts LOW and ends HIGH at 20 + 5 = 25, replacing the earlier 150.
                Assert.Equal("OUT Y3|LOW|TIMER|20|OUT Y3|HIGH|TIMER|25|", outputs(3));
                Assert.Equal("Y3|Off|20|5", shows());
            }
        }

        [Fact]
        public void WindowShowsByItselfOnAPulseStepAndShowsNoneOnAPlainStep()
        {
            Registry.Write("IsShowPulseAuto", true);
            // Two NOT outputs on one function pair into a Not pulse of width 70 - 20 = 50.
            type(1, "Y1", 2, "20", "Y1", 2, "70");
            // A step given a single function, logic and delay, which does not pair.
            Steps.Step(mGrid, 2, "Y0", 1, "10");
            go(0);
            Assert.False(pulseShown());

            go(1);
            Assert.True(pulseShown());
            Assert.Equal("Y1|Not|20|50", shows());

            // On a step that is not a pulse the window stays visible but clears every field.
            go(2);
            Assert.True(pulseShown());
            Assert.Equal("|||", shows());
        }

        [Fact]
        public void DelayThatIsNotANumberIsRefused()
        {
            go(0);
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                // 1O0 holds a letter O, so the first delay is not a number.
                apply("Y0", "On", "1O0", "50");

                Assert.Equal(new[] { Properties.Resources.T_Msg_Error043 }, ui.Messages);
                Assert.Equal("||||||||", outputs(0));
            }
        }

        [Fact]
        public void OffAndNotPulsesWriteTheirLogicPairs()
        {
            go(0);
            // Off: LOW at 5, then HIGH at 5 + 10 = 15.
            apply("Y2", "Off", "5", "10");
            Assert.Equal("OUT Y2|LOW|TIMER|5|OUT Y2|HIGH|TIMER|15|", outputs(0));
            Assert.Equal("Y2|Off|5|10", shows());

            go(1);
            // An R function is written as RGST where a Y function gets OUT; Not puts NOT on both
            // outputs, at 0 and 0 + 7 = 7.
            apply("R1", "Not", "0", "7");
            Assert.Equal("RGST R1|NOT|TIMER|0|RGST R1|NOT|TIMER|7|", outputs(1));
            Assert.Equal("R1|Not|0|7", shows());
        }

        [Fact]
        public void FunctionThatIsNotAnOutputIsRefused()
        {
            go(0);
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                // Neither a step label nor ALWAYS is accepted as a pulse output; each gives
                // Error016 and the step stays empty.
                apply("L001", "On", "100", "50");
                apply("ALWAYS", "On", "100", "50");

                Assert.Equal(new[] { Properties.Resources.T_Msg_Error016, Properties.Resources.T_Msg_Error016 }, ui.Messages);
                Assert.Equal("||||||||", outputs(0));
            }
        }

        [Fact]
        public void DelayOutOfRangeIsRefused()
        {
            go(0);
            // One OK answer for each of the three refusals.
            using (Ui ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                // A negative first delay.
                apply("Y0", "On", "-1", "50");
                // 65000 with width 1 would put the second delay at 65001.
                apply("Y0", "On", "65000", "1");
                // 幅0のパルスは出力2のディレイが出力1と同じになる
                apply("Y0", "On", "100", "0");

                Assert.Equal(new[] { Properties.Resources.T_Msg_Error011, Properties.Resources.T_Msg_Error011, Properties.Resources.T_Msg_Error011 }, ui.Messages);
                Assert.Equal("||||||||", outputs(0));
            }
        }

        [Fact]
        public void OpenWindowFollowsTheStepAndShowsNoneForOutputsThatDoNotPair()
        {
            // Row 0 pairs into an On pulse of width 30 - 10 = 20; row 1 uses two different
            // functions and row 2 two HIGH outputs, so neither of them pairs.
            type(0, "Y0", 1, "10", "Y0", 0, "30");
            type(1, "Y0", 1, "10", "Y1", 0, "30");
            type(2, "Y0", 1, "10", "Y0", 1, "30");
            go(0);
            // Automatic showing is off, so reaching a pulse step does not open the window.
            Assert.False(pulseShown());

            Steps.Click(mWindow, "mBtnPulse");
            Assert.Equal("Y0|On|10|20", shows());
            // Once the button has opened it, the window follows each step change even with
            // automatic showing off.
            go(1);
            Assert.Equal("|||", shows());
            go(0);
            Assert.Equal("Y0|On|10|20", shows());
            go(2);
            Assert.Equal("|||", shows());
        }

        [Fact]
        public void WindowOpensWhereItWasLastClosed()
        {
            // The saved position the window opens at.
            Registry.Write("Pulse_Left", 200);
            Registry.Write("Pulse_Top", 150);
            Steps.Click(mWindow, "mBtnPulse");
            Assert.Equal(new Point(200, 150), pulse().Location);

            pulse().Location = new Point(230, 170);
            pulse().Close();
            Ui.Pump();
            // Closing keeps the last position, so the next window the button opens is at 230, 170
            // rather than at the saved 200, 150.
            Steps.Click(mWindow, "mBtnPulse");
            Assert.True(pulseShown());
            Assert.Equal(new Point(230, 170), pulse().Location);
        }

        [Fact]
        public void CompareWindowCannotApplyAPulse()
        {
            // A second step window opened for comparing; the finally block closes it even when an
            // assert fails, while the fixture's editing window is left for Dispose.
            StepMain comp = Steps.Open(OpenType.COMP);
            try
            {
                Ui.Field<ToolStripButton>(comp, "mBtnPulse").PerformClick();
                Ui.Pump();
                Pulse win = Ui.Field<Pulse>(comp, "mPulse");

                // The window opens, but nothing in it can be applied: the function box is read
                // only, and the kind and OK controls are disabled.
                Assert.True(Ui.Field<TextBox>(win, "mTbxKino").ReadOnly);
                Assert.False(Ui.Field<RadioButton>(win, "mRdoOnPulse").Enabled);
                Assert.False(Ui.Field<Button>(win, "mBtnOK").Enabled);
            }
            finally
            {
                comp.Close();
                comp.Dispose();
            }
        }
    }
}
