// Stand-in for the maker's WinForms helpers (SSH.Eula.WinForms): cross-thread invocation, grid
// styling and a button column whose cells can be disabled.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SSH.Eula.WinForms {
    public static class ControlFns {
        /// <summary>
        /// Runs pAction on pControl's thread; directly when there is no control or no handle yet.
        /// </summary>
        public static void BeginInvoke<T>(Control pControl, Action<T> pAction, T pArg) {
            if (pControl == null || !pControl.IsHandleCreated) {
                pAction(pArg);
            } else {
                pControl.BeginInvoke(pAction, pArg);
            }
        }
    }

    public static class GridFns {
        public static void StyleGridToAlternatingRows(DataGridView pGrid) {
            pGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
        }
    }

    public class DataGridViewButtonEhColumn : DataGridViewButtonColumn {
        public DataGridViewButtonEhColumn() {
            CellTemplate = new DataGridViewButtonEhCell();
        }
    }

    /// <summary>
    /// A disabled cell paints as a disabled button and gives no CellContentClick for a mouse click.
    /// The key overrides stop the space key where the grid leaves it to the cell (.NET Framework);
    /// Mono's grid raises CellContentClick for the space key itself.
    /// </summary>
    public class DataGridViewButtonEhCell : DataGridViewButtonCell {
        public bool Enabled {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public override object Clone() {
            DataGridViewButtonEhCell cell = (DataGridViewButtonEhCell)base.Clone();
            cell.Enabled = mEnabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts) {
            if (mEnabled) {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            if ((paintParts & DataGridViewPaintParts.Background) != 0) {
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor)) {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) != 0) {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            Rectangle buttonBounds = cellBounds;
            buttonBounds.Inflate(-2, -2);
            ButtonRenderer.DrawButton(graphics, buttonBounds, formattedValue as string, cellStyle.Font, false,
                PushButtonState.Disabled);
        }

        // The grid raises CellContentClick only for a click inside the content bounds.
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex) {
            if (!mEnabled) {
                return Rectangle.Empty;
            }
            return base.GetContentBounds(graphics, cellStyle, rowIndex);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex) {
            if (mEnabled) {
                base.OnKeyDown(e, rowIndex);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex) {
            if (mEnabled) {
                base.OnKeyUp(e, rowIndex);
            }
        }

        #region Fields
        private bool mEnabled = true;
        #endregion
    }
}
