/*
 * First dialog of the command: picks a phase, which rooms to renumber and how new numbers are
 * computed. The choices are read afterwards through the SelectionType, UpdateMethod and PhaseName
 * properties, which derive their values from the radio buttons and combo box at the moment they
 * are read. OK refuses the insert method unless the chosen phase equals the active phase passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace RoomNumberUpdate
{
    public partial class WindowSelectionType : Form
    {
        #region Fields
        private string appPath;
        /// <summary>
        /// Held only to check the selected phase in buttonOK_Click.
        /// </summary>
        private string activePhase; 
        #endregion

        #region Constructors
        /// <summary>
        /// With an empty phase list the combo box stays unbound, and PhaseName returns an empty
        /// string. Otherwise the first phase is preselected, then replaced by the active phase if
        /// it is in the list.
        /// </summary>
        public WindowSelectionType(string appPath, List<string> phaseList, string activePhase)
        {
            this.appPath = appPath;
            this.activePhase = activePhase;
            InitializeComponent();
            if (phaseList.Count > 0)
            {
                comboBoxPhase.DataSource = phaseList;
                comboBoxPhase.SelectedIndex = 0 ;
                if (activePhase != string.Empty)
                {
                    foreach (string phase in phaseList)
                    {
                        if (phase == activePhase)
                        {
                            // IndexOf returns the first occurrence. For ["Existing", "New"] with
                            // active "New", index 1 is selected.
                            comboBoxPhase.SelectedIndex = phaseList.IndexOf(phase);
                        }
                    }
                }
                
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Checks run in a fixed order, and OrderSelect is the fallback when none of the others is
        /// checked. The designer checks WindowSelect by default.
        /// </summary>
        public SelectionType SelectionType
        {
            get
            {
                if (this.radioButtonWindowSelect.Checked)
                {
                    return SelectionType.WindowSelect;
                }
                if (this.radioButtonAll.Checked )
                {
                    return SelectionType.All;
                }
                if (this.radioButtonLevelSelect.Checked)
                {
                    return SelectionType.LevelSelect;
                }
                else
                {
                    return SelectionType.OrderSelect;
                }
            }
        }

        /// <summary>
        /// Any choice other than Insert new number yields SelectedOrder.
        /// </summary>
        public UpdateMethod UpdateMethod
        {
            get
            {
                if (this.radioButtonMethodInsertNumber.Checked)
                {
                    return UpdateMethod.InsertNumber;
                }
                else
                {
                    return UpdateMethod.SelectedOrder;
                }
            }
        }

        /// <summary>
        /// Empty when no phase is selected, such as with an empty phase list.
        /// </summary>
        public string PhaseName
        {
            get
            {
                if (comboBoxPhase.SelectedItem != null)
                {
                    return (string)this.comboBoxPhase.SelectedItem;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        #region Private Methods
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Returning without closing lets the user pick another phase. With no phases and
                // an empty active phase, both sides are empty and the check passes.
                if (this.radioButtonMethodInsertNumber.Checked && this.PhaseName != activePhase)
                {
                    MessageBox.Show("The selecte phase must be the active phase of the Revit project to insert new")
                    ;
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RoomNumberUpdateCommand.ShowErrorDialog(ex);
            }
            // Runs after an exception too, in which case DialogResult was never set to OK.
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Help comes from Help.chm beside the assembly. Failures are ignored.
                string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Help.chm";
                Help.ShowHelp(null, file, HelpNavigator.Topic, @"htmlfiles/Revit Room Number Update.htm");
            }
            catch
            {
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Releases designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion









    }
}
