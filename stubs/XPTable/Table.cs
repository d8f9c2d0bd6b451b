// Stand-in for XPTable's Table control (not served by NuGet here), drawn by a WinForms DataGridView.
// Cells change from socket threads, so the grid is never touched from them: a timer on the
// window's own thread copies the model (rows, texts, tooltips) into the grid. Cell tooltips are shown
// with a WinForms ToolTip, as Mono's DataGridView shows none.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models
{
    /// <summary>
    /// Derives from DataGridView here, whereas XPTable's Table is a Control that paints its models
    /// itself.
    /// </summary>
    public class Table : DataGridView
    {
        private readonly Timer syncTimer = new Timer();
        private readonly ToolTip toolTip = new ToolTip();

        public Table()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            ShowCellToolTips = false;
            // Model changes reach the screen only on the next 200 ms tick, or when SelectedItems
            // forces a copy. XPTable's Table repaints as soon as its models change.
            syncTimer.Interval = 200;
            syncTimer.Tick += (s, e) => SyncFromModel();
            syncTimer.Start();
        }

        public event CellButtonEventHandler CellButtonClicked;

        public ColumnModel ColumnModel { get; set; }

        public TableModel TableModel { get; set; }

        /// <summary>
        /// This property, UnfocusedBorderColor, GridLinesContrainedToData and
        /// DataSourceColumnBinder are only stored here and change nothing that is drawn, unlike in
        /// XPTable.
        /// </summary>
        public Color BorderColor { get; set; }

        public Color UnfocusedBorderColor { get; set; }

        public DataSourceColumnBinder DataSourceColumnBinder { get; set; }

        public Renderers.DragDropRenderer DragDropRenderer { get; set; }

        public bool EnableToolTips { get; set; }

        public bool GridLinesContrainedToData { get; set; }

        public bool ToolTipShowAlways
        {
            get { return toolTip.ShowAlways; }
            set { toolTip.ShowAlways = value; }
        }

        public Font HeaderFont
        {
            get { return ColumnHeadersDefaultCellStyle.Font; }
            set { ColumnHeadersDefaultCellStyle.Font = value; }
        }

        public Row[] SelectedItems
        {
            get
            {
                SyncFromModel();
                return SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < TableModel.Rows.Count)
                    .Select(r => TableModel.Rows[r.Index]).ToArray();
            }
        }

        private void SyncFromModel()
        {
            if (ColumnModel == null || TableModel == null)
            {
                return;
            }
            if (ColumnCount == 0)
            {
                foreach (Column column in ColumnModel.Columns)
                {
                    DataGridViewColumn gridColumn = column is ButtonColumn ? (DataGridViewColumn)new DataGridViewButtonColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.HeaderText = column.Text;
                    gridColumn.Width = column.Width;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Columns.Add(gridColumn);
                }
                RowTemplate.Height = TableModel.RowHeight;
            }
            Row[] rows = TableModel.Rows.ToArray();
            while (RowCount > rows.Length)
            {
                Rows.RemoveAt(RowCount - 1);
            }
            if (RowCount < rows.Length)
            {
                Rows.Add(rows.Length - RowCount);
            }
            for (int i = 0; i < rows.Length; i++)
            {
                for (int j = 0; j < ColumnCount && j < rows[i].Cells.Count; j++)
                {
                    DataGridViewCell gridCell = Rows[i].Cells[j];
                    Cell cell = rows[i].Cells[j];
                    if ((string)gridCell.Value != cell.Text)
                    {
                        gridCell.Value = cell.Text;
                    }
                    if (gridCell.ToolTipText != (cell.ToolTipText ?? ""))
                    {
                        gridCell.ToolTipText = cell.ToolTipText ?? "";
                    }
                }
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                ClearSelection();
                Rows[e.RowIndex].Selected = true;
            }
            base.OnCellMouseDown(e);
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            if (EnableToolTips && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                toolTip.SetToolTip(this, Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText);
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex >= 0 && e.RowIndex < TableModel.Rows.Count && Columns[e.ColumnIndex] is DataGridViewButtonColumn && CellButtonClicked != null)
            {
                CellButtonClicked(this, new CellButtonEventArgs(TableModel.Rows[e.RowIndex].Cells[e.ColumnIndex], e.ColumnIndex, e.RowIndex));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                syncTimer.Dispose();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
