/*
 * Runs a Revit external command that opens the note block creator dialog inside one manual
 * transaction. The document changes are committed when the dialog closes and rolled back if
 * anything throws. Before the dialog opens, the shared status record is reset for the active
 * document. NoteBlockAnnotationContainer holds one numbered note with its view name, occurrence
 * count, annotation symbol and nested child notes, and also exposes its number parsed as a double.
 * ErrorContainer carries a single error text, and failures are reported through an error report
 * dialog stamped with the assembly version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Xaml;
using System.Xml.Serialization;
using System.Windows.Documents;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitUtils;
using IDSUtils.General;
using Autodesk.Revit.DB.Plumbing;
using NoteBlockCreator.Properties;
using System.Reflection;
using System.Windows.Controls;
using log4net;
using View = Autodesk.Revit.DB.View;
using AnnotationSymbol = RevitUtils.AnnotationSymbol;

namespace NoteBlockCreator
{
    public class ErrorContainer
    {
        private string error;

        public ErrorContainer()
        {
        }

        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }
    }
    public class NoteBlockAnnotationContainer
    {
        private string number;
        private string note;
        private string viewName;
        private string numberOfOccurences;
        private AnnotationSymbol symbol;
        private List<NoteBlockAnnotationContainer> children;

        /// <summary>
        /// Children starts as an empty list so callers can add sub-notes without a null check;
        /// Number, Note and Symbol stay null until set, while ViewName and NumberOfOccurences start
        /// empty.
        /// </summary>
        public NoteBlockAnnotationContainer()
        {
            NumberOfOccurences = "";
            ViewName = String.Empty;
            Children = new List<NoteBlockAnnotationContainer>();
        }

        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

        public string ViewName
        {
            get
            {
                return viewName;
            }
            set
            {
                viewName = value;
            }
        }

        public string NumberOfOccurences
        {
            get
            {
                return numberOfOccurences;
            }
            set
            {
                numberOfOccurences = value;
            }
        }

        public AnnotationSymbol Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }

        public List<NoteBlockAnnotationContainer> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }

        /// <summary>
        /// Parses Number with the invariant culture, allowing thousands separators and exponents,
        /// so "1,234.5" gives 1234.5; a null or non-numeric number such as "A1" gives 0 rather than
        /// throwing.
        /// </summary>
        public double NumericNumber
        {
            get
            {
                double value;
                if (double.TryParse(this.Number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
                {
                    return value;
                }
                return 0;
            }
        }
    }
    [TransactionAttribute(TransactionMode.Manual)]
    public class NoteBlockCommand : IExternalCommand
    {
        /// <summary>
        /// Cached after the first read of AppPath, since the assembly location does not change
        /// during a session.
        /// </summary>
        private static string appPath;

        public static string AppPath
        {
            get
            {
                if (appPath == null)
                {
                    appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return appPath;
            }
        }

        public Result Execute(ExternalCommandData revit,
            ref string message, ElementSet elements)
        {
            // The command is marked TransactionMode.Manual, so it must open its own transaction;
            // starting it before the dialog lets any document edits the dialog makes fall inside
            // this single transaction.
            Application application = new Application(revit.Application);
            Transaction trans = new Transaction(application.RevitApplication.ActiveUIDocument.Document, "Creation du cartouche");
            trans.Start();
            try
            {
                // A failure to reset the status record is swallowed so the dialog still opens.
                try
                {
                    StatusMessage.Register(revit.Application.ActiveUIDocument.Document);
                }
                catch { }
                WindowNoteBlockCreator wnoteblock = new WindowNoteBlockCreator(application,AppPath
                    );
                // ShowDialog blocks until the window closes, so the commit only happens after all
                // work in the dialog is done.
                wnoteblock.ShowDialog();

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back discards every change made since Start, so a failure leaves the
                // document as it was before the command ran.
                trans.RollBack();
                ShowErrorDialog(ex);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Public and static so other code can report exceptions the same way; the message is built
        /// from resource strings, with the application name inserted into the report template.
        /// </summary>
        public static void ShowErrorDialog(Exception ex)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            new ErrorReportDialog(string.Empty).ShowErrorReportDialog(version.ToString(), ex, String.Format(Resources.ErrorReportMessage, Resources.RevitApplicationName));
        }
    }
}
