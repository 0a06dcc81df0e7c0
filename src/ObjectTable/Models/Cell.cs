/*
 * One cell of a row: its text, the value it was made from, a check state, an image and a style.
 * Every property change is reported through the owning row to the table, which repaints and
 * raises CellPropertyChanged (and CellCheckChanged for the check state). A cell that is not in a
 * row yet just keeps its values.
 */
using System.Drawing;

namespace ObjectTable.Models
{
    /// <summary>
    /// A cell of a table row.
    /// </summary>
    public class Cell
    {
        private string m_sText;
        private object m_oData;
        private bool m_bChecked;
        private bool m_bEnabled = true;
        private Image m_image;
        private CellStyle m_cellStyle;
        private Row m_row;
        private int m_nIndex = -1;

        /// <summary>
        /// Keeps the value as given (boxed value types stay boxed); Text is its string form.
        /// </summary>
        public Cell(object data)
        {
            m_oData = data;
            m_sText = data == null ? null : data.ToString();
        }

        public Cell(string text)
        {
            m_sText = text;
            m_oData = text;
        }

        /// <summary>
        /// A check box cell; text may be null.
        /// </summary>
        public Cell(string text, bool check) : this(text)
        {
            m_bChecked = check;
        }

        public Cell(string text, Image image) : this(text)
        {
            m_image = image;
        }

        public string Text
        {
            get { return m_sText; }
            set
            {
                if (m_sText != value)
                {
                    m_sText = value;
                    OnPropertyChanged(false);
                }
            }
        }

        public object Data
        {
            get { return m_oData; }
        }

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (m_bChecked != value)
                {
                    m_bChecked = value;
                    OnPropertyChanged(true);
                }
            }
        }

        /// <summary>
        /// A disabled cell is drawn greyed and a click does not toggle its check box.
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled != value)
                {
                    m_bEnabled = value;
                    OnPropertyChanged(false);
                }
            }
        }

        public Image Image
        {
            get { return m_image; }
            set
            {
                if (m_image != value)
                {
                    m_image = value;
                    OnPropertyChanged(false);
                }
            }
        }

        public CellStyle CellStyle
        {
            get { return m_cellStyle; }
            set
            {
                if (m_cellStyle != value)
                {
                    m_cellStyle = value;
                    OnPropertyChanged(false);
                }
            }
        }

        /// <summary>
        /// The row holding this cell, or null.
        /// </summary>
        public Row Row
        {
            get { return m_row; }
        }

        /// <summary>
        /// The position of this cell in its row, or -1.
        /// </summary>
        public int Index
        {
            get { return m_nIndex; }
        }

        internal void SetOwner(Row row, int index)
        {
            m_row = row;
            m_nIndex = index;
        }

        private void OnPropertyChanged(bool bCheckChanged)
        {
            if (m_row != null)
            {
                m_row.OnCellPropertyChanged(this, bCheckChanged);
            }
        }
    }
}
