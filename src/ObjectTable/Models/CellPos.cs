/*
 * Holds a mutable row and column pair naming one grid cell, with -1 in either coordinate meaning
 * no cell. Equals, == and != all compare both coordinates, and GetHashCode mixes them so that
 * swapped pairs such as (1,2) and (2,1) usually hash apart.
 */
using System;

namespace ObjectTable.Models
{
    /// <summary>
    /// A struct identifying a single grid cell
    /// </summary>
    [Serializable]
    public struct CellPos
    {
        private int row;
        private int column;

        /// <summary>
        /// No range check is made here, so any integers, negatives included, can be stored.
        /// </summary>
        public CellPos(int row, int column)
        {
            this.row = row;
            this.column = column;
        }

        /// <summary>
        /// Return an empty CellPos
        /// </summary>
        public static readonly CellPos Empty = new CellPos(-1, -1);

        /// <summary>
        /// The row
        /// </summary>
        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        /// <summary>
        /// The column
        /// </summary>
        public int Column
        {
            get { return column; }
            set { column = value; }
        }

        /// <summary>
        /// Boolean check for empty cells
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            // Either coordinate at -1 is enough, so (3,-1) counts as empty even though it is not
            // equal to Empty.
            get { return this.Row == -1 || this.Column == -1; }
        }

        /// <summary>
        /// Offset the coordinates by the specified rows / columns.  This
        ///  method does no error checking but simply tries to move the 
        ///  CellPos by the specified number of rows / columns
        /// </summary>
        /// <param name="rows">number of rows to move</param>
        /// <param name="columns">number of columns to move</param>
        public void Offset(int rows, int columns)
        {
            // Offsetting Empty by (1,1) gives (0,0), which no longer reports IsEmpty.
            row += rows;
            column += columns;
        }    

        public override bool Equals(object obj)
        {
            // A null or boxed value of another type returns false here.
            if (!(obj is CellPos))
                return false;

            CellPos other = (CellPos)obj;

            return other.Row == Row &&
                other.Column == Column;
        }

        public override int GetHashCode()
        {
            // Shifting Column left 13 and right 19 and OR-ing the results spreads its bits before
            // they are XORed with Row; for Row 2, Column 1: 1 << 13 = 8192, 1 >> 19 = 0, and 2 ^
            // 8192 = 8194.
            return this.Row ^ (this.Column << 13 | this.Column >> 19);
        }

        public override string ToString()
        {
            return "CellPos: (" + Row + "," + Column + ")";
        }

        public static bool operator == (CellPos left, CellPos right)
        {
            return left.Row == right.Row && left.Column == right.Column;
        }

        public static bool operator != (CellPos left, CellPos right)
        {
            return !(left == right);
        }
    }
}
