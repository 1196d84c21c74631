using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WATU.Tests
{
    /// <summary>
    /// Answers the message boxes that a tested path shows, as a user would, and keeps their texts.
    /// The boxes run their own modal loop, which still dispatches this timer.
    /// </summary>
    internal sealed class ModalCloser : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 20 };

        public ModalCloser(DialogResult answer = DialogResult.OK)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Calls open, which shows dialog T modally; once T is up, fill edits it and it is closed
        /// with result, as its OK or キャンセル button does.
        /// </summary>
        public static void WithDialog<T>(Action open, Action<T> fill, DialogResult result) where T : Form
        {
            Timer dialogTimer = new Timer { Interval = 20 };
            dialogTimer.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dlg == null) return;
                dialogTimer.Stop();
                fill(dlg);
                dlg.DialogResult = result;
            };
            dialogTimer.Start();
            open();
            dialogTimer.Dispose();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
