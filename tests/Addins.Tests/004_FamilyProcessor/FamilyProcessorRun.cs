using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor;

namespace Addins.Tests.FamilyProcessorTests
{
    /// <summary>
    /// The window tests answer every modal form of the process, so they run alone.
    /// </summary>
    [Xunit.CollectionDefinition("FamilyProcessor windows", DisableParallelization = true)]
    public class FamilyProcessorWindows
    {
    }

    /// <summary>
    /// Runs FamilyProcessor.ProcessorCommand on a family model as the host does and lets a test work
    /// its main window while it is open: clicking buttons by their text (ribbon buttons too) and
    /// reaching a view's controls by field name. Other dialogs that open are answered by
    /// <see cref="Answer"/>: by default its Open, Save, Yes or OK button is clicked (a file dialog
    /// then takes the FileName set on it beforehand).
    /// </summary>
    internal sealed class FamilyProcessorRun : IDisposable
    {
        public const string Family = @"<Model IsFamilyDocument='true' CurrentType='2' VersionName='Test' DisplayUnits='UT_Length:DUT_MILLIMETERS'>
  <Element Id='1' Class='Family' Name='Door'>
    <Parameter Name='OmniClass Number' BuiltIn='OMNICLASS_CODE' StorageType='String' Value=''/>
  </Element>
  <Element Id='2' Class='FamilyType' Name='Small'/>
  <Element Id='3' Class='FamilyType' Name='Large'/>
  <Element Id='4' Class='FamilyParameter' Name='Width' ParameterType='Length' Group='PG_GEOMETRY' Instance='false'>
    <Parameter Name='Small' StorageType='Double' Value='600'/>
    <Parameter Name='Large' StorageType='Double' Value='900'/>
  </Element>
  <Element Id='5' Class='FamilyParameter' Name='Note' ParameterType='Text' Group='PG_TEXT' Instance='true'/>
  <Element Id='6' Class='Material' Name='Oak' Color='120,80,40' Transparency='10'/>
</Model>";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "fp-" + Guid.NewGuid().ToString("N"));
        public readonly TestModel Model;
        public Action<Form> Answer = form =>
        {
            Button button = (Button)All(form).FirstOrDefault(c => c is Button && new[] { "Open", "Save", "Yes", "OK" }.Contains(c.Text));
            if (button != null) button.PerformClick();
            else form.DialogResult = DialogResult.OK;
        };
        public string Output;

        public FamilyProcessorRun(string model = Family)
        {
            Directory.CreateDirectory(Folder);
            Model = new TestModel(model);
            // OmniClassManager reads %APPDATA%\BIMAssist\Omniclass{version}.txt
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Environment.SetEnvironmentVariable("APPDATA", Folder);
        }

        public string File(string name) { return Path.Combine(Folder, name); }

        /// <summary>Runs the command with the main window worked by <paramref name="work"/>, then saves the model as the host does.</summary>
        public Result Run(Action<MainWindow> work)
        {
            Result result;
            string message = null;
            using (var console = TestModel.Console())
            using (new DialogCloser(form =>
            {
                MainWindow window = form as MainWindow;
                if (window == null)
                {
                    Answer(form);
                    return;
                }
                try
                {
                    // A timer does not tick again inside its own handler, so dialogs opened while
                    // the window is worked are answered by a second closer.
                    using (new DialogCloser(inner => { if (!(inner is MainWindow)) Answer(inner); }))
                    {
                        work(window);
                    }
                }
                finally
                {
                    window.Close();
                }
            }))
            {
                result = new ProcessorCommand().Execute(Model.CommandData, ref message, new ElementSet());
                Output = console.Output;
            }
            Model.Document.Save();
            return result;
        }

        public Document Reopen() { return new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(Model.Path); }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }

        /// <summary>Clicks the visible button (or radio button) with this text.</summary>
        public static void Click(Control root, string text)
        {
            Control control = All(root).First(c => c is ButtonBase && c.Visible && c.Text == text);
            if (control is Button) ((Button)control).PerformClick();
            else ((RadioButton)control).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Types a value into the first row's cell of the column bound to the property.</summary>
        public static void SetCell(DataGridView grid, string property, object value)
        {
            grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == property).Value = value;
        }

        /// <summary>Opens the ribbon tab and clicks its button, as the user does.</summary>
        public static void Ribbon(MainWindow window, string tab, string button)
        {
            Click(window, tab);
            Click(window, button);
        }

        /// <summary>Selects the grid rows whose first cell has one of the values.</summary>
        public static void Select(DataGridView grid, params string[] firstCells)
        {
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Selected = firstCells.Contains(Convert.ToString(row.Cells[0].Value));
            }
        }

        public void Dispose()
        {
            Model.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
