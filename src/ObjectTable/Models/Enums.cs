/*
 * The enums of the table model: how selected rows are shown, how cell text is aligned, the state
 * of a column header, grid lines, check box style and image sizing.
 */
namespace ObjectTable.Models
{
    /// <summary>
    /// How a selection is shown. ListView highlights the whole row.
    /// </summary>
    public enum SelectionStyle
    {
        ListView = 0
    }

    /// <summary>
    /// Horizontal alignment of a column's cells.
    /// </summary>
    public enum ColumnAlignment
    {
        Left = 0,
        Center = 1
    }

    /// <summary>
    /// Vertical alignment of the text in a cell.
    /// </summary>
    public enum RowAlignment
    {
        Center = 1
    }

    /// <summary>
    /// State of a column header. The values are those of ObjectTable.Themes.ColumnHeaderStates,
    /// because the header renderers cast one to the other.
    /// </summary>
    public enum ColumnState
    {
        Normal = 1,
        Pressed = 3
    }

    /// <summary>
    /// Which grid lines the table draws.
    /// </summary>
    public enum GridLines
    {
        None = 0,
        Both = 3
    }

    /// <summary>
    /// How a check box column draws its cells.
    /// </summary>
    public enum CheckBoxColumnStyle
    {
        CheckBox = 0
    }

    /// <summary>
    /// How a cell image is sized.
    /// </summary>
    public enum ImageSizeMode
    {
        Normal = 0
    }
}
