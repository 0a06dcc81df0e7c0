/*
 * Handles the control's task buttons, keeps the host table in step with the host and hotkey list,
 * and runs tasks against network USB servers. UpdateHostPCList merges m_HostHotKey into the host
 * table, and CheckHostPCItemIsExsit then drops any stale rows. Most device buttons read the
 * checked rows through GetSelectItem, which takes a MAC from cell 9. They then pass the same chain
 * of guard checks before they open a dialog or start a task. Multi-item assign and unassign run on
 * one background thread that drains m_listMultiTask under m_MultiTaskLock. StartProgressBar sizes
 * and starts the progress run for whatever task m_RunTask.Fullname names.
 */
#region using

using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Collections.Generic;

using Microsoft.Win32;

using ObjectTable;
using ObjectTable.Models;

#endregion

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region Functions

        /// <summary>
        /// Merges m_HostHotKey into m_obtHostPClvi. Each entry is matched against every row by host
        /// name, ignoring case. A match with a different hotkey has its hotkey cell rewritten, and
        /// an entry with no match is appended as a new row. Example: the list holds A/F1 and the
        /// table holds a/F2, so that row's hotkey becomes F1 and no row is added. After the merge,
        /// rows for hosts that are no longer listed are removed.
        /// </summary>
        void UpdateHostPCList()
        {
            Table listView = m_obtHostPClvi;
            Cell[] cells;

            #region Temp Host and Hotkey
            var existHostName = string.Empty;
            var existHotkey = string.Empty;
            var tempHostName = string.Empty;
            var tempHotkey = string.Empty;
            #endregion            

            try
            {
                #region update list
                listView.BeginUpdate();               

                // Each pass handles one host entry. The cells array is built up front but is only
                // used if no existing row matches.
                for (int i = 0; i < m_HostHotKey.Count; i++)
                {
                    tempHostName = m_HostHotKey[i].HostName;
                    tempHotkey = m_HostHotKey[i].HotKey;
                    cells = new Cell[] { new Cell(tempHostName), new Cell(tempHotkey) };

                    bool bIsExist = false;
                    // The scan does not stop at the first match, so if several rows match the same
                    // name ignoring case, each of them is updated.
                    for (int j = 0; j < listView.TableModel.Rows.Count; j++)
                    {                                            
                        existHostName = listView.TableModel.Rows[j].Cells[0].Text;
                        existHotkey = listView.TableModel.Rows[j].Cells[1].Text;

                        // Host names are matched ignoring case here, as in
                        // CheckHostPCItemIsExsit.
                        if (string.Compare(tempHostName, existHostName, true) == 0)
                        {
                            bIsExist = true;
                            
                            if (tempHotkey != existHotkey)
                            {
                                // The hotkey cell is rewritten in place, so the row keeps its
                                // position and its selection.
                                listView.TableModel[j, 1].Text = tempHotkey;
                                // The local-host test uses exact, case-sensitive equality, unlike
                                // the match above. For an existing row, the style and
                                // m_sLocalHotkey are refreshed only when the hotkey differs.
                                if (tempHostName == CommFun.GetLocalHostName())
                                {
	                                listView.TableModel[j, 0].CellStyle = m_cellLocalHostnameStyle;
	                                m_sLocalHotkey = listView.TableModel[j, 1].Text;
                                }
                            }
                        }
                    }

                    if (!bIsExist)
                    {                                                                        
                        var cvi = new Row();
                        cvi.Cells.AddRange(cells);
                        listView.TableModel.Rows.Add(cvi);
                        
                        if (tempHostName == CommFun.GetLocalHostName())
                        {
	                        // The row was just appended, so it sits at index Rows.Count - 1.
	                        listView.TableModel[listView.TableModel.Rows.Count - 1, 0].CellStyle = m_cellLocalHostnameStyle;
	                        m_sLocalHotkey = listView.TableModel[listView.TableModel.Rows.Count - 1, 1].Text;
                        }
                    }                                        
                }
                
                // Pruning runs after the merge and before EndUpdate, so the table redraws once
                // with both changes.
                CheckHostPCItemIsExsit();
                
                listView.EndUpdate();
                #endregion
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex));
            }
        }

        /// <summary>
        /// Removes every row whose host name in cell 0 has no match in m_HostHotKey, ignoring case.
        /// If nothing is then selected, row 0 becomes the selection and the active host. Example:
        /// rows A, B, C with list A, C leaves A and C.
        /// </summary>
        void CheckHostPCItemIsExsit()
        {            
            var sExistHostName = string.Empty;

            try
            {
                for (int i = 0; i < m_obtHostPClvi.TableModel.Rows.Count; i++)
                {
                    var isExist = false;
                    for (int j = 0; j < m_HostHotKey.Count; j++)
                    {
                        // The row's name is read again for each list entry. Matching continues
                        // after a hit, but the outcome is only whether any entry matched.
                        sExistHostName = m_obtHostPClvi.TableModel.Rows[i].Cells[0].Text;

                        if (string.Compare(sExistHostName, m_HostHotKey[j].HostName, true) == 0)
                        {
                            isExist = true;
                        }
                    }

                    if (!isExist)
                    {
                        m_obtHostPClvi.TableModel.Rows.RemoveAt(i);
                        // RemoveAt shifts the later rows down by one, so the index steps back to
                        // check the row that has moved into slot i.
                        i--;
                    }
                }

                // With no selection, the first row becomes both the selected cell and
                // m_ActiveHostName. On an empty table the Rows[0] access throws and lands in the
                // catch below.
                if (m_obtHostPClvi.TableModel.Selections.SelectedIndicies.Length == 0)
                {
                    m_ActiveHostName = m_obtHostPClvi.TableModel.Rows[0].Cells[0].Text;
                    m_obtHostPClvi.TableModel.Selections.AddCell(0, 0);
                }    
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex));
            }
        }
        
        /// <summary>
        /// Builds the server list for the checked rows of the active table. Each checked index is
        /// used to read cell 9's Data as a decimal string, convert it to UInt64 and look it up
        /// through GetNetServerItem. Example: "123456" becomes 123456UL. Rows with an empty MAC
        /// string are skipped.
        /// </summary>
        List<NetUSBServers> GetSelectItem()
        {
            List<NetUSBServers> list = new List<NetUSBServers>();
            List<int> tempList = new List<int>();
            int nIndex = 0;
            string s_MacAddress = string.Empty;
            UInt64 n_MacAddress = 0;

            // The checked indices are fetched outside the try, so any exception from that call
            // reaches the caller instead of being logged here.
            tempList = GetCheckBox_CheckedToSelectionsSafe();
            
            try
            {
                // Only the scan and assignment tables are read; any other m_ActiveTable value
                // returns an empty list.
                if (m_ActiveTable == TABLE_ID.SCAN)
                {
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        nIndex = tempList[i];                        
                        s_MacAddress = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[9].Data.ToString();                        
                        
                        if (!string.IsNullOrEmpty(s_MacAddress))
                        {
                            n_MacAddress = Convert.ToUInt64(s_MacAddress);
                            list.Add(GetNetServerItem(n_MacAddress));
                        }                        
                    }
                }
                else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        nIndex = tempList[i];                        
                        s_MacAddress = m_obtDeviceAssignlvi.TableModel.Rows[nIndex].Cells[9].Data.ToString();

                        if (!string.IsNullOrEmpty(s_MacAddress))
                        {
                            n_MacAddress = Convert.ToUInt64(s_MacAddress);
                            list.Add(GetNetServerItem(n_MacAddress));
                        }
                    }
                }             
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric MAC or a null Data, stops the loop. Items
                // gathered before the failure are still returned.
                CommFun.DebugTrace(String.Format("GetSelectItem {0} Exception.", ex));
            }
            
            return list;
        }
        #endregion

        #region WND Hotkey(FormHotKey.cs)        
        /// <summary>
        /// Clears the search-client window's TopMost while the hotkey dialog is shown, then sets it
        /// back.
        /// </summary>
        void _fBTN_HotKey_Click(object sender, EventArgs e)
        {
            if (null != m_dlgSearchclient && IntPtr.Zero != m_dlgSearchclient.m_Handle)
            {
                m_dlgSearchclient.TopMost = false;
            }            

            m_dlgHotkey = new Dlg_HotKey();           
            m_dlgHotkey.OnShowDialog();

            // This restore tests only for null, so TopMost is set back to true even when the
            // handle was zero before.
            if (null != m_dlgSearchclient)
            {
                m_dlgSearchclient.TopMost = true;
            }      
            
            // The reference is dropped once OnShowDialog returns, so m_dlgHotkey is non-null only
            // during that call.
            m_dlgHotkey = null;
        }        
        #endregion

        #region WND Backup Host(FormBackupHost.cs)
        /// <summary>
        /// Follows the same TopMost handling as the hotkey button, for the backup-host dialog.
        /// </summary>
        void _fBTN_BackupHost_Click(object sender, EventArgs e)
        {
            if (null != m_dlgSearchclient && IntPtr.Zero != m_dlgSearchclient.m_Handle)
            {
                m_dlgSearchclient.TopMost = false;
            }            

            m_dlgBackupHost = new Dlg_BackupHost();            
            m_dlgBackupHost.OnShowDialog();

            if (null != m_dlgSearchclient)
            {
                m_dlgSearchclient.TopMost = true;
            }     
            
            m_dlgBackupHost = null;
        }
        #endregion

        #region WND Backup Station( FormBackupStation.cs ) 
        /// <summary>
        /// Follows the same TopMost handling as the hotkey button, for the backup-station dialog.
        /// </summary>
        void _fBTN_BackupStation_Click(object sender, EventArgs e)
        {
            if (null != m_dlgSearchclient && IntPtr.Zero != m_dlgSearchclient.m_Handle)
            {
                m_dlgSearchclient.TopMost = false;
            }            

            m_dlgBackupStation = new Dlg_BackupStation();
            m_dlgBackupStation.OnShowDialog();

            if (null != m_dlgSearchclient)
            {
                m_dlgSearchclient.TopMost = true;
            }

            m_dlgBackupStation = null;
        }
        #endregion

        #region WND TurnOff Display
        /// <summary>
        /// Unlike the other device buttons, this handler collects every row of the active table,
        /// not just the checked ones. It then runs the usual guard chain and opens the turn-off
        /// dialog variant that matches the table.
        /// </summary>
        void _fBTN_TurnOffDisplay_Click(object sender, EventArgs e)
        {
            var list = new List<NetUSBServers>();
            var nIndex = 0;
            var s_MacAddress = string.Empty;
            ulong n_MacAddress = 0;

            try
            {
                if (m_ActiveTable == TABLE_ID.SCAN)
                {
                    for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                    {
                        nIndex = i;
                        s_MacAddress = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[9].Data.ToString();

                        if (!string.IsNullOrEmpty(s_MacAddress))
                        {
                            n_MacAddress = Convert.ToUInt64(s_MacAddress);
                            list.Add(GetNetServerItem(n_MacAddress));
                        }
                    }
                }
                else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
                {
                    for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                    {
                        nIndex = i;
                        s_MacAddress = m_obtDeviceAssignlvi.TableModel.Rows[nIndex].Cells[9].Data.ToString();

                        if (!string.IsNullOrEmpty(s_MacAddress))
                        {
                            n_MacAddress = Convert.ToUInt64(s_MacAddress);
                            list.Add(GetNetServerItem(n_MacAddress));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.DebugTrace(String.Format("GetSelectItem {0} Exception.", ex));
            }


            // The guards run in this order: an empty or lost selection, a task already running, a
            // remote connection, then a different network segment. The first guard that returns
            // true ends the click.
            if (LostSelectedItem(list))
            {
                return;
            }

            if (TaskIsActive(true))
            {
                return;
            }  

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            Dlg_TurnOffAllTheDisplay obj = new Dlg_TurnOffAllTheDisplay();
            
            if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                // _IsOnshow is true only for the duration of the dialog call.
                _IsOnshow = true;
                obj.Assigned_OnShowDialog(list);
                _IsOnshow = false;
            }           
            else if ( m_ActiveTable == TABLE_ID.SCAN)
            {
                _IsOnshow = true;
                obj.Scan_OnShowDialog(list);
                _IsOnshow = false;
            }
            // The dialog is disposed whether or not either table branch showed it.
            obj.Dispose();
        }     
        #endregion

        #region NetUSB Server Operations

        /// <summary>
        /// Debounces the Search button. m_dt2 moves only when a search actually starts. Example:
        /// with a start at 0 s, a click at 2 s is ignored and a click at 3.5 s starts a new search.
        /// </summary>
        void _fBTN_Search_Click(object sender, EventArgs e)
        {                                                
            m_dt1 = DateTime.Now;

            if ((m_dt1 - m_dt2) > TimeSpan.FromSeconds(3))
            {
                StartBackgroundTask_SearchStations();
                m_dt2 = m_dt1;
            }
        }

        /// <summary>
        /// Checks every row of the active table.
        /// </summary>
        void _fBTN_SelectAll_Click(object sender, EventArgs e)
        {
            SetCheckBox_ToCheckedAll_ByActiveTable(true);
        }

        /// <summary>
        /// Unchecks every row of the active table.
        /// </summary>
        void _fBTN_UnSelectAll_Click(object sender, EventArgs e)
        {
            SetCheckBox_ToCheckedAll_ByActiveTable(false);
        }

        /// <summary>
        /// Assigns the checked servers after the task, hostname, selection, busy, remote and
        /// segment checks and a Yes/No prompt. The whole list goes to the background multi-task
        /// thread.
        /// </summary>
        void _fBTN_Assign_Click(object sender, EventArgs e)
        {
            // The selection is read before CanBeExecuted, so it is gathered even when the click is
            // then rejected.
            List<NetUSBServers> list = GetSelectItem();
            DialogResult dlgRet = new DialogResult();

            if (!CanBeExecuted(BTN_TASK.ASSIGN))
            {
                return;
            }

            if (IsUnderlineInHostname())
            {
	            return;	
            }
            
            if (LostSelectedItem(list))
            {
                return;
            }

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            #region Display Info
            dlgRet = MessageBoxEx.Show(PreDefine.STR_ASSIGN, PreDefine.STR_INFORMATION, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgRet != DialogResult.Yes)
            {
                return;
            }
            #endregion

            StartMultiTaskThread(PreDefine.TASKITEM_ASSIGN, list);
        }

        /// <summary>
        /// Unassign skips the CanBeExecuted, remote and segment checks. A single server is
        /// unassigned directly through CreateProgressBar on the calling thread, and several servers
        /// go to the multi-task thread.
        /// </summary>
        void _fBTN_UnAssign_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();
            DialogResult dlgRet = new DialogResult();

            if (LostSelectedItem(list))
            {
                return;
            }              

            if (TaskIsActive(true))
            {
                return;
            }

            if (1 == list.Count)
            {
                // Status 6 or 7 picks the else branch. It shows the same prompt and makes the same
                // CreateProgressBar call as this branch.
                if(6u != list[0].Server_status &&
	                7u != list[0].Server_status)
	            {
                	#region Display Info
                	dlgRet = MessageBoxEx.Show(PreDefine.STR_UNASSIGN, PreDefine.STR_INFORMATION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    
                	if (dlgRet != DialogResult.Yes)
                	{
                    	return;
                	}
                	#endregion
                	
                	CreateProgressBar(PreDefine.TASKITEM_UNASSIGN, list[0]);
	            }
	            else
	            {	            
	                #region Display Info
	                dlgRet = MessageBoxEx.Show(PreDefine.STR_UNASSIGN, PreDefine.STR_INFORMATION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
	                
	                if (dlgRet != DialogResult.Yes)
	                {
	                    return;
	                }
	                #endregion
	
	                CreateProgressBar(PreDefine.TASKITEM_UNASSIGN, list[0]);
	            }
            }
            else
            {
                #region Display Info
                dlgRet = MessageBoxEx.Show(PreDefine.STR_UNASSIGN, PreDefine.STR_INFORMATION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (dlgRet != DialogResult.Yes)
                {
                    return;
                }
                #endregion
                
                StartMultiTaskThread(PreDefine.TASKITEM_UNASSIGN, list);
            }
        }

        /// <summary>
        /// Rename acts only on list[0], even when several rows are checked.
        /// </summary>
        void _fBTN_Ranme_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.RENAME))
            {
                return;
            }  

            if (LostSelectedItem(list))
            {
                return;
            }      

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            // The dialog is created, shown for the first server and disposed within this click.
            Dlg_Rename objDlgRename = new Dlg_Rename();
            objDlgRename.OnShowDialog(list[0]);
            objDlgRename.Dispose();
        }

        /// <summary>
        /// Network settings are opened for the first server. Unlike rename and restart, this
        /// handler has no segment check.
        /// </summary>
        void _fBTN_Network_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.NETWORK))
            {
                return;
            } 

            if (LostSelectedItem(list))
            {
                return;
            }      

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            Dlg_Network objDlg = new Dlg_Network();
            objDlg.OnShowDialog(list[0]);            
            objDlg.Dispose();
        }

        /// <summary>
        /// Restart runs the full guard chain and a Yes/No prompt, then starts a single-server
        /// progress task for list[0].
        /// </summary>
        void _fBTN_Restart_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();
            DialogResult dlgRet = new DialogResult();

            if (!CanBeExecuted(BTN_TASK.RESTART))
            {
                return;
            }  

            if (LostSelectedItem(list))
            {
                return;
            }

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            #region Display Info
            dlgRet = MessageBoxEx.Show(PreDefine.STR_RESTART, PreDefine.STR_INFORMATION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dlgRet != DialogResult.Yes)
            {
                return;
            }

            #endregion
            CreateProgressBar(PreDefine.TASKITEM_RESTARTDEVICE, list[0]);
        }

        /// <summary>
        /// Firmware update runs the full guard chain, then opens the update dialog for the first
        /// checked server.
        /// </summary>
        void _fBTN_UpdateFW_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.UPDATE_FW))
            {
                return;
            }  

            if (LostSelectedItem(list))
            {
                return;
            }

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            Dlg_UpdateFW obj = new Dlg_UpdateFW();
            obj.OnShowDialog(list[0]);
            obj.Dispose();
        }

        /// <summary>
        /// Changing the password needs the current password first when the server has one.
        /// </summary>
        void _fBTN_PWD_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.PWD))
            {
                return;
            } 

            if (LostSelectedItem(list))
            {
                return;
            }

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            // A password that is empty after Trim goes straight to the change dialog. Otherwise
            // Dlg_Password must return OK before the change dialog opens.
            if (!string.IsNullOrEmpty(list[0].Password.Trim()))
            {              
                Dlg_Password obj = new Dlg_Password();
                if (DialogResult.OK == obj.OnShowDialog(list[0]))
                {
                    Dlg_ChangePassword objPwd = new Dlg_ChangePassword();
                    objPwd.OnShowDialog(list[0]);
                    objPwd.Dispose();
                }
                obj.Dispose();
            }
            else
            {
                Dlg_ChangePassword objPwd = new Dlg_ChangePassword();
                objPwd.OnShowDialog(list[0]);
                objPwd.Dispose();
            }
        }

        /// <summary>
        /// Set-location runs the full guard chain and opens its dialog for the first checked
        /// server.
        /// </summary>
        void _fBTN_SetLocation_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (!CanBeExecuted(BTN_TASK.SETLOCATION))
            {
                return;
            } 

            if (LostSelectedItem(list))
            {
                return;
            }
            if (TaskIsActive(true))
            {
                return;
            }

            if (IsConnectedRemote(list))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }

            Dlg_SetLocation obj = new Dlg_SetLocation();
            obj.OnShowDialog(list[0]);
            obj.Dispose();
        }

        /// <summary>
        /// Keeps a single search-client window. A new one is created when none exists or when the
        /// old one's handle is zero; otherwise the existing window gets focus.
        /// </summary>
        void _fBTN_SearchClient_Click(object sender, EventArgs e)
        {
            if (null == m_dlgSearchclient)
            {                
                m_dlgSearchclient = new Dlg_SearchClient();
                m_dlgSearchclient.OnShowDialog(m_ActiveTable);
            }
            else if (IntPtr.Zero == m_dlgSearchclient.m_Handle)
            {
                m_dlgSearchclient = new Dlg_SearchClient();
                m_dlgSearchclient.OnShowDialog(m_ActiveTable);
            }
            else
            {
                m_dlgSearchclient.Focus();
            }
        }

        /// <summary>
        /// Identify skips the CanBeExecuted and remote checks. It starts the identify task, shows a
        /// message dialog, and on Cancel starts the stop task.
        /// </summary>
        void _fBTN_IdentifyClient_Click(object sender, EventArgs e)
        {
            List<NetUSBServers> list = GetSelectItem();

            if (LostSelectedItem(list))
            {
                return;
            }      

            if (TaskIsActive(true))
            {
                return;
            }

            if (IsDifferentSegment(list))
            {
                return;
            }
            
            // The task name is the identify item plus the bool as text. string.Format renders true
            // as "True", and StartProgressBar builds the same string to match it.
            CreateProgressBar(string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), list[0]);
            dlg_Message = new Dlg_Message();
            dlg_Message.OnShowDialog(list[0]);

            if (dlg_Message.DialogResult == DialogResult.Cancel)
            {
            	CommFun.DebugTrace(">>>>>>>>>>>> Stop identify client1");
                // The same name with "False" reaches StartProgressBar's stop branch, which calls
                // SetServerIdentify(false).
                CreateProgressBar(string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), list[0]);
            }
            dlg_Message.Dispose();
        }
        #endregion

        #region Private MultiTaskThread Function
        /// <summary>
        /// Queues servers for the background task thread and starts that thread.
        /// </summary>
        void StartMultiTaskThread(string sRunTask, List<NetUSBServers> obj)
        {
            // m_RunTask.Fullname and m_SelHostName are set before the alive check, so they change
            // even when this call is rejected.
            m_RunTask.Fullname = sRunTask;
            m_SelHostName = m_ActiveHostName;

            // Only one worker runs at a time. While it is alive, the new servers are not queued.
            if (null != m_MultiTaskThread && m_MultiTaskThread.IsAlive)
            {
                CommFun.DebugTrace("<<<m_MultiTaskThread IsAlive>>>");
                return;
            }

            for (int i = 0; i < obj.Count; i++)
            {
                m_listMultiTask.Add(obj[i]);
                CommFun.DebugTrace(m_RunTask.Operation, CommFun.Uint2MacAddress(obj[i].MAC), string.Format("Added Queue size= {0}, {1}.", m_listMultiTask.Count, m_RunTask.Fullname));
            }

            // The flag is cleared before the thread starts; the thread sets it once it takes its
            // first item.
            m_bMulitTaskThreadRunning = false;
            m_MultiTaskThread = new Thread(MultiTaskThread);
            m_MultiTaskThread.IsBackground = true;
            m_MultiTaskThread.Start();
        }
        
        /// <summary>
        /// Works through m_listMultiTask as a queue. Each pass removes the current item and steps i
        /// back, so i stays at 0 until the list is empty. The body of each pass holds
        /// m_MultiTaskLock. The Monitor.Wait calls release that lock while they wait, which lets
        /// another thread set m_bContinueMultiThread or Pulse the lock. When the queue is drained,
        /// the lists, status bar and checkboxes are refreshed on the UI thread.
        /// </summary>
        void MultiTaskThread()
        {
        	CommFun.DebugTrace(DEBUG_TAG.MULITTASK, ">>>>");
            RunTaskObj tempTask = m_RunTask;
            string sCompareMac = string.Empty;
            // Declared once, outside the loop, so its value carries over between items. The
            // HOST_BOARDTYPE_NO_MATCH case leaves it unchanged.
            TaskType t_Task = new TaskType();
            
            for (int i = 0; i < m_listMultiTask.Count; i++)
            {
                string statusInfo;
                
                lock (m_MultiTaskLock)
                {
                	// Resetting the continue flag for each item makes the wait loop below block
                	// until this item's task signals that it has finished.
                	m_bContinueMultiThread = false;
                	m_bMulitTaskThreadRunning = true;
                	m_bExtensionOfTimeToCheckIsExistNetUSBServer = false;
                	sCompareMac = CommFun.Uint2MacAddress(m_listMultiTask[i].MAC);
                	statusInfo = string.Empty;
                	 
                	m_RunTask.Fullname = tempTask.Fullname;                           
                	
                	if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
                	{
                		// statusInfo comes from the firmware check and is passed to
                		// SetServerUpdateFW in the update branch.
                		FW_VERIFY_CONDITION_ENUM enumFWVerify = GetFWVerifyCondition(m_listMultiTask[i], out statusInfo);
                		
                		switch (enumFWVerify)
                		{
                			case FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST:
                			    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, "FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST");         
                                t_Task = TaskType.Assign;            				                                
                                break;
                                
                			case FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH: 
                			    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, "FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH");
                                break;

                			case FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST:   
                			   	CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, "FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST");
                               	t_Task = TaskType.Assign;
                                break;
                                
                			default:
                				CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, "FW_VERIFY_CONDITION_ENUM.NODEFINE");
                               	t_Task = TaskType.Assign;
                                break;
                		}
                    }                                                          
                    else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
                    {
                    	t_Task = TaskType.UnAssign;
                    }          
        
                    // Invoke runs the UI update synchronously on the UI thread while this thread
                    // still holds the lock.
                    Invoke(new InvokeMethodDelegate(SetCheckBox_CheckedItemToInProgressing));
    				
    				if ( t_Task == TaskType.None)
                    {
                       	CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
                    }
                    else if (t_Task == TaskType.UpdateAndAssign)
                    {
	                    m_RunTask.Fullname = PreDefine.TASKITEM_UPDATEFW;   	                    
	                    CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
	                    SetServerUpdateFW(m_listMultiTask[i], statusInfo);	                            
	                    m_bGUIAutomationFWUpdate = true;                    	    
	                    StartBackgroundTask_DisplayFWUpdateingDialog(m_listMultiTask[i]);
                    }
                    else if (t_Task == TaskType.DoNothing)
                    {
                       	CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, string.Format("Verify FW auto update condition, don't do anything, removed size= {0}", m_listMultiTask.Count));
                       	// Skipped items are removed without starting a task or waiting, and the
                       	// index is stepped back so the next item moves into slot i.
                       	m_listMultiTask.RemoveAt(i);
                       	i--;
                       	
                       	continue;
                    }
                    else
                    {    
                    	CreateProgressBar(m_RunTask.Fullname, m_listMultiTask[i]);
                    }
                    
                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, "Run...");
                    
                    // Each 100 ms Wait releases the lock, takes it back and checks the flag again.
                    // A flag set without a Pulse is therefore still seen within about 100 ms.
                    while (!m_bContinueMultiThread)
                    {
                        Monitor.Wait(m_MultiTaskLock, TimeSpan.FromMilliseconds(100));
                    }
                    
                    Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
                    
                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, m_RunTask.Operation, sCompareMac, string.Format("Removed size= {0}", m_listMultiTask.Count));
                    // The finished item is removed, and i-- keeps the next item at the same index.
                    m_listMultiTask.RemoveAt(i);
                    i--;
                    // Pauses about 1050 ms between items with the lock released. A Pulse on
                    // m_MultiTaskLock cuts the pause short.
                    Monitor.Wait(m_MultiTaskLock, TimeSpan.FromMilliseconds(1050));
                }
            }

            // Reached only after the queue is empty.
            m_bMulitTaskThreadRunning = false;
            
            ShowServerInfo();
            Invoke(new InvokeMethodDelegate(UpdateDeviceScanList));
            Invoke(new InvokeMethodDelegate(UpdateDeviceAssignmentList));                                                
            Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
      
            // Both tables are unchecked and every checkbox is enabled again, which undoes the
            // disabling done while the items ran.
            Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.SCAN, false });
            Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.ASSIGNMENT, false });
            Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, true });            
            CommFun.DebugTrace(DEBUG_TAG.MULITTASK, "<<<<");
        }
        
        /// <summary>
        /// Wakes the task waits, then stops the multi-task thread. One waiter on each lock object
        /// is pulsed, reached through TopLevelTabPageProvider's control. The thread then has 500 ms
        /// to finish before it is interrupted and aborted.
        /// </summary>
        public void DeleteMultiTaskThread()
        {
            lock ( TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_MultiTaskLock)
            {
                Monitor.Pulse(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_MultiTaskLock);
            }
            lock (TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_TaskLock)
            {
            	Monitor.Pulse(TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl.m_TaskLock);
            }
            
            // With no thread ever started, only the pulses take place.
            if (null != m_MultiTaskThread) {
                if (!m_MultiTaskThread.Join(500))
                {
                    m_MultiTaskThread.Interrupt();
                    m_MultiTaskThread.Abort();
                    CommFun.DebugTrace(DEBUG_TAG.MULITTASK, "MultiTaskThread <<<<");
                }
            }
        }
        #endregion

        #region ProgressBar
	    /// <summary>
	    /// Starts a progress run for m_RunTask.Fullname, with names compared ignoring case. The
	    /// maximum is 750 for unassign, 240 for assign, 182 for identify start and stop, and 120
	    /// for everything else. Checkboxes are disabled and both lists are marked as in progress
	    /// first. A name that matches no branch keeps 120, skips StartProgress and still starts the
	    /// worker.
	    /// </summary>
	    public void StartProgressBar()
	    {
	    	m_nProgressBarMaxNumber = 120;
	    	m_bShowDeviceDoesNotExistMessage = false;
	    	m_bGUIAutomationFWUpdate = false;

            Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });
            // The close flag on the progress dialog is cleared before a new run is started.
            Dlg_Progress.SetProgressClose(false);
	    	Invoke(new InvokeShowProgressingDelegate(SetScanlivInProgressing), new object[] { true });
	    	Invoke(new InvokeShowProgressingDelegate(SetAssignlivInProgressing), new object[] { true });
            
            if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UNASSIGN, true) == 0)
            {                          
                #region wait for response
                try
                {
                    // Unassign sets its maximum while holding a reader lock on m_rwActiveSvrLock
                    // with no timeout, and the lock is released in the finally.
                    m_rwActiveSvrLock.AcquireReaderLock(System.Threading.Timeout.Infinite);

                    m_nProgressBarMaxNumber = 750;

                }
                catch (Exception ex)
                {
                    CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                    CommFun.DebugTrace(string.Format("Exception = {0}", ex));
                }
                finally
                {
                    m_rwActiveSvrLock.ReleaseReaderLock();
                }
                #endregion   
                
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
                // Unassign starts its progress dialog first and then calls ClearAssign. Assign,
                // restart and identify follow the same order with their own calls.
                ClearAssign();
            }    
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_ASSIGN, true) == 0)
            {
            	m_nProgressBarMaxNumber = 240;
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
                SetAssign();
            }                                      
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RESTARTDEVICE, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
                SetServerRestart();
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_UPDATEFW, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_NETWORK, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_RENAME, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_CHANGEPWD, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_SETLOCATION, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, PreDefine.TASKITEM_HOTKEY, true) == 0)
            {
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
            }
            else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true), true) == 0)
            {                
            	m_nProgressBarMaxNumber = 182;
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
                SetServerIdentify(true);
            }
            else if (string.Compare(m_RunTask.Fullname, string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false), true) == 0)
            {
            	m_nProgressBarMaxNumber = 182;
                Dlg_Progress.StartProgress((m_RunTask.Fullname), m_nProgressBarMaxNumber);
                SetServerIdentify(false);
            }
               
            // The worker receives the chosen maximum as its argument, whichever branch ran.
            m_ProgressBarWorker.RunWorkerAsync(m_nProgressBarMaxNumber);
        }
    #endregion
    }
}
