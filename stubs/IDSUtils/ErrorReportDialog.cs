// Stand-in for the vendor utility library's error report dialog (IDSUtils.General): shows the error,
// the add-in version and the caller's text in a plain Windows Forms dialog, and writes them to the
// standard error stream so a console run keeps a record.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IDSUtils.General
{
    public class ErrorReportDialog
    {
        private readonly string _contact;

        public ErrorReportDialog(string contact)
        {
            _contact = contact;
        }

        public void ShowErrorReportDialog(string version, Exception exception, string text)
        {
            string report = text + " (version " + version + ")" + Environment.NewLine + exception;
            Console.Error.WriteLine("Error report: " + report);
            using (Form form = new Form())
            {
                form.Text = text;
                form.Size = new Size(600, 400);
                TextBox box = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Text = report };
                Button close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(box);
                form.Controls.Add(close);
                form.AcceptButton = close;
                form.ShowDialog();
            }
        }
    }
}
