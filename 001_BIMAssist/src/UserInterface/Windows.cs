/*
 * Builds three licensing dialogs in code: an expiry notice, a wait window shown while the
 * agreements are fetched, and a viewer for one agreement. Each reports the user's choice only
 * through the form's dialog result, set by the button pressed. The expiry notice also turns that
 * result into a nullable bool and exposes its opt-out box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BIMAssist.UserInterface
{
    /// <summary>
    /// Tells that the licence expires soon; true when the user wants to renew it.
    /// </summary>
    public class WindowExpirationNotice : Form
    {
        private readonly CheckBox checkBoxDisable;

        public WindowExpirationNotice(string labelTextDays)
        {
            Text = "License Expiration";
            Size = new Size(420, 200);
            StartPosition = FormStartPosition.CenterScreen;

            Label label = new Label { Text = "Your license is about to expire. " + labelTextDays, Location = new Point(12, 12), Size = new Size(380, 40) };
            checkBoxDisable = new CheckBox { Text = "Do not show this message again", Location = new Point(12, 60), Size = new Size(380, 24) };
            Button buttonRenew = new Button { Text = "Renew", DialogResult = System.Windows.Forms.DialogResult.OK, Location = new Point(216, 110) };
            Button buttonClose = new Button { Text = "Close", DialogResult = System.Windows.Forms.DialogResult.Cancel, Location = new Point(306, 110) };
            Controls.AddRange(new Control[] { label, checkBoxDisable, buttonRenew, buttonClose });
            // Enter presses Renew and Escape presses Close; each button's DialogResult closes a
            // modal form with that value.
            AcceptButton = buttonRenew;
            CancelButton = buttonClose;
        }

        /// <summary>
        /// Hides the Form property: null while the result is None, true only for OK from Renew,
        /// false for any other value such as Cancel.
        /// </summary>
        public new bool? DialogResult
        {
            get
            {
                if (base.DialogResult == System.Windows.Forms.DialogResult.None) { return null; }
                return base.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
        }

        public bool DisableCheck
        {
            get { return checkBoxDisable.Checked; }
        }
    }

    /// <summary>
    /// Shown while the licence agreements are downloaded.
    /// </summary>
    public class BAWindowDownloadEULAs : Form
    {
        public BAWindowDownloadEULAs()
        {
            Text = "License Agreements";
            Size = new Size(360, 100);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Checking the license agreements...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }

    /// <summary>
    /// Shows one licence agreement; Yes accepts it and No declines it.
    /// </summary>
    public class FormEULA : Form
    {
        public FormEULA(string eulaFile)
        {
            Text = "License Agreement - " + Path.GetFileName(eulaFile);
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;

            RichTextBox text = new RichTextBox { ReadOnly = true, Dock = DockStyle.Fill };
            string content = File.ReadAllText(eulaFile);
            // Text starting with the RTF header is loaded as formatted text, anything else as
            // plain text.
            if (content.StartsWith(@"{\rtf")) { text.Rtf = content; } else { text.Text = content; }

            // RightToLeft flow puts the first added button, I Decline, at the right edge and I
            // Accept to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button buttonNo = new Button { Text = "I Decline", DialogResult = System.Windows.Forms.DialogResult.No };
            Button buttonYes = new Button { Text = "I Accept", DialogResult = System.Windows.Forms.DialogResult.Yes };
            buttons.Controls.Add(buttonNo);
            buttons.Controls.Add(buttonYes);

            // Docking runs in reverse of the add order, so the button panel, added last, claims
            // the bottom strip before the text box fills the rest.
            Controls.Add(text);
            Controls.Add(buttons);
        }
    }
}
