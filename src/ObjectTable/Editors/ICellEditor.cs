/*
 * What the table asks of a cell editor: open over a cell and close again.
 */
using System.Drawing;
using ObjectTable.Models;

namespace ObjectTable.Editors
{
    /// <summary>
    /// An editor the table opens over a cell.
    /// </summary>
    public interface ICellEditor
    {
        /// <summary>
        /// Shows the editor in the bounds (table client coordinates), filled from the cell.
        /// </summary>
        void StartEditing(Table table, Cell cell, Rectangle bounds);

        /// <summary>
        /// Hides the editor; when accept is set the edited value goes to the cell.
        /// </summary>
        void StopEditing(bool accept);
    }
}
