/*
 * Wraps a ViewSheet for grid display together with the number to be written back and a position
 * used for sorting.
 */
using RevitUtils;

namespace RoomNumberUpdate
{
  public class SheetContainer
  {
    private ViewSheet _sheet;

    private bool _orderAssigned;
    private string _newNumber;
    private int _order;

    public SheetContainer(ViewSheet sheet)
    {
      _sheet = sheet;
      _order = 0;
      OrderAssigned = false;
      // NewNumber starts as the current sheet number, so rows the user leaves alone are written
      // back unchanged.
      NewNumber = this.Number;
    }

    public bool OrderAssigned
    {
      get
      {
        return _orderAssigned;
      }
      set
      {
        _orderAssigned = value;
      }
    }

    public string Number
    {
      get
      {
        return _sheet.SheetNumber;
      }
    }

    public string NewNumber
    {
      get
      {
        return _newNumber;
      }
      set
      {
        _newNumber = value;
      }
    }

    public int Order
    {
      get
      {
        return _order;
      }
      set
      {
        _order = value;
        // Any nonzero order marks the sheet as ordered. Setting the order back to 0 does not clear
        // OrderAssigned.
        if (value != 0)
        {
          OrderAssigned = true;
        }
      }
    }

    public ViewSheet Sheet
    {
      get
      {
        return _sheet;
      }
    }
  }
}
