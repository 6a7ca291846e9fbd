using System;
using System.Windows.Forms;

namespace FamilyProcessor
{
    /// <summary>
    /// Represents the base class for any kind of user interface, providing save and cancel actions.
    /// </summary>
    public class View : UserControl
    {
        /// <summary>
        /// Set only by the public constructor. Views made through the protected parameterless
        /// constructor have a null Host.
        /// </summary>
        private IHost _host;

        /// <summary>
        /// Occurs when save action of current dialog should execute.
        /// </summary>
        public event EventHandler SaveActions;

        /// <summary>
        /// Occurs when cancel action of current dialog should execute.
        /// </summary>
        public event EventHandler Cancel;

        /// <summary>
        /// Protected parameterless constructor.
        /// </summary>
        protected View() { }

        /// <summary>
        /// Keeps the host the view is shown in, which is exposed through Host.
        /// </summary>
        public View(IHost host)
        {
            SetHost(host);
        }

        /// <summary>
        /// Provides access to Host instance.
        /// </summary>
        public virtual IHost Host { get { return _host; } }

        private void SetHost(IHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Raises save action event when a save action is performed.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSaveActions(EventArgs e)
        {
            // The null check means raising the event with no subscribers does nothing. The handler
            // is read twice, so removing the last handler between the check and the call on
            // another thread would throw.
            if (SaveActions != null)
            {
                SaveActions(this, e);
            }
        }

        /// <summary>
        /// Raises cancel action event when cancel action is performed.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCancel(EventArgs e)
        {
            // Same pattern as OnSaveActions: with no handlers attached, Cancel is a no-op.
            if (Cancel != null)
            {
                Cancel(this, e);
            }
        }
    }
}
