/*
 * A menu form that passes its one SharedParametersService to whichever of three tool windows its
 * buttons open, each shown modelessly and skipped when a form with the matching name is already
 * open.
 */
using System;
using System.Windows.Forms;

using FamilyProcessor.Services;

namespace FamilyProcessor.Forms.SharedParameterFile
{
    public partial class SharedParameterFileManager : Form
    {
        SharedParametersService sharedParameterService;

        public SharedParameterFileManager(SharedParametersService sharedParameterService)
        {
            InitializeComponent();
            this.sharedParameterService = sharedParameterService;
        }

        /// <summary>
        /// Run by the button labelled "Change Parameter Name", per the designer wiring.
        /// </summary>
        private void CreateSharedParameter_Click(object sender, EventArgs e)
        {
            // Application.OpenForms is looked up by each form's Name, so a match here returns
            // without opening another window.
            if (Application.OpenForms["CreateSharedParameterForm"] != null)
            {
                return;
            }
            var form2 = new CreateSharedParameterForm(sharedParameterService);
            form2.Show();
        }

        /// <summary>
        /// Run by the button labelled "Swap Parameter Field".
        /// </summary>
        private void SwapPrameterField_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["SharedParameterForm"] != null)
            {
                return;
            }
            var form2 = new SharedParameterForm(sharedParameterService);
            form2.Show();

        }

        private void MergeFiles_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["MergeSharedParameterForm"] != null)
            {
                return;
            }
            var form2 = new MergeSharedParameterForm(sharedParameterService);
            form2.Show();
        }
    }
}
