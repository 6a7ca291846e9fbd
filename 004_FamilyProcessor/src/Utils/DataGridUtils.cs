/*
 * Fills WinForms DataGridView controls with rows that describe Revit family parameters, materials,
 * and the pending add, change, delete and replace commands that act on them. The two Init methods
 * bind a new DataTable to the grid and give it five columns. Every AddToDataGrid or
 * AddChangeParameterRows overload then reads that table back from the grid's DataSource, appends
 * one five-value row per item, and repaints the grid. A grid therefore needs an Init call, or some
 * other direct DataTable binding, first. Each row array must also keep the column order of the
 * Init method that built the table.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using FamilyProcessor.Commands;

namespace FamilyProcessor.Utils
{
    public class DataGridUtils
    {
        #region FamilyParameterTab

        /// <summary>
        /// Binds a new five-column table (Parameter, Type, Group, Shared, DisplayUnit) to the grid
        /// and loads one row per definition; calling it again swaps in a new table, so earlier rows
        /// are no longer shown.
        /// </summary>
        public static void InitParameterTabDataGrid(DataGridView datagrid, List<Definition> parameters)
        {
            DataTable dataTable = new DataTable();

            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = dataTable;
            // With AutoGenerateColumns off, the grid creates no columns from the table, so it
            // shows only columns already defined on it, matched to table columns by their
            // DataPropertyName.
            datagrid.AutoGenerateColumns = false;
            datagrid.DataSource = bindingSource;
            // The grid ends up bound to the DataTable itself; the add methods recover the table
            // with an as-cast on DataSource, which would yield null if the grid were left bound to
            // the BindingSource.
            datagrid.DataSource = dataTable;

            // These columns are created without a data type, so they hold strings: a bool or
            // number placed in a row is stored as its text, for example true becomes "True" and a
            // red channel of 255 becomes "255".
            dataTable.Columns.Add(new DataColumn("Parameter"));            
            dataTable.Columns.Add(new DataColumn("Type"));            
            dataTable.Columns.Add(new DataColumn("Group"));            
            dataTable.Columns.Add(new DataColumn("Shared"));
            dataTable.Columns.Add(new DataColumn("DisplayUnit"));

            AddToDataGrid(datagrid, parameters);
        }

        #endregion

        #region MaterialTab

        /// <summary>
        /// Uses the same binding steps as the parameter grid, with the columns Name, Red, Green,
        /// Blue and Transparency.
        /// </summary>
        public static void InitMaterialTabDataGrid(DataGridView datagrid, List<Material> materials)
        {
            DataTable dataTable = new DataTable();

            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = dataTable;
            datagrid.AutoGenerateColumns = false;
            datagrid.DataSource = bindingSource;
            datagrid.DataSource = dataTable;

            dataTable.Columns.Add(new DataColumn("Name"));
            dataTable.Columns.Add(new DataColumn("Red"));
            dataTable.Columns.Add(new DataColumn("Green"));
            dataTable.Columns.Add(new DataColumn("Blue"));
            dataTable.Columns.Add(new DataColumn("Transparency"));

            AddToDataGrid(datagrid, materials);
        }

        #endregion

        #region ChangeMaterialTab

        /// <summary>
        /// Adds one row per material: its name, its three color channels and its transparency
        /// value.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, List<Material> materials)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (Material material in materials)
            {
                var row = new object[] {
                                material.Name,
                                material.Color.Red,
                                material.Color.Green,
                                material.Color.Blue,
                                material.Transparency                                
                            };
                dataTable.Rows.Add(row);
            }
            Refresh(datagrid, dataTable);
        }

        #endregion

        #region ChangeMaterialTab

        /// <summary>
        /// Skips items whose Material is null; the rest add their name, color channels and
        /// transparency.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, BindingList<ChangeMaterialCommand> materials)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (ChangeMaterialCommand material in materials)
            {
                if (material.Material != null)
                {
                    var row = new object[] {
                                    material.MaterialName,
                                    material.Red,
                                    material.Green,
                                    material.Blue,
                                    material.Transparency
                                };
                    dataTable.Rows.Add(row);
                }
            }
            Refresh(datagrid, dataTable);
        }

        #endregion

        #region ChangeParameterTab

        /// <summary>
        /// For each definition, the Type cell reads "Family Type" for FamilyType parameters and the
        /// Revit label otherwise. The Group cell uses the owner group name for an
        /// ExternalDefinition and the built-in group label otherwise. Shared is true only for an
        /// ExternalDefinition.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, List<Definition> parameters, bool isSharedParameter = false)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (Definition definition in parameters)
            {
                var row = new object[] {
                                definition.Name,
				                definition.ParameterType == ParameterType.FamilyType ? "Family Type" : LabelUtils.GetLabelFor(definition.ParameterType),
                                
                                // Special case for ExternalDefinition
                                definition is ExternalDefinition ? (definition as ExternalDefinition).OwnerGroup.Name : LabelUtils.GetLabelFor(definition.ParameterGroup), 
                                definition is ExternalDefinition,
                                GetDisplayUnit(definition.UnitType)
                            };
                dataTable.Rows.Add(row);
            }
            Refresh(datagrid, dataTable);
        }

        /// <summary>
        /// Gets the label of the display unit used for a unit type in the active document
        /// </summary>
        /// <param name="unitType">the unit type</param>
        /// <returns>the label of the display unit of the unit type</returns>
        public static string GetDisplayUnit(UnitType unitType)
        {
            // Reads the active document's unit settings through the static
            // ProcessorCommand.Application, so a document must be open in the UI; the label
            // follows that document's units for the unit type.
            return LabelUtils.GetLabelFor(ProcessorCommand.Application.ActiveUIDocument.Document.GetUnits().GetFormatOptions(unitType).DisplayUnits);
        }

        /// <summary>
        /// Unlike the Definition overload, the Type cell here is the enum member name from
        /// ToString, not a Revit label, and the Shared cell comes from the command's own
        /// IsSharedParameter flag.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, List<DeleteParameterCommand> commands)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (DeleteParameterCommand command in commands)
            {
                var row = new object[] {
                                command.Parameter.Name,
                                command.Parameter.ParameterType.ToString(),
                                LabelUtils.GetLabelFor(command.Parameter.ParameterGroup),
                                command.IsSharedParameter,
                                GetDisplayUnit(command.Parameter.UnitType)
                            };
                dataTable.Rows.Add(row);
            }
            Refresh(datagrid, dataTable);
        }

        /// <summary>
        /// Skips commands with a null Definition. The group starts as the built-in group label and
        /// is replaced by the shared parameter's owner group name when the command reports a shared
        /// parameter. The Shared cell is written as false for every row.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, List<IAddCommand> commands)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (IAddCommand command in commands)
            {
                if (command.Definition != null)
                {
                    string paramGroup = LabelUtils.GetLabelFor(command.Group);
                    if (command.IsSharedParameter())
                    {
                        paramGroup = command.GetSharedParameter().OwnerGroup.Name;
                    }

                    var row = new object[] {
                                    command.ParameterName,
                                    command.ParameterType.ToString(),
                                    paramGroup,
                                    false,
                                    GetDisplayUnit(command.UnitType)
                                };
                    dataTable.Rows.Add(row);
                }
            }
            Refresh(datagrid, dataTable);
        }

        /// <summary>
        /// Only repaints the grid; rows added to a bound DataTable already reach the grid through
        /// data binding.
        /// </summary>
        private static void Refresh(DataGridView e, DataTable dataTable)
        {
            e.Refresh();
        }

        /// <summary>
        /// Uses the same row layout as the material overloads and skips commands whose Material is
        /// null.
        /// </summary>
        public static void AddToDataGrid(DataGridView datagrid, List<AddMaterialCommand> commands)
        {
            DataTable dataTable = datagrid.DataSource as DataTable;
            foreach (AddMaterialCommand command in commands)
            {
                if (command.Material != null)
                {
                    var row = new object[] {
                                    command.MaterialName,
                                    command.Red,
                                    command.Green,
                                    command.Blue,
                                    command.Transparency
                                };
                    dataTable.Rows.Add(row);
                }
            }
            Refresh(datagrid, dataTable);
        }

        #endregion

        #region ReplaceParameterTab

        /// <summary>
        /// Skips commands without a Definition; both the group text and the Shared cell follow
        /// IsSharedParameter, with the owner group name replacing the built-in label for shared
        /// parameters.
        /// </summary>
        internal static void AddChangeParameterRows(DataGridView dataGridView, List<ChangeParameterCommand> commands)
        {
            DataTable dataTable = dataGridView.DataSource as DataTable;
            foreach (ChangeParameterCommand command in commands)
            {
                if (command.Definition != null)
                {
                    string paramGroup = LabelUtils.GetLabelFor(command.Group);
                    if (command.IsSharedParameter)
                    {
                        paramGroup = command.GetSharedParameter().OwnerGroup.Name;
                    }

                    var row = new object[] {
                                    command.ParameterName,
                                    command.ParameterType.ToString(),
                                    paramGroup,
                                    command.IsSharedParameter,
                                    GetDisplayUnit(command.UnitType)
                                };
                    dataTable.Rows.Add(row);
                }
            }
            Refresh(dataGridView, dataTable);
        }

        internal static void AddChangeParameterRows(DataGridView dataGridView, List<ReplaceParameterCommand> commands)
        {
            DataTable dataTable = dataGridView.DataSource as DataTable;
            foreach (ReplaceParameterCommand command in commands)
            {
                // Group is held as text and must parse as a BuiltInParameterGroup; the parse is
                // case-sensitive, and a command whose text does not parse adds no row at all.
                if (Enum.TryParse<BuiltInParameterGroup>(command.Group, out BuiltInParameterGroup builtinGroup))
                {
                    // The Shared cell is given null, so it stays empty for replaced parameters.
                    var row = new object[] {
                                command.ParameterName,
                                command.ParameterType.ToString(),
                                LabelUtils.GetLabelFor(builtinGroup),
                                null,
                                GetDisplayUnit(command.UnitType)
                            };
                    dataTable.Rows.Add(row);
                }
            }
            Refresh(dataGridView, dataTable);
        }

        #endregion

    }
}
