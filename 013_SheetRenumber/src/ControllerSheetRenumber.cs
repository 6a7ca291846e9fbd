/*
 * Opens the sheet renumber dialog for the given Application and passes any exception raised while
 * building or showing it to SheetRenumberCommand.ShowErrorDialog.
 */
using System.Reflection;

using RevitUtils;

namespace SheetRenumber
{
    public class ControllerSheetRenumber
    {
        #region Members
        private readonly Application _application;
        private static string _appPath;

        #endregion

        #region Constructors

        public ControllerSheetRenumber(Application application)
        {
            _application = application;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Folder of the running assembly, worked out on the first read and kept in the static
        /// field for every later read.
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (_appPath == null)
                    _appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return _appPath;
            }
        }
        #endregion

        #region Methods
        #endregion
        #region Private
        public void StartSheetRenumberUpdate()
        {
            try
            {
                var form = new FormSheetRenumber(_application);
                // ShowDialog blocks until the form closes, so the catch below also covers failures
                // inside the dialog's handlers.
                form.ShowDialog();
            }
            catch (System.Exception ex)
            {
                SheetRenumberCommand.ShowErrorDialog(ex);
            }
        }
        #endregion
    }
}
