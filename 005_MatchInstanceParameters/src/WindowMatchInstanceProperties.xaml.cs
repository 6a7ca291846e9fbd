/*
 * Lets the user pick a source element, choose which of its instance parameters to copy and gather
 * target elements, then hides itself and reports the outcome through WindowResult. Setting
 * MIPInstance merges pending values stored in the shared instance dictionary under the same name
 * into the new parameters, binds them to the grid and rebuilds the target set from Elements. Grid
 * edits mark parameters with Update, and UpdateVisualProperties recounts how many elements would
 * change. Hide leaves the window and all its state alive, so it can be shown again after the user
 * selects elements. OK and Cancel also save the window placement to a file that is read back on
 * SourceInitialized.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RevitUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Application = RevitUtils.Application;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridBeginningEditEventArgs = System.Windows.Controls.DataGridBeginningEditEventArgs;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridCellEditEndingEventArgs = System.Windows.Controls.DataGridCellEditEndingEventArgs;
using DataGridRow = System.Windows.Controls.DataGridRow;
using DataGridRowEventArgs = System.Windows.Controls.DataGridRowEventArgs;
using DataGridSelectionUnit = System.Windows.Controls.DataGridSelectionUnit;
using BIMAssist;
using static System.Windows.Media.Colors;

namespace MatchInstanceParameters
{
	/// <summary>
	/// Interaction logic for WindowMatchInstanceProperties.xaml
	/// </summary>
	public partial class WindowMatchInstanceProperties : Window
	{
		/// <summary>
		/// Why the window was last hidden; the caller reads it through WindowResult.
		/// </summary>
		MatchInstanceParameterWindowResult _windowResult;
		Application _application;
		/// <summary>
		/// Candidate target elements; the source element itself is skipped when targets are built
		/// from this list.
		/// </summary>
		List<Element> _elements = new List<Element>();
		/// <summary>
		/// Stored parameter states keyed by instance Name and shared with the caller. Entries with
		/// Update set are merged into a newly chosen source and are overwritten on reset.
		/// </summary>
		Dictionary<string, MIPInstance> _instanceDict;
		MIPInstance mipInstance;
		/// <summary>
		/// Targets that would receive values, keyed by a MIPInstance built from each element. Each
		/// rebuild creates a new dictionary, so a reference taken earlier from
		/// SelectedInstancesDictionary keeps the old set.
		/// </summary>
		Dictionary<MIPInstance, Element> _selectedInstancesDictionary;

		/// <summary>
		/// Flags for RemoveMenu, which removes items by position rather than by command id.
		/// </summary>
		private const int MF_DISABLED = 0x2;
		private const int MF_BYPOSITION = 0x400;

		public WindowMatchInstanceProperties(Application application, Dictionary<string, MIPInstance> instanceDict)
		{
			InitializeComponent();

			// Runs once the Win32 handle exists, because the system menu can't be reached before
			// then.
			SourceInitialized += (x, y) =>
			{
				WindowInteropHelper helper = new WindowInteropHelper(this);
				IntPtr handle = helper.Handle;

				IntPtr systemMenuHandle = GetSystemMenu(handle, 0);
				int menuItemCount = GetMenuItemCount(systemMenuHandle);

				// Removes the last two system-menu entries by position, using the count read
				// before either removal. Removing the last one first keeps index count-2 pointing
				// at the intended entry, and DrawMenuBar then repaints the menu.
				RemoveMenu(systemMenuHandle, menuItemCount - 1, MF_DISABLED | MF_BYPOSITION);
				RemoveMenu(systemMenuHandle, menuItemCount - 2, MF_DISABLED | MF_BYPOSITION);
				DrawMenuBar(handle);
			};

			_application = application;
			_instanceDict = instanceDict;
			_selectedInstancesDictionary = new Dictionary<MIPInstance, Element>();

			// When something is already selected, the first selected element becomes the source,
			// but only if it produced a Name. Otherwise the setter never runs and the instance
			// controls keep their initial state.
			if (_application.ActiveDocument.Selection.Elements.Count > 0)
			{
				MIPInstance mipInstance = new MIPInstance(application, _application.ActiveDocument.Selection.Elements[0]);
				if (mipInstance.Name != null)
					MIPInstance = mipInstance;
			}
		}

		/// <summary>
		/// Placement is saved to and read from this file inside the shared working directory.
		/// </summary>
		private static string wkDir = BAProperties.WorkingPath;
		private static string placementFile = "MatchInstanceParameterWindowPosition.txt";

		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

		[DllImport("user32.dll")]
		private static extern int GetMenuItemCount(IntPtr hMenu);

		[DllImport("user32.dll")]
		private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

		[DllImport("user32.dll")]
		private static extern int DrawMenuBar(IntPtr hWnd);

		#region Properties
		public MIPInstance MIPInstance
		{
			get
			{
				return mipInstance;
			}
			set
			{
				// Order matters: UpdateInstanceValues binds the grid's ItemsSource, which
				// UpdateVisualProperties reads, and the target dictionary has to be rebuilt
				// against the new source before the change count is taken.
				mipInstance = value;
				UpdateInstanceValues();
				UpdateSelectedInstancesDictionary();
				UpdateVisualProperties();
				instanceGroupBox.IsEnabled = true;
				instanceGrid.IsEnabled = true;
				parameterDataGrid.IsEnabled = true;
				selectAllButton.IsEnabled = true;
				clearAllButton.IsEnabled = true;
				resetButton.IsEnabled = true;
			}
		}

		/// <summary>
		/// An unset (null) checkbox counts as unchecked.
		/// </summary>
		public bool FilterSelection
		{
			get
			{
				if (filterSelectionCheckBox.IsChecked == true)
				{
					return true;
				}
				return false;
			}
		}

		public List<Element> Elements
		{
			get
			{
				return _elements;
			}
			// Assigning a list rebuilds the targets and the change count at once. Changing the
			// returned list in place only takes effect after RefreshElementsSelection.
			set
			{
				_elements = value;
				UpdateSelectedInstancesDictionary();
				UpdateVisualProperties();
			}
		}

		public void RefreshElementsSelection()
		{
			UpdateSelectedInstancesDictionary();
			UpdateVisualProperties();
		}

		public Dictionary<MIPInstance, Element> SelectedInstancesDictionary
		{
			get
			{
				return _selectedInstancesDictionary;
			}
		}

		public MatchInstanceParameterWindowResult WindowResult
		{
			get
			{
				return _windowResult;
			}
		}
		#endregion

		#region Button event handlers
		private void btCancel_Click(object sender, RoutedEventArgs e)
		{
			// Placement is saved only on OK and Cancel, not when the window hides so the user can
			// select elements.
			SaveWindowPlacement();

			_windowResult = MatchInstanceParameterWindowResult.Cancel;
			Hide();
		}

		private void btOK_Click(object sender, RoutedEventArgs e)
		{
			SaveWindowPlacement();

			_windowResult = MatchInstanceParameterWindowResult.OK;
			Hide();
		}

		private void btChooseInstances_Click(object sender, RoutedEventArgs e)
		{
			// Existing targets are kept only while add-to-targets is checked or indeterminate.
			// When it is explicitly unchecked, choosing a new source starts from an empty target
			// list.
			_windowResult = MatchInstanceParameterWindowResult.SelectSource;
			if(addToTargetsRadio.IsChecked == !true)
			{
				Elements = new List<Element>();
			}
			instanceCountTextBox.Text = string.Empty;
			changeCountTextBox.Text = string.Empty;
			Hide();
		}

		/// <summary>
		/// Entire document and current view fill Elements directly and keep the window open.
		/// Add-to-targets and scope selection hide it and leave the picking to the caller, which is
		/// told which one through WindowResult.
		/// </summary>
		private void btChooseTargetElements_Click(object sender, RoutedEventArgs e)
		{
			//Update target elements
			if (entireDocumentRadio.IsChecked == true)
			{
				Elements = _application.ActiveDocument.Elements;
			}
			else if (addToTargetsRadio.IsChecked == true)
			{
				_windowResult = MatchInstanceParameterWindowResult.AddToTargets;
				Hide();
			}
			else if (currentViewRadio.IsChecked == true)
			{
				Elements = RevitUtils.RevitUtils.GetElementsOnCurrentView(_application);
			}
			else if (selectScopeRadio.IsChecked == true)
			{
				_windowResult = MatchInstanceParameterWindowResult.WindowSelect;
				Hide();
			}
		}

		//restore the stored and displayed values to the current values of the instance
		private void btReset_Click(object sender, RoutedEventArgs e)
		{
			// Handles each current parameter whose stored counterpart with the same name is marked
			// Update. Both copies get the element's current value back, the stored Id is refreshed
			// and both Update flags are cleared. Parameters without a pending stored change are
			// left as they are.
			if (_instanceDict.ContainsKey(mipInstance.Name))
			{
				foreach (var currentUIParam in mipInstance.MIPParameters)
				{
					foreach (var oldUIParam in _instanceDict[mipInstance.Name].MIPParameters)
					{
						if (currentUIParam.ParameterName == oldUIParam.ParameterName && oldUIParam.Update)
						{
							oldUIParam.ParameterValue = currentUIParam.CurrentParameterValue;
							currentUIParam.ParameterValue = currentUIParam.CurrentParameterValue;
							oldUIParam.Id = currentUIParam.Id;
							currentUIParam.Update = false;
							oldUIParam.Update = false;
						}
					}
				}
			}

			// Rebinding and refreshing reloads the rows, so LoadingRow applies the read-only and
			// category filters again.
			instanceNameTextBox.Text = mipInstance.Name;
			parameterDataGrid.ItemsSource = mipInstance.MIPParameters;
			parameterDataGrid.Items.Refresh();
		}
		#endregion

		#region Instance methods

		private void UpdateInstanceValues()
		{
			// Carries over pending values from an earlier use of the same instance name; only
			// stored parameters with Update set are copied. For ElementId storage, the Id is
			// recovered by matching the stored value against the names of valid candidates, and
			// the first match wins. If no name matches, Id stays as it was built.
			if (_instanceDict.ContainsKey(mipInstance.Name))
			{
				foreach (var currentUIParam in mipInstance.MIPParameters)
				{
					foreach (var oldUIParam in _instanceDict[mipInstance.Name].MIPParameters)
					{
						if (currentUIParam.ParameterName == oldUIParam.ParameterName && oldUIParam.Update)
						{
							currentUIParam.Update = oldUIParam.Update;
							currentUIParam.ParameterValue = oldUIParam.ParameterValue;

							if (currentUIParam.ParamStorageType == "ElementId")
							{
								foreach (var element in ParameterTypeFinder.FindValidParameters(currentUIParam, _application))
								{
									if (element.Name == currentUIParam.ParameterValue)
									{
										currentUIParam.Id = element.Id;
										break;
									}
								}
							}
						}
					}
				}
			}
			
			// The leading empty entry means no category filter; while it is selected, LoadingRow
			// hides no row by category. Each category name is added only once.
			categoryComboBox.Items.Clear();
			categoryComboBox.Items.Add(String.Empty);

			foreach (var mipparam in mipInstance.MIPParameters)
			{
				if (!categoryComboBox.Items.Contains(mipparam.CategoryName))
				{
					categoryComboBox.Items.Add(mipparam.CategoryName);
				}
			}

			instanceNameTextBox.Text = mipInstance.Name;
			parameterDataGrid.ItemsSource = mipInstance.MIPParameters;
			parameterDataGrid.Items.Refresh();
		}

		private void UpdateSelectedInstancesDictionary()
		{
			// There is nothing to compare against until a source exists.
			if (MIPInstance == null)
				return;

			//selected instances list
			_selectedInstancesDictionary = new Dictionary<MIPInstance, Element>();

			//Add all selected instances
			foreach (Element element in _elements)
			{
				// The source element is skipped because UpdateTextBoxes counts it separately as
				// the +1.
				if (element.Id == MIPInstance.ElementId)
					continue;

				MIPInstance checkInstance = new MIPInstance(_application, element);
				// Elements whose instance has the same Name as the source are always targets. With
				// the filter off, any element whose instance has a parameter list is also taken.
				if (checkInstance.Name == mipInstance.Name)
				{
					_selectedInstancesDictionary[checkInstance] = element;
				}
				else if (!FilterSelection && checkInstance.MIPParameters != null)
				{
					_selectedInstancesDictionary[checkInstance] = element;
				}
			}

			UpdateTextBoxes();
			if (!FilterSelection)
				parameterDataGrid.Items.Refresh();
		}

		private void UpdateTextBoxes()
		{
			// Counts the source as well, so three targets show "4".
			instanceCountTextBox.Text = (_selectedInstancesDictionary.Keys.Count() + 1).ToString();
		}

		private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			// The row index doubles as an index into mipInstance.MIPParameters, the list bound as
			// the grid's ItemsSource.
			int index = e.Row.GetIndex();
			var mipParameter = mipInstance.MIPParameters[index];
			WindowSelectType windowSelect = null;

			if (mipParameter.ReadOnly)
			{
				// Cancelling keeps the cell editor from opening on a read-only parameter.
				e.Cancel = true;
				return;
			}

			// Edits in the first column go through the grid's normal editing, and no Update flag
			// is set here; CellEditEnding skips that column too.
			if (parameterDataGrid.Columns.IndexOf(e.Column) == 0)
				return;

			if (mipParameter.ParameterType == "YesNo")
			{
				// Yes/No values are held as bool.ToString() text, so "True" flips to "False" and
				// any other value becomes "True". The edit is cancelled because the click itself
				// has already made the change.
				if (mipParameter.ParameterValue == true.ToString())
					mipParameter.ParameterValue = false.ToString();
				else
					mipParameter.ParameterValue = true.ToString();

				parameterDataGrid.Items.Refresh();
				e.Cancel = true;
				mipParameter.Update = true;
				return;
			}

			//for parameters that only can have values of other elements that have an assigned id
			if (mipParameter.ParamStorageType == "ElementId")
			{
				// The value is chosen from the document's valid elements, and its name and Id are
				// stored together. Update is set even when the dialog is dismissed or no
				// candidates are found.
				var validTypeParameters = ParameterTypeFinder.FindValidParameters(mipParameter, _application);

				if (validTypeParameters.Count > 0)
				{
					windowSelect = new WindowSelectType(validTypeParameters);
					windowSelect.ShowDialog();
					if (windowSelect.DialogResult == true)
					{
						var selectedElement = (Element)windowSelect.SelectedItem;

						if (selectedElement != null)
						{
							mipParameter.ParameterValue = selectedElement.Name;
							mipParameter.Id = selectedElement.Id;
							parameterDataGrid.Items.Refresh();
						}
					}
				}
				else
				{
					MessageBox.Show("Could not find valid items to assign this parameter");
				}

				e.Cancel = true;
				mipParameter.Update = true;
				return;
			}

			//theese parameters need to be edited by selecting from valid entries
			if (mipParameter.ParameterName == "Structural")
			{
				// These named parameters take one name from a fixed list supplied by MIPUtils. Any
				// other parameter falls through with windowSelect null and gets the grid's normal
				// editor.
				windowSelect = new WindowSelectType(MIPUtils.GetStructuralNames());
			}
			else if (mipParameter.ParameterName == "Location Line")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetLocationLineNames());
			}
			else if (mipParameter.ParameterName == "Horizontal Justification")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetHorizontalJustificationNames());
			}
			else if (mipParameter.ParameterName == "Vertical Justification")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetVeritcalJustificationNames());
			}
			else if (mipParameter.ParameterName == "Analyze As")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetAnalyzeAsNames());
			}
			else if (
				mipParameter.ParameterName == "Start Release Condition" ||
				mipParameter.ParameterName == "End Release Condition" ||
				mipParameter.ParameterName == "Start Release Conditions" ||
				mipParameter.ParameterName == "End Release Conditions")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetReleaseNames());
			}
			else if (mipParameter.ParameterName == "Rigid Link Justification")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetRigidLinkNames());
			}
			else if (mipParameter.ParameterName == "Lateral Justification")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetLateralJustificationNames());
			}
			else if (mipParameter.ParameterName == "Z Direction Justification")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetZDirectionJustificationNames());
			}
			else if (mipParameter.ParameterName == "Stick Symbol")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetStickSymbolNames());
			}
			else if (mipParameter.ParameterName == "Bearing Chord")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetBearingChordNames());
			}
			else if (mipParameter.ParameterName == "Bearing Vertical Justification - Top")
			{
				windowSelect = new WindowSelectType(MIPUtils.GetBearingVerticalJustificationNames());
			}

			if (windowSelect != null)
			{
				// An empty list shows a message and returns without cancelling the edit.
				if (windowSelect.ItemCount() == 0)
				{
					MessageBox.Show("No valid parameters could be found");
					return;
				}

				windowSelect.ShowDialog();
				// Only a confirmed choice cancels the grid edit and sets Update. If the dialog is
				// cancelled, the grid's normal editor opens instead.
				if (windowSelect.DialogResult == true)
				{
					mipParameter.ParameterValue = (string)windowSelect.SelectedItem;
					parameterDataGrid.Items.Refresh();
					e.Cancel = true;
					mipParameter.Update = true;
					return;
				}
			}
		}

		private void dataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
		{
			// Any failure while styling a row is swallowed, and that row stays as the grid drew
			// it.
			try
			{
				// Rows can load before a source has been bound.
				if (parameterDataGrid.ItemsSource == null)
					return;

				int index = e.Row.GetIndex();
				var mipParameters = (List<MIPParameter>)parameterDataGrid.ItemsSource;

				// Each loaded row is restyled, and read-only rows are greyed out and disabled.
				if (mipParameters[index].ReadOnly == true)
				{
					e.Row.Foreground = new SolidColorBrush(LightGray);
					e.Row.IsEnabled = false;
				}
				else
				{
					e.Row.Foreground = new SolidColorBrush(Black);
				}

				// A hidden row also gets zero height, because Hidden visibility alone would keep
				// its space.
				if (hideReadOnlyCheckBox.IsChecked == true && mipParameters[e.Row.GetIndex()].ReadOnly)
				{
					e.Row.Visibility = Visibility.Hidden;
					e.Row.Height = 0;
				}

				// A non-empty category selection hides every row that belongs to another category.
				if (categoryComboBox.SelectedItem != null && categoryComboBox.SelectedItem.ToString() != String.Empty)
				{
					if (mipParameters[e.Row.GetIndex()].CategoryName != categoryComboBox.SelectedItem.ToString())
					{
						e.Row.Visibility = Visibility.Hidden;
						e.Row.Height = 0;
					}
				}
			}
			catch { }
		} 

		private void UpdateVisualProperties()
		{
			bool hasTrue = false;
			// Starts at 1 for the source element, matching UpdateTextBoxes.
			var showCounter = 1;

			//check if any isntances and value are different from the base element
			if (parameterDataGrid.ItemsSource != null)
			{
				List<MIPParameter> mipParameters = (List<MIPParameter>)parameterDataGrid.ItemsSource;

				// A target counts once if any of its non-read-only parameters differs in value
				// from a same-named source parameter marked Update. For example, five targets of
				// which two differ give "3".
				foreach (var mip in _selectedInstancesDictionary.Keys)
				{
					bool hasSelectedTrue = false;
					foreach (var mipUi in mip.MIPParameters)
					{
						//check if the instance does not have the property and is considered as read only
						if (!mipUi.ReadOnly)
						{
							foreach (var mipOrg in mipParameters)
							{
								if (mipUi.ParameterName == mipOrg.ParameterName && mipOrg.Update &&
									mipUi.ParameterValue != mipOrg.ParameterValue)
								{
									hasTrue = true;
									hasSelectedTrue = true;
									break;
								}
							}
						}
					}
					if (hasSelectedTrue)
						showCounter++;
				}

				//iff no value was different, check the orginal instance if there are any updatable values
				if (!hasTrue)
				{
					// When no target differs, the count still shows 1 if any source parameter is
					// marked Update.
					foreach (var mip in mipParameters)
					{
						if (mip.Update)
							hasTrue = true;
					}
				}
			}

			//if no true was found, tell the user to select parameters to update
			if (!hasTrue)
			{
				// Shown when no target differs and nothing on the source is marked Update.
				changeCountTextBox.Text = "No parameters selected\nSelect the parameters to update";
			}
			else
			{
				changeCountTextBox.Text = showCounter.ToString();
			}
				
		}

		//set update to true
		private void dataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			// A finished edit in any column except the first marks its parameter for update.
			if (parameterDataGrid.Columns.IndexOf(e.Column) != 0)
				((List<MIPParameter>)parameterDataGrid.ItemsSource)[e.Row.GetIndex()].Update = true;
			UpdateVisualProperties();
		}

		private void OnCurrentCellChanged(object sender, EventArgs e)
		{
			UpdateVisualProperties();
		}

		private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Refreshing reloads the rows, so LoadingRow styles them again.
			parameterDataGrid.Items.Refresh();
		}

		//check all checkboxes in the view, mark all as updatable
		private void cbSelectAll_Click(object sender, RoutedEventArgs e)
		{
			if(parameterDataGrid.ItemsSource != null)
			{
				List<MIPParameter> mipParameters = (List<MIPParameter>)parameterDataGrid.ItemsSource;

				foreach (var mip in mipParameters)
				{
					// Read-only parameters are never marked here, while Clear All below clears
					// every flag, read-only or not.
					if (!mip.ReadOnly)
						mip.Update = true;
				}
			}

			parameterDataGrid.Items.Refresh();
			UpdateVisualProperties();
		}

		//set all to false
		private void cbDeselectAll_Click(object sender, RoutedEventArgs e)
		{
			if (parameterDataGrid.ItemsSource != null)
			{
				List<MIPParameter> mipParameters = (List<MIPParameter>)parameterDataGrid.ItemsSource;

				foreach (var mip in mipParameters)
				{
					mip.Update = false;
				}
			}

			parameterDataGrid.Items.Refresh();
			UpdateVisualProperties();
		}	
		#endregion

		#region dataGrid events
		private void cbCategoryFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Refreshing the items reloads every row, so LoadingRow applies the category and
			// hide-read-only filters again.
			RefreshMIPUIProperties();
		}

		private void cbHideUnsupported_Checked(object sender, RoutedEventArgs e)
		{
			RefreshMIPUIProperties();
		}

		private void cbCategoryFilter_Unchecked(object sender, RoutedEventArgs e)
		{
			RefreshMIPUIProperties();
		}

		private void RefreshMIPUIProperties()
		{
			parameterDataGrid.Items.Refresh();
		}

		//select the clicked cell (or its row) with a single click
		private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A cell that is not editing gets focus and selection on the first click. The existing
			// selection is cleared first, then either the cell or its whole row is selected,
			// depending on SelectionUnit.
			DataGridCell cell = sender as DataGridCell;
			if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
			{
				if (!cell.IsFocused)
				{
					cell.Focus();
				}

				DataGrid grid = GetVisualTreeAncestor<DataGrid>(cell);
				if (grid != null)
				{
					grid.SelectedItems.Clear();
					if (grid.SelectionUnit != DataGridSelectionUnit.FullRow)
					{
						if (!cell.IsSelected)
						{
							cell.IsSelected = true;
						}
					}
					else
					{
						DataGridRow row = GetVisualTreeAncestor<DataGridRow>(cell);
						if (row != null && !row.IsSelected)
						{
							row.IsSelected = true;
						}
					}
				}
			}
		}
		#endregion

		/// <summary>Finds the visual tree ancestor of the specified type.</summary>
		/// <typeparam name="T">The type of ancestor to find.</typeparam>
		/// <param name="current">The item to start from.</param>
		/// <returns>The first ancestor of the specified type, if any, otherwise null.</returns>
		private static T GetVisualTreeAncestor<T>(UIElement current) where T : UIElement
		{
			// The walk starts at current itself, so current is returned when it is already a T. It
			// stops when a parent is null or is not a UIElement.
			for (UIElement element = current; element != null; element = VisualTreeHelper.GetParent(element) as UIElement)
			{
				T ancestor = element as T;
				if (ancestor != null)
				{
					return ancestor;
				}
			}
			return null;
		}

		private void SaveWindowPlacement()
		{
			// The placement is stored as XML text and replaces any earlier file; the directory is
			// created on the first save.
			var _placement = WindowPlacement.GetPlacement(new WindowInteropHelper(this).Handle);

			if (Directory.Exists(wkDir) == false)
			{
				Directory.CreateDirectory(wkDir);
			}

			//store placement in file
			var filepath = Path.Combine(wkDir, placementFile);

			if (File.Exists(filepath))
				File.Delete(filepath); //overwrite the placement

			File.WriteAllText(filepath, _placement);
		}


		//set the position to stored one from last time the window was opened
		private void Window_SourceInitialized(object sender, EventArgs e)
		{
			var filepath = Path.Combine(wkDir, placementFile);

			if (File.Exists(filepath))
			{
				// Restores the saved placement, and SetPlacement ignores empty or malformed text.
				WindowPlacement.SetPlacement(new WindowInteropHelper(this).Handle, File.ReadAllText(filepath));
			}
		}

		private void btHelp_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The help file is resolved from the assembly's local path; errors opening
				// help are ignored.
				string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Association_Help_Files\Actions.chm";
				System.Windows.Forms.Help.ShowHelp(null, dir, System.Windows.Forms.HelpNavigator.KeywordIndex, "Actions");
			}
			catch { }
		}
	}

	#region WindowPlacement
	/// <summary>
	/// Stores Window Placement (position, size, maximized)
	/// </summary>
	public static class WindowPlacement
	{
		/// <summary>
		/// ShowWindow values found in the showCmd field.
		/// </summary>
		private const int SW_SHOWNORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;

		[DllImport("user32.dll")]
		static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

		[DllImport("user32.dll")]
		static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

		/// <summary>
		/// Shared by both methods; the serializer handles the WINDOWPLACEMENT type.
		/// </summary>
		static System.Text.Encoding _enc = new System.Text.UTF8Encoding();
		static System.Xml.Serialization.XmlSerializer _ser = new System.Xml.Serialization.XmlSerializer(typeof(WINDOWPLACEMENT));

		/// <summary>
		/// Set window placement. If nothing available keeps the current placement
		/// </summary>
		public static void SetPlacement(IntPtr windowHandle, string placementXml)
		{
			if (string.IsNullOrEmpty(placementXml))
			{
				return;
			}

			// The text is turned back into UTF-8 bytes for the deserializer.
			byte[] utf8Bytes = _enc.GetBytes(placementXml);

			// Malformed XML makes the deserializer throw InvalidOperationException, which is
			// swallowed so the window keeps its current placement.
			try
			{
				WINDOWPLACEMENT wp;
				using (var memoryStream = new MemoryStream(utf8Bytes))
				{
					wp = (WINDOWPLACEMENT)_ser.Deserialize(memoryStream);
				}

				// The length field is reset to the struct size and flags are cleared before the
				// call, whatever the file held. A window saved as minimized comes back in its
				// normal state.
				wp.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
				wp.flags = 0;
				wp.showCmd = (wp.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : wp.showCmd);
				SetWindowPlacement(windowHandle, ref wp);
			}
			catch (InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// Retrieve current placement of a window
		/// </summary>

		public static string GetPlacement(IntPtr windowHandle)
		{
			WINDOWPLACEMENT placement;
			GetWindowPlacement(windowHandle, out placement);

			using (MemoryStream memoryStream = new MemoryStream())
			{

				using (System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8))
				{

					// Serialized as UTF-8 XML through the writer, then decoded back into a string
					// with the same encoding.
					_ser.Serialize(xmlTextWriter, placement);
					byte[] xmlBytes = memoryStream.ToArray();

					return _enc.GetString(xmlBytes);
				}
			}
		}
	}
	#endregion
}
