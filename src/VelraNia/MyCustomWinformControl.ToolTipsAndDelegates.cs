/*
 * Shared declarations and helpers for a partial user control. Static tables of scanned and
 * assigned device servers are shared by every instance and are read row by row to build tooltips.
 * The active server record is read under a reader-writer lock and returned as a copy. A
 * firmware-updating message is shown on a background worker after that worker disables every table
 * checkbox through Invoke. StopBackgroundTask_DisplayFWUpdateingDialog later cancels the worker,
 * posts WM_CLOSE to the message window found by its title and re-enables the checkboxes when no
 * multi-task thread exists. On load, an optional evaluation notice is shown without blocking,
 * three registry flags are read and the task buttons are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ObjectTable.Models;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Drawing;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

using ObjectTable.Models;


namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region Declaration

        public static bool _IsOnshow = false;

        public static ObjectTable.Models.Table m_obtHostPClvi = new ObjectTable.Models.Table();

        /// <summary>
        /// Static, so all instances of the control share the scan and assign tables that SetToolTip
        /// reads.
        /// </summary>
        public static ObjectTable.Models.Table m_obtDeviceScanlvi = new ObjectTable.Models.Table();
        public static ObjectTable.Models.Table m_obtDeviceAssignlvi = new ObjectTable.Models.Table();
        public static List<HostHotKey> m_HostHotKey = new List<HostHotKey>();

        public static bool m_TaskResult = false;

        /// <summary>
        /// Each value is set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        private enum TaskType
        {
            Assign = 0,
            UpdateAndAssign = 1,
            DoNothing = 2,
            UnAssign = 3,
            None = 4,
        }

        /// <summary>
        /// Pairs a host name with its hotkey text. m_HostHotKey keeps these pairs in one static
        /// list.
        /// </summary>
        public struct HostHotKey
        {
            public String HostName;
            public String HotKey;
        };

        /// <summary>
        /// A value type: assigning it, passing it as a parameter or storing it in
        /// WMSAssicationFailedStations copies every field, so edits to a copy never reach the
        /// stored record.
        /// </summary>
        public struct NetUSBServers
        {
            public string Name;						// DEVICE_SERVER_NAME
            public uint use_dhcp;					// DHCP_SERVER_NAME
            public uint IP;							// DEVICE_SERVER_IP
            public ulong MAC;						// MAC
            public uint Subnet;						// SUBNET_ADDRESS
            public uint Device_port_number;
            public uint Same_segment;				// SAME_SEGMENT
            public uint Server_status;				// DEVICE_SERVER_STATUS
            public uint Device_status;				// DEVICE_STATUS
            public string Assignment;				// DHCP_CLIENT_ASSIGN
            public string Connection;				// DHCP_CLIENT_TO_DEV_CONNECTION
            public string Model;					// DHCP_CLIENT_NETWORK_MODEL
            public string FWVersion;				// ME_ROM_VERSION
            public string OwnerName;				// DEVICE_USERNAME
            public string Password;                 // DEVICE_PASSWORD
            public string Location;					// DEVICE_LOCATION
            public uint BoardType;					// DEVICE_BOARD_TYPE
            public uint in_updating_fw;				// DEVICE_STATUS_REPORT_IN_UPDATING_FW
            public uint name_use_unicode;			// DEVICE_HOSTNAME_USE_UNICODE
            public uint location_use_unicode;		// DEVICE_LOCATION_USE_UNICODE		
            public int device_connection_status;    // device connection status
        }


        /// <summary>
        /// Ties a station's MAC and ID to a copy of its server record and a retry counter.
        /// </summary>
        public struct WMSAssicationFailedStations
        {
            public string MAC;
            public string StationID;
            public NetUSBServers ObjItem;
            public int RetryCount;
        }

        #endregion Declaration

        #region Inline Method

        /// <summary>
        /// Reads the active server under m_rwActiveSvrLock so that no writer holding that lock
        /// changes it mid-read. A timeout of -1 waits indefinitely. If the read throws, the
        /// exception is only traced and a default record is returned.
        /// </summary>
        private NetUSBServers SetReadActiveNetSvrLock()
        {
            NetUSBServers businessObj = new NetUSBServers();

            try
            {
                m_rwActiveSvrLock.AcquireReaderLock(-1);

                // Struct assignment, so the caller gets a snapshot that later writes to
                // m_ActiveNetUSBServer do not change.
                businessObj = m_ActiveNetUSBServer;
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(String.Format("Exception = {0}", ex));
            }
            finally
            {
                m_rwActiveSvrLock.ReleaseReaderLock();
            }

            return businessObj;
        }

        /// <summary>
        /// Returns the label padded or cut to exactly 16 characters, followed by tabs, a full-width
        /// colon, the value and a newline. The label is inserted before 16 spaces, then as many
        /// characters as the label has are removed from index 16, which leaves the first 16. For
        /// example, "IP" becomes "IP" plus 14 spaces, and because 16 &gt; 2 it gets two tabs. A
        /// label of 16 or more characters is cut to 16 and gets one tab.
        /// </summary>
        private String FormatToolTipItem(string sItem, string sText)
        {
            String sFormat = String.Empty;

            StringBuilder sbTemp = new StringBuilder("                ");
            sbTemp.Insert(0, sItem);

            sbTemp.Remove(sbTemp.Length - sItem.Length, sItem.Length);

            if (sbTemp.Length > sItem.Length)
            {
                sFormat = String.Format("{0}\t\t：{1}\n", sbTemp.ToString(), sText);
            }
            else
            {
                sFormat = String.Format("{0}\t：{1}\n", sbTemp.ToString(), sText);
            }

            return sFormat;
        }

        /// <summary>
        /// Builds the tooltip for row nRow of the table that the control is. Cell 1 gives the
        /// title, and columns 2 to 8 give header and value pairs, so the table needs at least nine
        /// columns and nRow must name an existing row.
        /// </summary>
        private void SetToolTip(CustomizedToolTip tooltip, Control control, int nRow)
        {
            String sTitle = String.Empty;
            String sItem = String.Empty;
            String sInfo = String.Empty;
            String sToolTip = String.Empty;

            // Any control that is not an ObjectTable Table makes this cast throw
            // InvalidCastException.
            ObjectTable.Models.Table myTable = (ObjectTable.Models.Table)control;

            // An exact, case-sensitive name match selects the assign table. Any other name,
            // including the host table's, falls through to the scan table.
            if (myTable.Name == "m_obtDeviceAssignlvi")
            {
                myTable = m_obtDeviceAssignlvi;
                sTitle = m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[1].Text;

                // The combined text is the title line followed by seven FormatToolTipItem lines,
                // one for each of columns 2 to 8.
                sToolTip = String.Format("{0}\n{1}{2}{3}{4}{5}{6}{7}",
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[1].Text,
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[2].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[2].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[3].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[3].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[4].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[4].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[5].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[5].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[6].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[6].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[7].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[7].Text),
                    FormatToolTipItem(m_obtDeviceAssignlvi.ColumnModel.Columns[8].Text, m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[8].Text)
                    );

                // Headers and values are also kept as two separate newline-joined columns, with
                // each value prefixed by the full-width colon. These feed the customized tooltip's
                // item and info properties below.
                sItem = String.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}",
                    m_obtDeviceAssignlvi.ColumnModel.Columns[2].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[3].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[4].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[5].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[6].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[7].Text,
                    m_obtDeviceAssignlvi.ColumnModel.Columns[8].Text
                    );

                sInfo = String.Format("：{0}\n：{1}\n：{2}\n：{3}\n：{4}\n：{5}\n：{6}",
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[2].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[3].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[4].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[5].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[6].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[7].Text,
                    m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[8].Text
                    );
            }
            else
            {
                // Mirrors the assign branch cell for cell, reading the scan table instead.
                myTable = m_obtDeviceScanlvi;
                sTitle = m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[1].Text;

                sToolTip = String.Format("{0}\n{1}{2}{3}{4}{5}{6}{7}", 
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[1].Text, 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[2].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[2].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[3].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[3].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[4].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[4].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[5].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[5].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[6].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[6].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[7].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[7].Text), 
                    FormatToolTipItem(m_obtDeviceScanlvi.ColumnModel.Columns[8].Text, m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[8].Text)
                    );

                sItem = String.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}", 
                    m_obtDeviceScanlvi.ColumnModel.Columns[2].Text, 
                    m_obtDeviceScanlvi.ColumnModel.Columns[3].Text,
                    m_obtDeviceScanlvi.ColumnModel.Columns[4].Text,
                    m_obtDeviceScanlvi.ColumnModel.Columns[5].Text,
                    m_obtDeviceScanlvi.ColumnModel.Columns[6].Text,
                    m_obtDeviceScanlvi.ColumnModel.Columns[7].Text,
                    m_obtDeviceScanlvi.ColumnModel.Columns[8].Text
                    );

                sInfo = String.Format("：{0}\n：{1}\n：{2}\n：{3}\n：{4}\n：{5}\n：{6}", 
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[2].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[3].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[4].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[5].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[6].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[7].Text,
                    m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[8].Text
                    );
            }

            control.Tag = VelraNiaTopLevel.SERVER;
            tooltip.Active = true;
            // Setting AutomaticDelay also resets AutoPopDelay, InitialDelay and ReshowDelay, so it
            // must come before the explicit values. In milliseconds the tip shows after 1, reshows
            // after 1 and hides after 5000. ShowAlways keeps it visible even when the form is
            // inactive.
            tooltip.AutomaticDelay = 5;
            tooltip.AutoPopDelay = 5000;
            tooltip.BackColor = m_colBackgroundColor;
            tooltip.ForeColor = Color.Black;
            tooltip.InitialDelay = 1;
            tooltip.ReshowDelay = 1;
            tooltip.ShowAlways = true;
            tooltip.StripAmpersands = true;
            // The title and the header both take cell 1's text.
            tooltip.ToolTipTitle = sTitle;
            tooltip.UseAnimation = true;
            tooltip.UseFading = true;
            tooltip.ToolTipHeader = sTitle;

            tooltip.ToolTipItem = sItem;

            tooltip.ToolTipInfo = sInfo;

            tooltip.SetToolTip(control, sToolTip);
        }

        private delegate List<int> GetCheckedToSelectionsDelegate();

        /// <summary>
        /// Values run from 0 (ASSIGN) to 12 (UNSELECTALL) in declaration order, so inserting a
        /// member shifts every later value.
        /// </summary>
        private enum BTN_TASK
        {
            ASSIGN = 0,
            UNASSIGN,
            RENAME,
            SETLOCATION,
            NETWORK,
            RESTART,
            UPDATE_FW,
            PWD,
            SEARCH,
            HOTKEY,
            BACKUPHOST,
            SELECTALL,
            UNSELECTALL
        }

        #endregion Inline Method

        #region Background Worker

        /// <summary>
        /// Signatures for Control.Invoke, which lets a worker thread run these UI updates on the
        /// thread that owns the control. The DoWork below uses one of them for
        /// SetCheckBox_ToEnabledAll.
        /// </summary>
        private delegate void InvokeMethodDelegate();
        private delegate void InvokeMethodShowProgressBar(TABLE_ID tabID, bool bShow);
        private delegate void InvokeMethodSetProgressBarValue(TABLE_ID tabID, int nRowID, int nValue);
        private delegate void InvokeMethodSetSelecteAllItemDelegate(bool bCheck);
        private delegate void InvokeMethodSetSelecteAllItemByTableDelegate(TABLE_ID table, bool bCheck);
        private delegate void InvokeMethodSetEnableAllCheckBoxDelegate(TABLE_ID table, bool bEnable);
        private delegate void InvokeMethodSetStatusBarDelegate(int nCount);
        private delegate void InvokeSetTableModelSelectionDelegate(int[] nOldSel);
        private delegate void InvokeShowProgressingDelegate(bool bInProcessing);
        private delegate void InvokeMethodBoolDelegate(bool bResult);

        /// <summary>
        /// Each call creates a new worker and overwrites the field, so the stop method only reaches
        /// the latest one. DoWork runs on a pool thread. There it disables every table's checkboxes
        /// through Invoke, which waits until the UI thread has done it, and then calls
        /// ShowFWUpdatingMessage on that pool thread rather than on the UI thread.
        /// </summary>
        public void StartBackgroundTask_DisplayFWUpdateingDialog(NetUSBServers businessObj)
        {
            try
            {
                m_DisplayDisplayFWUpdateingDialogWorker = new BackgroundWorker();
                m_DisplayDisplayFWUpdateingDialogWorker.WorkerReportsProgress = true;
                m_DisplayDisplayFWUpdateingDialogWorker.WorkerSupportsCancellation = true;
                m_DisplayDisplayFWUpdateingDialogWorker.DoWork +=
                    new DoWorkEventHandler(
                        delegate(object _, DoWorkEventArgs args)
                        {
                            try
                            {
                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayFWUpdateingDialog_Begin");

                                this.Invoke(new InvokeMethodSetEnableAllCheckBoxDelegate(SetCheckBox_ToEnabledAll), new object[] { TABLE_ID.ALL, false });

                                ShowFWUpdatingMessage(businessObj, MessageBoxIcon.Information);

                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayFWUpdateingDialog_End");
                            }
                            catch (Exception ex)
                            {
                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("DisplayFWUpdateingDialog Exception= {0}", ex));
                            }
                        }
                    );
                m_DisplayDisplayFWUpdateingDialogWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                        delegate(object _, RunWorkerCompletedEventArgs args)
                        {
                            if (args.Cancelled == true)
                            {
                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayInfoDialog Canceled");
                                StopBackgroundTask_DisplayFWUpdateingDialog();
                            }
                            else if (args.Error != null)
                            {
                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("DisplayInfoDialog Error: {0}", args.Error.Message));
                                StopBackgroundTask_DisplayFWUpdateingDialog();
                            }
                            else
                            {
                                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "DisplayInfoDialog Done");
                            }
                        }
                    );
                m_DisplayDisplayFWUpdateingDialogWorker.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, String.Format("DisplayInfoDialog Exception= {0}", ex));
            }            
        }

        /// <summary>
        /// Cancels and releases a running worker, then always tries to close the message window,
        /// whether or not a worker was running. CancelAsync only requests cancellation, so the
        /// window itself is closed by KillFWUpdateingDialogMessageBox.
        /// </summary>
        public void StopBackgroundTask_DisplayFWUpdateingDialog()
        {
            if (m_DisplayDisplayFWUpdateingDialogWorker != null && m_DisplayDisplayFWUpdateingDialogWorker.IsBusy == true)
            {
                m_DisplayDisplayFWUpdateingDialogWorker.CancelAsync();
                m_DisplayDisplayFWUpdateingDialogWorker.Dispose();
                m_DisplayDisplayFWUpdateingDialogWorker = null;
                CommFun.DebugTrace(DEBUG_TAG.BACKGROUND, "m_DisplayInfoDialogWorker is Busy, Cancel it.");
            }

            KillFWUpdateingDialogMessageBox();
        }

        private void KillFWUpdateingDialogMessageBox()
        {
            CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

            // Matches any top-level window whose title is PreDefine.GUI_WINDOWNAME, whatever its
            // window class.
            IntPtr hndl = Win32API.FindWindow(null, PreDefine.GUI_WINDOWNAME);

            if (hndl != IntPtr.Zero)
            {
                // PostMessage returns at once without waiting for the window to close. The closed
                // flag is set only on this path, when a window was found.
                Win32API.PostMessage(hndl, Win32API.WM_CLOSE, 0, 0);
                CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX, String.Format("<<< close message "));
                m_bShowFWUpdatingMessageIsClose = true;
            }
            else
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace("Can't FindWindow");     //lose window
            }


            // Checkboxes disabled by the worker come back only while m_MultiTaskThread is null;
            // otherwise they stay disabled.
            if (m_MultiTaskThread == null)
            {
                SetCheckBox_ToEnabledAll(TABLE_ID.ALL, true);
            }
            CommFun.TraceMethodInfo(METHOD_STATUS.END);
        }

        /// <summary>
        /// Static. With true, it clears TopMost on the search and hotkey dialogs that exist and
        /// have a handle. With false, it sets TopMost on any that exist, checking only for null.
        /// </summary>
        public static void SetCorrectTopMostDialog(bool bEnable)
        {
            if (bEnable)
            {
                if (m_dlgSearchclient != null && m_dlgSearchclient.m_Handle != IntPtr.Zero)
                {
                    m_dlgSearchclient.TopMost = false;
                }
                if (m_dlgHotkey != null && m_dlgHotkey.Handle != IntPtr.Zero)
                {
                    m_dlgHotkey.TopMost = false;
                }
            }
            else
            {
                if (m_dlgSearchclient != null)
                {
                    m_dlgSearchclient.TopMost = true;
                }
                if (m_dlgHotkey != null)
                {
                    m_dlgHotkey.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Shows the message on a local worker so the caller, such as the Load handler, returns at
        /// once. The box is owned by the process's main window handle, and the worker has no
        /// completion handler.
        /// </summary>
        private void ShowEvaluationVersionMessage()
        {
            BackgroundWorker bWorkShowMessage = new BackgroundWorker();
            bWorkShowMessage.WorkerReportsProgress = true;
            bWorkShowMessage.WorkerSupportsCancellation = true;

            bWorkShowMessage.DoWork +=
                new DoWorkEventHandler(
                    delegate(object _, DoWorkEventArgs args)
                    {
                        MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle),
                              "Evaluation Version", PreDefine.GUI_WINDOWNAME + " - " + PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                );
            bWorkShowMessage.RunWorkerAsync();
        }

        /// <summary>
        /// Follows the same pattern as ShowEvaluationVersionMessage, showing a warning that names
        /// PreDefine.GUI_WINDOWNAME.
        /// </summary>
        private void ShowRemindInstallWMSRU1Message()
        {
            BackgroundWorker bWorkShowMessage = new BackgroundWorker();
            bWorkShowMessage.WorkerReportsProgress = true;
            bWorkShowMessage.WorkerSupportsCancellation = true;

            bWorkShowMessage.DoWork +=
                new DoWorkEventHandler(
                    delegate(object _, DoWorkEventArgs args)
                    {
                        MessageBoxEx.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle),
                                          String.Format("Please run Windows Update to install Windows MultiPoint Server Update Rollup 1 (KB2791647) or otherwise '{0}' would not run properly.",
                                          PreDefine.GUI_WINDOWNAME),
                                          PreDefine.GUI_WINDOWNAME + " - " + PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                );
            bWorkShowMessage.RunWorkerAsync();
        }


        private void MyCustomWinformControl_Load(object sender, EventArgs e)
        {
            if (VelraNia.TopLevelTabPageProvider.m_SubTabPage.m_ShowEvaluationVersionMessage)
            {
                // Does not block, so the registry flags and task buttons below are set while the
                // notice may still be open.
                this.ShowEvaluationVersionMessage();
            }

            // The flags are read once at load time, and the task panel built before them is
            // built again; later registry changes are not picked up until the control loads again.
            m_bShowTaskItem_TurnOffTheDisplay = GetReg_FlagPowerSaving();
            m_bShowTaskItem_FailoverHost = GetReg_FailoverHost();
            m_bShowTaskItem_FailoverStation = GetReg_FailoverStation();
            SetTaskButtonUISafe();
        }

        #endregion Background Worker
    }


}
