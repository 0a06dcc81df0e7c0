/*
 * Event data for a table cell: the cell plus its column and row indexes, where -1 means not
 * located. CellButtonEventArgs adds nothing beyond this base.
 */
using System;

using ObjectTable.Models;
using ObjectTable;



namespace ObjectTable.Events
{
    public class CellEventArgsBase : EventArgs
    {
        private ObjectTable.Models.Cell source;
        private int column;
        private int row;

        /// <summary>
        /// Delegates with both indexes at -1, so Column, Row and CellPos report an unplaced cell
        /// until SetColumn and SetRow run.
        /// </summary>
        public CellEventArgsBase(ObjectTable.Models.Cell source) :
            this(source, -1, -1)
        {
        }

        public CellEventArgsBase(ObjectTable.Models.Cell source, int column, int row)
        {
            this.source = source;
            this.column = column;
            this.row = row;
        }

        /// <summary>
        /// Gets the related cell. This property never returns null.
        /// </summary>
        public ObjectTable.Models.Cell Cell
        {
            get
            {
                return source;
            }
        }

        /// <summary>
        /// Gets the indes of the column where the source cell is located. If there is no such column, -1.
        /// </summary>
        public int Column
        {
            get
            {
                return column;
            }
        }

        /// <summary>
        /// Only code in this assembly can place the cell after construction. The change shows in
        /// Column and in CellPos.
        /// </summary>
        internal void SetColumn(int column)
        {
            this.column = column;
        }

        /// <summary>
        /// Gets the index of the row where the source cell is located. If there is no such row, -1.
        /// </summary>
        public int Row
        {
            get
            {
                return row;
            }
        }

        internal void SetRow(int row)
        {
            this.row = row;
        }

        /// <summary>
        /// Gets the CellPos object identifying the source cell.
        /// </summary>
        public ObjectTable.Models.CellPos CellPos
        {
            // Builds a new CellPos on every read, row first and then column, so it always reflects
            // the latest SetRow and SetColumn calls.
            get
            {
                return new ObjectTable.Models.CellPos(this.Row, this.Column);
            }
        }
    }

    public class CellButtonEventArgs : CellEventArgsBase
    {
        public CellButtonEventArgs(ObjectTable.Models.Cell source, int column, int row) :
            base(source, column, row)
        {
        }
    }
}
