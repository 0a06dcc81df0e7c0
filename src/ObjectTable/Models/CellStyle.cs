/*
 * Styles shared by cells and rows. Empty colours and a null font mean "use the table's".
 */
using System.Drawing;

namespace ObjectTable.Models
{
    /// <summary>
    /// Back colour, font and padding of a cell. One style may be shared by many cells.
    /// </summary>
    public class CellStyle
    {
        private Color m_colBack = Color.Empty;
        private Font m_font;
        private CellPadding m_padding;

        /// <summary>
        /// Painted over the row background when the row is not selected; alpha is honoured.
        /// </summary>
        public Color BackColor
        {
            get { return m_colBack; }
            set { m_colBack = value; }
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// Moves the contents inside the cell; contents pushed past the cell are clipped.
        /// </summary>
        public CellPadding Padding
        {
            get { return m_padding; }
            set { m_padding = value; }
        }
    }

    /// <summary>
    /// Back and fore colour of a whole row, used while the row is not selected.
    /// </summary>
    public class RowStyle
    {
        private Color m_colBack = Color.Empty;
        private Color m_colFore = Color.Empty;

        public Color BackColor
        {
            get { return m_colBack; }
            set { m_colBack = value; }
        }

        public Color ForeColor
        {
            get { return m_colFore; }
            set { m_colFore = value; }
        }
    }
}
