using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TmCommander.Model;

namespace TmCommander.Forms
{
	/// <summary>
	/// Lets the operator choose the schedule to load.
	/// </summary>
	public partial class GraphicChoiceForm : Form
	{
		/// <summary>
		/// Returns false when the dialog is cancelled or closed.
		/// </summary>
		public static bool Execute(List<Graphic> pGraphics, out Graphic pGraphic)
		{
			pGraphic = null;
			using (GraphicChoiceForm f = new GraphicChoiceForm(pGraphics))
			{
				if (f.ShowDialog() != DialogResult.OK)
					return false;
				pGraphic = (Graphic)f._GraphicListBox.SelectedItem;
				return true;
			}
		}

		private readonly List<Graphic> mGraphics;

		// --------------------------------------------------------------
		// Runs at start too, before the main form and AppShell.Instance.Graphic exist.
		private GraphicChoiceForm(List<Graphic> pGraphics)
		{
			InitializeComponent();
			mGraphics = pGraphics;
		}

		// --------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			_GraphicListBox.DisplayMember = "Title";
			// The binding selects the first schedule.
			_GraphicListBox.DataSource = mGraphics;
		}

		// --------------------------------------------------------------
		private void _GraphicListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double click below the last item chooses nothing.
			if (_GraphicListBox.IndexFromPoint(e.Location) != ListBox.NoMatches)
				DialogResult = DialogResult.OK;
		}
	}
}
