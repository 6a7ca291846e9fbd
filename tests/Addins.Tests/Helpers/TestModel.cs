using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Addins.Tests.Helpers
{
    /// <summary>
    /// A session with one model open as the active document, made from the model file text (the format
    /// is described in stubs/RevitAPI/DB/ModelFile.cs), written to a temp file that Dispose removes:
    /// <code>using (TestModel m = new TestModel("&lt;Model ActiveView='10'&gt;...&lt;/Model&gt;")) { ... }</code>
    /// </summary>
    public sealed class TestModel : IDisposable
    {
        public TestModel(string modelXml)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(Path, modelXml);
            UIApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            UIApplication.OpenAndActivateDocument(Path);
            CommandData = new ExternalCommandData(UIApplication);
        }

        public string Path { get; private set; }
        public UIApplication UIApplication { get; private set; }
        public Document Document { get { return UIApplication.ActiveUIDocument.Document; } }
        public ExternalCommandData CommandData { get; private set; }

        public Element this[int id] { get { return Document.GetElement(new ElementId(id)); } }

        /// <summary>Saves the model and opens the file again in a new session, as a user would.</summary>
        public Document SaveAndReopen()
        {
            Document.Save();
            return new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(Path);
        }

        /// <summary>
        /// Answers console prompts (picking) with the given lines and keeps what is written to the console,
        /// until disposed: <code>using (var console = TestModel.Console("3", "")) { ...; console.Output }</code>
        /// </summary>
        public static ConsoleScope Console(params string[] inputLines)
        {
            return new ConsoleScope(string.Join(Environment.NewLine, inputLines) + Environment.NewLine);
        }

        public void Dispose()
        {
            if (File.Exists(Path)) File.Delete(Path);
        }

        public sealed class ConsoleScope : IDisposable
        {
            private readonly TextReader _in = System.Console.In;
            private readonly TextWriter _out = System.Console.Out;
            private readonly StringWriter _output = new StringWriter();

            internal ConsoleScope(string input)
            {
                System.Console.SetIn(new StringReader(input));
                System.Console.SetOut(_output);
            }

            public string Output { get { return _output.ToString(); } }

            public void Dispose()
            {
                System.Console.SetIn(_in);
                System.Console.SetOut(_out);
            }
        }
    }
}
