/*
 * The event data the Table raises: cell changes, check changes, mouse actions on cells, the start
 * of an edit, selection changes, and what a renderer needs to paint a cell or a header.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Editors;
using ObjectTable.Models;

namespace ObjectTable.Events
{
    /// <summary>
    /// A property of a cell changed.
    /// </summary>
    public class CellEventArgs : CellEventArgsBase
    {
        public CellEventArgs(Cell source, int column, int row) : base(source, column, row)
        {
        }
    }

    /// <summary>
    /// The check state of a cell changed.
    /// </summary>
    public class CellCheckBoxEventArgs : CellEventArgsBase
    {
        public CellCheckBoxEventArgs(Cell source, int column, int row) : base(source, column, row)
        {
        }
    }

    /// <summary>
    /// An editor is about to open on a cell. Handlers may refill the editor.
    /// </summary>
    public class CellEditEventArgs : CellEventArgsBase
    {
        private ICellEditor m_editor;

        public CellEditEventArgs(Cell source, ICellEditor editor, int column, int row) : base(source, column, row)
        {
            m_editor = editor;
        }

        public ICellEditor Editor
        {
            get { return m_editor; }
        }
    }

    /// <summary>
    /// A mouse action on a cell; X and Y are client coordinates of the table.
    /// </summary>
    public class CellMouseEventArgs : MouseEventArgs
    {
        private int m_nRow;
        private int m_nColumn;

        public CellMouseEventArgs(int row, int column, MouseEventArgs mea)
            : base(mea.Button, mea.Clicks, mea.X, mea.Y, mea.Delta)
        {
            m_nRow = row;
            m_nColumn = column;
        }

        public int Row
        {
            get { return m_nRow; }
        }

        public int Column
        {
            get { return m_nColumn; }
        }
    }

    /// <summary>
    /// The selected rows changed; OldSelectedIndicies holds the rows selected before.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        private int[] m_nOldSelectedIndicies;

        public SelectionEventArgs(int[] oldSelectedIndicies)
        {
            m_nOldSelectedIndicies = oldSelectedIndicies;
        }

        public int[] OldSelectedIndicies
        {
            get { return m_nOldSelectedIndicies; }
        }
    }

    /// <summary>
    /// What a CellRenderer paints: the cell (null when the row has no cell for the column), its
    /// position and bounds, and its state.
    /// </summary>
    public class PaintCellEventArgs : EventArgs
    {
        private Graphics m_graphics;
        private Rectangle m_cellRect;
        private Table m_table;
        private Cell m_cell;
        private int m_nRow;
        private int m_nColumn;
        private bool m_bEnabled;
        private bool m_bSelected;
        private bool m_bFocused;

        public PaintCellEventArgs(Graphics graphics, Rectangle cellRect, Table table, Cell cell, int row, int column,
                                  bool enabled, bool selected, bool focused)
        {
            m_graphics = graphics;
            m_cellRect = cellRect;
            m_table = table;
            m_cell = cell;
            m_nRow = row;
            m_nColumn = column;
            m_bEnabled = enabled;
            m_bSelected = selected;
            m_bFocused = focused;
        }

        public Graphics Graphics
        {
            get { return m_graphics; }
        }

        public Rectangle CellRect
        {
            get { return m_cellRect; }
        }

        public Table Table
        {
            get { return m_table; }
        }

        public Cell Cell
        {
            get { return m_cell; }
        }

        public int Row
        {
            get { return m_nRow; }
        }

        /// <summary>
        /// The index of the cell's column in the ColumnModel.
        /// </summary>
        public int Column
        {
            get { return m_nColumn; }
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        public bool Selected
        {
            get { return m_bSelected; }
        }

        public bool Focused
        {
            get { return m_bFocused; }
        }
    }

    /// <summary>
    /// What a HeaderRenderer paints: the column (null for the empty header right of the last
    /// column) and the header bounds.
    /// </summary>
    public class PaintHeaderEventArgs : EventArgs
    {
        private Graphics m_graphics;
        private Rectangle m_headerRect;
        private Table m_table;
        private Column m_column;

        public PaintHeaderEventArgs(Graphics graphics, Rectangle headerRect, Table table, Column column)
        {
            m_graphics = graphics;
            m_headerRect = headerRect;
            m_table = table;
            m_column = column;
        }

        public Graphics Graphics
        {
            get { return m_graphics; }
        }

        public Rectangle HeaderRect
        {
            get { return m_headerRect; }
        }

        public Table Table
        {
            get { return m_table; }
        }

        public Column Column
        {
            get { return m_column; }
        }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
}
