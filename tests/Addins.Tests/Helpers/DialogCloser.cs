using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Addins.Tests.Helpers
{
    /// <summary>
    /// Answers the modal Windows Forms dialogs (forms and message boxes) that open while it lives:
    /// each new dialog is handed to <c>answer</c> once, on the UI thread, from inside its own modal
    /// loop. The answer usually sets <c>form.DialogResult</c>, which closes it. Every dialog seen is
    /// kept in <see cref="Seen"/> (its Text) so a test can check what was shown. Mono does not tick
    /// the timer again while an answer runs: an answer that clicks something opening another dialog
    /// does it in <c>form.BeginInvoke(...)</c>.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> answered = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public DialogCloser(Action<Form> answer)
        {
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(EnumerateForms()))
                {
                    if (form.Visible && form.Modal && answered.Add(form))
                    {
                        Seen.Add(form.Text + ": " + TextOf(form));
                        answer(form);
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Closes every dialog with the given result.</summary>
        public DialogCloser(DialogResult result) : this(form => form.DialogResult = result)
        {
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        private static string TextOf(Control control)
        {
            // Mono's message box draws its text itself
            System.Reflection.FieldInfo message = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            string text = message != null ? message.GetValue(control) + " " : string.Empty;
            foreach (Control child in control.Controls)
            {
                if (child is Label || child is TextBoxBase)
                {
                    text += child.Text + " ";
                }

                text += TextOf(child);
            }

            return text;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
