/*
 * Orders table cells holding System.Drawing.Color values for column sorting: null cells first,
 * then cells with null data, then by hue, saturation and brightness in that order.
 */
using System.Windows.Forms;
using System.Drawing;
namespace ObjectTable.Sorting {

    /// <summary>
    /// Compares System.Drawing.Color cell values.
    /// </summary>
    public class ColorComparer : ComparerBase {

        public ColorComparer(Models.TableModel tableModel, int column, SortOrder sortOrder) : base(tableModel, column, sortOrder) { }

        /// <summary>
        /// Hue is compared in degrees from 0 to 360, so pure red (hue 0) sorts before pure blue
        /// (hue 240). Ties fall through to saturation and then brightness, and alpha is never read,
        /// so colors differing only in transparency return 0. Non-null data that isn't a Color
        /// throws on the cast.
        /// </summary>
        public override int Compare(object a, object b) {
            Models.Cell aCell = (Models.Cell)a;
            Models.Cell bCell = (Models.Cell)b;

            // null cell before any other cells
            if (aCell == null && bCell == null) return 0;
            if (aCell == null) return -1;
            if (bCell == null) return 1;

            // null cell data before any other data
            if (aCell.Data == null && bCell.Data == null) return 0;
            if (aCell.Data == null) return -1;
            if (bCell.Data == null) return 1;

            // cast cell data to the type to sort and compare
            Color colora = (Color)aCell.Data;
            Color colorb = (Color)bCell.Data;

	        // compare hue first
	        if (colora.GetHue() < colorb.GetHue()) return -1;
	        if (colora.GetHue() > colorb.GetHue()) return  1;

	        // compare saturation secondly
	        if (colora.GetSaturation() < colorb.GetSaturation()) return -1;
	        if (colora.GetSaturation() > colorb.GetSaturation()) return 1;

	        // compare brightness last
	        if (colora.GetBrightness() < colorb.GetBrightness()) return -1;
	        if (colora.GetBrightness() > colorb.GetBrightness()) return  1;

	        return 0;	
        }

    }

}
