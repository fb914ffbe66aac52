// Stand-in for CommonCustomControlLib's backup grid and its cells (the maker's UI library): a DataGridView whose POPUP_FILE style makes the 8 backup columns; check, text and progress-bar cells.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public class CustomDataGridView : DataGridView
    {
        public enum STYLE { DEFAULT, POPUP_FILE }

        private const int ROW_HEIGHT = 24;
        private STYLE m_nStyle;

        public CustomDataGridView()
        {
            ReadOnly = true;
            MultiSelect = false;
            ScrollBars = ScrollBars.None;
        }

        public STYLE Style
        {
            get { return m_nStyle; }
            set
            {
                m_nStyle = value;
                if (value != STYLE.POPUP_FILE || Columns.Count == 8) return;
                // check, number, camera, storage, start, end, progress, status
                Columns.Add(new DataGridViewColumn(new CustomDataGridViewCheckBoxCell()) { Width = 30 });
                for (int i = 1; i < 8; i++)
                    Columns.Add(new DataGridViewColumn(i == 6 ? new CustomDataGridViewProgressBarCell() : (DataGridViewCell)new CustomDataGridViewTextBoxCell()));
            }
        }

        public int GetMin()
        {
            return 0;
        }

        // Scrolls to the pixel offset given by the outside scroll bar.
        public void SetValue(int nValue)
        {
            if (RowCount > 0)
                FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(RowCount - 1, nValue / ROW_HEIGHT));
        }
    }

    public class CustomDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        public CustomDataGridViewCheckBoxCell()
        {
            Cap = true;
        }

        // false: the row cannot be checked.
        public bool Cap { get; set; }

        public bool CHECKED
        {
            get { return Value is bool && (bool)Value; }
            set { Value = value; }
        }
    }

    public class CustomDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
    }

    public class CustomDataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        // Percent done, 0-100.
        public int VALUE { get; set; }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            Rectangle rcBar = Rectangle.Inflate(cellBounds, -4, -6);
            graphics.FillRectangle(Brushes.SteelBlue, rcBar.X, rcBar.Y, rcBar.Width * Math.Max(0, Math.Min(100, VALUE)) / 100, rcBar.Height);
            graphics.DrawRectangle(Pens.Gray, rcBar);
            TextRenderer.DrawText(graphics, VALUE + "%", cellStyle.Font, rcBar, cellStyle.ForeColor);
        }
    }
}
