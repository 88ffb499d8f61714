/*
 * Opens a modal grid with one row per JobItem of a job. Each row shows the item's stream, its
 * position in the stream, the tag address, object name, attempt count, command time, result and
 * message. Show builds the form and disposes of it after the dialog closes. The constructor takes
 * the item collection of the job's core, and OnLoad builds the columns before binding that
 * collection through the BindingSource. The items notify their changes, so the rows update while
 * the job runs. Grid_CellFormatting turns each result into text and paints the current item's
 * cells yellow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SSH.Eula.WinForms;
using TmCommander.Model;

namespace TmCommander.Forms
{
	/// <summary>
	/// Shows the items of the running or finished job and follows them while the streams work.
	/// </summary>
	public partial class ProcessDetailsForm : Form
	{
		/// <summary>
		/// The call blocks until the dialog closes, and the using block then disposes of the form
		/// and its components.
		/// </summary>
		public static void Show(Job pJob)
		{
			using (ProcessDetailsForm f = new ProcessDetailsForm(pJob))
			{
				f.ShowDialog();
			}
		}

		// Null until the first job is run; the grid is then empty.
		private readonly JobItemCollection mItems;

		// --------------------------------------------------------------
		private ProcessDetailsForm(Job pJob)
		{
			InitializeComponent();
			if (pJob.Core != null)
				mItems = pJob.Core.Items;

			// This is set after InitializeComponent, so it replaces the window size that the
			// designer gave.
			this.Size = new Size(1100, 600);
		}

		// --------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The columns must exist before binding, because Grid_Build turns off automatic
			// columns and each column finds its value through DataPropertyName.
			Grid_Build();

			// The items raise PropertyChanged on the main form's thread, so the grid follows the
			// job through the binding.
			this._BindingSource1.DataSource = mItems;
			// With AllowNew set to false, the binding source never offers to add a new item to the
			// collection.
			this._BindingSource1.AllowNew = false;

			this._DataGridView1.DataSource = this._BindingSource1;
		}

		// --------------------------------------------------------------
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape closes the dialog whichever control has focus, and returning true stops any
			// further handling of the key.
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// --------------------------------------------------------------
		// GRID
		// --------------------------------------------------------------
		#region Grid

		/// <summary>
		/// Creates columns for DataGridView.
		/// </summary>
		private void Grid_Build()
		{
			DataGridView g = this._DataGridView1;
			// Without this line, binding would also add columns for every other public property of
			// JobItem, such as RestrItem and IsCurrent.
			g.AutoGenerateColumns = false;

			GridFns.StyleGridToAlternatingRows(g);

			DataGridViewTextBoxColumn c;

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "Num";
			c.DataPropertyName = "Num";
			c.HeaderText = "№ п/п";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 40;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "StreamNum";
			c.DataPropertyName = "StreamNum";
			c.HeaderText = "№ потока отключения";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 60;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "NumInStream";
			c.DataPropertyName = "NumInStream";
			c.HeaderText = "№ в потоке";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 60;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "CommandTagId";
			c.DataPropertyName = "CommandTagId";
			c.HeaderText = "Телемеханический адрес объекта";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 110;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "ObjectName";
			c.DataPropertyName = "ObjectName";
			c.HeaderText = "Наименование присоединения";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "AttemptCount";
			c.DataPropertyName = "AttemptCount";
			c.HeaderText = "Количество попыток";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 70;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "CommandTime";
			c.DataPropertyName = "CommandTime";
			c.HeaderText = "Время команды";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// Only the time of day is shown, for example 14:05:09.
			c.DefaultCellStyle.Format = "HH:mm:ss";
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 80;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "JobResult";
			// This column is bound to the JobResult enum, and Grid_CellFormatting replaces the
			// enum name with display text.
			c.DataPropertyName = "JobResult";
			c.HeaderText = "Результат";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 80;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "Message";
			c.DataPropertyName = "Message";
			c.HeaderText = "Служебное сообщение";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 180;
			g.Columns.Add(c);

			// The handler is attached once, because Grid_Build runs only from OnLoad.
			g.CellFormatting +=
				new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
		}
		#endregion
		// --------------------------------------------------------------

		private void
		Grid_CellFormatting(object sender,
		DataGridViewCellFormattingEventArgs e)
		{
			// Negative indexes mark header cells, which have no bound item to cast.
			if (e.RowIndex < 0
				|| e.ColumnIndex < 0)
			{
				return; // header cell
			}

			DataGridView g = (DataGridView)sender;
			DataGridViewColumn c = g.Columns[e.ColumnIndex];
			DataGridViewRow row = g.Rows[e.RowIndex];
			String columnName = c.Name;
			// Every row is a JobItem, because mItems is the grid's only data source.
			JobItem item = (JobItem)row.DataBoundItem;

			if (columnName.Equals("JobResult"))
			{
				// An item with no result yet shows a blank cell, not the enum name.
				switch (item.JobResult)
				{
					case JobResult.Success:
						e.Value = "Успешно";
						break;
					case JobResult.Failed:
						e.Value = "Ошибка";
						break;
					default:
						e.Value = "";
						break;
				}
			}

			// The item a stream is working on now.
			if (item.IsCurrent)
				e.CellStyle.BackColor = Color.Yellow;
		}
	}
}
