/*
 * Lists every item of every restriction queue from AppShell.Instance.RestrCollection in a
 * read-only grid shown as a modal dialog, and lets the user toggle a switching device from a
 * button column. ShowItems creates the form, fills a flat item collection through SetupItems, then
 * shows it. OnLoad builds the columns and only then binds the collection through the
 * BindingSource. CellFormatting turns each item's ObjectState into display text and into the
 * button's label and enabled flag. CellContentClick passes the clicked row's item to
 * AppShell.Instance.ToggleObject.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SSH.Eula.Util;
using SSH.Eula.WinForms;
using TmCommander.Model;

namespace TmCommander.Forms
{
	/// <summary>
	/// Shows the items of all restriction queues.
	/// </summary>
	public partial class ItemsForm : Form
	{
		/// <summary>
		/// The only way to open the form, since the constructor is private. Items are gathered
		/// before ShowDialog because the load step binds the grid to them; the using block disposes
		/// the form once the modal dialog closes.
		/// </summary>
		public static void ShowItems()
		{
			using (ItemsForm f = new ItemsForm())
			{
				f.SetupItems();
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Flat list of the items of all queues, in queue order and then item order; filled once
		/// per form and used as the grid's data source.
		/// </summary>
		private readonly RestrItemCollection _items = new RestrItemCollection();

		// --------------------------------------------------------------
		private ItemsForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// setup control settings
			this.Size = new Size(1100, 800);
		}

		// --------------------------------------------------------------
		private void SetupItems()
		{
			// Each queue's items are appended in turn, so two queues holding 3 and 2 items give 5
			// rows with the first queue's three on top. An empty queue collection leaves the grid
			// with no rows.
			foreach (Restr restr in AppShell.Instance.RestrCollection)
			{
				foreach (RestrItem item in restr.Items)
				{
					_items.Add(item);
				}
			}
		}

		// --------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Columns must exist before binding: with AutoGenerateColumns off, the grid shows only
			// the item properties whose names match a column's DataPropertyName.
			Grid_Build();

			this._BindingSource1.DataSource = _items;
			// Blocks new rows at the binding level as well, matching AllowUserToAddRows being off
			// in the designer.
			this._BindingSource1.AllowNew = false;

			this._DataGridView1.DataSource = this._BindingSource1;
			Grid_ResizeColumns();
		}

		// --------------------------------------------------------------
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape closes the dialog; returning true marks the key as handled so it goes no
			// further.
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
			g.AutoGenerateColumns = false;

			GridFns.StyleGridToAlternatingRows(g);

			// TEXT

			DataGridViewTextBoxColumn c;

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "RestrNum";
			c.DataPropertyName = "RestrNum";
			c.HeaderText = "№ очереди";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 60;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "RestrName1";
			c.DataPropertyName = "RestrName1";
			// Queue name headers are read from the current graphic settings at build time and do
			// not change while the form is open.
			c.HeaderText = AppShell.Instance.Graphic.QueueName1Title;
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 110;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "RestrName2";
			c.DataPropertyName = "RestrName2";
			c.HeaderText = AppShell.Instance.Graphic.QueueName2Title;
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 110;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "ObjectName";
			c.DataPropertyName = "ObjectName";
			c.HeaderText = "Наименование присоединения";
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			// Fill makes the object name column take whatever width the fixed-width columns leave.
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			g.Columns.Add(c);

			c = new DataGridViewTextBoxColumn();
			c.ReadOnly = true;
			c.Name = "ObjectState";
			// Bound to the raw ObjectState value, which Grid_CellFormatting replaces with a text
			// label.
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
			c.HeaderText = "Текущая мощность, " + AppShell.Instance.Graphic.Measure;
			c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
			c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			// N3 shows three decimals, e.g. 12.5 as 12.500 with the culture's grouping; the column
			// widens to fit its cells but never below 90 pixels.
			c.DefaultCellStyle.Format = "N3";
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
			c.Width = 140;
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

			g.CellFormatting +=
				new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
			g.CellContentClick +=
				new DataGridViewCellEventHandler(Grid_CellContentClick);
		}

		private void Grid_AddCommandButton()
		{
			DataGridView g = this._DataGridView1;

			DataGridViewButtonEhColumn c = new DataGridViewButtonEhColumn();
			c.ReadOnly = true;
			c.Name = "CommandButton";
			// Also bound to ObjectState; with UseColumnTextForButtonValue off each cell shows its
			// own value, which Grid_CellFormatting replaces with an action label.
			c.DataPropertyName = "ObjectState";
			c.HeaderText = "";
			c.UseColumnTextForButtonValue = false;
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			c.Width = 90;
			c.FlatStyle = FlatStyle.Standard;
			g.Columns.Add(c);
		}

		// --------------------------------------------------------------
		private void Grid_ResizeColumns()
		{
		}
		#endregion
		// --------------------------------------------------------------


		/// <summary>
		///  Fires when the cell is down clicked with left mouse button.
		/// </summary>
		private void
			Grid_CellContentClick(object sender,
			DataGridViewCellEventArgs e)
		{
			// Negative indexes mean a header cell, which has no bound item to cast.
			if (e.RowIndex < 0
				|| e.ColumnIndex < 0)
			{
				return; // header is clicked
			}

			DataGridView g = (DataGridView)sender;
			DataGridViewColumn c = g.Columns[e.ColumnIndex];
			DataGridViewRow row = g.Rows[e.RowIndex];
			String columnName = c.Name;
			// Rows are bound to _items, so each DataBoundItem is a RestrItem.
			RestrItem item = (RestrItem)row.DataBoundItem;

			if (columnName.Equals("CommandButton"))
			{
				// Only the button column triggers a toggle; clicks in other columns do nothing.
				AppShell.Instance.ToggleObject(item);
			}
		}
		// --------------------------------------------------------------

		/// <summary>
		/// Style items.
		/// </summary>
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
			DataGridViewCell cell = g[e.ColumnIndex, e.RowIndex];
			RestrItem item = (RestrItem)row.DataBoundItem;
			Color foreColor = Color.Empty;
			Color backColor = Color.Empty;

			// Only the displayed value changes; the bound ObjectState stays as it is. On and Off
			// get their own labels, and any other state shows a question mark.
			if (columnName.Equals("ObjectState"))
			{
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
				// The button is disabled only for Undefined. Its label names the action opposite
				// to the current state, and an undefined state gets an empty label.
				bc.Enabled = !(item.ObjectState == ObjectState.Undefined);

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

			if (backColor != Color.Empty)
				e.CellStyle.BackColor = backColor;
			if (foreColor != Color.Empty)
				e.CellStyle.ForeColor = foreColor;
		}
	}
}
