/*
 * The columns of a table. Column i shows cell i of every row; a hidden column keeps its index.
 */
using System.Collections.Generic;

namespace ObjectTable.Models
{
    /// <summary>
    /// The columns shown by a Table.
    /// </summary>
    public class ColumnModel
    {
        private ColumnCollection m_columns;
        private Table m_table;

        public ColumnModel(Column[] columns)
        {
            m_columns = new ColumnCollection(this, columns);
        }

        public ColumnCollection Columns
        {
            get { return m_columns; }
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
    }

    /// <summary>
    /// The columns of a ColumnModel, in display order.
    /// </summary>
    public class ColumnCollection
    {
        private List<Column> m_listColumns;

        internal ColumnCollection(ColumnModel owner, Column[] columns)
        {
            m_listColumns = new List<Column>(columns);
            foreach (Column column in columns)
            {
                column.ColumnModel = owner;
            }
        }

        public Column this[int index]
        {
            get { return m_listColumns[index]; }
        }

        public int Count
        {
            get { return m_listColumns.Count; }
        }
    }
}
