/*
 * Base of the cell renderers. OnPaintCell takes the cell's font, padding, colours and the column's
 * alignment, then calls OnPaintBackground and OnPaint. The table has already filled the row
 * background (row style or selection colour); the base background adds the cell style's colour on
 * rows that are not selected.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObjectTable.Events;
using ObjectTable.Models;

namespace ObjectTable.Renderers
{
    /// <summary>
    /// Draws the cells of a column.
    /// </summary>
    public abstract class CellRenderer
    {
        private Rectangle m_bounds;
        private CellPadding m_padding;
        private Font m_font;
        private SolidBrush m_foreBrush = new SolidBrush(SystemColors.ControlText);
        private SolidBrush m_backBrush = new SolidBrush(SystemColors.Window);
        private StringFormat m_stringFormat;
        private ColumnAlignment m_alignment;
        private RowAlignment m_lineAlignment;

        protected CellRenderer()
        {
            m_stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            m_stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            Alignment = ColumnAlignment.Left;
            LineAlignment = RowAlignment.Center;
        }

        /// <summary>
        /// The cell bounds less the padding and a 2-pixel margin left and right.
        /// </summary>
        public Rectangle ClientRectangle
        {
            get
            {
                return new Rectangle(m_bounds.X + m_padding.Left + 2,
                                     m_bounds.Y + m_padding.Top,
                                     m_bounds.Width - m_padding.Left - m_padding.Right - 4,
                                     m_bounds.Height - m_padding.Top - m_padding.Bottom);
            }
        }

        public ColumnAlignment Alignment
        {
            get { return m_alignment; }
            set
            {
                m_alignment = value;
                m_stringFormat.Alignment = value == ColumnAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            }
        }

        public RowAlignment LineAlignment
        {
            get { return m_lineAlignment; }
            set
            {
                m_lineAlignment = value;
                m_stringFormat.LineAlignment = StringAlignment.Center;
            }
        }

        /// <summary>
        /// The cell style's font, or the table's.
        /// </summary>
        public Font Font
        {
            get { return m_font; }
        }

        protected SolidBrush ForeBrush
        {
            get { return m_foreBrush; }
        }

        /// <summary>
        /// The row background behind the cell.
        /// </summary>
        protected SolidBrush BackBrush
        {
            get { return m_backBrush; }
        }

        protected StringFormat StringFormat
        {
            get { return m_stringFormat; }
        }

        public virtual void OnPaintCell(PaintCellEventArgs e)
        {
            Table table = e.Table;
            Row row = table.TableModel.Rows[e.Row];
            CellStyle style = e.Cell == null ? null : e.Cell.CellStyle;

            m_bounds = e.CellRect;
            m_padding = style == null ? new CellPadding() : style.Padding;
            m_font = style != null && style.Font != null ? style.Font : table.Font;
            Alignment = table.ColumnModel.Columns[e.Column].Alignment;
            LineAlignment = RowAlignment.Center;
            m_backBrush.Color = table.GetRowBackColor(row, e.Selected);
            m_foreBrush.Color = table.GetRowForeColor(row, e.Selected, e.Enabled);

            OnPaintBackground(e);
            OnPaint(e);
        }

        protected virtual void OnPaintBackground(PaintCellEventArgs e)
        {
            if (!e.Selected && e.Cell != null && e.Cell.CellStyle != null && !e.Cell.CellStyle.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(e.Cell.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.CellRect);
                }
            }
        }

        protected virtual void OnPaint(PaintCellEventArgs e)
        {
        }

        /// <summary>
        /// Draws text in the rectangle with this renderer's font, colour and alignment; null text
        /// draws nothing.
        /// </summary>
        protected void DrawText(Graphics g, string text, Rectangle rect)
        {
            if (!string.IsNullOrEmpty(text) && rect.Width > 0 && rect.Height > 0)
            {
                g.DrawString(text, m_font, m_foreBrush, rect, m_stringFormat);
            }
        }
    }

    /// <summary>
    /// Draws the cell text.
    /// </summary>
    internal class TextCellRenderer : CellRenderer
    {
        protected override void OnPaint(PaintCellEventArgs e)
        {
            if (e.Cell != null)
            {
                DrawText(e.Graphics, e.Cell.Text, ClientRectangle);
            }
        }
    }

    /// <summary>
    /// Draws the cell image, scaled down to the row height, then the text when the column's
    /// DrawText is set.
    /// </summary>
    internal class ImageCellRenderer : CellRenderer
    {
        protected override void OnPaint(PaintCellEventArgs e)
        {
            if (e.Cell == null)
            {
                return;
            }
            Rectangle rect = ClientRectangle;
            Image image = e.Cell.Image;
            if (image != null && rect.Height > 0)
            {
                int nHeight = System.Math.Min(image.Height, rect.Height);
                int nWidth = image.Width * nHeight / image.Height;
                Rectangle imageRect = new Rectangle(rect.X, rect.Y + (rect.Height - nHeight) / 2, nWidth, nHeight);
                if (e.Enabled)
                {
                    e.Graphics.DrawImage(image, imageRect);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, image, imageRect.X, imageRect.Y, BackBrush.Color);
                }
                rect.X += nWidth + 3;
                rect.Width -= nWidth + 3;
            }
            if (((ImageColumn)e.Table.ColumnModel.Columns[e.Column]).DrawText)
            {
                DrawText(e.Graphics, e.Cell.Text, rect);
            }
        }
    }

    /// <summary>
    /// Draws a flat check box showing Cell.Checked, greyed when the cell is disabled, and the text
    /// right of it when the column's DrawText is set.
    /// </summary>
    internal class CheckBoxCellRenderer : CellRenderer
    {
        private const int BOX_SIZE = 13;

        protected override void OnPaint(PaintCellEventArgs e)
        {
            if (e.Cell == null)
            {
                return;
            }
            Rectangle rect = ClientRectangle;
            bool bDrawText = ((CheckBoxColumn)e.Table.ColumnModel.Columns[e.Column]).DrawText && !string.IsNullOrEmpty(e.Cell.Text);
            int x = rect.X;
            if (Alignment == ColumnAlignment.Center && !bDrawText)
            {
                x += (rect.Width - BOX_SIZE) / 2;
            }
            Rectangle box = new Rectangle(x, rect.Y + (rect.Height - BOX_SIZE) / 2, BOX_SIZE, BOX_SIZE);

            ButtonState state = ButtonState.Flat;
            if (e.Cell.Checked)
            {
                state |= ButtonState.Checked;
            }
            if (!e.Enabled)
            {
                state |= ButtonState.Inactive;
            }
            ControlPaint.DrawCheckBox(e.Graphics, box, state);

            if (bDrawText)
            {
                DrawText(e.Graphics, e.Cell.Text, new Rectangle(box.Right + 3, rect.Y, rect.Right - box.Right - 3, rect.Height));
            }
        }
    }

    /// <summary>
    /// Draws the cell text and a drop-down arrow at the right edge.
    /// </summary>
    internal class ComboBoxCellRenderer : CellRenderer
    {
        private const int ARROW_AREA = 14;

        protected override void OnPaint(PaintCellEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            if (e.Cell != null)
            {
                DrawText(e.Graphics, e.Cell.Text, new Rectangle(rect.X, rect.Y, rect.Width - ARROW_AREA, rect.Height));
            }
            int x = rect.Right - ARROW_AREA / 2;
            int y = rect.Y + rect.Height / 2;
            Point[] arrow = new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) };
            SmoothingMode mode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(ForeBrush, arrow);
            e.Graphics.SmoothingMode = mode;
        }
    }
}
