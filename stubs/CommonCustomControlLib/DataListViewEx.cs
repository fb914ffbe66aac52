// Stand-in for CommonCustomControlLib.DataListViewEx (the maker's UI library): a read-only, row-select DataGridView list whose rows carry a tag.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;

namespace CommonCustomControlLib
{
    public class DataListViewEx : DataGridView
    {
        public enum DATALISTVIEW_STYLE { DEFAULT, COLOR_MULTI, LIST_VIEW_STYLE, ROW_SINGLE_SELECT }

        public DataListViewEx()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public DATALISTVIEW_STYLE DataListViewStyle { get; set; }
        public DATE_FORMAT_TYPE DateFormatType { get; set; }
        public TIME_FORMAT_TYPE TimeFormatType { get; set; }
        public bool ScrollLock { get; set; }
        public bool AbleSelectEmptyCell { get; set; }
        public bool IsAbleChoiceSelect { get; set; }
        public bool IsAbleSelect { get; set; }

        public float FontSize
        {
            get { return Font.Size; }
            set { Font = new Font(Font.FontFamily, value); }
        }

        // The tag of the selected row.
        public object SelectedTag
        {
            get { return CurrentRow == null ? null : CurrentRow.Tag; }
        }

        public void AddDoubleClickEventHandler(EventHandler handler)
        {
            DoubleClick += handler;
        }

        public void AddCellMouseClickEventHandler(DataGridViewCellMouseEventHandler handler)
        {
            CellMouseClick += handler;
        }

        public void AddMouseUpEventHandler(MouseEventHandler handler)
        {
            MouseUp += handler;
        }

        public void ClearColumn()
        {
            Columns.Clear();
        }

        public void InsertTextBoxColumn(string strHeader, int nWidth, bool bSortable = false)
        {
            Columns.Add(new DataGridViewTextBoxColumn { HeaderText = strHeader, FillWeight = nWidth });
        }

        // The image columns show the name of the value (record or event type).
        public void InsertImageBoxColumn(string strHeader, int nWidth)
        {
            InsertTextBoxColumn(strHeader, nWidth);
        }

        public void InsertImageButtonColumn(string strHeader, int nWidth, bool bSortable)
        {
            InsertTextBoxColumn(strHeader, nWidth);
        }

        public void EndInsertColumn()
        {
            Refresh();
        }

        public void Update_Language(string[] arrHeader)
        {
            for (int i = 0; i < arrHeader.Length && i < Columns.Count; i++)
                Columns[i].HeaderText = arrHeader[i];
        }

        public List<string> GetHeaderText()
        {
            return Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
        }

        public int GetColumnCount()
        {
            return ColumnCount;
        }

        public void Clear()
        {
            Rows.Clear();
        }

        public void Insert(object[] cells, object tag, bool bLast)
        {
            while (ColumnCount < cells.Length)
                InsertTextBoxColumn("", 100);
            int nIndex = Rows.Add(cells);
            Rows[nIndex].Tag = tag;
        }

        public void RefreshListView()
        {
            Refresh();
        }

        public DataGridViewRow GetRowByIndex(int nIndex)
        {
            return Rows[nIndex];
        }

        public void DeleteByRowIndex(int nIndex)
        {
            Rows.RemoveAt(nIndex);
        }

        // Removes the rows of one camera's recordings.
        public void RemoveRow(Guid camUuid)
        {
            for (int i = RowCount - 1; i >= 0; i--)
            {
                SearchTime.Record rec = Rows[i].Tag as SearchTime.Record;
                if (rec != null && rec.m_CamUuid == camUuid)
                    Rows.RemoveAt(i);
            }
        }

        public void SetRowForeColor(Color color, int nIndex)
        {
            Rows[nIndex].DefaultCellStyle.ForeColor = color;
        }

        // Times are shown in the client's date and time formats.
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.Value is SYSTEM_TIME || e.Value is DateTime)
            {
                e.Value = SystemControl.ConvertDateTimeFormat(e.Value is DateTime ? (DateTime)e.Value : ((SYSTEM_TIME)e.Value).ToDateTime(), DateFormatType, TimeFormatType);
                e.FormattingApplied = true;
            }
        }
    }
}
