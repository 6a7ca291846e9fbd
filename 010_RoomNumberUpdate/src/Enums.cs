/*
 * Enumerations for the dialog choices: which rooms to renumber, how to compute numbers, what to
 * rename.
 */
namespace RoomNumberUpdate
{
    public enum SelectionType
    {
        WindowSelect,
        OrderSelect,
        LevelSelect,
        All
    }

    public enum UpdateMethod
    {
        InsertNumber,
        SelectedOrder
    }

    public enum RenameType
    {
        Rooms,
        Sheets
    }



}
