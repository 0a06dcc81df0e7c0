/*
 * Owner-drawn tooltip for a table row: the control's Tag image and ToolTipHeader in bold on top,
 * then ToolTipItem (labels, one per line) and ToolTipInfo (the values, line by line) as two
 * aligned columns. Without items the ordinary tooltip text is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraNia
{
    /// <summary>
    /// Turns on owner drawing so that Popup sets the tooltip's size and Draw paints into it. Both
    /// handlers call Measure with the same fonts, text and Tag image, which keeps the size chosen
    /// in Popup in step with what Draw lays out. When ToolTipItem is empty, Popup keeps the default
    /// size and Draw paints the standard background, border and text. The header, item and info
    /// values are held once per tooltip, not once per control it serves.
    /// </summary>
    public class CustomizedToolTip : ToolTip
    {
        /// <summary>
        /// Padding in pixels on each side; Popup adds it twice to the width and twice to the
        /// height.
        /// </summary>
        private const int MARGIN = 6;
        /// <summary>
        /// Space between the image and the header text, between the header and the columns, and
        /// between the two columns.
        /// </summary>
        private const int GAP = 4;

        private string m_sToolTipHeader = string.Empty;
        private string m_sToolTipItem = string.Empty;
        private string m_sToolTipInfo = string.Empty;
        /// <summary>
        /// Both fonts belong to this tooltip and are released in Dispose.
        /// </summary>
        private Font m_fontText = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
        private Font m_fontHeader = new Font(SystemFonts.DefaultFont, FontStyle.Bold);

        public CustomizedToolTip()
        {
            OwnerDraw = true;
            Popup += new PopupEventHandler(CustomizedToolTip_Popup);
            Draw += new DrawToolTipEventHandler(CustomizedToolTip_Draw);
        }

        public string ToolTipHeader
        {
            get { return m_sToolTipHeader; }
            // Null is stored as empty, so Measure and the IsNullOrEmpty checks never see null.
            set { m_sToolTipHeader = value ?? string.Empty; }
        }

        /// <summary>
        /// Labels, separated by '\n'.
        /// </summary>
        public string ToolTipItem
        {
            get { return m_sToolTipItem; }
            set { m_sToolTipItem = value ?? string.Empty; }
        }

        /// <summary>
        /// Values, separated by '\n', in the order of ToolTipItem.
        /// </summary>
        public string ToolTipInfo
        {
            get { return m_sToolTipInfo; }
            set { m_sToolTipInfo = value ?? string.Empty; }
        }

        private static Image GetImage(Control control)
        {
            // Only an Image in Tag counts; any other Tag, or a null control, gives no image.
            return control != null ? control.Tag as Image : null;
        }

        /// <summary>
        /// Measures the header line and the two columns.
        /// </summary>
        private void Measure(Image image, out Size sizeHeader, out Size sizeItem, out Size sizeInfo)
        {
            sizeHeader = TextRenderer.MeasureText(m_sToolTipHeader, m_fontHeader);
            if (image != null)
            {
                // Example: a 16x16 image and 80x13 text give a header 16+4+80 = 100 wide and
                // max(16,13) = 16 high.
                sizeHeader = new Size(image.Width + GAP + sizeHeader.Width, Math.Max(image.Height, sizeHeader.Height));
            }
            sizeItem = TextRenderer.MeasureText(m_sToolTipItem, m_fontText);
            sizeInfo = TextRenderer.MeasureText(m_sToolTipInfo, m_fontText);
        }

        private void CustomizedToolTip_Popup(object sender, PopupEventArgs e)
        {
            if (string.IsNullOrEmpty(m_sToolTipItem))
            {
                return;
            }

            Size sizeHeader, sizeItem, sizeInfo;
            Measure(GetImage(e.AssociatedControl), out sizeHeader, out sizeItem, out sizeInfo);
            // Example: header 100 wide, labels 50 and values 70 give max(100, 50+4+70) = 124, and
            // 136 once the margins are added.
            int nWidth = Math.Max(sizeHeader.Width, sizeItem.Width + GAP + sizeInfo.Width);
            int nHeight = sizeHeader.Height + GAP + Math.Max(sizeItem.Height, sizeInfo.Height);
            e.ToolTipSize = new Size(nWidth + 2 * MARGIN, nHeight + 2 * MARGIN);
        }

        private void CustomizedToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // This must test the same condition as Popup, or a custom size would get default
            // drawing.
            if (string.IsNullOrEmpty(m_sToolTipItem))
            {
                e.DrawBackground();
                e.DrawBorder();
                e.DrawText();
                return;
            }

            Graphics g = e.Graphics;
            using (SolidBrush brBack = new SolidBrush(BackColor))
            {
                g.FillRectangle(brBack, e.Bounds);
            }
            ControlPaint.DrawBorder(g, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);

            Image image = GetImage(e.AssociatedControl);
            Size sizeHeader, sizeItem, sizeInfo;
            Measure(image, out sizeHeader, out sizeItem, out sizeInfo);

            int x = e.Bounds.Left + MARGIN;
            int y = e.Bounds.Top + MARGIN;
            int xHeaderText = x;
            if (image != null)
            {
                // Centres the image vertically within the header row.
                g.DrawImage(image, x, y + (sizeHeader.Height - image.Height) / 2, image.Width, image.Height);
                xHeaderText += image.Width + GAP;
            }
            TextRenderer.DrawText(g, m_sToolTipHeader, m_fontHeader,
                                  new Rectangle(xHeaderText, y, e.Bounds.Right - MARGIN - xHeaderText, sizeHeader.Height),
                                  ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);

            y += sizeHeader.Height + GAP;
            TextRenderer.DrawText(g, m_sToolTipItem, m_fontText, new Point(x, y), ForeColor);
            // The values column starts after the widest label plus GAP. Each value lines up with
            // its label only because both columns use the same font.
            TextRenderer.DrawText(g, m_sToolTipInfo, m_fontText, new Point(x + sizeItem.Width + GAP, y), ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_fontText.Dispose();
                m_fontHeader.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
