/*
 * Base of the row sorters: holds the model, the column and the comparer, compares two cells in
 * the requested order and moves rows inside the model.
 */
using System.Collections;
using System.Windows.Forms;
using ObjectTable.Models;

namespace ObjectTable.Sorting
{
    /// <summary>
    /// Sorts the rows of a TableModel by one column.
    /// </summary>
    public abstract class SorterBase
    {
        private TableModel m_tableModel;
        private int m_nColumn;
        private IComparer m_comparer;
        private SortOrder m_sortOrder;

        protected SorterBase(TableModel tableModel, int column, IComparer comparer, SortOrder sortOrder)
        {
            m_tableModel = tableModel;
            m_nColumn = column;
            m_comparer = comparer;
            m_sortOrder = sortOrder;
        }

        protected TableModel TableModel
        {
            get { return m_tableModel; }
        }

        protected int SortColumn
        {
            get { return m_nColumn; }
        }

        public abstract void Sort();

        /// <summary>
        /// The comparer's result, negated for descending order.
        /// </summary>
        protected int Compare(Cell a, Cell b)
        {
            int nResult = m_comparer.Compare(a, b);
            return m_sortOrder == SortOrder.Descending ? -nResult : nResult;
        }

        /// <summary>
        /// Exchanges two rows. Indexes outside the rows (a sort of 0 rows asks for 0 and -1) and
        /// equal indexes leave the rows as they are.
        /// </summary>
        protected void Swap(int a, int b)
        {
            int nCount = m_tableModel.Rows.Count;
            if (a == b || a < 0 || b < 0 || a >= nCount || b >= nCount)
            {
                return;
            }
            Row row = m_tableModel.Rows[a];
            m_tableModel.Rows.Set(a, m_tableModel.Rows[b]);
            m_tableModel.Rows.Set(b, row);
        }

        /// <summary>
        /// Puts a row at a position without moving the others.
        /// </summary>
        protected void Set(int index, Row row)
        {
            m_tableModel.Rows.Set(index, row);
        }
    }

    /// <summary>
    /// Base of the cell comparers used by the sorters.
    /// </summary>
    public abstract class ComparerBase : IComparer
    {
        private TableModel m_tableModel;
        private int m_nColumn;
        private SortOrder m_sortOrder;

        protected ComparerBase(TableModel tableModel, int column, SortOrder sortOrder)
        {
            m_tableModel = tableModel;
            m_nColumn = column;
            m_sortOrder = sortOrder;
        }

        protected TableModel TableModel
        {
            get { return m_tableModel; }
        }

        protected int SortColumn
        {
            get { return m_nColumn; }
        }

        protected SortOrder SortOrder
        {
            get { return m_sortOrder; }
        }

        /// <summary>
        /// Compares two cells.
        /// </summary>
        public abstract int Compare(object a, object b);
    }
}
