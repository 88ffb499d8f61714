/*
 * Shows a modal dialog with a grid of log files above a text box that displays the selected file's
 * contents. The constructor loads the file names from LogFile.GetFiles into a list in descending
 * order. OnLoad then adds the grid column and binds that list through the binding source, whose
 * CurrentChanged handler loads the chosen file. Escape closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SSH.Eula.WinForms;
using TmCommander.Model;

namespace TmCommander.Forms
{
  public partial class LogFilesForm : Form
  {
    /// <summary>
    /// The constructor is private, so from outside the class this is the way to open the dialog;
    /// the form is disposed when ShowDialog returns.
    /// </summary>
    public static void Execute()
    {
      using (var logFilesForm = new LogFilesForm())
        logFilesForm.ShowDialog();
    }

    private LogFilesForm()
    {
      InitializeComponent();
      // Replaces the size laid out by InitializeComponent with a 600 by 600 window.
      this.Size = new System.Drawing.Size(600, 600);
      Init();
    }

    private readonly List<LogFile> mLogFileCollection = new List<LogFile>();

    private void Init()
    {
      // A null result leaves the list empty, so the grid shows no rows.
      var nameList = LogFile.GetFiles();
      if (nameList != null)
      {
        var fileNames = new List<string>(nameList);
        // Sort followed by Reverse leaves the names in descending order, so "b.log" comes before
        // "a.log".
        fileNames.Sort();
        fileNames.Reverse();
        foreach (var fileName in fileNames)
          mLogFileCollection.Add(new LogFile(fileName));
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      Grid_Build();
      // Grid_Build must run before the data source is set, because it turns AutoGenerateColumns
      // off; binding first would generate columns from LogFile's properties.
      _BindingSource1.DataSource = mLogFileCollection;
      _BindingSource1.AllowNew = false;
      _DataGridView1.DataSource = _BindingSource1;
      _DataGridView1.ClearSelection();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Handled here because command keys reach the form before the focused control, so Escape
      // closes the dialog even while the grid or text box has focus.
      if (keyData == Keys.Escape)
      {
        this.Close();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void Grid_Build()
    {
      var view = _DataGridView1;
      view.AutoGenerateColumns = false;
      GridFns.StyleGridToAlternatingRows(view);
      var column = new DataGridViewTextBoxColumn();
      column.ReadOnly = true;
      column.Name = "FileName";
      // Must match a public property of LogFile named FileName, or the cells stay empty.
      column.DataPropertyName = "FileName";
      column.HeaderText = "Файл";
      column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
      column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      view.Columns.Add(column);
    }

    private void _BindingSource1_CurrentChanged(object sender, EventArgs e)
    {
      var currItem = _BindingSource1.Current as LogFile;
      // Cleared first so the box stays empty when there is no current item. Otherwise the whole
      // file is reread on every change of selection. A file that cannot be read, being deleted
      // or still written, shows the reason instead.
      _LogTextBox.Clear();
      if (currItem != null)
        try {
          _LogTextBox.Text = System.IO.File.ReadAllText(currItem.FileFullName);
        }
        catch (System.IO.IOException ex) {
          _LogTextBox.Text = ex.Message;
        }
    }
  }
}
