/*
 * A table cell renderer that draws the cell's integer data as a progress bar, greyed out when the
 * cell is disabled. OnPaintCell first takes the percentage-text setting from the column. The base
 * class then paints the background, which is a window fill plus the empty bar, and then the filled
 * part in OnPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObjectTable.Events;
using ObjectTable.Models;
using ObjectTable.Themes;

namespace ObjectTable.Renderers
{
	/// <summary>
	/// Renders the value as a progress bar.
	/// </summary>
	public class ProgressBarCellRenderer : CellRenderer
	{
		/// <summary>
		/// Starts true, but OnPaintCell overwrites it before every paint.
		/// </summary>
		private bool drawPercentageText;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressBarCellRenderer"/> class.
		/// </summary>
		public ProgressBarCellRenderer()
		{
			drawPercentageText = true;
		}

		/// <summary>
		/// Gets the cell client rectangle.
		/// </summary>
		public new Rectangle ClientRectangle
		{
			get
			{
				Rectangle rectangle = base.ClientRectangle;
				// Shrinks by one pixel on each side, so a 100-pixel-wide cell yields 98.
				rectangle.Inflate(-1, -1);
				return rectangle;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to draw the percentage text.
		/// </summary>
		public bool DrawPercentageText
		{
			get { return drawPercentageText; }
			set { drawPercentageText = value; }
		}

		/// <summary>
		/// This method may not be called directly.
		/// </summary>
		/// <param name="e"></param>
		public override void OnPaintCell(PaintCellEventArgs e)
		{
			if (e.Table.ColumnModel.Columns[e.Column] is ProgressBarColumn)
			{
				// The column's setting replaces whatever was set through DrawPercentageText. Any
				// other column type gets false.
				drawPercentageText = ((ProgressBarColumn)e.Table.ColumnModel.Columns[e.Column]).DrawPercentageText;
			}
			else
			{
				drawPercentageText = false;
			}

			// Called last so that the painting it triggers sees the updated flag.
			base.OnPaintCell(e);
		}

		/// <summary>
		/// Raises the OnPaintBackground event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintCellEventArgs e)
		{
			base.OnPaintBackground(e);

            // A row with no cell object gets only the base background, without the bar frame.
            if (e.Cell == null)
            {
                return;
            }
            Rectangle rectangle = ClientRectangle;

			e.Graphics.FillRectangle(SystemBrushes.Window, rectangle);

			if (e.Enabled)
			{
				if (ThemeManager.VisualStylesEnabled)
				{
					// Visual styles take one more pixel on each side for the themed frame.
					rectangle.Inflate(-1, -1);
				}
				ThemeManager.DrawProgressBar(e.Graphics, rectangle);
			}
			else
            {
                // The disabled bar is drawn into an offscreen bitmap first, because
                // ControlPaint.DrawImageDisabled greys out an image rather than drawing directly.
                using (Bitmap mBitmap = new Bitmap(rectangle.Width, rectangle.Height))
                {
                    using (Graphics mGraphics = Graphics.FromImage(mBitmap))
                    {
                        ThemeManager.DrawProgressBar(mGraphics, new Rectangle(0, 0, rectangle.Width, rectangle.Height));
                    }
                    ControlPaint.DrawImageDisabled(e.Graphics, mBitmap, rectangle.X, rectangle.Y, BackBrush.Color);
                }
            }
            return;
        }

        /// <summary>
        /// Raises the OnPaint event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintCellEventArgs e)
		{
			base.OnPaint(e);

			if (e.Cell == null)
			{
				return;
			}

            int percentage = 0;
            // Any data that is not a boxed int, including null, counts as 0 percent.
            if (e.Cell.Data != null && e.Cell.Data is int)
            {
                percentage = (int)e.Cell.Data;
            }

            // Clamps the value into 0–100, so for example 150 draws as a full bar and -5 as an
            // empty one.
            if (percentage < 0)
			{
				percentage = 0;
			}
			else if (percentage > 100)
			{
				percentage = 100;
			}

			Rectangle rectangle = ClientRectangle;
			// Example: a base width of 100 becomes 98 through ClientRectangle and 94 here. With
			// visual styles it becomes 92, and 50 percent then gives a filled width of 46.
			rectangle.Inflate(-2, -2);
			if (ThemeManager.VisualStylesEnabled)
			{
				rectangle.Inflate(-1, -1);
			}
			// The division is done in double before truncating, so small percentages of narrow
			// cells round down to 0.
			rectangle.Width = (int)(((double)percentage / 100.0) * rectangle.Width);

			if (e.Enabled)
			{
				ThemeManager.DrawProgressBarChunks(e.Graphics, rectangle);
			}
			else if (rectangle.Width > 0 && rectangle.Height > 0)
            {
                using (Bitmap mBitmap = new Bitmap(rectangle.Width, rectangle.Height))
                {
                    using (Graphics mGraphics = Graphics.FromImage(mBitmap))
                    {
                        ThemeManager.DrawProgressBarChunks(mGraphics, new Rectangle(0, 0, rectangle.Width, rectangle.Height));
                    }
                    ControlPaint.DrawImageDisabled(e.Graphics, mBitmap, rectangle.X, rectangle.Y, BackBrush.Color);
                }
            }

			if (DrawPercentageText)
			{
                Alignment = ColumnAlignment.Center;
                LineAlignment = RowAlignment.Center;

                new Font(Font.FontFamily, Font.SizeInPoints, FontStyle.Bold).Dispose();

                if (ThemeManager.VisualStylesEnabled == false)
                {
                    Region oldClip = e.Graphics.Clip;

                    Rectangle newClip = ClientRectangle;
                    newClip.Width = rectangle.Width + 2;

                    e.Graphics.SetClip(newClip);
                    e.Graphics.SetClip(oldClip, CombineMode.Replace);
                }
            }

            // The focus rectangle uses the full client rectangle, not the filled part, and is
            // skipped for disabled cells.
            if (e.Focused && e.Enabled)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            }
        }
    }
}
