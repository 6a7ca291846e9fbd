/*
 * Shows a WPF dialog where the user picks a scope with radio buttons and a phase from a drop-down
 * list. The caller passes a level name, the phase names and the count of selected doors. After the
 * dialog returns, the caller reads the scope flags and the chosen phase. OK and Cancel set the
 * dialog result, and Help opens a compiled help file stored next to the assembly.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;

namespace DoorMarkUpdate
{
    /// <summary>
    /// Interaction logic for WindowDoorSelection.xaml
    /// </summary>
    public partial class WindowDoorSelection : Window
    {
        string drawingNumStr;
        /// <summary>
        /// Labels the radio buttons and fills the phase list with one item per name, where each
        /// item's text and value are the same string. It then defaults to the first phase and the
        /// level scope.
        /// </summary>
        public WindowDoorSelection(string levelName, List<string> phaseList, int numDoorsSelected, string appPath)
        {
            try
            {
                InitializeComponent();
                LevelRadio.Content = "Level Doors - " + levelName;
                DoorsRadio.Content = "Selected Doors - (" + numDoorsSelected.ToString() + ")";

                // With no doors selected, the selected-doors scope would have nothing to act on,
                // so it is disabled.
                if (numDoorsSelected == 0)
                {
                    DoorsRadio.IsEnabled = false;
                }
                foreach (string phase in phaseList)
                {
                    PhaseItem item = new PhaseItem();
                    item.SetName(phase);
                    item.SetValue(phase);
                    PhaseSelector.Items.Add(item);
                }
                PhaseSelector.SelectedIndex = 0;
                LevelRadio.IsChecked = true;

                drawingNumStr = appPath;
            }
            catch
            {
            }

        }

        /// <summary>
        /// The flag is nullable because a radio button's IsChecked is bool?.
        /// </summary>
        public bool? WindowSelect
        {
            get
            {
                return WindowRadio.IsChecked;
            }
        }

        public bool? LevelSelect
        {
            get
            {
                return LevelRadio.IsChecked;
            }
        }

        public bool? AllSelect
        {
            get
            {
                return AllRadio.IsChecked;
            }
        }

        public string Phase
        {
            get
            {
                // Returns null when no item is selected, for example when the phase list was
                // empty.
                if (PhaseSelector.SelectedItem != null)
                {
                    PhaseItem selectedPhase = (PhaseItem)PhaseSelector.SelectedItem;
                    // Each value was set to the phase name, so this cast yields that name.
                    return (string)selectedPhase.GetValue();
                }
                else
                    return null;
            }
        }
        private void bt_OK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends ShowDialog with true, which tells the caller to read the
            // selection properties.
            DialogResult = true;
            Close();
        }

        private void bt_Cancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void bt_HelpButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Looks for the help file in the folder of the running assembly and opens its
                // Overview.htm topic.
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\DoorMarkUpdateHelp.chm";
                System.Windows.Forms.Help.ShowHelp(null, assemblyPath, System.Windows.Forms.HelpNavigator.Topic, "Overview.htm");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Pairs a display name with a value; ToString supplies the text the drop-down shows.
        /// </summary>
        private sealed class PhaseItem
        {
            private string name;
            private object value;

            public string GetName()
            {
                return name;
            }

            public void SetName(string newName)
            {
                name = newName;
            }

            public object GetValue()
            {
                return value;
            }

            public void SetValue(object newValue)
            {
                value = newValue;
            }

            public override string ToString()
            {
                return GetName();
            }
        }

    }
}
