/*
 * Draws table column headers in the themed style. The background comes from ThemeManager using the
 * column's state. The foreground lays out an image, a sort arrow and text inside the client
 * rectangle, with the image and arrow each taking width from the text area. Content painting is
 * skipped when the event carries no column.
 */
using System.Drawing;
using ObjectTable.Events;
using ObjectTable.Models;
using ObjectTable.Themes;
namespace ObjectTable.Renderers {
    /// <summary>
    /// Represents the header renderer with XP styles.
    /// </summary>
    public class XPHeaderRenderer : HeaderRenderer {
        public XPHeaderRenderer() {}

        #region Paint methods

        /// <summary>
        /// A null column is drawn in the Normal state; otherwise ColumnState is cast straight to
        /// ColumnHeaderStates, so the two enums must keep matching values.
        /// </summary>
        protected override void OnPaintBackground(PaintHeaderEventArgs e) {
            // call the base method
            base.OnPaintBackground(e);

            // in this case don't consider pressed state (that's no way in XP styles)
            if (e.Column == null)
                ThemeManager.DrawColumnHeader(e.Graphics, e.HeaderRect, ColumnHeaderStates.Normal);
            else
                ThemeManager.DrawColumnHeader(e.Graphics, e.HeaderRect, (ColumnHeaderStates)e.Column.ColumnState);
        }

        protected override void OnPaint(PaintHeaderEventArgs e) {
            // call the base method
            base.OnPaint(e);

            // do not paint if not initialized
            if (e.Column == null)
                return;

            // prepare for render column
            Rectangle r = ClientRectangle;
            Rectangle imgRect = Rectangle.Empty;
            Rectangle arrowRect;
            
            // The image is carved from the left of r: with a client 100 pixels wide at X 0 and a
            // 16-pixel image, r becomes X 16, width 84. With ImageOnRight the image moves to X 84
            // and r returns to X 0, still 84 wide, so the text sits left of the image.
            if (e.Column.Image != null) {
                // calculates image rectangle
                imgRect = CalcImageRect();
                r.Width -= imgRect.Width;
                r.X += imgRect.Width;
                if (e.Column.ImageOnRight) {
                    // image on right so update image position
                    imgRect.X = r.Right - imgRect.Width;
                    // text on left clear space at right
                    r.X = r.X = ClientRectangle.X;
                }

                // check if pressed state to draw column image
                if (!ThemeManager.VisualStylesEnabled && e.Column.ColumnState == ColumnState.Pressed) {
                    // Without visual styles, a pressed header shifts the image one pixel right and
                    // down; the text gets the same shift below.
                    imgRect.X += 1;
                    imgRect.Y += 1;
                }

                DrawColumnHeaderImage(e.Graphics, e.Column.Image, imgRect, e.Column.Enabled);
            }

            // check if pressed state to draw column text (outside image)
            if (!ThemeManager.VisualStylesEnabled && e.Column.ColumnState == ColumnState.Pressed) {
                r.X += 1;
                r.Y += 1;
            }

            // The sort arrow is taken from the right edge of the remaining text area, which with
            // an image on the right still ends left of the image.
            if (e.Column.SortOrder != System.Windows.Forms.SortOrder.None) {
                // calculates arrow rectangle
                arrowRect = CalcSortArrowRect();
                arrowRect.X = r.Right - arrowRect.Width;
                r.Width -= arrowRect.Width;
                DrawSortArrow(e.Graphics, arrowRect, e.Column.SortOrder, e.Column.Enabled);
            }
            
            // check for draw the text
            if (e.Column.Text == null)
                return;

            // Text is drawn only when it is non-empty and the image and arrow have left a positive
            // width. A disabled column uses a temporary gray brush, which is disposed in finally
            // even if drawing throws.
            if (e.Column.Text.Length > 0 && r.Width > 0) {
                if (e.Column.Enabled) {
                    // paint the text enabled
                    e.Graphics.DrawString(e.Column.Text, Font, ForeBrush, r, StringFormat);
                } else {
                    // paint the text disabled
                    SolidBrush disabledForeBrush = new SolidBrush(SystemPens.GrayText.Color);
                    try {
                        e.Graphics.DrawString(e.Column.Text, Font, disabledForeBrush, r, StringFormat);
                    }
                    finally {
                        disabledForeBrush?.Dispose();
                    }
                }
            }
        }

        #endregion

    }    
}
