/*
 * Shows the active document's sheets in a grid where the user can edit new sheet numbers, fill in
 * a sequential numbering, and write the numbers back on OK. The constructor loads the sheets
 * through SheetUtil.GetSheets into _sheetList, and that same list becomes the grid's DataSource.
 * Grid edits therefore land directly on the SheetContainer objects, and the button handlers read
 * them back through DataSource. Cancel closes the form without touching any sheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RevitUtils;

namespace RoomNumberUpdate
{
  public class FormSheetRenumber : Form
  {
    private List<SheetContainer> _sheetList;
    /// <summary>
    /// Re-entrancy guard for UpdateSheets. It is set for the duration of a load and cleared in a
    /// finally block, so an exception cannot leave it stuck.
    /// </summary>
    private bool _updating;
    private RevitUtils.Application _application;

    private IContainer components;
    private GroupBox groupBoxSheets;
    private Button buttonOk;
    private DataGridView dataGridViewSheets;
    private Button buttonRefresh;
    private Button buttonNewRenumber;
    private Button buttonCancel;
    private Button buttonHelp;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

    public FormSheetRenumber(RevitUtils.Application application)
    {
      _application = application;
      InitializeComponent();
      UpdateSheets();
    }

    private void UpdateSheets()
    {
      // Cancel if we are already updating so that we don't get accidental recusion
      if (_updating)
      {
        return;
      }

      _updating = true;
      try
      {
        _sheetList = SheetUtil.GetSheets(_application);
        RefreshDisplay();
      }
      finally
      {
        _updating = false;
      }
    }

    /// <summary>
    /// Sorts by Number and then by Order, so the Order sort decides the final row order. GetSheets
    /// assigns Order 1..n in sheet number order, so both sorts normally agree.
    /// </summary>
    private void RefreshDisplay()
    {
      if (_sheetList != null)
      {
        _sheetList.Sort((SheetContainer e, SheetContainer s) =>
        {
          return e.Number.CompareTo(s.Number);
        });

        _sheetList.Sort((SheetContainer e, SheetContainer s) =>
        {
          return e.Order.CompareTo(s.Order);
        });

        // The grid is bound only once; later calls sort the already bound list in place and then
        // repaint it.
        if (dataGridViewSheets.DataSource == null)
        {
          dataGridViewSheets.DataSource = _sheetList;
        }

        // Grid can lose new values. Make sure those get refreshed and showing
        dataGridViewSheets.Update();
        dataGridViewSheets.Refresh();
      }
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      // Writes the grid's bound list, which is the same instance as _sheetList, back to the sheets
      // before the dialog closes.
      SheetUtil.UpdateSheet((List<SheetContainer>)dataGridViewSheets.DataSource);
      Close();
    }

    /// <summary>
    /// Keeps the first row's number and gives each later row that number increased by 1, 2, 3 and
    /// so on. For example, "A101" yields "A102" and then "A103" for the next two rows.
    /// </summary>
    private void buttonNewRenumber_Click(object sender, EventArgs e)
    {
      List<SheetContainer> sheetList = (List<SheetContainer>)dataGridViewSheets.DataSource;

      // An empty grid has no first number to start from, so nothing changes.
      if (sheetList.Count == 0)
      {
        return;
      }

      string startingNumber = sheetList[0].Number;
      int incrementValue = 1;

      int integerNum;

      foreach (SheetContainer sheet in sheetList)
      {
        // The position check picks out only the first row, which keeps its current number.
        if (sheetList.IndexOf(sheet) != 0)
        {
          sheet.NewNumber = NumberUtil.IncremenNumber(startingNumber, incrementValue, out integerNum);
          incrementValue++;
        }
        else
        {
          sheet.NewNumber = sheet.Number;
        }
      }

      // Grid can lose new values. Make sure those get refreshed and showing
      dataGridViewSheets.Refresh();
      dataGridViewSheets.Update();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      try
      {
        // Launch help CHM file in this folder to the topic ID
        string helpPath = System.IO.Path.GetDirectoryName(
          System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\HelpRoomNumber.chm";

        // Opens the help file next to the assembly at this topic ID; any failure is ignored by the
        // empty catch below.
        Help.ShowHelp(null, helpPath, HelpNavigator.TopicId, "RenumberSheetsForm");
      }
      catch
      {
      }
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
    /// Builds the layout. Control names and captions come from ResourceText lookups, and the
    /// Refresh button re-sorts and repaints through RefreshDisplay without reloading sheets from
    /// the document.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSheetRenumber));
      groupBoxSheets = new GroupBox();
      buttonNewRenumber = new Button();
      buttonRefresh = new Button();
      dataGridViewSheets = new DataGridView();
      dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
      dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
      dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
      dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
      dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
      buttonOk = new Button();
      buttonCancel = new Button();
      buttonHelp = new Button();
      groupBoxSheets.SuspendLayout();
      ((ISupportInitialize)dataGridViewSheets).BeginInit();
      SuspendLayout();

      groupBoxSheets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupBoxSheets.Controls.Add(buttonNewRenumber);
      groupBoxSheets.Controls.Add(buttonRefresh);
      groupBoxSheets.Controls.Add(dataGridViewSheets);
      groupBoxSheets.Location = new Point(12, 12);
      groupBoxSheets.Name = ResourceText.ar(-594705214);
      groupBoxSheets.Size = new Size(400, 271);
      groupBoxSheets.TabIndex = 1;
      groupBoxSheets.TabStop = false;
      groupBoxSheets.Text = ResourceText.ar(-594705191);

      buttonNewRenumber.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonNewRenumber.Location = new Point(8, 238);
      buttonNewRenumber.Name = ResourceText.ar(-594705180);
      buttonNewRenumber.Size = new Size(188, 23);
      buttonNewRenumber.TabIndex = 34;
      buttonNewRenumber.Text = ResourceText.ar(-594705277);
      buttonNewRenumber.UseVisualStyleBackColor = true;
      buttonNewRenumber.Click += new EventHandler(buttonNewRenumber_Click);

      buttonRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonRefresh.Location = new Point(202, 238);
      buttonRefresh.Name = ResourceText.ar(-594705254);
      buttonRefresh.Size = new Size(188, 23);
      buttonRefresh.TabIndex = 32;
      buttonRefresh.Text = ResourceText.ar(-594705225);
      buttonRefresh.UseVisualStyleBackColor = true;
      buttonRefresh.Click += (sender, e) => RefreshDisplay();

      dataGridViewSheets.AllowUserToAddRows = false;
      dataGridViewSheets.AllowUserToDeleteRows = false;
      dataGridViewSheets.AllowUserToResizeRows = false;
      dataGridViewSheets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      dataGridViewSheets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewSheets.Columns.AddRange(new DataGridViewColumn[]
      {
        dataGridViewTextBoxColumn1,
        dataGridViewTextBoxColumn2,
        dataGridViewTextBoxColumn3,
        dataGridViewTextBoxColumn4,
        dataGridViewTextBoxColumn5
      });
      dataGridViewSheets.Location = new Point(8, 19);
      dataGridViewSheets.Name = ResourceText.ar(-594704568);
      dataGridViewSheets.RowHeadersVisible = false;
      dataGridViewSheets.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridViewSheets.Size = new Size(384, 213);
      dataGridViewSheets.TabIndex = 25;

      dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewTextBoxColumn1.DataPropertyName = ResourceText.ar(-594704536);
      dataGridViewTextBoxColumn1.HeaderText = ResourceText.ar(-594704521);
      dataGridViewTextBoxColumn1.Name = ResourceText.ar(-594704632);
      dataGridViewTextBoxColumn1.ReadOnly = true;

      dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewTextBoxColumn2.DataPropertyName = ResourceText.ar(-594704619);
      dataGridViewTextBoxColumn2.HeaderText = ResourceText.ar(-594704603);
      dataGridViewTextBoxColumn2.Name = ResourceText.ar(-594704588);
      dataGridViewTextBoxColumn2.Width = 94;

      dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewTextBoxColumn3.DataPropertyName = ResourceText.ar(-594704445);
      dataGridViewTextBoxColumn3.HeaderText = ResourceText.ar(-594704433);
      dataGridViewTextBoxColumn3.Name = ResourceText.ar(-594704418);
      dataGridViewTextBoxColumn3.Width = 80;

      dataGridViewTextBoxColumn4.DataPropertyName = ResourceText.ar(-594704401);
      dataGridViewTextBoxColumn4.HeaderText = ResourceText.ar(-594704389);
      dataGridViewTextBoxColumn4.Name = ResourceText.ar(-594704501);
      dataGridViewTextBoxColumn4.ReadOnly = true;
      dataGridViewTextBoxColumn4.Visible = false;

      dataGridViewTextBoxColumn5.DataPropertyName = ResourceText.ar(-594704484);
      dataGridViewTextBoxColumn5.HeaderText = ResourceText.ar(-594704484);
      dataGridViewTextBoxColumn5.Name = ResourceText.ar(-594704484);
      dataGridViewTextBoxColumn5.Visible = false;

      buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonOk.Location = new Point(337, 289);
      buttonOk.Name = ResourceText.ar(-594704974);
      buttonOk.Size = new Size(75, 23);
      buttonOk.TabIndex = 2;
      buttonOk.Text = ResourceText.ar(-594705341);
      buttonOk.UseVisualStyleBackColor = true;
      buttonOk.Click += new EventHandler(buttonOk_Click);

      buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonCancel.Location = new Point(256, 289);
      buttonCancel.Name = ResourceText.ar(-594704464);
      buttonCancel.Size = new Size(75, 23);
      buttonCancel.TabIndex = 3;
      buttonCancel.Text = ResourceText.ar(-594704827);
      buttonCancel.UseVisualStyleBackColor = true;
      buttonCancel.Click += new EventHandler(buttonCancel_Click);

      buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonHelp.Location = new Point(175, 289);
      buttonHelp.Name = ResourceText.ar(-594704816);
      buttonHelp.Size = new Size(75, 23);
      buttonHelp.TabIndex = 9;
      buttonHelp.Text = ResourceText.ar(-594704797);
      buttonHelp.UseVisualStyleBackColor = true;
      buttonHelp.Click += new EventHandler(buttonHelp_Click);

      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(432, 328);
      Controls.Add(buttonHelp);
      Controls.Add(buttonCancel);
      Controls.Add(buttonOk);
      Controls.Add(groupBoxSheets);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (System.Drawing.Icon)resources.GetObject(ResourceText.ar(-594705334));
      MaximizeBox = false;
      MinimizeBox = false;
      MinimumSize = new Size(438, 360);
      Name = ResourceText.ar(-594704788);
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = ResourceText.ar(-594704918);
      groupBoxSheets.ResumeLayout(false);
      ((ISupportInitialize)dataGridViewSheets).EndInit();
      ResumeLayout(false);
    }
  }
}
