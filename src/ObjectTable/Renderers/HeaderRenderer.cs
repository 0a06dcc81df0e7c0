/*
 * Base of the column header renderers. OnPaintHeader takes the header bounds and font, then calls
 * OnPaintBackground and OnPaint; the helpers lay out and draw a header image and a sort arrow.
 */
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Events;
using ObjectTable.Models;

namespace ObjectTable.Renderers
{
    /// <summary>
    /// Draws the column headers of a table.
    /// </summary>
    public abstract class HeaderRenderer
    {
        private Rectangle m_bounds;
        private Font m_font;
        private SolidBrush m_foreBrush = new SolidBrush(SystemColors.ControlText);
        private StringFormat m_stringFormat;

        protected HeaderRenderer()
        {
            m_stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            m_stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            m_stringFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// The header bounds less a 4-pixel margin left and right.
        /// </summary>
        protected Rectangle ClientRectangle
        {
            get { return new Rectangle(m_bounds.X + 4, m_bounds.Y, m_bounds.Width - 8, m_bounds.Height); }
        }

        /// <summary>
        /// The table's header font.
        /// </summary>
        protected Font Font
        {
            get { return m_font; }
        }

        protected Brush ForeBrush
        {
            get { return m_foreBrush; }
        }

        protected StringFormat StringFormat
        {
            get { return m_stringFormat; }
        }

        public void OnPaintHeader(PaintHeaderEventArgs e)
        {
            m_bounds = e.HeaderRect;
            m_font = e.Table.HeaderFont;
            m_stringFormat.Alignment = e.Column != null && e.Column.Alignment == ColumnAlignment.Center ? StringAlignment.Center : StringAlignment.Near;

            OnPaintBackground(e);
            OnPaint(e);
        }

        protected virtual void OnPaintBackground(PaintHeaderEventArgs e)
        {
        }

        protected virtual void OnPaint(PaintHeaderEventArgs e)
        {
        }

        /// <summary>
        /// A 16-pixel square at the left of the client area, centred vertically.
        /// </summary>
        protected Rectangle CalcImageRect()
        {
            Rectangle client = ClientRectangle;
            return new Rectangle(client.X, client.Y + (client.Height - 16) / 2, 16, 16);
        }

        /// <summary>
        /// An 8 by 6 area at the right of the client area, centred vertically.
        /// </summary>
        protected Rectangle CalcSortArrowRect()
        {
            Rectangle client = ClientRectangle;
            return new Rectangle(client.Right - 8, client.Y + (client.Height - 6) / 2, 8, 6);
        }

        protected void DrawColumnHeaderImage(Graphics g, Image image, Rectangle rect, bool enabled)
        {
            if (enabled)
            {
                g.DrawImage(image, rect);
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, image, rect.X, rect.Y, SystemColors.Control);
            }
        }

        /// <summary>
        /// A triangle pointing up for ascending and down for descending order.
        /// </summary>
        protected void DrawSortArrow(Graphics g, Rectangle rect, SortOrder sortOrder, bool enabled)
        {
            Point[] points;
            if (sortOrder == SortOrder.Ascending)
            {
                points = new Point[] { new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y) };
            }
            else
            {
                points = new Point[] { new Point(rect.X, rect.Y), new Point(rect.Right, rect.Y), new Point(rect.X + rect.Width / 2, rect.Bottom) };
            }
            g.FillPolygon(enabled ? SystemBrushes.ControlDark : SystemBrushes.ControlLight, points);
        }
    }
}
