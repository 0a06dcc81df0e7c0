/*
 * A table row and its cells. A row may hold more cells than the table has columns: the extra
 * cells carry data and are never drawn.
 */
using System.Collections.Generic;

namespace ObjectTable.Models
{
    /// <summary>
    /// A row of a TableModel.
    /// </summary>
    public class Row
    {
        private CellCollection m_cells;
        private RowStyle m_rowStyle;
        private TableModel m_tableModel;
        private int m_nIndex = -1;

        public Row()
        {
            m_cells = new CellCollection(this);
        }

        public CellCollection Cells
        {
            get { return m_cells; }
        }

        /// <summary>
        /// Back and fore colour of the row while it is not selected; null for the table's.
        /// </summary>
        public RowStyle RowStyle
        {
            get { return m_rowStyle; }
            set
            {
                m_rowStyle = value;
                Repaint();
            }
        }

        /// <summary>
        /// The position of the row in its TableModel, or -1.
        /// </summary>
        public int Index
        {
            get { return m_nIndex; }
        }

        internal int InternalIndex
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }

        internal TableModel TableModel
        {
            get { return m_tableModel; }
            set { m_tableModel = value; }
        }

        internal void Repaint()
        {
            if (m_tableModel != null && m_tableModel.Table != null)
            {
                m_tableModel.Table.Repaint();
            }
        }

        internal void OnCellPropertyChanged(Cell cell, bool bCheckChanged)
        {
            if (m_tableModel != null && m_tableModel.Table != null)
            {
                m_tableModel.Table.OnCellChanged(cell, bCheckChanged);
            }
        }
    }

    /// <summary>
    /// The cells of a row, in column order.
    /// </summary>
    public class CellCollection
    {
        private Row m_owner;
        private List<Cell> m_listCells = new List<Cell>();

        internal CellCollection(Row owner)
        {
            m_owner = owner;
        }

        public Cell this[int index]
        {
            get { return m_listCells[index]; }
        }

        public int Count
        {
            get { return m_listCells.Count; }
        }

        /// <summary>
        /// Appends the cells and makes this row their owner.
        /// </summary>
        public void AddRange(Cell[] cells)
        {
            foreach (Cell cell in cells)
            {
                cell.SetOwner(m_owner, m_listCells.Count);
                m_listCells.Add(cell);
            }
            m_owner.Repaint();
        }
    }
}
