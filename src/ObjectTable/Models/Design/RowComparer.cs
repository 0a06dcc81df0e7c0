/*
 * Orders Row objects for sorting by ascending InternalIndex, with a null row placed before any
 * non-null row.
 */
using ObjectTable.Models.Design;

namespace ObjectTable.Models.Design
{
    /// <summary>
    /// Class for comparing two rows
    /// 
    /// </summary>    
    internal class RowComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // A non-null argument that is not a Row makes these casts throw InvalidCastException.
            Row row1 = (Row)x;
            Row row2 = (Row)y;

            // Two nulls compare equal.
            if (row1 == null && row2 == null)
                return 0;
            else if (row1 == null)
                return -1;
            else if (row2 == null)
                return 1;

            if (row1.InternalIndex < row2.InternalIndex)
            {
                return -1;
            }
            else if (row1.InternalIndex > row2.InternalIndex)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
