/*
 * Paints table column headers. Normal headers get a vertical gradient with light top and left
 * edges and dark right and bottom edges, while pressed ones get a flat lighter fill with an
 * outline. The column's image, sort arrow and text are then laid out across the header. The three
 * color properties feed both paint passes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

using ObjectTable.Events;
using ObjectTable.Models;
using ObjectTable;


namespace ObjectTable.Renderers
{
    public class GradientHeaderRenderer : HeaderRenderer
    {
        // All my instance variables will go here
        private Color startColor;
        private Color endColor;
        private Color pressedColor;

        public GradientHeaderRenderer()
            : base()
        {
            // The default gradient runs from a grey-blue at the top to a near-white at the bottom.
            // An empty pressed color means one is derived at paint time.
            this.startColor = Color.FromArgb(200, 209, 215);
            this.endColor = Color.FromArgb(239, 239, 239);
            this.pressedColor = Color.Empty;
        }

        [Category("Appearance")]
        [Description("The start color of a ColumnHeaders gradient")]
        public Color StartColor
        {
            get { return startColor; }
            // Only stores the value. Nothing is repainted, so the new color shows on the next
            // paint.
            set
            {
                if (startColor != value)
                {
                    startColor = value;
                }
            }
        }
        [Category("Appearance")]
        [Description("The end color of a ColumnHeaders gradient")]
        public Color EndColor
        {
            get { return endColor; }
            set
            {
                if (endColor != value)
                {
                    endColor = value;
                }
            }
        }
        [Category("Appearance")]
        [Description("The color of a ColumnHeader when it is in a pressed state")]
        public Color PressedColor
        {
            get { return pressedColor; }
            set
            {
                if (pressedColor != value)
                {
                    pressedColor = value;
                }
            }
        }

        protected override void OnPaintBackground(ObjectTable.Events.PaintHeaderEventArgs e)
        {
            base.OnPaintBackground(e);
            // A null column gets the unpressed look.
            if (e.Column == null || e.Column.ColumnState != ColumnState.Pressed)
            {
                using (LinearGradientBrush lgb = new LinearGradientBrush(e.HeaderRect, StartColor, EndColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(lgb, e.HeaderRect);
                }
                // End color on the top and left and start color on the right and bottom give a
                // raised edge. The -1 and -2 offsets keep the lines inside the rectangle.
                using (Pen p = new Pen(EndColor))
                {
                    e.Graphics.DrawLine(p, e.HeaderRect.Left, e.HeaderRect.Top, e.HeaderRect.Right - 2, e.HeaderRect.Top);
                    e.Graphics.DrawLine(p, e.HeaderRect.Left, e.HeaderRect.Top, e.HeaderRect.Left, e.HeaderRect.Bottom - 1);
                }
                using (Pen p = new Pen(StartColor))
                {
                    e.Graphics.DrawLine(p, e.HeaderRect.Right - 1, e.HeaderRect.Top, e.HeaderRect.Right - 1, e.HeaderRect.Bottom - 1);
                    e.Graphics.DrawLine(p, e.HeaderRect.Left + 1, e.HeaderRect.Bottom - 1, e.HeaderRect.Right - 1, e.HeaderRect.Bottom - 1);
                }
            }
            else
            {
                Color color = this.PressedColor;
                // With PressedColor left empty, a lighter shade of StartColor is used.
                if (color == Color.Empty)
                {
                    color = ControlPaint.Light(startColor);
                }
                using (SolidBrush b = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(b, e.HeaderRect);
                }
                using (Pen p = new Pen(this.StartColor))
                {
                    // Width and height minus one keep the one-pixel outline inside the header
                    // bounds.
                    e.Graphics.DrawRectangle(p, e.HeaderRect.X, e.HeaderRect.Y, e.HeaderRect.Width - 1, e.HeaderRect.Height - 1);
                }
            }
        }

        protected override void OnPaint(ObjectTable.Events.PaintHeaderEventArgs e)
        {
            base.OnPaint(e);
            if (e.Column == null)
            {
                return;
            }

            // imageRect starts as the whole client area and shrinks as the image and sort arrow
            // claim space. What remains holds the text.
            Rectangle imageRect = this.ClientRectangle;
            Rectangle r = Rectangle.Empty;
            if (e.Column.Image != null)
            {
                r = this.CalcImageRect();
                imageRect.Width -= r.Width;
                imageRect.X += r.Width;
                // With ImageOnRight the image moves to the right edge and the text area goes back
                // to the left, keeping the width already reduced. For example, a header 100 wide
                // with an image 16 wide leaves 84 for text.
                if (e.Column.ImageOnRight)
                {
                    r.X = this.ClientRectangle.Right - r.Width;
                    imageRect.X = this.ClientRectangle.X;
                }
                if (e.Column.ColumnState == ColumnState.Pressed)
                {
                    // Pressed headers shift the image and text one pixel down and right for a
                    // sunken look.
                    r.X += 1;
                    r.Y += 1;
                }
                this.DrawColumnHeaderImage(e.Graphics, e.Column.Image, r, e.Column.Enabled);
            }

            if (e.Column.ColumnState == ColumnState.Pressed)
            {
                imageRect.X += 1;
                imageRect.Y += 1;
            }

            if (e.Column.SortOrder != SortOrder.None)
            {
                Rectangle r2 = this.CalcSortArrowRect();
                // The sort arrow sits at the right end of the remaining text area, which shrinks
                // by the arrow's width. For example, 84 minus an 8-wide arrow leaves 76.
                r2.X = imageRect.Right - r2.Width;
                imageRect.Width -= r2.Width;
                this.DrawSortArrow(e.Graphics, r2, e.Column.SortOrder, e.Column.Enabled);
            }

            if (e.Column.Text == null)
            {
                return;
            }
            // Text is skipped when it is empty or when the image and arrow left no width. Disabled
            // columns draw it in the system gray text color.
            if (e.Column.Text.Length > 0 && imageRect.Width > 0)
            {
                if (e.Column.Enabled)
                {
                    e.Graphics.DrawString(e.Column.Text, this.Font, this.ForeBrush, imageRect, StringFormat);
                }
                else
                {
                    using (SolidBrush b = new SolidBrush(SystemPens.GrayText.Color))
                    {
                        e.Graphics.DrawString(e.Column.Text, this.Font, b, imageRect, StringFormat);
                    }
                }
            }
        }
    }
}
