using System;
using System.Drawing;
using System.IO;
using System.Reflection;

using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Autodesk.Revit.DB; // контекст Revit для запросов                 
using Autodesk.Revit.UI; // классы для создания пользовательского интерфейса Revit 
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;

using BIMAssist;

using RevitUtils;

using IDSUtils.General;
using log4net;

namespace NoteBlockCreator
{
    /// <summary>
    /// Точка входа в приложение.
    /// </summary>
    [BAModule]
    public partial class NoteBlockCreatorApplication : IBAModule
    {
        private BAMain _baMain = null;
        private static string _appPath;

        private readonly ILog _log = LogManager.GetLogger(typeof(NoteBlockCreatorApplication));

        public NoteBlockCreatorApplication()
        {
        }

        /// <summary>
        /// Computed on first use and cached. It is the folder holding this assembly, and the icon
        /// paths under img are resolved against it.
        /// </summary>
        public static string AppPath => _appPath ?? (_appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

        public string ModuleName
        {
            get
            {
                return "Блоки со спецификацией"; //  Название приложения. Пишется в произвольной форме. Например, "ЭКРАН"
            }
        }

        public ButtonData GetApplicationButton()
        {
            PushButtonData buttonData = new PushButtonData(
                "Блоки со спецификацией", //Название кнопки. Пишется в произвольной форме. Например, "ЭКРАН"
                "Блоки со спецификацией", 
                Assembly.GetExecutingAssembly().Location,
                "NoteBlockCreator.NoteBlockCommand" // "Название библиотеки.Namespace.Имя класса в Plugin.cs"
                )
            { ToolTip = "Блоки со спецификацией" }; // Всплывающая подсказка. Пишется в том виде, в котором вы хотите его увидеть в Ревите

            // указывается расположение файла большой иконки кнопки, имя файла и его расширение (png)
            buttonData.LargeImage = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, "img\\btn_big.png"), UriKind.Absolute));

            // указывается расположение файла маленькой иконки кнопки, имя файла и расширение (png)
            buttonData.Image = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, "img\\btn_small.png"), UriKind.Absolute));

            return buttonData;
        }

        /// <summary>
        /// Выполняет обработку ошибки в приложении, возникающей в момент загрузки лицензии
        /// </summary>
        /// <param name="e">Ошибка</param>
        public static void ReportError(Exception e)
        {
            // The assembly version is sent with the error report.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            new ErrorReportDialog(string.Empty).ShowErrorReportDialog(version.ToString(), e, "IDS.BIM.Revit.Add-Ins");
        }

        public void ActivateLicense(UIControlledApplication application, BAMain baMain)
        {
            _baMain = baMain;

            // Stays false only when no button from this assembly exists yet. This keeps repeated
            // activations from adding a second button.
            bool find = false;

            // проверяем, есть в командах BAMain кнопка от нашего потока
            foreach (RibbonItem item in _baMain.MainMenu.GetItems())
            {
                // Buttons are matched by the path of this assembly, so several modules can share
                // the menu. The cast runs only after the ItemType check passes, so other ribbon
                // item kinds never reach it.
                if (item.ItemType == RibbonItemType.PushButton &&
                    ((PushButton)item).AssemblyName == Assembly.GetExecutingAssembly().Location)
                {
                    find = true;

                    item.Enabled = true;
                }
            }

            // если нет, то добавляем в Ribbon BIMAssist по образу и подобию
            if (!find)
            {
                // Built the same way as in GetApplicationButton but without the tooltip. The name
                // and class given here decide which command the button runs.
                PushButtonData buttonData = new PushButtonData(
                    "Блоки со спецификацией", //Название кнопки. Пишется в произвольной форме. Например, "ЭКРАН"
                    "Блоки со спецификацией", 
                   Assembly.GetExecutingAssembly().Location,
                    "NoteBlockCreator.NoteBlockCommand" // "Название библиотеки.Namespace.Имя класса в Plugin.cs"
                    );

                // указывается расположение файла большой иконки кнопки, имя файла и его расширение (png)
                buttonData.LargeImage = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, "img\\btn_big.png"), UriKind.Absolute));

                // указывается расположение файла маленькой иконки кнопки, имя файла и расширение (png)
                buttonData.Image = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, "img\\btn_small.png"), UriKind.Absolute));

                _baMain.MainMenu.AddItem(buttonData);
            }
        }

        /// <summary>
        /// Needs _baMain from OnStartup or ActivateLicense; if neither has run, _baMain is null and
        /// the loop throws.
        /// </summary>
        public void RevokeLicense()
        {
            // проверяем, есть в командах BAMain кнопка от нашего потока
            foreach (RibbonItem item in _baMain.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton &&
                    ((PushButton)item).AssemblyName == Assembly.GetExecutingAssembly().Location)
                {
                    // The button is disabled rather than removed, so a later ActivateLicense finds
                    // it and enables it again.
                    item.Enabled = false;
                }
            }
        }

        public Boolean IsLicenseRequired { get { return true; } }

        public string ProductIdentifier
        {
            get
            {
                return "NoteBlockCreator"; //наименование модуля, указанное в ключе лицензии
            }
        }

        public void OnStartup(UIControlledApplication application, BAMain baMain)
        {
            StatusMessage.Clear();
            _baMain = baMain;
            // From here on, every document change in the session goes to OnRevitDocumentChanged.
            application.ControlledApplication.DocumentChanged += OnRevitDocumentChanged;
        }

    }
}
