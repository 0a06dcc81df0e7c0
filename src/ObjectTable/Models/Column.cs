/*
 * The column types. A column holds its header text, width and alignment and names the renderer
 * that draws its cells; a ComboBoxColumn also carries the editor that edits them.
 */
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Editors;
using ObjectTable.Renderers;

namespace ObjectTable.Models
{
    /// <summary>
    /// Base of every column.
    /// </summary>
    public abstract class Column
    {
        private string m_sText;
        private string m_sToolTipText;
        private int m_nWidth = 75;
        private bool m_bVisible = true;
        private bool m_bEditable = true;
        private ColumnAlignment m_alignment = ColumnAlignment.Left;
        private ColumnState m_columnState = ColumnState.Normal;
        private ColumnModel m_columnModel;
        private CellRenderer m_renderer;

        /// <summary>
        /// The header text.
        /// </summary>
        public string Text
        {
            get { return m_sText; }
            set
            {
                m_sText = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Shown as the header's tooltip when the table's EnableToolTips is set.
        /// </summary>
        public string ToolTipText
        {
            get { return m_sToolTipText; }
            set { m_sToolTipText = value; }
        }

        public int Width
        {
            get { return m_nWidth; }
            set
            {
                m_nWidth = value;
                OnChanged();
            }
        }

        /// <summary>
        /// A hidden column is not drawn but keeps its index.
        /// </summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Whether a click opens the column's editor (only a ComboBoxColumn has one).
        /// </summary>
        public bool Editable
        {
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }

        public ColumnAlignment Alignment
        {
            get { return m_alignment; }
            set
            {
                m_alignment = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Pressed while the mouse button is held on the header.
        /// </summary>
        public ColumnState ColumnState
        {
            get { return m_columnState; }
            internal set { m_columnState = value; }
        }

        /// <summary>
        /// Columns are always enabled; the header renderers grey out disabled ones.
        /// </summary>
        public bool Enabled
        {
            get { return true; }
        }

        /// <summary>
        /// Columns carry no header image.
        /// </summary>
        public Image Image
        {
            get { return null; }
        }

        public bool ImageOnRight
        {
            get { return false; }
        }

        /// <summary>
        /// The table does not sort, so no header shows a sort arrow.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return SortOrder.None; }
        }

        internal ColumnModel ColumnModel
        {
            get { return m_columnModel; }
            set { m_columnModel = value; }
        }

        /// <summary>
        /// The renderer drawing this column's cells, made on first use.
        /// </summary>
        internal CellRenderer Renderer
        {
            get
            {
                if (m_renderer == null)
                {
                    m_renderer = CreateRenderer();
                }
                return m_renderer;
            }
        }

        internal abstract CellRenderer CreateRenderer();

        private void OnChanged()
        {
            if (m_columnModel != null)
            {
                m_columnModel.OnChanged();
            }
        }
    }

    /// <summary>
    /// Shows the cell text.
    /// </summary>
    public class TextColumn : Column
    {
        internal override CellRenderer CreateRenderer()
        {
            return new TextCellRenderer();
        }
    }

    /// <summary>
    /// Shows the cell image, followed by the text when DrawText is set.
    /// </summary>
    public class ImageColumn : Column
    {
        private bool m_bDrawText = true;

        public bool DrawText
        {
            get { return m_bDrawText; }
            set { m_bDrawText = value; }
        }

        internal override CellRenderer CreateRenderer()
        {
            return new ImageCellRenderer();
        }
    }

    /// <summary>
    /// Shows a check box with the cell's Checked state; a click toggles it.
    /// </summary>
    public class CheckBoxColumn : Column
    {
        private bool m_bDrawText = true;
        private CheckBoxColumnStyle m_checkStyle = CheckBoxColumnStyle.CheckBox;

        /// <summary>
        /// Draws the cell text right of the box.
        /// </summary>
        public bool DrawText
        {
            get { return m_bDrawText; }
            set { m_bDrawText = value; }
        }

        public CheckBoxColumnStyle CheckStyle
        {
            get { return m_checkStyle; }
            set { m_checkStyle = value; }
        }

        internal override CellRenderer CreateRenderer()
        {
            return new CheckBoxCellRenderer();
        }
    }

    /// <summary>
    /// Shows the cell text with a drop-down arrow; a click opens the Editor when the column is
    /// Editable.
    /// </summary>
    public class ComboBoxColumn : Column
    {
        private ComboBoxCellEditor m_editor;

        public ComboBoxCellEditor Editor
        {
            get { return m_editor; }
            set { m_editor = value; }
        }

        internal override CellRenderer CreateRenderer()
        {
            return new ComboBoxCellRenderer();
        }
    }

    /// <summary>
    /// Shows the cell's int data (0 to 100) as a progress bar.
    /// </summary>
    public class ProgressBarColumn : Column
    {
        public bool DrawPercentageText
        {
            get { return true; }
        }

        internal override CellRenderer CreateRenderer()
        {
            return new ProgressBarCellRenderer();
        }
    }
}
