/*
 * Edits a cell's text with a drop-down list. The editor is a ComboBox put on the table over the
 * cell; picking an item writes it to Cell.Text, and closing the list or Escape ends the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Models;

namespace ObjectTable.Editors
{
    /// <summary>
    /// The style of the editor's ComboBox.
    /// </summary>
    public enum DropDownStyle
    {
        DropDown = 0,
        DropDownList = 1
    }

    /// <summary>
    /// A cell editor with a drop-down list of items.
    /// </summary>
    public class ComboBoxCellEditor : ICellEditor
    {
        private ComboBox m_comboBox;
        private Table m_table;
        private Cell m_cell;
        private bool m_bEditing;

        public ComboBoxCellEditor()
        {
            m_comboBox = new ComboBox();
            m_comboBox.Visible = false;
            m_comboBox.SelectionChangeCommitted += new EventHandler(OnSelectionChangeCommitted);
            m_comboBox.DropDownClosed += new EventHandler(OnDropDownClosed);
            m_comboBox.KeyDown += new KeyEventHandler(OnKeyDown);
            m_comboBox.Leave += new EventHandler(OnLeave);
        }

        public DropDownStyle DropDownStyle
        {
            get { return m_comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { m_comboBox.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>
        /// The items offered; the one equal to the cell text is preselected.
        /// </summary>
        public ComboBox.ObjectCollection Items
        {
            get { return m_comboBox.Items; }
        }

        public void StartEditing(Table table, Cell cell, Rectangle bounds)
        {
            m_table = table;
            m_cell = cell;
            if (m_comboBox.Parent != table)
            {
                table.Controls.Add(m_comboBox);
            }
            m_comboBox.Font = table.Font;
            m_comboBox.Bounds = bounds;
            m_comboBox.SelectedIndex = m_comboBox.Items.IndexOf(cell.Text);
            if (m_comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                m_comboBox.Text = cell.Text;
            }
            m_bEditing = true;
            m_comboBox.Visible = true;
            m_comboBox.BringToFront();
            m_comboBox.Focus();
            m_comboBox.DroppedDown = true;
        }

        public void StopEditing(bool accept)
        {
            if (!m_bEditing)
            {
                return;
            }
            m_bEditing = false;
            if (accept)
            {
                if (m_comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    if (m_comboBox.SelectedItem != null)
                    {
                        m_cell.Text = m_comboBox.SelectedItem.ToString();
                    }
                }
                else
                {
                    m_cell.Text = m_comboBox.Text;
                }
            }
            bool bFocused = m_comboBox.Focused;
            m_comboBox.Visible = false;
            if (bFocused)
            {
                m_table.Focus();
            }
            m_table.OnEditingStopped();
        }

        private void OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                StopEditing(true);
            }
        }

        /// <summary>
        /// Closing the list ends the edit once the pending selection notice has been handled.
        /// </summary>
        private void OnDropDownClosed(object sender, EventArgs e)
        {
            if (m_comboBox.DropDownStyle == ComboBoxStyle.DropDownList && m_table.IsHandleCreated)
            {
                m_table.BeginInvoke(new MethodInvoker(delegate { StopEditing(true); }));
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                StopEditing(true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                StopEditing(false);
            }
        }

        private void OnLeave(object sender, EventArgs e)
        {
            StopEditing(true);
        }
    }
}
