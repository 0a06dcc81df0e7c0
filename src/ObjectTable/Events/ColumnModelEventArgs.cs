/*
 * Carries read-only data about a column change: the column model that raised it, the column
 * concerned, and the index it moved from and to.
 */
namespace ObjectTable.Events
{
    public class ColumnModelEventArgs
    {
        private ObjectTable.Models.ColumnModel source;
        private ObjectTable.Models.Column column;
        private int fromIndex;
        private int toIndex;

        /// <summary>
        /// Values are stored exactly as given, so the indexes are not checked against the model's
        /// column count.
        /// </summary>
        public ColumnModelEventArgs(
            ObjectTable.Models.ColumnModel source,
            ObjectTable.Models.Column column,
            int fromIndex,
            int toIndex)
        {
            this.source = source;
            this.column = column;
            this.fromIndex = fromIndex;
            this.toIndex = toIndex;
        }

        public ObjectTable.Models.ColumnModel ColumnModel
        {
            get { return source; }
        }

        public ObjectTable.Models.Column Column
        {
            get { return column; }
        }

        public int FromIndex
        {
            get { return fromIndex; }
        }

        public int ToIndex
        {
            get { return toIndex; }
        }
    }
}
