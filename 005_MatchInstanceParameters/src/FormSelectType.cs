/*
 * A modal picker that fills one list box with either elements or strings and returns the chosen
 * item once the dialog closes. The caller builds it with one of the two lists, shows it, checks
 * DialogResult (OK or Cancel from the two buttons), then reads SelectedItem; ItemCount lets the
 * caller see whether the list is empty before showing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RevitUtils;


namespace MatchInstanceParameters
{
    public partial class FormSelectType : Form
    {
        public FormSelectType(List<Element> elementList)
        {
            InitializeComponent();
            this.lbType.DataSource = elementList;
        }

        public FormSelectType(List<string> valueList)
        {
            InitializeComponent();
            this.lbType.DataSource = valueList;
        }

        /// <summary>
        /// Null when nothing is selected; a string selection comes back as a string and anything
        /// else is cast to Element, which throws if the bound list held some other type.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                if (this.lbType.SelectedItem != null)
                {
                    if (this.lbType.SelectedItem is string)
                    {
                        return (string)this.lbType.SelectedItem;
                    }
                    else
                    {
                        return (Element)this.lbType.SelectedItem;
                    }
                }
                return null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public int ItemCount()
        {
            return this.lbType.Items.Count;
        }
    }
}
