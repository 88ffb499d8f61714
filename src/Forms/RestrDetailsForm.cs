/*
 * Opens a modal grid over the items of one Restr, titled with the queue's full name. For each
 * object it shows the switch state, current power, message, stream, tag address and a button. Show
 * creates the form and disposes of it afterwards. OnLoad builds the columns first and then binds
 * mRestr.Items through the BindingSource. Grid_CellFormatting turns the state into text and sets
 * the button's caption and Enabled flag. Grid_CellContentClick passes the item of a pressed button
 * to AppShell.Instance.ToggleObject, so the switching itself happens outside this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SSH.Eula.WinForms;
using TmCommander.Model;

namespace TmCommander.Forms
{
	/// <summary>
	/// Shows the items of one restriction queue, with the same columns and switch button as the
	/// items panel of the main form.
	/// </summary>
	public partial class RestrDetailsForm : Form
	{
		/// <summary>
		/// The call blocks until the dialog closes, and the form is disposed of right afterwards.
		/// </summary>
		public static void Show(Restr pRestr)
		{
			using (RestrDetailsForm f = new RestrDetailsForm(pRestr))
			{
				f.ShowDialog();
			}
		}

		/// <summary>
		/// This is the queue whose Items collection is bound; it is set once, in the constructor.
		/// </summary>
		private readonly Restr mRestr;

		// --------------------------------------------------------------
		private RestrDetailsForm(Restr pRestr)
		{
			InitializeComponent();
			mRestr = pRestr;

			// Both lines run after InitializeComponent, so they replace the designer's size and
			// caption.
			this.Size = new Size(1000, 600);
			this.Text = pRestr.FullName;
		}

		// --------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The columns come first and binding second, because Grid_Build turns off automatic
			// columns.
			Grid_Build();

			this._BindingSource1.DataSource = mRestr.Items;
			this._BindingSource1.AllowNew = false;

			this._DataGridView1.DataSource = this._BindingSource1;
		}

		// --------------------------------------------------------------
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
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
			// Without this line, binding would add a column for every public property of RestrItem
			// next to the ones built here.
			g.AutoGenerateColumns = false;

			GridFns.StyleGridToAlternatingRows(g);

			// TEXT

			DataGridViewTextBoxColumn c;

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "NumInRestr";
			c.DataPropertyName = "NumInRestr";
			c.HeaderText = "№ п/п";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 35;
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
			c.Name = "ObjectState";
			c.DataPropertyName = "ObjectState";
			c.HeaderText = "Состяние коммутационного аппарата (КА)";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 100;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "Power";
			c.DataPropertyName = "Power";
			// The unit is read once, while the columns are built, so the header does not follow a
			// later change of AppShell.Instance.Graphic.
			c.HeaderText = "Текущая мощность, " + AppShell.Instance.Graphic.Measure;
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			// N3 shows three decimals with group separators, so 1234.5 becomes 1,234.500 under an
			// English culture.
			c.DefaultCellStyle.Format = "N3";
			// The column widens to fit its longest value but is never narrower than 90 pixels.
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			c.MinimumWidth = 90;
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
			c.Name = "CommandTagId";
			c.DataPropertyName = "CommandTagId";
			c.HeaderText = "Телемеханический адрес объекта";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 110;
			g.Columns.Add(c);

			// BUTTONS
			this.Grid_AddCommandButton();

			// Both handlers are attached once, because Grid_Build runs only from OnLoad.
			g.CellFormatting +=
				new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
			g.CellContentClick +=
				new DataGridViewCellEventHandler(Grid_CellContentClick);
		}

		private void Grid_AddCommandButton()
		{
			DataGridView g = this._DataGridView1;

			// Grid_CellFormatting casts this column's cells to DataGridViewButtonEhCell to set
			// their Enabled flag.
			DataGridViewButtonEhColumn c = new DataGridViewButtonEhColumn();
			c.ReadOnly = true;
			c.Name = "CommandButton";
			// Bound to ObjectState, so the button cell repaints when the state changes; the text
			// comes from Grid_CellFormatting.
			c.DataPropertyName = "ObjectState";
			c.HeaderText = "";
			// With this set to false, each button shows its own cell value, which
			// Grid_CellFormatting sets row by row, in place of one shared column text.
			c.UseColumnTextForButtonValue = false;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 90;
			c.FlatStyle = FlatStyle.Standard;
			g.Columns.Add(c);
		}
		#endregion
		// --------------------------------------------------------------


		private void
			Grid_CellContentClick(object sender,
			DataGridViewCellEventArgs e)
		{
			// Negative indexes mean a header was clicked, and a header has no bound item.
			if (e.RowIndex < 0
				|| e.ColumnIndex < 0)
			{
				return; // header is clicked
			}

			DataGridView g = (DataGridView)sender;
			DataGridViewColumn c = g.Columns[e.ColumnIndex];
			DataGridViewRow row = g.Rows[e.RowIndex];
			String columnName = c.Name;

			// Only the button column acts; clicks on any other cell are ignored.
			if (columnName.Equals("CommandButton"))
			{
				RestrItem item = (RestrItem)row.DataBoundItem;
				// The form does not change the item itself; the row's texts follow ObjectState the
				// next time its cells are formatted.
				AppShell.Instance.ToggleObject(item);
			}
		}
		// --------------------------------------------------------------

		private void
		Grid_CellFormatting(object sender,
		DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0
				|| e.ColumnIndex < 0)
			{
				return; // header cell
			}

			DataGridView g = (DataGridView)sender;
			DataGridViewColumn c = g.Columns[e.ColumnIndex];
			DataGridViewRow row = g.Rows[e.RowIndex];
			String columnName = c.Name;
			// The cell object is needed here to reach the Enabled flag of the button cell.
			DataGridViewCell cell = g[e.ColumnIndex, e.RowIndex];
			RestrItem item = (RestrItem)row.DataBoundItem;

			if (columnName.Equals("ObjectState"))
			{
				// Undefined, and any state not listed here, shows a question mark, so an unknown
				// state never appears as a blank cell.
				switch (item.ObjectState)
				{
					case ObjectState.On:
						e.Value = "Вкл.";
						break;
					case ObjectState.Off:
						e.Value = "Откл.";
						break;
					default:
						e.Value = "?";
						break;
				}
			}
			else if (columnName.Equals("CommandButton"))
			{
				DataGridViewButtonEhCell bc =
					(DataGridViewButtonEhCell)cell;
				// The button names the action, the opposite of the current state; it is disabled
				// while the state is Undefined.
				bc.Enabled = !(item.ObjectState == ObjectState.Undefined);

				// Undefined gets an empty caption, which matches the button being disabled for
				// that state.
				switch (item.ObjectState)
				{
					case ObjectState.On:
						e.Value = "Отключить";
						break;
					case ObjectState.Off:
						e.Value = "Включить";
						break;
					default:
						e.Value = "";
						break;
				}
			}
		}
	}
}
