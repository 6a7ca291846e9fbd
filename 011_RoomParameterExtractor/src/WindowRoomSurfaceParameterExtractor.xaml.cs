/*
 * Code-behind for the modal dialog where the user edits the parameter mappings and picks the scope
 * of elements. The grid is filled on construction from the saved mapping file when it exists, or
 * from defaults otherwise. OK saves the edited list, exposes it through ParameterList and closes
 * with a true result. Editing the surface-to-use column opens WindowSurfaceSelector instead of an
 * inline editor.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Documents;
using System.Windows.Shapes;

using System.Xml.Serialization;


namespace RoomParameterExtractor
{
    public partial class WindowRoomSurfaceParameterExtractor : Window 
    {
        /// <summary>
        /// Stays null until OK is clicked; the caller reads it only after a true DialogResult.
        /// </summary>
        private List<ParameterMappingContainer> parameterList;

        public WindowRoomSurfaceParameterExtractor()
        {
            InitializeComponent();

            List<ParameterMappingContainer> parConList = new List<ParameterMappingContainer>();

            if (File.Exists(ParameterMappingContainer.ParameterFilePath))
            {
                parConList = ParameterMappingContainer.Load();                
            }
            else
            {
                parConList = ParameterMappingContainer.GetDefaults(); 
            }

           
            mappingGrid.ItemsSource = parConList;           
        }

        /// <summary>
        /// Maps the radio buttons to the scope strings that ExtractRoomParameters compares against;
        /// with neither documentRadio nor activeViewRadio checked, it means the current selection.
        /// </summary>
        public string SelectionType
        {
            get
            {
                
                    if (documentRadio.IsChecked == true ) return Strings._3_AllElements;
                    else if (activeViewRadio.IsChecked == true) return Strings._4_VisibleElements;
                    else return Strings._2_SelectedElements;                
                
            }
        }

        public List<ParameterMappingContainer> ParameterList
        {
            get
            {
                return parameterList;
            }
            set
            {
                parameterList = value;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The storage folder is created first so that Save has a place to write the mapping
            // file.
            if (!Directory.Exists(ParameterMappingContainer.ParameterStoragePath))
            {
                Directory.CreateDirectory(ParameterMappingContainer.ParameterStoragePath);
            }

            // The grid edits the bound list in place, so the list passed to Save and to the caller
            // is the same object the grid shows.
            List<ParameterMappingContainer> parConList = (List<ParameterMappingContainer>)mappingGrid.ItemsSource;
            
            ParameterMappingContainer.Save(parConList);

            parameterList = parConList;
            this.DialogResult = true;
            this.Close();      

        }

        private void DataGridParameterMapping_BeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            bool needToDo = true;

            List<ParameterMappingContainer> parConList = (List<ParameterMappingContainer>)mappingGrid.ItemsSource;

            int row = e.Row.GetIndex();

            // Column index 4 is the surface-to-use column. Inline editing is always cancelled
            // there and the choice is made in a separate dialog; rows marked not applicable cannot
            // be changed.
            if (mappingGrid.Columns.IndexOf(e.Column) == 4) //Choose which surface to use column
            {
                e.Cancel = true;

                if (parConList[row].SurfaceToUse == Strings._21_NotApplicable) return;

                WindowSurfaceSelector wss = new WindowSurfaceSelector();
                wss.ShowDialog();
                // needToDo is true, so the value is applied only when the selector closed through
                // OK.
                if (wss.DialogResult == needToDo)
                {
                    parConList[row].SurfaceToUse = wss.SurfaceType;
                    // Refresh makes the grid show the value set directly on the row's object.
                    mappingGrid.Items.Refresh();
                }

            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // Opens a PDF located next to the executing assembly; any exception while doing so is
            // caught and ignored.
            try
            {
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path += @"\Layer_Content\43-RoomParameterExtractor_WhatsNew_0.pdf";
                System.Windows.Forms.Help.ShowHelp(null, path, System.Windows.Forms.HelpNavigator.TopicId,
                    Strings._22_Room_Parameter_Extractor_ReadMe);
            }
            catch
            {

            }
        }        
    }
}
