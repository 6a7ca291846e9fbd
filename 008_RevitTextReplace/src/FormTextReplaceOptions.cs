/*
 * A Windows Forms dialog that searches the Revit model for text, lists the hits in a grid and
 * collects the user's choices about which hits to replace. The find button or Enter checks the
 * pattern, calls ControllerTextReplace.FindText with this form so the controller can read the
 * option properties, then fills the type filter and the grid. Every hit lives in
 * _allFindTextResults, and the grid shows a DataTable rebuilt from it through the _results binding
 * source whenever the type filter changes. Editing a Description cell replaces that one hit at
 * once; Accept or Replace All close with OK so the caller can read Results.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RevitTextReplace
{
	public class FormTextReplaceOptions : Form
	{
		/// <summary>
		/// Revit application handle passed to every controller and model call.
		/// </summary>
		private RevitUtils.Application _application;

		/// <summary>
		/// Unfiltered hits from the last search; FilterResults rebuilds the grid from this list, so
		/// it must be set before filtering.
		/// </summary>
		private IList<FindTextResult> _allFindTextResults;

		/// <summary>
		/// Value the toggle button last wrote to every Render cell; it starts false, so the first
		/// click selects.
		/// </summary>
		private bool _toggleState;

		private IContainer components;

		private GroupBox _groupBoxOptions;

		private CheckBox _checkBoxMatchWholeWord;

		private CheckBox _checkBoxMatchCase;

		private Label _labelFind;

		private TextBox _textBoxFind;

		private CheckBox _checkBoxSelection;

		private DataGridView _tableResults;

		private Label _labelResultType;

		private ComboBox _comboBoxResultType;

		private GroupBox _groupBoxResults;

		/// <summary>
		/// Sits between the current DataTable and the grid, and indexes into it match the rows of
		/// the current filtered view.
		/// </summary>
		private BindingSource _results;

		private Button _buttonFind;

		private PictureBox _pictureBoxLogo;

		private LinkLabel _linkLabelUserGuide;

		private Label _labelInfoCaption;

		private Label _labelInfo;

		private CheckBox _checkboxInView;

		private GroupBox _groupBoxReplace;

		private Button _buttonAccept;

		private Button _buttonReplaceAll;

		private TextBox _textBoxReplace;

		private Label _labelReplace;

		private Button _buttonCancel;

		private Button _buttonHelp;

		private CheckBox _checkBoxUseRegularExpressions;

		private Button _selectToggleButton;

		private DataGridViewImageColumn _columnShow;

		private DataGridViewCheckBoxColumn _columnRender;

		private DataGridViewTextBoxColumn _columnType;

		private DataGridViewTextBoxColumn _columnDescription;

		public string FindText
		{
			get
			{
				string text = _textBoxFind.Text;
				return text;
			}
			set
			{
				_textBoxFind.Text = value;
			}
		}

		public string ReplaceText
		{
			get
			{
				string text = _textBoxReplace.Text;
				return text;
			}
			set
			{
				_textBoxReplace.Text = value;
			}
		}

		public bool UseSelection
		{
			get
			{
				return _checkBoxSelection.Checked;
			}
			set
			{
				_checkBoxSelection.Checked = value;
			}
		}

		public bool InView
		{
			get
			{
				return _checkboxInView.Checked;
			}
			set
			{
				_checkboxInView.Checked = value;
			}
		}

		public bool MatchCase
		{
			get
			{
				return _checkBoxMatchCase.Checked;
			}
			set
			{
				_checkBoxMatchCase.Checked = value;
			}
		}

		public bool MatchWholeWord
		{
			get
			{
				return _checkBoxMatchWholeWord.Checked;
			}
			set
			{
				_checkBoxMatchWholeWord.Checked = value;
			}
		}

		public bool UseRegEx
		{
			get
			{
				return _checkBoxUseRegularExpressions.Checked;
			}
			set
			{
				_checkBoxUseRegularExpressions.Checked = value;
			}
		}

		/// <summary>
		/// Reads only the rows in the current filtered view, so hits hidden by the type filter are
		/// never returned.
		/// </summary>
		public List<FindTextResult> Results
		{
			get
			{
				List<FindTextResult> findTextResults = new List<FindTextResult>();
				for (int i = 0; i < _results.Count; i++)
				{
					if ((bool)((DataRowView)_results[i])["Render"])
					{
						findTextResults.Add(GetResultText(i));
					}
				}
				return findTextResults;
			}
		}

		public FormTextReplaceOptions()
		{
			InitializeComponent();
			// Cancel is the default, so closing the window any other way reports Cancel to the
			// caller.
			DialogResult = DialogResult.Cancel;
		}

		public FormTextReplaceOptions(RevitUtils.Application application, bool selectionExists) : this()
		{
			DialogResult = DialogResult.Cancel;
			_application = application;
			_results.DataSource = GetDataTable(new List<FindTextResult>());
			if (selectionExists)
			{
				UseSelection = true;
			}
			else
			{
				UseSelection = false;
			}
			// Drops the link the label starts with and adds one spanning the whole label text,
			// whose LinkData is what the click handler opens.
			_linkLabelUserGuide.Links.Remove(_linkLabelUserGuide.Links[0]);
			_linkLabelUserGuide.Links.Add(0, _linkLabelUserGuide.Text.Length, "http://support.example/forum/viewtopic.php?t=1213");
		}

		private void _comboBoxResultType_SelectedValueChanged(object sender, EventArgs e)
		{
			FilterResults();
		}

		/// <summary>
		/// Replace All. It commits any pending cell edit first so a half-typed value reaches the
		/// row, then ticks Render on every visible row so Results returns all of them.
		/// </summary>
		private void EndEditAndAccept(object sender, EventArgs e)
		{
			_tableResults.EndEdit();
			if (this.IsReplaceTextEmpty())
			{
				return;
			}
			for (int i = 0; i < _results.Count; i++)
			{
				((DataRowView)_results[i])["Render"] = true;
			}
			DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Returns true (abort) only when the replace box is empty and the user answers No; any
		/// other answer lets the caller go on.
		/// </summary>
		private bool IsReplaceTextEmpty()
		{
			if (_textBoxReplace.Text != string.Empty)
			{
				return false;
			}
			if (new FormMessageBox("Are you sure you want to replace existing text with a blank string?", "Text Replace").ShowDialog() == DialogResult.No)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A null selection or "(All)" shows every hit. Because rows are rebuilt from
		/// _allFindTextResults, Render ticks go back to each result's stored Selected value on
		/// every filter change.
		/// </summary>
		private void FilterResults()
		{
			if (_comboBoxResultType.SelectedValue != null && (string)_comboBoxResultType.SelectedValue != "(All)")
			{
				List<FindTextResult> findTextResults = new List<FindTextResult>();
				foreach (FindTextResult findTextResult in _allFindTextResults)
				{
					if (findTextResult.Type != (string)_comboBoxResultType.SelectedValue)
					{
						continue;
					}
					findTextResults.Add(findTextResult);
				}
				_results.DataSource = this.GetDataTable(findTextResults);
				return;
			}
			_results.DataSource = this.GetDataTable(_allFindTextResults);
		}

		private void _buttonAccept_Click(object sender, EventArgs e)
		{
			_tableResults.EndEdit();
			if (this.IsReplaceTextEmpty())
			{
				return;
			}
			DialogResult = DialogResult.OK;
			base.Close();
		}

		private void _buttonRepalceInModel_Click(object sender, EventArgs e)
		{
			try
			{
				Regex regex = new Regex(UseRegEx ? _textBoxFind.Text : Regex.Escape(_textBoxFind.Text), RegexOptions.Compiled);
				// Compiling and running the pattern once rejects an invalid pattern before any
				// search starts; with the pattern option off the text is escaped first, as the
				// search does, so plain find text is never refused here.
				regex.Match("testString");
			}
			catch (Exception)
			{
				MessageBox.Show("Please ensure the find text is a valid regular expression string for replacement functions.");
				return;
			}
			// FindText receives this form, so the search reads FindText, MatchCase,
			// MatchWholeWord, UseRegEx, UseSelection and InView from it.
			try
			{
				base.Cursor = Cursors.WaitCursor;
				_allFindTextResults = ControllerTextReplace.FindText(_application, this);
				// The type list is rebuilt before filtering, so the filter only offers types
				// present in the new results.
				GatherResultTypes(_allFindTextResults);
				FilterResults();
				base.Cursor = Cursors.Default;
			}
			catch (Exception exception)
			{
				ControllerTextReplace.ReportError(exception);
			}
		}

		private void _dataGridViewResults_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Column 1 is the Render checkbox, so ticking or unticking a row is always allowed.
			if (e.RowIndex < 0 || e.ColumnIndex == 1)
			{
				return;
			}
			FindTextResult resultText = GetResultText(e.RowIndex);
			// Rows whose description carries one of these markers refuse edits to their other
			// cells; the message box has no Yes/No choice, and the edit is cancelled.
			if (resultText.Description.Contains("Unable to filter:") || resultText.Description.Contains("Unable to update parameter:"))
			{
				new FormMessageBox("The query results show this value cannot be updated safely. If you replace it anyway, it will only be replaced in views visible to you and can produce unexpected results.", "Error")
				{
					YesNoOption = false
				}.ShowDialog();
				e.Cancel = true;
			}
		}

		private void _dataGridViewResults_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Column 0 is the Show image column. An InstanceId above zero is preferred, otherwise
			// the element Id is shown.
			if (e.ColumnIndex != 0)
			{
				return;
			}
			FindTextResult resultText = this.GetResultText(e.RowIndex);
			if (resultText.InstanceId > 0)
			{
				ModelTextReplace.SelectAndShowObject(_application, resultText.InstanceId);
				return;
			}
			ModelTextReplace.SelectAndShowObject(_application, resultText.Id);
		}

		private void _dataGridViewResults_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Column 3 is Description. The row is read back with the user's edited text and
				// replaced in the model straight away.
				if (e.ColumnIndex == 3 && e.RowIndex >= 0)
				{
					base.Cursor = Cursors.WaitCursor;
					FindTextResult resultText = this.GetResultText(e.RowIndex);
					if (resultText != null)
					{
						ControllerTextReplace.ReplaceResultText(_application, resultText);
					}
					base.Cursor = Cursors.Default;
				}
			}
			catch (Exception exception)
			{
				ControllerTextReplace.ReportError(exception);
			}
		}

		private void _textBoxFind_KeyPress(object sender, KeyPressEventArgs e)
		{
			// KeyPreview is on and this handler is on the form's KeyPress, so Enter in any control
			// starts a search.
			if (e.KeyChar == '\r')
			{
				_buttonRepalceInModel_Click(null, null);
			}
		}

		private void _linkLabelUserGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()));
			}
			catch (Exception exception)
			{
				ControllerTextReplace.ReportError(exception);
			}
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			_tableResults.EndEdit();
			DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void ButtonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Expects help.mht next to the add-in assembly. Any failure to open it is ignored
				// silently.
				string str = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\help.mht";
				Help.ShowHelp(null, str, HelpNavigator.Topic, "text_replace_help.htm");
			}
			catch
			{
			}
		}

		private void _buttonSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < _tableResults.RowCount; i++)
			{
				_tableResults[0, i].Value = ((CheckBox)_tableResults.Controls.Find("_itemSelected", true)[0]).Checked;
			}
			_tableResults.EndEdit();
		}

		private void _selectToggleButton_Click(object sender, EventArgs e)
		{
			// The button text then names the next action, so "Deselect All" shows while every row
			// is ticked.
			_toggleState = !_toggleState;
			for (int i = 0; i < _tableResults.RowCount; i++)
			{
				_tableResults.Rows[i].Cells["Render"].Value = _toggleState;
			}
			if (_toggleState)
			{
				_selectToggleButton.Text = "Deselect All";
			}
			else
			{
				_selectToggleButton.Text = "Select All";
			}
		}

		/// <summary>
		/// Column names must match the grid columns' DataPropertyName and the keys GetResultText
		/// reads; the Render column holds each item's Selected value.
		/// </summary>
		private System.Data.DataTable GetDataTable(IEnumerable<FindTextResult> items)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.Columns.AddRange(new DataColumn[] { new DataColumn("Description", typeof(string)), new DataColumn("UseLocalText", typeof(bool)), new DataColumn("Id", typeof(int)), new DataColumn("InstanceId", typeof(int)), new DataColumn("Type", typeof(string)), new DataColumn("Render", typeof(bool)), new DataColumn("LocalText", typeof(string)), new DataColumn("Parameter", typeof(object)) });
			foreach (FindTextResult item in items)
			{
				dataTable.Rows.Add(new object[] { item.Description, item.UseLocalText, item.Id, item.InstanceId, item.Type, item.Selected, item.LocalText, item.Parameter });
			}
			return dataTable;
		}

		/// <summary>
		/// Maps DBNull to an empty string; any other non-string value makes the cast throw.
		/// </summary>
		private string GetStringFrom(object a)
		{
			if (!(a is System.DBNull))
			{
				return (string)a;
			}
			return string.Empty;
		}

		/// <summary>
		/// Builds a new FindTextResult from the row at the given view index; it is not the instance
		/// held in _allFindTextResults.
		/// </summary>
		private FindTextResult GetResultText(int index)
		{
			DataRow row = ((DataRowView)_results[index]).Row;
            FindTextResult findTextResult = new FindTextResult
            {
                Description = GetStringFrom(row["Description"]),
                UseLocalText = (bool)row["UseLocalText"],
                Id = (int)row["Id"],
                InstanceId = (int)row["InstanceId"],
                Type = GetStringFrom(row["Type"]),
                Selected = (bool)row["Render"],
                LocalText = GetStringFrom(row["LocalText"]),
                Parameter = row["Parameter"] is System.DBNull ? null : row["Parameter"]
            };

            return findTextResult;
		}

		/// <summary>
		/// Keeps one entry per distinct Type, sorts them, then puts "(All)" first regardless of
		/// sort order. For example, types Wall, Door, Wall give "(All)", "Door", "Wall".
		/// </summary>
		private void GatherResultTypes(IList<FindTextResult> results)
		{
			List<string> strs = new List<string>();
			foreach (FindTextResult result in results)
			{
				if (strs.Contains(result.Type))
				{
					continue;
				}
				strs.Add(result.Type);
			}
			strs.Sort();
			strs.Insert(0, "(All)");
			_comboBoxResultType.DataSource = strs;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and wires their events. The grid column order (Show, Render, Type,
		/// Description) fixes the indexes 0, 1 and 3 checked by the cell handlers, and
		/// AutoGenerateColumns is off so only these four columns appear. _results starts typed to
		/// FindTextResult until the constructor gives it a DataTable.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTextReplaceOptions));
			_groupBoxOptions = new GroupBox();
			_checkBoxUseRegularExpressions = new CheckBox();
			_checkboxInView = new CheckBox();
			_checkBoxSelection = new CheckBox();
			_checkBoxMatchWholeWord = new CheckBox();
			_checkBoxMatchCase = new CheckBox();
			_labelFind = new Label();
			_textBoxFind = new TextBox();
			_tableResults = new DataGridView();
			_labelResultType = new Label();
			_comboBoxResultType = new ComboBox();
			_groupBoxResults = new GroupBox();
			_buttonCancel = new Button();
			_buttonFind = new Button();
			_pictureBoxLogo = new PictureBox();
			_linkLabelUserGuide = new LinkLabel();
			_labelInfoCaption = new Label();
			_labelInfo = new Label();
			_groupBoxReplace = new GroupBox();
			_buttonHelp = new Button();
			_buttonAccept = new Button();
			_buttonReplaceAll = new Button();
			_textBoxReplace = new TextBox();
			_labelReplace = new Label();
			_selectToggleButton = new Button();
			_columnShow = new DataGridViewImageColumn();
			_columnRender = new DataGridViewCheckBoxColumn();
			_columnType = new DataGridViewTextBoxColumn();
			_columnDescription = new DataGridViewTextBoxColumn();
			_results = new BindingSource(components);
			_groupBoxOptions.SuspendLayout();
			((ISupportInitialize)_tableResults).BeginInit();
			_groupBoxResults.SuspendLayout();
			((ISupportInitialize)_pictureBoxLogo).BeginInit();
			_groupBoxReplace.SuspendLayout();
			((ISupportInitialize)_results).BeginInit();
			SuspendLayout();
			_groupBoxOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_groupBoxOptions.Controls.Add(_checkBoxUseRegularExpressions);
			_groupBoxOptions.Controls.Add(_checkboxInView);
			_groupBoxOptions.Controls.Add(_checkBoxSelection);
			_groupBoxOptions.Controls.Add(_checkBoxMatchWholeWord);
			_groupBoxOptions.Controls.Add(_checkBoxMatchCase);
			_groupBoxOptions.Location = new Point(12, 115);
			_groupBoxOptions.Name = StringTable.be(1492007401);
			_groupBoxOptions.Size = new Size(459, 82);
			_groupBoxOptions.TabIndex = 15;
			_groupBoxOptions.TabStop = false;
			_groupBoxOptions.Text = StringTable.be(1492007411);
			_checkBoxUseRegularExpressions.AutoSize = true;
			_checkBoxUseRegularExpressions.Location = new Point(10, 48);
			_checkBoxUseRegularExpressions.Name = StringTable.be(1492008448);
			_checkBoxUseRegularExpressions.Size = new Size(109, 17);
			_checkBoxUseRegularExpressions.TabIndex = 5;
			_checkBoxUseRegularExpressions.Text = StringTable.be(1492008489);
			_checkBoxUseRegularExpressions.UseVisualStyleBackColor = true;
			_checkboxInView.AutoSize = true;
			_checkboxInView.Checked = true;
			_checkboxInView.CheckState = CheckState.Checked;
			_checkboxInView.Location = new Point(10, 25);
			_checkboxInView.Name = StringTable.be(1492008498);
			_checkboxInView.Size = new Size(94, 17);
			_checkboxInView.TabIndex = 4;
			_checkboxInView.Text = StringTable.be(1492008535);
			_checkboxInView.UseVisualStyleBackColor = true;
			_checkBoxSelection.AutoSize = true;
			_checkBoxSelection.Checked = true;
			_checkBoxSelection.CheckState = CheckState.Checked;
			_checkBoxSelection.Location = new Point(121, 25);
			_checkBoxSelection.Name = StringTable.be(1492008546);
			_checkBoxSelection.Size = new Size(102, 17);
			_checkBoxSelection.TabIndex = 3;
			_checkBoxSelection.Text = StringTable.be(1492008584);
			_checkBoxSelection.UseVisualStyleBackColor = true;
			_checkBoxMatchWholeWord.AutoSize = true;
			_checkBoxMatchWholeWord.Location = new Point(240, 25);
			_checkBoxMatchWholeWord.Name = StringTable.be(1492008592);
			_checkBoxMatchWholeWord.Size = new Size(113, 17);
			_checkBoxMatchWholeWord.TabIndex = 1;
			_checkBoxMatchWholeWord.Text = StringTable.be(1492008627);
			_checkBoxMatchWholeWord.UseVisualStyleBackColor = true;
			_checkBoxMatchCase.AutoSize = true;
			_checkBoxMatchCase.Location = new Point(370, 25);
			_checkBoxMatchCase.Name = StringTable.be(1492008668);
			_checkBoxMatchCase.Size = new Size(82, 17);
			_checkBoxMatchCase.TabIndex = 0;
			_checkBoxMatchCase.Text = StringTable.be(1492008676);
			_checkBoxMatchCase.UseVisualStyleBackColor = true;
			_labelFind.AutoSize = true;
			_labelFind.Location = new Point(9, 69);
			_labelFind.Name = StringTable.be(1492008691);
			_labelFind.Size = new Size(50, 13);
			_labelFind.TabIndex = 11;
			_labelFind.Text = StringTable.be(1492008707);
			_textBoxFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_textBoxFind.Location = new Point(12, 86);
			_textBoxFind.Name = StringTable.be(1492008722);
			_textBoxFind.Size = new Size(371, 20);
			_textBoxFind.TabIndex = 20;
			_tableResults.AllowUserToResizeRows = false;
			_tableResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_tableResults.AutoGenerateColumns = false;
			_tableResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_tableResults.Columns.AddRange(new DataGridViewColumn[] { _columnShow, _columnRender, _columnType, _columnDescription });
			_tableResults.DataSource = _results;
			_tableResults.Location = new Point(10, 67);
			_tableResults.Name = StringTable.be(1492008736);
			_tableResults.RowHeadersVisible = false;
			_tableResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_tableResults.Size = new Size(443, 137);
			_tableResults.TabIndex = 22;
			_tableResults.CellBeginEdit += new DataGridViewCellCancelEventHandler(_dataGridViewResults_CellBeginEdit);
			_tableResults.CellContentDoubleClick += new DataGridViewCellEventHandler(_dataGridViewResults_CellContentDoubleClick);
			_tableResults.CellEndEdit += new DataGridViewCellEventHandler(_dataGridViewResults_CellEndEdit);
			_labelResultType.AutoSize = true;
			_labelResultType.Location = new Point(6, 19);
			_labelResultType.Name = StringTable.be(1492008774);
			_labelResultType.Size = new Size(59, 13);
			_labelResultType.TabIndex = 24;
			_labelResultType.Text = StringTable.be(1492008784);
			_comboBoxResultType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_comboBoxResultType.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxResultType.FormattingEnabled = true;
			_comboBoxResultType.Location = new Point(10, 38);
			_comboBoxResultType.Name = StringTable.be(1492008829);
			_comboBoxResultType.Size = new Size(442, 21);
			_comboBoxResultType.TabIndex = 25;
			_comboBoxResultType.SelectedIndexChanged += new EventHandler(_comboBoxResultType_SelectedValueChanged);
			_groupBoxResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_groupBoxResults.Controls.Add(_selectToggleButton);
			_groupBoxResults.Controls.Add(_buttonCancel);
			_groupBoxResults.Controls.Add(_labelResultType);
			_groupBoxResults.Controls.Add(_tableResults);
			_groupBoxResults.Controls.Add(_comboBoxResultType);
			_groupBoxResults.Location = new Point(12, 203);
			_groupBoxResults.Name = StringTable.be(1492008842);
			_groupBoxResults.Size = new Size(459, 239);
			_groupBoxResults.TabIndex = 27;
			_groupBoxResults.TabStop = false;
			_groupBoxResults.Text = StringTable.be(1492008852);
			_buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_buttonCancel.CausesValidation = false;
			_buttonCancel.Location = new Point(350, 210);
			_buttonCancel.Name = StringTable.be(1492008912);
			_buttonCancel.Size = new Size(102, 23);
			_buttonCancel.TabIndex = 32;
			_buttonCancel.Text = StringTable.be(1492008959);
			_buttonCancel.UseVisualStyleBackColor = true;
			_buttonCancel.Click += new EventHandler(ButtonCancel_Click);
			_buttonFind.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_buttonFind.Location = new Point(389, 84);
			_buttonFind.Name = StringTable.be(1492008948);
			_buttonFind.Size = new Size(82, 23);
			_buttonFind.TabIndex = 27;
			_buttonFind.Text = StringTable.be(1492007939);
			_buttonFind.UseVisualStyleBackColor = true;
			_buttonFind.Click += new EventHandler(_buttonRepalceInModel_Click);
			_pictureBoxLogo.Image = (Image)resources.GetObject(StringTable.be(1492007960));
			_pictureBoxLogo.Location = new Point(9, 9);
			_pictureBoxLogo.Name = StringTable.be(1492007968);
			_pictureBoxLogo.Size = new Size(160, 52);
			_pictureBoxLogo.TabIndex = 28;
			_pictureBoxLogo.TabStop = false;
			_linkLabelUserGuide.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_linkLabelUserGuide.Font = new Font(StringTable.be(1492008014), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			_linkLabelUserGuide.Location = new Point(267, 35);
			_linkLabelUserGuide.Name = StringTable.be(1492008000);
			_linkLabelUserGuide.Size = new Size(214, 14);
			_linkLabelUserGuide.TabIndex = 29;
			_linkLabelUserGuide.TabStop = true;
			_linkLabelUserGuide.Text = StringTable.be(1492008017);
			_linkLabelUserGuide.TextAlign = ContentAlignment.TopCenter;
			_linkLabelUserGuide.LinkClicked += new LinkLabelLinkClickedEventHandler(_linkLabelUserGuide_LinkClicked);
			_labelInfoCaption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_labelInfoCaption.AutoSize = true;
			_labelInfoCaption.Location = new Point(261, 20);
			_labelInfoCaption.Name = StringTable.be(1492008049);
			_labelInfoCaption.Size = new Size(67, 13);
			_labelInfoCaption.TabIndex = 30;
			_labelInfoCaption.Text = StringTable.be(1492008068);
			_labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_labelInfo.AutoSize = true;
			_labelInfo.Font = new Font(StringTable.be(1492008082), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			_labelInfo.Location = new Point(326, 20);
			_labelInfo.Name = StringTable.be(1492008119);
			_labelInfo.Size = new Size(150, 13);
			_labelInfo.TabIndex = 31;
			_labelInfo.Text = StringTable.be(1492008138);
			_groupBoxReplace.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_groupBoxReplace.Controls.Add(_buttonHelp);
			_groupBoxReplace.Controls.Add(_buttonAccept);
			_groupBoxReplace.Controls.Add(_buttonReplaceAll);
			_groupBoxReplace.Controls.Add(_textBoxReplace);
			_groupBoxReplace.Controls.Add(_labelReplace);
			_groupBoxReplace.Location = new Point(12, 448);
			_groupBoxReplace.Name = StringTable.be(1492008171);
			_groupBoxReplace.Size = new Size(459, 97);
			_groupBoxReplace.TabIndex = 32;
			_groupBoxReplace.TabStop = false;
			_groupBoxReplace.Text = StringTable.be(1492008181);
			_buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_buttonHelp.CausesValidation = false;
			_buttonHelp.Location = new Point(134, 64);
			_buttonHelp.Name = StringTable.be(1492008210);
			_buttonHelp.Size = new Size(102, 23);
			_buttonHelp.TabIndex = 32;
			_buttonHelp.Text = StringTable.be(1492008225);
			_buttonHelp.UseVisualStyleBackColor = true;
			_buttonHelp.Click += new EventHandler(ButtonHelp_Click);
			_buttonAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_buttonAccept.CausesValidation = false;
			_buttonAccept.Location = new Point(242, 64);
			_buttonAccept.Name = StringTable.be(1492008246);
			_buttonAccept.Size = new Size(102, 23);
			_buttonAccept.TabIndex = 31;
			_buttonAccept.Text = StringTable.be(1492008258);
			_buttonAccept.UseVisualStyleBackColor = true;
			_buttonAccept.Click += new EventHandler(_buttonAccept_Click);
			_buttonReplaceAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_buttonReplaceAll.CausesValidation = false;
			_buttonReplaceAll.Location = new Point(350, 64);
			_buttonReplaceAll.Name = StringTable.be(1492008299);
			_buttonReplaceAll.Size = new Size(102, 23);
			_buttonReplaceAll.TabIndex = 30;
			_buttonReplaceAll.Text = StringTable.be(1492008308);
			_buttonReplaceAll.UseVisualStyleBackColor = true;
			_buttonReplaceAll.Click += new EventHandler(EndEditAndAccept);
			_textBoxReplace.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_textBoxReplace.Location = new Point(10, 33);
			_textBoxReplace.Name = StringTable.be(1492008322);
			_textBoxReplace.Size = new Size(442, 20);
			_textBoxReplace.TabIndex = 29;
			_labelReplace.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_labelReplace.AutoSize = true;
			_labelReplace.Location = new Point(7, 17);
			_labelReplace.Name = StringTable.be(1492008365);
			_labelReplace.Size = new Size(72, 13);
			_labelReplace.TabIndex = 28;
			_labelReplace.Text = StringTable.be(1492008378);
			_selectToggleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_selectToggleButton.CausesValidation = false;
			_selectToggleButton.Location = new Point(10, 210);
			_selectToggleButton.Name = StringTable.be(1492008390);
			_selectToggleButton.Size = new Size(102, 23);
			_selectToggleButton.TabIndex = 33;
			_selectToggleButton.Text = "Select All";
			_selectToggleButton.UseVisualStyleBackColor = true;
			_selectToggleButton.Click += new EventHandler(_selectToggleButton_Click);
			_columnShow.FillWeight = 7.080071f;
			_columnShow.HeaderText = StringTable.be(1492007939);
			_columnShow.Image = (Image)resources.GetObject(StringTable.be(1492008426));
			_columnShow.Name = StringTable.be(1492008435);
			_columnShow.ReadOnly = true;
			_columnShow.Resizable = DataGridViewTriState.False;
			_columnShow.Width = 40;
			_columnRender.DataPropertyName = "Render";
			_columnRender.FillWeight = 14.11368f;
			_columnRender.HeaderText = "Render";
			_columnRender.Name = "Render";
			_columnRender.Resizable = DataGridViewTriState.False;
			_columnRender.Width = 70;
			_columnType.DataPropertyName = "Type";
			_columnType.FillWeight = 9.263093f;
			_columnType.HeaderText = "Type";
			_columnType.Name = StringTable.be(1492005378);
			_columnType.ReadOnly = true;
			_columnDescription.DataPropertyName = "Description";
			_columnDescription.FillWeight = 369.5432f;
			_columnDescription.HeaderText = "Description";
			_columnDescription.Name = StringTable.be(1492005438);
			_columnDescription.Width = 230;
			_results.AllowNew = false;
			_results.DataSource = typeof(FindTextResult);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ClientSize = new Size(476, 557);
			Controls.Add(_groupBoxReplace);
			Controls.Add(_labelInfo);
			Controls.Add(_labelInfoCaption);
			Controls.Add(_linkLabelUserGuide);
			Controls.Add(_pictureBoxLogo);
			Controls.Add(_buttonFind);
			Controls.Add(_groupBoxResults);
			Controls.Add(_textBoxFind);
			Controls.Add(_groupBoxOptions);
			Controls.Add(_labelFind);
			Icon = (Icon)resources.GetObject(StringTable.be(1492007784));
			KeyPreview = true;
			MinimumSize = new Size(418, 483);
			Name = StringTable.be(1492005459);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Text Replace";
			KeyPress += new KeyPressEventHandler(_textBoxFind_KeyPress);
			_groupBoxOptions.ResumeLayout(false);
			_groupBoxOptions.PerformLayout();
			((ISupportInitialize)_tableResults).EndInit();
			_groupBoxResults.ResumeLayout(false);
			_groupBoxResults.PerformLayout();
			((ISupportInitialize)_pictureBoxLogo).EndInit();
			_groupBoxReplace.ResumeLayout(false);
			_groupBoxReplace.PerformLayout();
			((ISupportInitialize)_results).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
