using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// Answers, in turn, the modal windows (message boxes, dialogs) that the code under test opens,
    /// and records each message box's text. One that no answer is left for is closed with Cancel
    /// and recorded as unexpected.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Queue<Action<Form>> mAnswers;
        private readonly List<Form> mSeen = new List<Form>();
        private readonly Timer mTimer = new Timer { Interval = 50 };

        public readonly List<string> Messages = new List<string>();

        public Ui(params Action<Form>[] pAnswers)
        {
            mAnswers = new Queue<Action<Form>>(pAnswers);
            mTimer.Tick += tick;
            mTimer.Start();
        }

        /// <summary>Every answer was used.</summary>
        public bool Done => mAnswers.Count == 0;

        private void tick(object sender, EventArgs e)
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (!form.Modal || !form.Visible || mSeen.Contains(form)) continue;
                mSeen.Add(form);
                // A dialog shown again (the same form) is answered again.
                form.VisibleChanged += (s, a) => { if (!form.Visible) mSeen.Remove(form); };
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null) Messages.Add((string)text.GetValue(form));
                if (mAnswers.Count == 0)
                {
                    Messages.Add("unexpected " + form.GetType().Name);
                    form.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // Answered from the window's own loop, so that a box the answer opens is
                    // answered too.
                    Action<Form> answer = mAnswers.Dequeue();
                    form.BeginInvoke((Action)(() => answer(form)));
                }
            }
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }

        /// <summary>Closes the window with this result (a message box button).</summary>
        public static Action<Form> Answer(DialogResult pResult) => form => form.DialogResult = pResult;

        /// <summary>Types a path into a file dialog and confirms it.</summary>
        public static Action<Form> FileName(string pPath) => form =>
        {
            foreach (Control c in All(form))
            {
                if (c is ComboBox box && box.DropDownStyle != ComboBoxStyle.DropDownList) box.Text = pPath;
            }
            foreach (Control c in All(form))
            {
                if (c is Button b && (b.Text.Contains("Open") || b.Text.Contains("Save"))) { b.PerformClick(); return; }
            }
        };

        /// <summary>All controls of a window, depth first.</summary>
        public static IEnumerable<Control> All(Control pParent)
        {
            foreach (Control c in pParent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>A private field of the program's objects, as a user sees it on the window.</summary>
        public static T Field<T>(object pObject, string pName)
        {
            return (T)pObject.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObject);
        }

        /// <summary>Calls a private method of the program's objects (a button's click handler).</summary>
        public static object Call(object pObject, string pName, params object[] pArgs)
        {
            return pObject.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pObject, pArgs);
        }

        /// <summary>Lets the window process its pending events.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        /// <summary>A new empty folder for the test's files.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "brtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
