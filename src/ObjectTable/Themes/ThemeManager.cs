/*
 * Draws the themed parts of the table: column headers and progress bars. With visual styles on
 * (Windows only) the system theme draws them; otherwise, and always under Mono, they are drawn
 * with plain Graphics calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ObjectTable.Themes
{
    /// <summary>
    /// State of a column header, with the theme's values (those of ColumnState).
    /// </summary>
    public enum ColumnHeaderStates
    {
        Normal = 1,
        Pressed = 3
    }

    /// <summary>
    /// Draws headers and progress bars with or without visual styles.
    /// </summary>
    public static class ThemeManager
    {
        private const int HEADER_PART_ITEM = 1;

        private static readonly bool s_bMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// True when the application draws with visual styles; always false under Mono.
        /// </summary>
        public static bool VisualStylesEnabled
        {
            get { return !s_bMono && Application.RenderWithVisualStyles; }
        }

        public static void DrawColumnHeader(Graphics g, Rectangle rect, ColumnHeaderStates state)
        {
            if (VisualStylesEnabled)
            {
                new VisualStyleRenderer("HEADER", HEADER_PART_ITEM, (int)state).DrawBackground(g, rect);
                return;
            }
            if (state == ColumnHeaderStates.Pressed)
            {
                g.FillRectangle(SystemBrushes.ControlLight, rect);
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, SystemColors.Window, SystemColors.Control, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, rect);
                }
            }
            g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
            g.DrawLine(SystemPens.ControlDark, rect.Right - 1, rect.Top + 3, rect.Right - 1, rect.Bottom - 4);
        }

        /// <summary>
        /// Draws the empty bar (its frame).
        /// </summary>
        public static void DrawProgressBar(Graphics g, Rectangle rect)
        {
            if (VisualStylesEnabled)
            {
                new VisualStyleRenderer(VisualStyleElement.ProgressBar.Bar.Normal).DrawBackground(g, rect);
                return;
            }
            g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        /// <summary>
        /// Draws the filled part of the bar.
        /// </summary>
        public static void DrawProgressBarChunks(Graphics g, Rectangle rect)
        {
            if (VisualStylesEnabled)
            {
                new VisualStyleRenderer(VisualStyleElement.ProgressBar.Chunk.Normal).DrawBackground(g, rect);
                return;
            }
            g.FillRectangle(SystemBrushes.Highlight, rect);
        }
    }
}
