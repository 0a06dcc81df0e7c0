/*
 * Carries a key event together with the cell it happened in, the table, the cell's row and column,
 * and its rectangle. Both constructors copy only KeyData from the given KeyEventArgs. The base
 * class rebuilds the key code and modifiers from that value, while Handled and SuppressKeyPress
 * start out false.
 */
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Models;

namespace ObjectTable.Events {
    public class CellKeyEventArgs : KeyEventArgs {
        private Cell cell;
        private Table table;
        private int row;
        private int column;
        private Rectangle cellRect;

        public CellKeyEventArgs(Cell cell, Table table, int row, int column, Rectangle cellRect, KeyEventArgs kea) : base(kea.KeyData) {
            this.cell = cell;
            this.table = table;
            this.row = row;
            this.column = column;
            this.cellRect = cellRect;
        }

        public CellKeyEventArgs(Cell cell, Table table, CellPos cellPos, Rectangle cellRect, KeyEventArgs kea) : base(kea.KeyData) {
            this.cell = cell;
            this.table = table;
            this.row = cellPos.Row;
            this.column = cellPos.Column;
            this.cellRect = cellRect;
        }

        public Cell Cell {
            get { return cell; }
        }

        public Table Table {
            get { return table; }
        }

        public int Row {
            get { return row; }
        }

        public int Column {
            get { return column; }
        }

        public Rectangle CellRect {
            get { return cellRect; }
        }

        /// <summary>
        /// Builds a new CellPos from Row and Column on every call, so changing the returned value
        /// doesn't change these args.
        /// </summary>
        public CellPos CellPos {
            get { return new CellPos(Row, Column); }
        }

    }
}
