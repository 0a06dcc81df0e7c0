/*
 * The space between a cell's edges and its contents, in pixels.
 */
using System.ComponentModel;

namespace ObjectTable.Models
{
    /// <summary>
    /// Left, top, right and bottom padding of a cell.
    /// </summary>
    [TypeConverter(typeof(CellPaddingConverter))]
    public struct CellPadding
    {
        private int m_nLeft;
        private int m_nTop;
        private int m_nRight;
        private int m_nBottom;

        public CellPadding(int left, int top, int right, int bottom)
        {
            m_nLeft = left;
            m_nTop = top;
            m_nRight = right;
            m_nBottom = bottom;
        }

        public int Left
        {
            get { return m_nLeft; }
        }

        public int Top
        {
            get { return m_nTop; }
        }

        public int Right
        {
            get { return m_nRight; }
        }

        public int Bottom
        {
            get { return m_nBottom; }
        }
    }
}
