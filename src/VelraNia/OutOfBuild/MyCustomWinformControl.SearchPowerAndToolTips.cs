/*
 * Searches and selects rows in the two static device tables, runs a polling thread for power
 * events, and fills the language list. It also guards the active server record with a
 * reader-writer lock, builds per-row tooltips, and shows and dismisses a firmware-update message
 * from a BackgroundWorker. Search is a two-step path: SearchClient_FindItems scans one column and
 * records each hit's key cell text as CellMAC. SearchClient_FocusItem later reselects rows by that
 * key, so both must read the same key column: 6 in the assignment table, 5 in the scan table. Both
 * search steps end by calling SetActiveTable for the table they touched. The power thread lives in
 * one field whose null state the toggle button uses to choose between starting and stopping it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable.Models;
namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        /// <summary>
        /// Scans every row of the chosen table in column nColumnID and returns one FindCellItem per
        /// matching row, in row order. The assignment table is used when table is ASSIGNMENT and
        /// the scan table for any other value. The header text picks the rule: Connection needs an
        /// exact match, IP takes an exact address or a start-end range, and any other column
        /// matches on substring. An empty list means no row matched.
        /// </summary>
        public static List<FindCellItem> SearchClient_FindItems(TABLE_ID table, int nColumnID, string sFindText, bool bMatchCase)
        {
            List<FindCellItem> _FindItems = new List<FindCellItem>();
            FindCellItem _findItem = new FindCellItem();
            string sCellText = string.Empty;
            string SColumnText = string.Empty;


            // Case-insensitive search uppercases both the query here and every cell text below, so
            // "abc" finds "ABC". With bMatchCase, the raw texts are compared as they are.
            if (!bMatchCase)
                sFindText = sFindText.ToUpper();

            if (table == TABLE_ID.ASSIGNMENT)
            {
                // The header text decides the match rule below. It is not uppercased, so it must
                // equal the PreDefine column names exactly.
                SColumnText = MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[nColumnID].Text;
                for (int nRowIndex = 0; nRowIndex < MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows.Count; nRowIndex++)
                {
                    if (bMatchCase)
                        sCellText = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel[nRowIndex, nColumnID].Text;
                    else
                        sCellText = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel[nRowIndex, nColumnID].Text.ToUpper();


                    // Connection column: only whole-cell equality counts, so a partial query finds
                    // nothing here.
                    if (string.Compare(SColumnText, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCellText) == 0)
                        {
                            // Column 6 is the key stored as CellMAC. SearchClient_FocusItem reads
                            // the same column to find the row again, so the two indexes must
                            // change together.
                            _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[6].Text;
                            _findItem.Index = nRowIndex;
                            _FindItems.Add(_findItem);
                        }
                    }
                    else if (string.Compare(SColumnText, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] IPRange = sFindText.Split('-');
                            uint nStartIP = CommFun.IPAddress2Uint(IPRange[0]);
                            uint nEndIP = CommFun.IPAddress2Uint(IPRange[1]);
                            uint nIPAddress = CommFun.IPAddress2Uint(sCellText);
                            // Both bounds are inclusive, so a row equal to either end of the range
                            // is kept.
                            if (nStartIP <= nIPAddress && nIPAddress <= nEndIP)
                            {
                                _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[6].Text;
                                _findItem.Index = nRowIndex;
                                _FindItems.Add(_findItem);
                            }
                        }
                        else
                        {
                            if (string.Compare(sFindText, sCellText) == 0)
                            {
                                _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[6].Text;
                                _findItem.Index = nRowIndex;
                                _FindItems.Add(_findItem);
                            }
                        }
                    }
                    else if (sCellText.IndexOf(sFindText) >= 0)
                    {
                        _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRowIndex].Cells[6].Text;
                        _findItem.Index = nRowIndex;
                        _FindItems.Add(_findItem);
                    }
                }
            }
            else
            {
                // Same three rules as the assignment branch, but this table keeps its CellMAC key
                // in column 5.
                SColumnText = MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[nColumnID].Text;
                for (int nRowIndex = 0; nRowIndex < MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows.Count; nRowIndex++)
                {
                    if (bMatchCase)
                        sCellText = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel[nRowIndex, nColumnID].Text;
                    else
                        sCellText = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel[nRowIndex, nColumnID].Text.ToUpper();


                    if (string.Compare(SColumnText, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCellText) == 0)
                        {
                            _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRowIndex].Cells[5].Text;
                            _findItem.Index = nRowIndex;
                            _FindItems.Add(_findItem);
                        }
                    }
                    else if (string.Compare(SColumnText, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] IPRange = sFindText.Split('-');
                            uint nStartIP = CommFun.IPAddress2Uint(IPRange[0]);
                            uint nEndIP = CommFun.IPAddress2Uint(IPRange[1]);
                            uint nIPAddress = CommFun.IPAddress2Uint(sCellText);
                            if (nStartIP <= nIPAddress && nIPAddress <= nEndIP)
                            {
                                _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRowIndex].Cells[5].Text;
                                _findItem.Index = nRowIndex;
                                _FindItems.Add(_findItem);
                            }
                        }
                        else
                        {
                            if (string.Compare(sFindText, sCellText) == 0)
                            {
                                _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRowIndex].Cells[5].Text;
                                _findItem.Index = nRowIndex;
                                _FindItems.Add(_findItem);
                            }
                        }
                    }
                    else if (sCellText.IndexOf(sFindText) >= 0)
                    {
                        _findItem.CellMAC = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRowIndex].Cells[5].Text;
                        _findItem.Index = nRowIndex;
                        _FindItems.Add(_findItem);
                    }
                }
            }

            // Marks the searched table as active whether or not anything matched.
            MyCustomWinformControl.SetActiveTable(table);

            return _FindItems;
        }

        /// <summary>
        /// Selects every row of the given table whose key column (6 for assignment, 5 otherwise)
        /// equals the CellMAC of _FindItems[nFocusIndex], scrolling each into view. Returns true
        /// when at least one row was selected. Matching by key rather than the stored Index still
        /// finds the row after rows have moved since the search. nFocusIndex must be a valid index
        /// into the list, or the list indexer throws.
        /// </summary>
        public static bool SearchClient_FocusItem(List<FindCellItem> _FindItems, int nFocusIndex, TABLE_ID table)
        {
            bool bRetVal = false;
            int nFindCount = 0;
            string sMac = string.Empty;

            if (table == TABLE_ID.ASSIGNMENT)
            {
                // Clearing first leaves only this result's rows selected, dropping highlights left
                // by an earlier focus.
                MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Selections.Clear();

                for (int i = 0; i < MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    sMac = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel[i, 6].Text;
                    if (sMac == _FindItems[nFocusIndex].CellMAC)
                    {
                        // If several rows share the key, all are selected. The view ends scrolled
                        // to the last of them, because EnsureVisible runs for each in turn.
                        MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(i, 0);
                        MyCustomWinformControl.m_obtDeviceAssignlvi.EnsureVisible(i, 0);
                        nFindCount++;
                    }
                }
            }
            else
            {
                MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Selections.Clear();
                for (int i = 0; i < MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    sMac = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel[i, 5].Text;
                    if (sMac == _FindItems[nFocusIndex].CellMAC)
                    {
                        MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Selections.SelectCell(i, 0);
                        MyCustomWinformControl.m_obtDeviceScanlvi.EnsureVisible(i, 0);
                        nFindCount++;
                    }
                }
            }

            if (nFindCount > 0)
                bRetVal = true;

            // As in the find step, the table becomes active even when nothing was selected.
            MyCustomWinformControl.SetActiveTable(table);

            return bRetVal;
        }

        /// <summary>
        /// Clears the stop flag before starting, so a thread started after an earlier stop actually
        /// loops. IsBackground lets the process exit without waiting for this thread.
        /// </summary>
        private void StartPowerEventThread()
        {
            m_bStopPowerEvent = false;
            m_PowerEventThread = new System.Threading.Thread(PowerEventThread);
            m_PowerEventThread.Name = "m_PowerEventThread";
				m_PowerEventThread.IsBackground = true;
				m_PowerEventThread.Start();
        }
        /// <summary>
        /// Loops roughly every 200 ms, calling ServiceClientAPI.est_PowerEvent once per pass until
        /// m_bStopPowerEvent is set. The flag is read only at the top of each pass, so a stop
        /// request takes effect after the current sleep and call finish.
        /// </summary>
        private void PowerEventThread()
        {
            CommFun.DebugTrace("PowerEvent >>>>");
            while (!m_bStopPowerEvent)
            {
					System.Threading.Thread.Sleep(200);
					 CommFun.DebugTrace("PowerEvent Running...");
            	ServiceClientAPI.est_PowerEvent();

            }
	    CommFun.DebugTrace("PowerEvent <<<<");
        }

        /// <summary>
        /// Sets the stop flag, then waits up to 500 ms for the loop to exit. The thread is
        /// interrupted and aborted only if it has not finished by then. The field is nulled either
        /// way, and _fBTN_PowerEventOn_Click tests that field to decide whether to start or stop.
        /// </summary>
        public  void DeletePowerEventThread()
        {
            m_bStopPowerEvent = true;
            if(null != m_PowerEventThread && !m_PowerEventThread.Join(500))
            {
                m_PowerEventThread.Interrupt();
                m_PowerEventThread.Abort();
                CommFun.DebugTrace("Delete PowerEvent <<<<");
            }
            m_PowerEventThread = null;
        }
        /// <summary>
        /// Toggles the power thread: a null field starts it and labels the button "PowerEventOn";
        /// otherwise the thread is stopped and the button reads "PowerEventOff".
        /// </summary>
        private void _fBTN_PowerEventOn_Click(object sender, EventArgs e)
        {
            string strOnTxt = "PowerEventOn";
            string strOffTxt = "PowerEventOff";
            
            if(null == m_PowerEventThread)
            {
                this.StartPowerEventThread();
                _fBTN_PowerEventOn.Text = strOnTxt;
            }
            else
            {
                this.DeletePowerEventThread();
                _fBTN_PowerEventOn.Text = strOffTxt;
            }
            
        }
     	
      
        /// <summary>
        /// Rebuilds the language list and selects the entry that matches
        /// CtrlLanguage.m_sosLanguageName exactly or by its first two letters, ignoring case. The
        /// loop keeps going after a hit, so the last matching entry wins: with current "en-US" and
        /// list "en-US", "en-GB", index 1 ends up selected. Every name must have at least two
        /// characters for Substring(0, 2).
        /// </summary>
        private void InitComboBoxLanguageList()
        {
            _fComboBox_Language.Items.Clear();

            for (int i = 0; i < CtrlLanguage.SUPPORT_LANGUAGE_STR.Length; i++)
            {
                _fComboBox_Language.Items.Add(CtrlLanguage.SUPPORT_LANGUAGE_STR[i]);
                if (CtrlLanguage.m_sosLanguageName == CtrlLanguage.SUPPORT_LANGUAGE_STR[i])
                {
                    _fComboBox_Language.SelectedIndex = i;
                }
                else if (String.Compare(CtrlLanguage.m_sosLanguageName.Substring(0, 2), CtrlLanguage.SUPPORT_LANGUAGE_STR[i].Substring(0, 2), true) == 0)
                {
                    _fComboBox_Language.SelectedIndex = i;
                }
            }

            // When nothing matched, SelectedIndex is still -1 and the first language is chosen;
            // this requires the list to be non-empty.
            if (_fComboBox_Language.SelectedIndex < 0)
                _fComboBox_Language.SelectedIndex = 0;
        }

        private void _fComboBox_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #region Occupied Lock
        /// <summary>
        /// Replaces the shared active server while holding the writer lock, so
        /// SetReadActiveNetSvrLock cannot read it mid-assignment. The finally block logs the stored
        /// MAC and releases the lock whether or not the assignment threw.
        /// </summary>
        private void SetWriteActiveNetSvrLock(MyCustomWinformControl.NetUSBServers _sNetSvr)
        {
            try
            {
                m_rwActiveSvrLock.AcquireWriterLock(Timeout.Infinite);
                m_ActiveNetUSBServer = _sNetSvr;
            }
            catch (Exception e)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}",e));
            }
            finally
            {
                CommFun.DebugTrace(string.Format("ActiveNetSvrLock {0}", CommFun.Uint2MacAddress(m_ActiveNetUSBServer.MAC)));
                m_rwActiveSvrLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Returns m_ActiveNetUSBServer as read under the reader lock. If acquiring or reading
        /// throws, the freshly constructed NetUSBServers is returned instead, after the exception
        /// is logged.
        /// </summary>
        private MyCustomWinformControl.NetUSBServers SetReadActiveNetSvrLock()
        {
            MyCustomWinformControl.NetUSBServers _netSvr = new MyCustomWinformControl.NetUSBServers();
            try
            {
                m_rwActiveSvrLock.AcquireReaderLock(Timeout.Infinite);
                _netSvr = m_ActiveNetUSBServer;
            }
            catch (Exception e)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", e));
            }
            finally
            {
                m_rwActiveSvrLock.ReleaseReaderLock();
            }
            return _netSvr;
        }
        #endregion

        #region Customized ToolTip
        /// <summary>
        /// Pads or truncates the label to exactly 16 characters, then appends tabs, a full-width
        /// colon, the value and a newline. The builder starts as 16 spaces; inserting the label in
        /// front and removing label-length characters from the end leaves 16 characters. "IP"
        /// becomes "IP" plus 14 spaces, followed by two tabs since 16 &gt; 2. A label of 16 or more
        /// characters keeps only its first 16 and gets one tab.
        /// </summary>
        private string FormatToolTipItem(string sItem, string sText)
        {
            string sItemText = string.Empty;
            StringBuilder _sItem = new StringBuilder("                ");


            _sItem.Insert(0, sItem);
            _sItem.Remove(_sItem.Length - sItem.Length, sItem.Length);
            if (_sItem.Length > sItem.Length)
            {
                sItemText = string.Format("{0}\t\t：{1}\n", _sItem.ToString(), sText);
            }
            else
            {
                sItemText = string.Format("{0}\t：{1}\n", _sItem.ToString(), sText);
            }

            return sItemText;

        }

        /// <summary>
        /// Builds the tooltip for one row of whichever device table the control is, judged by its
        /// Name. control must be a Table or the cast throws, and nRow must be a valid row. Cell 1
        /// supplies the title. The assignment table shows columns 2, 3, 4 and 6 to 9, skipping 5;
        /// the scan table shows columns 2 to 8.
        /// </summary>
        private void SetToolTip(CustomizedToolTip tooltip, Control control, int nRow)
        {
            string sTooltipTitle = string.Empty;
            string sTooltipHeader = string.Empty;
            string sTooltipItem = string.Empty;
            string sTooltipInfo = string.Empty;
            Table _Table = (Table)control;



            if (_Table.Name == "m_obtDeviceAssignlvi")
            {
                _Table = (Table)MyCustomWinformControl.m_obtDeviceAssignlvi;
                sTooltipTitle = MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[1].Text;
                 
                // Combined text: the title line, then one FormatToolTipItem line per shown column.
                // This is the string handed to SetToolTip at the end.
                sTooltipInfo = string.Format("{0}\n{1}{2}{3}{4}{5}{6}{7}",
                            MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[1].Text,
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[2].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[2].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[3].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[3].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[4].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[4].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[6].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[6].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[7].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[7].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[8].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[8].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[9].Text, MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[9].Text));

                // Column names and cell values are also kept as two parallel seven-line lists.
                // Line n of each refers to the same column, so their order must stay aligned.
                sTooltipHeader = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}",
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[2].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[3].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[4].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[6].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[7].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[8].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.ColumnModel.Columns[9].Text);

                sTooltipItem = string.Format("：{0}\n：{1}\n：{2}\n：{3}\n：{4}\n：{5}\n：{6}",
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[2].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[3].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[4].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[6].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[7].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[8].Text,
                           MyCustomWinformControl.m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[9].Text);
            }
            else
            {
                _Table = (Table)MyCustomWinformControl.m_obtDeviceScanlvi;
                sTooltipTitle = MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[1].Text;

                sTooltipInfo = string.Format("{0}\n{1}{2}{3}{4}{5}{6}{7}",
                            MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[1].Text,
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[2].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[2].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[3].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[3].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[4].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[4].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[5].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[5].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[6].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[6].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[7].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[7].Text),
                            FormatToolTipItem(MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[8].Text, MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[8].Text));

                sTooltipHeader = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}",
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[2].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[3].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[4].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[5].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[6].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[7].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.ColumnModel.Columns[8].Text);

                sTooltipItem = string.Format("：{0}\n：{1}\n：{2}\n：{3}\n：{4}\n：{5}\n：{6}",
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[2].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[3].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[4].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[5].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[6].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[7].Text,
                           MyCustomWinformControl.m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[8].Text);
            }

            // Tags the control with VelraNiaTopLevel.SERVER on every tooltip update.
            control.Tag = VelraNiaTopLevel.SERVER;

            tooltip.Active = true;
            // On a WinForms ToolTip, setting AutomaticDelay also resets AutoPopDelay, InitialDelay
            // and ReshowDelay. Setting it first keeps the explicit values below in force: 5000 ms
            // visible, 1 ms initial and reshow delays.
            tooltip.AutomaticDelay = 5;
            tooltip.AutoPopDelay = 5000;
            tooltip.BackColor = MyCustomWinformControl.m_colBackgroundColor;
            tooltip.ForeColor = Color.Black;
            tooltip.InitialDelay = 1;
            tooltip.ReshowDelay = 1;
            tooltip.ShowAlways = true;
            tooltip.StripAmpersands = true;
            tooltip.ToolTipTitle = sTooltipTitle;
            tooltip.UseAnimation = true;
            tooltip.UseFading = true;
            // The header receives the row title, the item receives the column-name list and the
            // info receives the value list. The full combined text goes through SetToolTip.
            tooltip.ToolTipHeader = sTooltipTitle;
            tooltip.ToolTipItem = sTooltipHeader;
            tooltip.ToolTipInfo = sTooltipItem;
            tooltip.SetToolTip(control, sTooltipInfo);

        }
        #endregion

		  #region DisplayFWUpdateingDialog

	      /// <summary>
	      /// Creates and starts a new BackgroundWorker that disables every table checkbox and then
	      /// shows the firmware-update message for businessObj off the UI thread. A failure while
	      /// wiring or starting the worker is only logged.
	      /// </summary>
	      public void StartBackgroundTask_DisplayFWUpdateingDialog(NetUSBServers businessObj)
	      {
	         try
	         {
		        this.m_DisplayDisplayFWUpdateingDialogWorker = new BackgroundWorker();
				  this.m_DisplayDisplayFWUpdateingDialogWorker.WorkerReportsProgress = true;
				  this.m_DisplayDisplayFWUpdateingDialogWorker.WorkerSupportsCancellation = true;

		        this.m_DisplayDisplayFWUpdateingDialogWorker.DoWork +=
		           (_, args) =>
		           {
			           try
			           {
				           CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayFWUpdateingDialog_Begin");
				           // DoWork runs on a pool thread, so the checkbox change is marshalled to
				           // the UI thread with Invoke. Invoke blocks until that change is done,
				           // so the checkboxes are disabled before the message appears.
				           this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll),
				                       TABLE_ID.ALL, false);
				           ShowFWUpdatingMessage(businessObj, MessageBoxIcon.Asterisk);
				           CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayFWUpdateingDialog_End");
			           }
			           catch (Exception e)
			           {
				           // Exceptions in the body are logged and swallowed, so
				           // RunWorkerCompleted sees no Error from them.
				           CommFun.DebugTrace(DEBUG_TAG.BACKGROUND,
				                              string.Format("DisplayFWUpdateingDialog Exception= {0}", e));
			           }
		           };

			     // When the worker was started on the UI thread, this handler runs there. On
			     // cancellation or error it tears down the worker and the message window; a normal
			     // finish only logs.
			     this.m_DisplayDisplayFWUpdateingDialogWorker.RunWorkerCompleted +=
				     (_, args) =>
				     {
					     if (args.Cancelled)
					     {
						     CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayInfoDialog Canceled");
						     StopBackgroundTask_DisplayFWUpdateingDialog();
					     }
					     else if (args.Error != null)
					     {
						     CommFun.DebugTrace(DEBUG_TAG.BACKGROUND,
						                        string.Format("DisplayInfoDialog Error: {0}", args.Error.Message));
						     StopBackgroundTask_DisplayFWUpdateingDialog();
					     }
					     else
					     {
						     CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayInfoDialog Done");
					     }
				     };

		        this.m_DisplayDisplayFWUpdateingDialogWorker.RunWorkerAsync();
            }
	         catch (Exception e)
	         {
		        CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, string.Format("DisplayInfoDialog Exception= {0}", e));
	         }
		  }

	      /// <summary>
	      /// A worker that is still busy is asked to cancel, disposed and dropped from the field.
	      /// The body never checks CancellationPending, so a running ShowFWUpdatingMessage call
	      /// continues until it returns. The message window is closed and the checkboxes re-enabled
	      /// in every case.
	      /// </summary>
	      public void StopBackgroundTask_DisplayFWUpdateingDialog()
	      {
		     if(null != this.m_DisplayDisplayFWUpdateingDialogWorker && this.m_DisplayDisplayFWUpdateingDialogWorker.IsBusy)
		     {
			  this.m_DisplayDisplayFWUpdateingDialogWorker.CancelAsync();
		     this.m_DisplayDisplayFWUpdateingDialogWorker.Dispose();
		     this.m_DisplayDisplayFWUpdateingDialogWorker = null;
		     CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "m_DisplayInfoDialogWorker is Busy, Cancel it.");
		     }

	      this.KillFWUpdateingDialogMessageBox();
	      }

	      /// <summary>
	      /// Finds the top-level window titled PreDefine.GUI_WINDOWNAME and posts WM_CLOSE to it;
	      /// PostMessage returns at once without waiting for the window to close.
	      /// m_bShowFWUpdatingMessageIsClose is set only when a window was found. The checkbox
	      /// re-enable at the end always runs.
	      /// </summary>
	      private void KillFWUpdateingDialogMessageBox()
	      {
	      CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
	      IntPtr hWnd = Win32API.FindWindow(null, PreDefine.GUI_WINDOWNAME);
	      if (hWnd != IntPtr.Zero)
	      {
		      Win32API.PostMessage(hWnd, Win32API.WM_CLOSE, 0, 0);
		      CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX, string.Format("<<< close message "));
		      this.m_bShowFWUpdatingMessageIsClose = true;
	      }
	      else
	      {
		      CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
		      CommFun.DebugTrace("Can't FindWindow");
	      }

		   // Called directly rather than through Invoke, so this method must run on the UI thread.
		   this.SetCheckBox_ToEnabledAll(TABLE_ID.ALL, true);

		  CommFun.TraceMethodInfo(METHOD_STATUS.END);
	      }
		  #endregion


        #region evaluation version

        public static void SetCorrectTopMostDialog(bool bEnable)
        {
           
        }

        private void ShowEvaluationVersionMessage()
        {
        }

        #endregion

        /// <summary>
        /// Load handler; its only step calls ShowEvaluationVersionMessage.
        /// </summary>
        private void MyCustomWinformControl_Load(object sender, EventArgs e)
        {
            this.ShowEvaluationVersionMessage();
        }



    }
}
