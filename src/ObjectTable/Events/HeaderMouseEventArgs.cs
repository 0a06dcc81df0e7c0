/*
 * Carries a column header's column, table, column index and bounds together with mouse data, so a
 * header handler gets all of them in one argument.
 */
using System;
												 
using System.Windows.Forms;

using ObjectTable.Models;
using ObjectTable;


namespace ObjectTable.Events
{    
    public class HeaderMouseEventArgs : MouseEventArgs
    {
		private ObjectTable.Models.Column column;
		private ObjectTable.Models.Table table;
		private int index;
		private System.Drawing.Rectangle headerRect;

        /// <summary>
        /// Used when no mouse event exists: button None, zero clicks and delta, and position (-1,
        /// -1) mark the mouse data as absent.
        /// </summary>
        public HeaderMouseEventArgs(ObjectTable.Models.Column column, ObjectTable.Models.Table table, int index, System.Drawing.Rectangle headerRect) :
            base(System.Windows.Forms.MouseButtons.None, 0, -1, -1, 0)
        {
			this.column = column;
			this.table = table;
			this.index = index;
			this.headerRect = headerRect;
        }

        /// <summary>
        /// Copies button, clicks, position and delta from mea. A null mea throws before any field
        /// is set.
        /// </summary>
        public HeaderMouseEventArgs(ObjectTable.Models.Column column, ObjectTable.Models.Table table, int index, System.Drawing.Rectangle headerRect, MouseEventArgs mea) :
                    base(mea.Button, mea.Clicks, mea.X, mea.Y, mea.Delta)
        {
			this.column = column;
			this.table = table;
			this.index = index;
			this.headerRect = headerRect;
        }

		public ObjectTable.Models.Column Column
		{
			get
			{
				return column;
			}
		}

		public ObjectTable.Models.Table Table
		{
			get
			{
				return table;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
		}

		public System.Drawing.Rectangle HeaderRect
		{
			get
			{
				return headerRect;
			}
		}
	}

}
