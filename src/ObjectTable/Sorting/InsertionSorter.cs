/*
 * Sorts the table model's rows in place on one column by insertion sort, using the base class's
 * Compare.
 */
using System.Collections;
using ObjectTable.Models;

namespace ObjectTable.Sorting
{
	/// <summary>
	///   Implements the insertion sort algorithm.
	/// </summary>
	public class InsertionSorter : SorterBase
	{
		public InsertionSorter(TableModel tableModel, int column, IComparer comparer,	System.Windows.Forms.SortOrder sortOrder)
			: base(tableModel, column, comparer, sortOrder)
		{
		}

		public override void Sort()
		{
			for (int row = 1; row < TableModel.Rows.Count; row++)
			{
				int j = row;
				Row key = TableModel.Rows[row];
				// Shifts each earlier row that compares strictly greater one slot right, so equal
				// rows keep their order.
				for (; j > 0 && Compare(TableModel[j - 1, SortColumn], key.Cells[SortColumn]) > 0; j--)
				{
					Set(j, TableModel.Rows[j - 1]);
				}
				Set(j, key);
			}
		}
	}
}
