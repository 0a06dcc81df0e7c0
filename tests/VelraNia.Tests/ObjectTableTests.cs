/*
 * Tests of the ObjectTable rules the station jobs rest on: a click toggles an enabled check box
 * cell (after CellClick), every change of Checked raises the table's events, selection changes
 * carry the old selection, and rows may hold more cells than there are columns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObjectTable.Events;
using ObjectTable.Models;
using Xunit;

namespace VelraNia.Tests
{
    public class ObjectTableTests
    {
        /// <summary>
        /// A table whose mouse handling and painting the tests can drive.
        /// </summary>
        private class TestTable : Table
        {
            public TestTable()
            {
                Size = new Size(400, 200);
            }

            /// <summary>
            /// Presses and releases the left button in the middle of a cell of the given column
            /// (every test column is 30 pixels wide).
            /// </summary>
            public void ClickCell(int row, int column)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 1 + column * 30 + 15,
                                                      1 + HeaderFont.Height + 8 + row * TableModel.RowHeight + TableModel.RowHeight / 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }

            public void PaintTo(Graphics g)
            {
                OnPaint(new PaintEventArgs(g, ClientRectangle));
            }
        }

        private static TestTable CreateTable(int nRows)
        {
            TestTable table = new TestTable();
            CheckBoxColumn check = new CheckBoxColumn();
            check.Width = 30;
            TextColumn name = new TextColumn();
            name.Width = 30;
            name.Editable = false;
            table.ColumnModel = new ColumnModel(new Column[] { check, name });
            table.TableModel = new TableModel();
            table.TableModel.RowHeight = 18;
            for (int i = 0; i < nRows; i++)
            {
                Row row = new Row();
                row.Cells.AddRange(new Cell[] { new Cell(null, false), new Cell("station" + i) });
                table.TableModel.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void ClickTogglesCheckBoxAfterCellClickAndRaisesEvents()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(2);
                List<string> events = new List<string>();
                table.CellClick += delegate(object sender, CellMouseEventArgs e)
                {
                    events.Add("click " + e.Row + "," + e.Column + " " + table.TableModel[e.Row, 0].Checked);
                };
                table.CellPropertyChanged += delegate(object sender, CellEventArgs e) { events.Add("property " + e.Row); };
                table.CellCheckChanged += delegate(object sender, CellCheckBoxEventArgs e)
                {
                    events.Add("check " + e.Cell.Row.Index + "," + e.Cell.Index + " " + e.Cell.Checked);
                };

                table.ClickCell(1, 0);

                Assert.True(table.TableModel[1, 0].Checked);
                Assert.Equal(new[] { "click 1,0 False", "property 1", "check 1,0 True" }, events);
            });
        }

        [Fact]
        public void ClickOnDisabledOrTextCellDoesNotToggle()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(1);
                table.TableModel[0, 0].Enabled = false;

                table.ClickCell(0, 0);
                table.TableModel[0, 0].Enabled = true;
                table.ClickCell(0, 1);

                Assert.False(table.TableModel[0, 0].Checked);
            });
        }

        /// <summary>
        /// Checked set from code raises the events once per real change, so a handler that sets
        /// every row (select all) ends instead of recursing.
        /// </summary>
        [Fact]
        public void CheckedFromCodeRaisesEventsOnlyOnChange()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(3);
                int nProperty = 0;
                int nCheck = 0;
                table.CellPropertyChanged += delegate { nProperty++; };
                table.CellCheckChanged += delegate(object sender, CellCheckBoxEventArgs e)
                {
                    nCheck++;
                    for (int i = 0; i < table.TableModel.Rows.Count; i++)
                    {
                        table.TableModel.Rows[i].Cells[0].Checked = e.Cell.Checked;
                    }
                };

                table.TableModel.Rows[0].Cells[0].Checked = true;
                table.TableModel.Rows[0].Cells[0].Checked = true;

                Assert.Equal(3, nCheck);
                Assert.Equal(3, nProperty);
                Assert.True(table.TableModel[2, 0].Checked);
            });
        }

        [Fact]
        public void SelectionChangedCarriesOldSelection()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(3);
                List<string> events = new List<string>();
                table.TableModel.SelectionChanged += delegate(object sender, SelectionEventArgs e)
                {
                    events.Add("model " + string.Join(",", e.OldSelectedIndicies));
                };
                table.SelectionChanged += delegate(object sender, SelectionEventArgs e)
                {
                    events.Add("table " + string.Join(",", e.OldSelectedIndicies) + " -> " +
                               string.Join(",", table.TableModel.Selections.SelectedIndicies));
                };

                table.ClickCell(1, 1);
                table.TableModel.Selections.AddCell(2, 0);
                table.TableModel.Selections.SelectCell(new CellPos(0, 0));

                Assert.Equal(new[] { "model ", "table  -> 1", "model 1", "table 1 -> 1,2", "model 1,2", "table 1,2 -> 0" }, events);
            });
        }

        /// <summary>
        /// The station tables restore the old selection from inside SelectionChanged when it
        /// became empty (Clear, or removal of the selected row); indexes follow removed rows.
        /// </summary>
        [Fact]
        public void SelectionRestoredFromHandlerAfterClearAndRemoval()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(4);
                table.SelectionChanged += delegate(object sender, SelectionEventArgs e)
                {
                    if (table.TableModel.Selections.SelectedIndicies.Length == 0 && table.TableModel.Rows.Count > 0)
                    {
                        table.TableModel.Selections.AddCell(e.OldSelectedIndicies[0], 0);
                    }
                };
                table.TableModel.Selections.SelectCell(2, 0);

                table.TableModel.Selections.Clear();
                Assert.Equal(new[] { 2 }, table.TableModel.Selections.SelectedIndicies);

                table.TableModel.Rows.RemoveAt(0);
                Assert.Equal(new[] { 1 }, table.TableModel.Selections.SelectedIndicies);
                Assert.Equal(1, table.TableModel.Rows[1].Index);

                table.TableModel.Rows.RemoveAt(1);
                Assert.Equal(new[] { 1 }, table.TableModel.Selections.SelectedIndicies);
                Assert.Equal("station3", table.TableModel[1, 1].Text);
            });
        }

        /// <summary>
        /// A station row carries more cells than there are columns (data such as the MAC as a
        /// boxed number), and a row may also lack cells; painting draws what has a column.
        /// </summary>
        [Fact]
        public void RowsWithHiddenDataCellsKeepValuesAndPaint()
        {
            UiThread.Run(delegate
            {
                TestTable table = CreateTable(0);
                Row row = new Row();
                row.Cells.AddRange(new Cell[] { new Cell(null, true), new Cell("name"), new Cell(0x112233445566UL), new Cell(7u) });
                table.TableModel.Rows.Add(row);
                Row shortRow = new Row();
                shortRow.Cells.AddRange(new Cell[] { new Cell(null, false) });
                table.TableModel.Rows.Add(shortRow);
                table.TableModel.Selections.SelectCell(0, 0);

                using (Bitmap bitmap = new Bitmap(400, 200))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    table.PaintTo(g);
                }

                Assert.Equal(7u, (uint)table.TableModel[0, 3].Data);
                Assert.Equal("18838586676582", table.TableModel[0, 2].Text);
                Assert.Same(row, table.TableModel[0, 3].Row);
                Assert.Equal(3, table.TableModel[0, 3].Index);
            });
        }
    }
}
