// Stand-in for XPTable (not served by NuGet here): the models of the device table that
// MainForm and MainForm.Designer use, with only the members they call.
using System.Collections.Generic;

namespace XPTable.Models
{
    /// <summary>
    /// Can be created directly here, whereas XPTable's Column is abstract and only its subclasses
    /// are created.
    /// </summary>
    public class Column
    {
        public string Text { get; set; }

        public int Width { get; set; } = 75;

        public bool Editable { get; set; } = true;

        public bool IsTextTrimmed { get; set; }
    }

    public class TextColumn : Column
    {
    }

    public class NumberColumn : Column
    {
    }

    public class ButtonColumn : Column
    {
    }

    public class ColumnModel
    {
        public List<Column> Columns { get; } = new List<Column>();
    }

    public class Cell
    {
        public Cell(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public object Data { get; set; }

        public string ToolTipText { get; set; }
    }

    public class Row
    {
        public List<Cell> Cells { get; } = new List<Cell>();
    }

    public class TableModel
    {
        public List<Row> Rows { get; } = new List<Row>();

        public int RowHeight { get; set; } = 20;
    }

    public class DataSourceColumnBinder
    {
    }
}

namespace XPTable.Renderers
{
    public class DragDropRenderer
    {
        public System.Drawing.Color ForeColor { get; set; }
    }
}

namespace XPTable.Events
{
    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

    public class CellButtonEventArgs : System.EventArgs
    {
        public CellButtonEventArgs(XPTable.Models.Cell cell, int column, int row)
        {
            Cell = cell;
            Column = column;
            Row = row;
        }

        public XPTable.Models.Cell Cell { get; }

        public int Column { get; }

        public int Row { get; }
    }
}
