// Stand-in for the host API's ribbon (Autodesk.Revit.UI): panels hold the buttons that add-ins add,
// listed by the host program with their name, command class and enabled state.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed, Cancelled }

    public enum RibbonItemType { PushButton, PulldownButton, SplitButton, ToggleButton, RadioButtonGroup, ComboBox, TextBox }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; private set; }
        public string ToolTip { get; set; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        // Images are WPF image sources in the host; they are kept as given and never drawn here.
        public object Image { get; set; }
        public object LargeImage { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    public class RibbonItem
    {
        internal RibbonItem(RibbonItemType type, RibbonItemData data)
        {
            ItemType = type;
            Name = data.Name;
            ItemText = data is ButtonData ? ((ButtonData)data).Text : data.Name;
            ToolTip = data.ToolTip;
            Enabled = true;
        }
        public RibbonItemType ItemType { get; private set; }
        public string Name { get; private set; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(RibbonItemType.PushButton, data)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }
        public string AssemblyName { get; private set; }
        public string ClassName { get; private set; }
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name) { Name = name; }
        public string Name { get; private set; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            // Revit accepts pulldown, split and other item data here. This stub throws
            // System.ArgumentException for anything but a push button, and also for a name already
            // on the panel. In both cases Revit throws
            // Autodesk.Revit.Exceptions.ArgumentException.
            if (!(itemData is PushButtonData))
                throw new ArgumentException("Only push buttons are supported.");
            if (_items.Exists(i => i.Name == itemData.Name))
                throw new ArgumentException("An item named " + itemData.Name + " is already on the panel.");
            RibbonItem item = new PushButton((PushButtonData)itemData);
            _items.Add(item);
            return item;
        }

        public IList<RibbonItem> GetItems() { return _items.AsReadOnly(); }
    }

    public partial class UIControlledApplication
    {
        private readonly List<RibbonPanel> _panels = new List<RibbonPanel>();

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            // A panel name that is already in use is accepted here and gives a second panel,
            // unlike Revit, which throws an ArgumentException.
            RibbonPanel panel = new RibbonPanel(panelName);
            _panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() { return new List<RibbonPanel>(_panels); }
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Automatic, Manual, ReadOnly }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; private set; }
    }
}
