/*
 * The data of a table: its rows, the row height and the selection. A TableModel is shown by at
 * most one Table at a time; changes are passed to that table, which repaints and raises its
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using ObjectTable.Events;

namespace ObjectTable.Models
{
    /// <summary>
    /// The rows and selection of a Table.
    /// </summary>
    public class TableModel
    {
        private RowCollection m_rows;
        private Selection m_selection;
        private int m_nRowHeight = 18;
        private Table m_table;

        /// <summary>
        /// Raised on every change of the selected rows, before Table.SelectionChanged.
        /// </summary>
        public event SelectionEventHandler SelectionChanged;

        public TableModel()
        {
            m_rows = new RowCollection(this);
            m_selection = new Selection(this);
        }

        public RowCollection Rows
        {
            get { return m_rows; }
        }

        /// <summary>
        /// Height of every row in pixels.
        /// </summary>
        public int RowHeight
        {
            get { return m_nRowHeight; }
            set
            {
                m_nRowHeight = value;
                OnChanged();
            }
        }

        public Selection Selections
        {
            get { return m_selection; }
        }

        /// <summary>
        /// The cell at the given row and column; throws when either is out of range.
        /// </summary>
        public Cell this[int row, int column]
        {
            get { return m_rows[row].Cells[column]; }
        }

        /// <summary>
        /// The table showing this model, or null.
        /// </summary>
        internal Table Table
        {
            get { return m_table; }
            set { m_table = value; }
        }

        internal void OnChanged()
        {
            if (m_table != null)
            {
                m_table.OnModelChanged();
            }
        }

        internal void OnSelectionChanged(SelectionEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
            if (m_table != null)
            {
                m_table.OnSelectionChanged(e);
            }
        }
    }

    /// <summary>
    /// The rows of a TableModel. Row.Index follows every insert, removal and sort, and the
    /// selection follows its rows.
    /// </summary>
    public class RowCollection : IEnumerable
    {
        private TableModel m_owner;
        private List<Row> m_listRows = new List<Row>();

        internal RowCollection(TableModel owner)
        {
            m_owner = owner;
        }

        public Row this[int index]
        {
            get { return m_listRows[index]; }
        }

        public int Count
        {
            get { return m_listRows.Count; }
        }

        public void Add(Row row)
        {
            Insert(m_listRows.Count, row);
        }

        public void Insert(int index, Row row)
        {
            m_listRows.Insert(index, row);
            row.TableModel = m_owner;
            Renumber(index);
            m_owner.OnChanged();
            m_owner.Selections.OnRowInserted(index);
        }

        public void RemoveAt(int index)
        {
            Row row = m_listRows[index];
            m_listRows.RemoveAt(index);
            row.TableModel = null;
            row.InternalIndex = -1;
            Renumber(index);
            m_owner.OnChanged();
            m_owner.Selections.OnRowRemoved(index);
        }

        public void Clear()
        {
            foreach (Row row in m_listRows)
            {
                row.TableModel = null;
                row.InternalIndex = -1;
            }
            m_listRows.Clear();
            m_owner.OnChanged();
            m_owner.Selections.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_listRows.GetEnumerator();
        }

        /// <summary>
        /// Puts a row at a position without moving the others (used by the sorters).
        /// </summary>
        internal void Set(int index, Row row)
        {
            m_listRows[index] = row;
            row.InternalIndex = index;
            m_owner.OnChanged();
        }

        private void Renumber(int from)
        {
            for (int i = from; i < m_listRows.Count; i++)
            {
                m_listRows[i].InternalIndex = i;
            }
        }
    }

    /// <summary>
    /// The selected rows of a TableModel. The column given to AddCell and SelectCell is accepted
    /// for the callers' sake; selection is by whole rows. Rows that do not exist are not selected.
    /// </summary>
    public class Selection
    {
        private TableModel m_owner;
        private List<int> m_listRows = new List<int>();

        internal Selection(TableModel owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// The selected row indexes, distinct and ascending.
        /// </summary>
        public int[] SelectedIndicies
        {
            get { return m_listRows.ToArray(); }
        }

        /// <summary>
        /// Adds a row to the selection.
        /// </summary>
        public void AddCell(int row, int column)
        {
            if (!IsValidRow(row) || m_listRows.Contains(row))
            {
                return;
            }
            int[] old = SelectedIndicies;
            m_listRows.Add(row);
            m_listRows.Sort();
            OnChanged(old);
        }

        /// <summary>
        /// Makes the row the only selected one.
        /// </summary>
        public void SelectCell(int row, int column)
        {
            if (!IsValidRow(row) || (m_listRows.Count == 1 && m_listRows[0] == row))
            {
                return;
            }
            int[] old = SelectedIndicies;
            m_listRows.Clear();
            m_listRows.Add(row);
            OnChanged(old);
        }

        public void SelectCell(CellPos cellPos)
        {
            SelectCell(cellPos.Row, cellPos.Column);
        }

        public void Clear()
        {
            if (m_listRows.Count == 0)
            {
                return;
            }
            int[] old = SelectedIndicies;
            m_listRows.Clear();
            OnChanged(old);
        }

        internal bool IsRowSelected(int row)
        {
            return m_listRows.BinarySearch(row) >= 0;
        }

        /// <summary>
        /// Adds the row when it is not selected, removes it otherwise (Ctrl+click).
        /// </summary>
        internal void ToggleRow(int row)
        {
            if (!IsRowSelected(row))
            {
                AddCell(row, 0);
                return;
            }
            int[] old = SelectedIndicies;
            m_listRows.Remove(row);
            OnChanged(old);
        }

        /// <summary>
        /// Selects the rows from one index to another, both included (Shift+click).
        /// </summary>
        internal void SelectRange(int from, int to)
        {
            if (!IsValidRow(from) || !IsValidRow(to))
            {
                return;
            }
            int[] old = SelectedIndicies;
            m_listRows.Clear();
            for (int i = System.Math.Min(from, to); i <= System.Math.Max(from, to); i++)
            {
                m_listRows.Add(i);
            }
            if (!SameAs(old))
            {
                OnChanged(old);
            }
        }

        internal void OnRowInserted(int index)
        {
            Shift(index, -1, 1);
        }

        internal void OnRowRemoved(int index)
        {
            Shift(index + 1, index, -1);
        }

        /// <summary>
        /// Drops the row 'removed' from the selection and moves the rows from 'from' on by
        /// 'delta', raising SelectionChanged when the indexes changed.
        /// </summary>
        private void Shift(int from, int removed, int delta)
        {
            int[] old = SelectedIndicies;
            m_listRows.Remove(removed);
            for (int i = 0; i < m_listRows.Count; i++)
            {
                if (m_listRows[i] >= from)
                {
                    m_listRows[i] += delta;
                }
            }
            if (!SameAs(old))
            {
                OnChanged(old);
            }
        }

        private bool SameAs(int[] rows)
        {
            if (rows.Length != m_listRows.Count)
            {
                return false;
            }
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] != m_listRows[i])
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsValidRow(int row)
        {
            return row >= 0 && row < m_owner.Rows.Count;
        }

        private void OnChanged(int[] old)
        {
            m_owner.OnSelectionChanged(new SelectionEventArgs(old));
        }
    }
}
