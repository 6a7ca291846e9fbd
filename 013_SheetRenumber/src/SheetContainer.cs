/*
 * Wraps one ViewSheet for the renumber grid, reading its current number from the sheet and holding
 * the proposed number and order beside it.
 */
using RevitUtils;

namespace SheetRenumber
{
    public class SheetContainer
    {
        #region Fields

        private int _order;

        #endregion

        #region Constructors

        public SheetContainer(ViewSheet sheet)
        {
            Sheet = sheet;
            Order = 0;
            this.OrderAssigned = false;
            // Starts equal to the current number, so rows the user never edits keep it.
            this.NewNumber = this.Number;
        }

        #endregion

        #region Properties

        public bool OrderAssigned { get; set; }
        public string Number
        {
            get { return Sheet.SheetNumber; }
        }

        public string NewNumber { get; set; }
        public int Order
        {
            get { return _order; }
            // Any nonzero value marks the order as assigned; setting 0 later does not clear the
            // flag.
            set
            {
                _order = value;
                if (value != 0)
                    OrderAssigned = true;
            }
        }
        public ViewSheet Sheet { get; }
        #endregion
    }
}
