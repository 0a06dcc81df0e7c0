/*
 * Sorts the table model's rows in place by one column using heap sort.
 */
using System.Collections;
using System.Windows.Forms;
using ObjectTable.Models;

namespace ObjectTable.Sorting
{
    /// <summary>
    /// Implements the heap sort algorithm.
    /// </summary>
    /// <remarks>
    /// This sort is unstable.
    /// </remarks>
    public class HeapSorter : SorterBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeapSorter"/> class.
        /// </summary>
        public HeapSorter(TableModel tableModel, int column, IComparer comparer, SortOrder sortOrder)
            : base(tableModel, column, comparer, sortOrder)
        {
        }

        #region Implementation of ISorter

        /// <summary>
        /// Sorts the associated <see cref="TableModel"/>.
        /// </summary>
        public override void Sort()
        {
            // http://en.wikipedia.org/wiki/Heapsort
            int n = TableModel.Rows.Count;

            // The loop counts k from n / 2 down to 1. Indexes are 1-based, so row k - 1 has
            // children at rows 2k - 1 and 2k. With 5 rows, k runs 2 then 1, which heapifies every
            // parent.
            for (int k = n / 2; k > 0; k--)
            {
                DownHeap(k, n);
            }

            // Each pass moves the root, the row that Compare ranks highest, to the end of the
            // unsorted part. The unsorted part then shrinks by one and the root is sifted down
            // again, so the tail fills in order.
            do
            {
                Swap(0, n - 1);
                n--;
                DownHeap(1, n);
            }
            while (n > 1);
        }
        #endregion

        // Helper methods
        private void DownHeap(int k, int n)
        {
            int j;
            while (k <= n / 2)
            {
                j = k + k;
                // Picks the larger of the two children. The j < n check covers a parent with only
                // one child.
                if (j < n && Compare(TableModel[j - 1, SortColumn], TableModel[j, SortColumn]) < 0)
                {
                    j++;
                }
                // Stops once the parent is not smaller than its larger child, because the heap
                // rule already holds below.
                if (Compare(TableModel[k - 1, SortColumn], TableModel[j - 1, SortColumn]) >= 0)
                {
                    break;
                }
                Swap(k - 1, j - 1);
                k = j;
            }
        }
    }
}
