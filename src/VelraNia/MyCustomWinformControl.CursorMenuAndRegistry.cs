/*
 * Supplies helpers for the control. It loads an animated busy cursor from an embedded resource by
 * way of a temporary file, and it builds the task context menu from whichever toolbar buttons
 * exist under the top panel. It reads and writes hotkey, failover and power-saving values under
 * one HKLM subkey. Static search helpers scan either the assignment or the scan table by a chosen
 * column: they check rows, or collect matches as a row index plus the text of column 5 and later
 * select rows whose column 5 equals a chosen match. A background thread calls a power-event
 * function every 200 ms until a shared stop flag is set, and the hotkey flow needs
 * GetLocalHotkeyFromReg to run before UpdateHostHotkeyToReg, because the latter compares against
 * the value the former caches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Media;

using System.Security.Permissions;
using Microsoft.Win32;
using System.IO.Pipes;

namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region *** Private Methods ***

        //Stream Transfer....
        private static void StreamTransfer(System.IO.Stream Source, System.IO.Stream Destination)
        {
            // Copies the whole source through one buffer. Length requires a seekable source, and
            // converting it to int throws OverflowException for a stream longer than int.MaxValue
            // bytes.
            int bSize = System.Convert.ToInt32(Source.Length);
            byte[] besMemoryStream = new byte[bSize];
            // Rewinding first makes the copy independent of where the caller left the position.
            // The final rewind leaves the source ready to be read again from the start.
            Source.Seek(0, SeekOrigin.Begin);
            Source.Read(besMemoryStream, 0, bSize);
            Destination.Write(besMemoryStream, 0, bSize);
            Source.Seek(0, SeekOrigin.Begin);
        }



        // animated cursor
        public void InitializeAniCursor()
        {
            // ResourceManager.GetObject returns null for a missing resource, and the MemoryStream
            // constructor then throws ArgumentNullException. The cast throws InvalidCastException
            // if the resource is not a byte array.
            byte[] myBytes = (byte[])VelraNiaTopLevel.ResourceManager.GetObject("CURSOR");
            int rate = 80;   //milliseconds

            // create a temporary memory stream
            MemoryStream memoryStream = new MemoryStream(myBytes);
            FileStream filestream = null;
            string sCursorName = "";
            // The cursor data is written to a disk file because the load call below takes a file
            // path rather than bytes. GetTempFileName already creates an empty file, which is why
            // the stream can open it with FileMode.Open instead of creating it.
            sCursorName = Path.GetTempFileName();

            filestream = new FileStream(sCursorName, FileMode.Open, FileAccess.Write, FileShare.None);
            StreamTransfer(memoryStream, filestream);

            // The writer must release the file before the load call reads it and before
            // File.Delete runs. The file was opened with FileShare.None, so other readers are
            // blocked while this handle is held.
            filestream.Dispose();

            // The handle is stored in CURSOR_ANI, and StartBusyCursor wraps it in a new Cursor
            // object on every call. If this method has not run first, that wrapping gets whatever
            // CURSOR_ANI already holds.
            CURSOR_ANI = Win32API.LoadImage(System.IntPtr.Zero,
                                       sCursorName,
                                       2,
                                       24,
                                       24,
                                       rate);

            // Once the handle is loaded, the temporary file is no longer needed. If anything above
            // throws, this line is skipped and the file stays in the temp folder.
            File.Delete(sCursorName);
        }

        /// <summary>
        /// Sets the animated cursor for the current thread, creating a fresh Cursor from CURSOR_ANI
        /// each time, then blocks the caller for up to 200 ms. The wait ends early only if another
        /// thread pulses m_ThreadLock.
        /// </summary>
        public void StartBusyCursor()
        {
            //Reset functions may do some stupid things, we do force update here
            Cursor.Current = new Cursor(CURSOR_ANI);

            // Monitor.Wait may only be called while the lock is held, hence the lock block. Wait
            // releases m_ThreadLock while waiting and reacquires it before returning, so other
            // threads can take the lock during those 200 ms.
            lock (m_ThreadLock)
            {
                Monitor.Wait(m_ThreadLock, TimeSpan.FromMilliseconds(200));
            }

        }



        /// <summary>
        /// Puts back the default cursor. Unlike StartBusyCursor, it neither waits nor touches
        /// m_ThreadLock, so it returns at once.
        /// </summary>
        public void StopBusyCursor()
        {
            //Reset functions may do some stupid things, we do force update here
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Rebuilds the whole context menu on each call. A button gets an entry only if a control
        /// with its Name is found anywhere under _fpanelR_Top, because the Find call searches child
        /// controls recursively. Entries follow the order of the checks below, not their order on
        /// screen, and device entries always come before general ones.
        /// </summary>
        private void CreateTaskContextMenu()
        {
            // Captions are collected as plain strings. The loops below map each caption back to a
            // handler and image by comparing it with each button's ButtonText in branch order, so
            // if two buttons share a caption, both entries get the handler of the earlier branch.
            List<string> lsDeviceItem = new List<string>();
            List<string> lsGeneralItem = new List<string>();

            //device option menu
            if (_fpanelR_Top.Controls.Find(_fBTN_Assign.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_Assign.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_SetLocation.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_SetLocation.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_Network.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_Network.ButtonText);
            }

            // _fBTN_Ranme is checked fourth here but is the second branch in the mapping loop. The
            // menu position comes from this list, while the branch order only decides which
            // handler a caption maps to.
            if (_fpanelR_Top.Controls.Find(_fBTN_Ranme.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_Ranme.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_Restart.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_Restart.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_UpdateFW.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_UpdateFW.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_PWD.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_PWD.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_UnAssign.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_UnAssign.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_TurnOffDisplay.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_TurnOffDisplay.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_IdentifyClient.Name, true).Length > 0)
            {
                lsDeviceItem.Add(_fBTN_IdentifyClient.ButtonText);
            }

            //general option menu
            if (_fpanelR_Top.Controls.Find(_fBTN_SelectAll.Name, true).Length > 0)
            {
                // The general group holds only the select-all and unselect-all entries. It is
                // appended after the device group, with a separator between the two groups.
                lsGeneralItem.Add(_fBTN_SelectAll.ButtonText);
            }

            if (_fpanelR_Top.Controls.Find(_fBTN_UnSelectAll.Name, true).Length > 0)
            {
                lsGeneralItem.Add(_fBTN_UnSelectAll.ButtonText);
            }

            /////////////////////////////////////////////////////////////////////////
            //create device option menu
            m_DeviceMenuItems = new ToolStripMenuItem[lsDeviceItem.Count];
            // Each caption becomes one menu item at the same index, so m_DeviceMenuItems has
            // exactly lsDeviceItem.Count entries. That count can be zero, which gives an empty
            // array and adds nothing to the menu.
            for (int i = 0; i < lsDeviceItem.Count; i++)
            {
                m_DeviceMenuItems[i] = new ToolStripMenuItem(lsDeviceItem[i]);
                // Padding(-1) sets a margin of -1 on all four sides of each item.
                m_DeviceMenuItems[i].Margin = new Padding(-1);

                // The Click handlers wired here are the _Click methods named after each button.
                // When they run from the menu, the sender they receive is the ToolStripMenuItem,
                // not the button.
                if (lsDeviceItem[i] == _fBTN_Assign.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Assign_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_ASSIGN;
                }
                else if (lsDeviceItem[i] == _fBTN_Ranme.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Ranme_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_RENAME;
                }
                else if (lsDeviceItem[i] == _fBTN_Network.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Network_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_NETWORK;
                }
                else if (lsDeviceItem[i] == _fBTN_Restart.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_Restart_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_RESTART;
                }
                else if (lsDeviceItem[i] == _fBTN_UpdateFW.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_UpdateFW_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_UPDATEFW;
                }
                else if (lsDeviceItem[i] == _fBTN_PWD.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_PWD_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_PWD;
                }
                else if (lsDeviceItem[i] == _fBTN_SetLocation.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_SetLocation_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_SETLOCATION;
                }
                else if (lsDeviceItem[i] == _fBTN_UnAssign.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_UnAssign_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_UNASSIGN;
                }
                else if (lsDeviceItem[i] == _fBTN_TurnOffDisplay.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_TurnOffDisplay_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_TURN_OFF_DISPLAY;
                }
                else if (lsDeviceItem[i] == _fBTN_IdentifyClient.ButtonText)
                {
                    m_DeviceMenuItems[i].Click += new EventHandler(_fBTN_IdentifyClient_Click);
                    m_DeviceMenuItems[i].Image = VelraNiaTopLevel.BTN_IDENTIFY_CLIENT;
                }
            }

            //create general option menu
            m_GeneralMenuItems = new ToolStripMenuItem[lsGeneralItem.Count];
            for (int i = 0; i < lsGeneralItem.Count; i++)
            {
                // The general items use the same margin and the same caption-to-handler matching
                // as the device items above.
                m_GeneralMenuItems[i] = new ToolStripMenuItem(lsGeneralItem[i]);
                m_GeneralMenuItems[i].Margin = new Padding(-1);

                if (lsGeneralItem[i] == _fBTN_SelectAll.ButtonText)
                {
                    m_GeneralMenuItems[i].Click += new EventHandler(_fBTN_SelectAll_Click);
                    m_GeneralMenuItems[i].Image = VelraNiaTopLevel.BTN_SELLECTALL;
                }
                else if (lsGeneralItem[i] == _fBTN_UnSelectAll.ButtonText)
                {
                    m_GeneralMenuItems[i].Click += new EventHandler(_fBTN_UnSelectAll_Click);
                    m_GeneralMenuItems[i].Image = VelraNiaTopLevel.BTN_UNSELLECTALL;
                }
            }


            //create context menu
            if (m_TaskContextMenu != null)
            {
                // This method runs on every ShowTaskContextMenu call. Disposing the previous menu
                // before replacing it stops repeated right-clicks from leaving one undisposed menu
                // behind per rebuild.
                m_TaskContextMenu.Dispose();
            }
            m_TaskContextMenu = new ContextMenuStrip();
            // System rendering draws the menu with the operating system's look instead of the
            // default ToolStrip renderer.
            m_TaskContextMenu.RenderMode = ToolStripRenderMode.System;
            m_TaskContextMenu.Items.AddRange(m_DeviceMenuItems);

            // The separator appears only when both groups are non-empty; if both are empty, the
            // menu has no items at all. Example: Assign and SelectAll present gives Assign,
            // separator, SelectAll, while only SelectAll present gives a single entry with no
            // separator.
            if ((lsDeviceItem.Count > 0) && (lsGeneralItem.Count > 0))
            {
                m_TaskContextMenu.Items.Add(new ToolStripSeparator());
            }

            m_TaskContextMenu.Items.AddRange(m_GeneralMenuItems);

        }


        /// <summary>
        /// Rebuilds the menu before every show, so it reflects the buttons under _fpanelR_Top at
        /// the moment of the call. point is taken relative to control.
        /// </summary>
        private void ShowTaskContextMenu(Control control, Point point)
        {
            CreateTaskContextMenu();

            m_TaskContextMenu.Show(control, point);

        }




        /// <summary>
        /// Writes or removes one string value under the HKLM subkey. When bFlag is true it stores
        /// Host_hotkey.HotKey; when it is false it deletes the value. Writing to HKLM normally
        /// needs elevated rights, and any failure, including access denied, is only traced, so the
        /// caller gets no signal that the registry was left unchanged.
        /// </summary>
        private void SetReg_WMSHotkey(HostHotKey Host_hotkey, bool bFlag)
        {
            try
            {
                // For HostName "PC01" the value name is "WMSHOTKEY_PC01". GetReg_WMSHotkey builds
                // the name the same way, so a write here and a read there pair up only while both
                // keep this format.
                string strWMSHotkey = string.Format("WMSHOTKEY_{0}", Host_hotkey.HostName);

                if (bFlag == true)
                {
                    //Create
                    using (RegistryKey regWMSHotkey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service"))
                    {
                        //成功创建一个SubKey之后,可使用RegistryKey的SetValue方法设定主键的内容.
                        regWMSHotkey.SetValue(strWMSHotkey, Host_hotkey.HotKey, RegistryValueKind.String);
                    }
                }
                else
                {
                    //Delete
                    using (RegistryKey regWMSHotkey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service"))
                    {
                        //Check Key
                        if (regWMSHotkey.GetValue(strWMSHotkey) == null)
                        {
                            // RegistryKey.DeleteValue without a second argument throws when the
                            // name is missing, so this check turns deleting an absent value into a
                            // silent no-op. The delete path also opens the key with CreateSubKey,
                            // which creates the subkey if it does not yet exist.
                            return;
                        }
                        regWMSHotkey.DeleteValue(strWMSHotkey);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is traced and then dropped, so the method always returns normally.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex.ToString()));
            }

        }

        /// <summary>
        /// Returns null when the subkey or the value is missing, the stored text when it is found,
        /// and string.Empty if reading throws. Callers can therefore see two different "no hotkey"
        /// results: null, or empty.
        /// </summary>
        private string GetReg_WMSHotkey(string sHostname)
        {
            RegistryKey regWMSHotkey = null;
            string strWMSHotkey = string.Format("WMSHOTKEY_{0}", sHostname);
            string sHotkey = string.Empty;

            try
            {
                regWMSHotkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Generic\WMS Zero Client Service");
                if (regWMSHotkey == null)
                {
                    return null;
                }

                if (regWMSHotkey.GetValue(strWMSHotkey) == null)
                {
                    // This return is inside try, so the finally block still closes regWMSHotkey on
                    // this early exit. For the null return above there is nothing to close.
                    return null;
                }

                // The value is read a second time here. ToString turns any stored kind into text;
                // for example, a DWORD value becomes its decimal digits.
                sHotkey = regWMSHotkey.GetValue(strWMSHotkey).ToString();
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex.ToString()));
            }
            finally
            {
                if (regWMSHotkey != null)
                {
                    regWMSHotkey.Close();
                }
            }
            return sHotkey;



        }

        /// <summary>
        /// Caches the local machine's stored hotkey in m_sLocalDefRegHotkey. The value can be null,
        /// empty or text. UpdateHostHotkeyToReg compares each host's hotkey against this cache, so
        /// this method has to run before it.
        /// </summary>
        private void GetLocalHotkeyFromReg()
        {
            m_sLocalDefRegHotkey = GetReg_WMSHotkey(CommFun.GetLocalHostName());

        }

        /// <summary>
        /// Walks m_HostHotKey once. For each entry it first checks whether the cached local hotkey
        /// equals that entry's hotkey while the entry belongs to another host; if so, it shows a
        /// warning and clears the cache. Because the cache is cleared, the warning appears at most
        /// once per call. Then, for entries whose HostName is the local host name, it writes the
        /// hotkey to the registry, or deletes the value when the hotkey equals HOST_HOTKEY_STR[48].
        /// </summary>
        private void UpdateHostHotkeyToReg()
        {
            for (int i = 0; i < m_HostHotKey.Count; i++)
            {
                //Ckeck hotkey be occupied or not
                if (!string.IsNullOrEmpty(m_sLocalDefRegHotkey))
                {
                    // Example: with the cache holding "X" on host "A", an entry {HostName "B",
                    // HotKey "X"} triggers the warning and empties the cache. An entry {HostName
                    // "A", HotKey "X"} does not, because it is the local host's own assignment.
                    if (m_sLocalDefRegHotkey == m_HostHotKey[i].HotKey)
                    {
                        if (CommFun.GetLocalHostName() != m_HostHotKey[i].HostName)
                        {
                            MessageBoxEx.Show(PreDefine.STR_LOCAL_HOTKEY_OCCUPIED, PreDefine.STR_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            m_sLocalDefRegHotkey = string.Empty;
                        }
                    }

                }

                // Host names are compared with ordinal, case-sensitive equality, so a name that
                // differs only in case is not treated as local and gets no registry write.
                // GetLocalHostName is called again on every iteration.
                if (m_HostHotKey[i].HostName == CommFun.GetLocalHostName())
                {
                    if (m_HostHotKey[i].HotKey != PreDefine.HOST_HOTKEY_STR[48])
                    {
                        SetReg_WMSHotkey(m_HostHotKey[i], true);
                    }
                    else
                    {
                        SetReg_WMSHotkey(m_HostHotKey[i], false);
                    }

                }

            }
        }

        //[RUN] resigter key
        public bool GetReg_WMS_RU1()
        {
            // Returns true only when the Server value under the MultiPoint Server Version subkey
            // parses as a version of at least 6.2.2506.1. A missing subkey, a missing value, or
            // text that Version.Parse rejects (the exception is caught below) all give false.
            // Versions compare part by part, so "6.2.9200.0" passes because 9200 > 2506, while
            // "6.2.2500.5" fails. A two-part "6.2" has build -1 and also fails.
            bool bRU1 = false;
            Version vMinWMSsp1Server = Version.Parse("6.2.2506.1");

            RegistryKey reg_key = Registry.LocalMachine;
            RegistryKey regWMSSP1_RU1;
            string sVerSrv = "0";

            try
            {
                regWMSSP1_RU1 = reg_key.OpenSubKey(@"SOFTWARE\Microsoft\Windows MultiPoint Server\Version");
                if (regWMSSP1_RU1 != null)
                {
                    //Check Windows Server Version       
                    if (regWMSSP1_RU1.GetValue("Server") != null)
                    {
                        sVerSrv = regWMSSP1_RU1.GetValue("Server").ToString();
                        CommFun.DebugTrace(string.Format("GetReg_WMS_RU1: Server {0}", sVerSrv.ToString()));

                        if (Version.Parse(sVerSrv) >= vMinWMSsp1Server)
                        {
                            bRU1 = true;
                        }
                    }
                    else
                    {
                        return bRU1;
                    }

                }
                else
                {
                    return bRU1;
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex.ToString()));
            }
            return bRU1;
        }

        /// <summary>
        /// Defaults to true and returns false only when WMS_FAILOVER_HOST converts to the integer
        /// 0. When the subkey or the value is absent, it writes the default through
        /// SetReg_FailoverHost and returns true, so the first read also seeds the registry. Text
        /// that does not convert to an int throws FormatException inside try; it is traced and the
        /// result stays true.
        /// </summary>
        private bool GetReg_FailoverHost()
        {
            bool bFaiover = true;

            RegistryKey reg_key = Registry.LocalMachine;
            RegistryKey regWMSFailover = null;
            string sValue = string.Empty;

            try
            {

                regWMSFailover = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Generic\WMS Zero Client Service");
                if (regWMSFailover != null)
                {

                    if (regWMSFailover.GetValue("WMS_FAILOVER_HOST") != null)
                    {
                        sValue = regWMSFailover.GetValue("WMS_FAILOVER_HOST").ToString();
                        CommFun.DebugTrace(string.Format("GetReg_FailoverHost: {0}", sValue.ToString()));

                        // Example: a stored DWORD 0 reads back as "0" and gives false, while 1 or
                        // any other integer such as 2 keeps true.
                        if (Convert.ToInt32(sValue) == 0)
                        {
                            bFaiover = false;
                        }
                    }
                    else
                    {
                        // SetReg_FailoverHost opens its own writable key through CreateSubKey
                        // while regWMSFailover is still open for reading. The finally block below
                        // closes the read key after this early return.
                        SetReg_FailoverHost(true);

                        return bFaiover;
                    }

                }
                else
                {
                    // On this path regWMSFailover is null, so the CreateSubKey call inside
                    // SetReg_FailoverHost creates the subkey before writing the value.
                    SetReg_FailoverHost(true);

                    return bFaiover;
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex.ToString()));
            }
            finally
            {
                if (regWMSFailover != null)
                {
                    regWMSFailover.Close();
                }
            }
            return bFaiover;



        }

        /// <summary>
        /// Stores bFlag as a DWORD, and the registry API converts true to 1 and false to 0. That
        /// matches the "== 0" test in GetReg_FailoverHost. CreateSubKey opens the subkey or creates
        /// it, and failures such as missing write access are traced and otherwise ignored.
        /// </summary>
        private void SetReg_FailoverHost(bool bFlag)
        {
            try
            {
                using (RegistryKey regWMSFailover = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service"))
                {
                    //Create
                    regWMSFailover.SetValue("WMS_FAILOVER_HOST", bFlag, RegistryValueKind.DWord);
                }
                CommFun.DebugTrace(DEBUG_TAG.METHOD, string.Format("SetReg_FailoverHost: {0}", bFlag));

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Follows the same pattern as GetReg_FailoverHost, but for the value named by
        /// REGKEY_FAILOVER_STATION. An absent subkey or value writes true through
        /// SetReg_FailoverStation and returns true; a stored value that converts to 0 returns
        /// false; anything unconvertible is traced and leaves the result true.
        /// </summary>
        private bool GetReg_FailoverStation()
        {
            bool bFaiover = true;

            RegistryKey reg_key = Registry.LocalMachine;
            RegistryKey regWMSFailover = null;
            string sValue = string.Empty;

            try
            {

                regWMSFailover = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Generic\WMS Zero Client Service");
                if (regWMSFailover != null)
                {

                    if (regWMSFailover.GetValue(REGKEY_FAILOVER_STATION) != null)
                    {
                        sValue = regWMSFailover.GetValue(REGKEY_FAILOVER_STATION).ToString();
                        CommFun.DebugTrace(string.Format("GetReg_FailoverStation: {0}", sValue.ToString()));

                        if (Convert.ToInt32(sValue) == 0)
                        {
                            bFaiover = false;
                        }
                    }
                    else
                    {
                        SetReg_FailoverStation(true);

                        return bFaiover;
                    }

                }
                else
                {
                    SetReg_FailoverStation(true);

                    return bFaiover;
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex.ToString()));
            }
            finally
            {
                if (regWMSFailover != null)
                {
                    regWMSFailover.Close();
                }
            }
            return bFaiover;



        }

        /// <summary>
        /// Writer paired with GetReg_FailoverStation. The DWORD 1 or 0 written here is what that
        /// reader passes to Convert.ToInt32.
        /// </summary>
        private void SetReg_FailoverStation(bool bFlag)
        {
            try
            {
                using (RegistryKey regWMSFailover = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service"))
                {
                    //Create
                    regWMSFailover.SetValue(REGKEY_FAILOVER_STATION, bFlag, RegistryValueKind.DWord);
                }
                CommFun.DebugTrace(DEBUG_TAG.METHOD, string.Format("SetReg_FailoverStation: {0}", bFlag));

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", ex.ToString()));
            }
        }


        /// <summary>
        /// Defaults to false, the opposite of the failover readers. Only a DisplayPowerSaving value
        /// that converts to exactly 1 returns true, so a stored 2 gives false. An absent subkey or
        /// value returns false without writing a default, and a value that fails to convert is
        /// traced and also leaves false.
        /// </summary>
        private bool GetReg_FlagPowerSaving()
        {
            bool bFaiover = false;

            RegistryKey reg_key = Registry.LocalMachine;
            RegistryKey regWMSFailover;
            string sValue = string.Empty;

            try
            {
                regWMSFailover = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Generic\WMS Zero Client Service");
                if (regWMSFailover != null)
                {

                    if (regWMSFailover.GetValue("DisplayPowerSaving") != null)
                    {
                        sValue = regWMSFailover.GetValue("DisplayPowerSaving").ToString();
                        CommFun.DebugTrace(string.Format("DisplayPowerSaving: {0}", sValue.ToString()));

                        if (Convert.ToInt32(sValue) == 1)
                        {
                            bFaiover = true;
                        }
                    }
                    else
                    {
                        return bFaiover;
                    }

                }
                else
                {
                    return bFaiover;
                }

            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex.ToString()));
            }
            return bFaiover;



        }

        //add for color combox
        private void TaskItemLabel_OnPaint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Only the top 25 pixels of the sender are filled, across the full width of this
            // control rather than the sender's own bounds. With an angle of 90 degrees, the
            // gradient runs from white at the top to m_colBackgroundColor at the bottom of that
            // band.
            Rectangle m_Rec = new Rectangle(0, 0, this.Width, 25);
            using (LinearGradientBrush mylineGradientBursh = new LinearGradientBrush(m_Rec, Color.White, m_colBackgroundColor, 90f))
            {
                graphics.FillRectangle(mylineGradientBursh, m_Rec);
            }
            // e.ClipRectangle covers only the area being repainted. On a partial repaint, the
            // border is drawn around that area rather than around the whole label.
            ControlPaint.DrawBorder(graphics, e.ClipRectangle, Color.LightSteelBlue, ButtonBorderStyle.Solid);
        }

        private void TittleLabel_OnPaint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Paints the same full-width, 25-pixel band as TaskItemLabel_OnPaint, fading from
            // light blue at the top to white, but draws no border.
            Rectangle m_Rec = new Rectangle(0, 0, this.Width, 25);
            using (LinearGradientBrush mylineGradientBursh = new LinearGradientBrush(m_Rec, Color.LightBlue, Color.White, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(mylineGradientBursh, m_Rec);
            }
        }

        /// <summary>
        /// Sets the column-0 checkbox of each matching row to bSelected, reports the number of
        /// matches through findcount, and returns true when at least one row matched. The match
        /// rule depends on the header text of the chosen column: the Connection column needs an
        /// exact match, the IP column takes an exact address or a start-end range, and any other
        /// column matches on a substring. Without bMatchCase, both sides are upper-cased so case is
        /// ignored. The table is then made active through SetActiveTable.
        /// </summary>
        public static bool SearchClient_SelectAll(TABLE_ID table, int nColumnID, string sFindText, bool bMatchCase, bool bSelected, out int findcount)
        {
            bool bAction = false;
            
            int nCount = 0;
            string sCell = string.Empty;
            string sColName = string.Empty;
            if (!bMatchCase)
            {
                // ToUpper uses the current culture here and for the cell text below, so both sides
                // are folded the same way before they are compared.
                sFindText = sFindText.ToUpper();
            }

            if (table == TABLE_ID.ASSIGNMENT)
            {
                // The match rule is chosen by the column's header text, compared with the
                // PreDefine names. An nColumnID outside the table's columns throws here, before
                // any row is touched.
                sColName = m_obtDeviceAssignlvi.ColumnModel.Columns[nColumnID].Text;

                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        sCell = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        sCell = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }
                    if (string.Compare(sColName, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCell) == 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            nCount++;
                        }
                    }
                    else if (string.Compare(sColName, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ip = sFindText.Split('-');
                            uint start = CommFun.IPAddress2Uint(ip[0]);
                            uint end = CommFun.IPAddress2Uint(ip[1]);
                            uint dst = CommFun.IPAddress2Uint(sCell);
                            if (dst >= start && dst <= end)
                            {
                                m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                nCount++;
                            }

                        }
                        else
                        {
                            if (string.Compare(sFindText, sCell) == 0)
                            {
                                m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                nCount++;
                            }
                        }

                    }
                    else
                    {
                        // An empty sFindText matches every row, since IndexOf of an empty string
                        // returns 0.
                        if (sCell.IndexOf(sFindText) >= 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            nCount++;
                        }
                    }
                }
            }
            else
            {
                // Any table value other than ASSIGNMENT lands here and uses the scan table with
                // the same three match rules.
                sColName = m_obtDeviceScanlvi.ColumnModel.Columns[nColumnID].Text;
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        sCell = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        sCell = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }
                    if (string.Compare(sColName, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCell) == 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            nCount++;


                        }
                    }
                    else if (string.Compare(sColName, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ip = sFindText.Split('-');
                            uint start = CommFun.IPAddress2Uint(ip[0]);
                            uint end = CommFun.IPAddress2Uint(ip[1]);
                            uint dst = CommFun.IPAddress2Uint(sCell);
                            if (dst >= start && dst <= end)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                nCount++;
                            }

                        }
                        else
                        {
                            if (string.Compare(sFindText, sCell) == 0)
                            {
                                m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                                nCount++;


                            }
                        }

                    }
                    else
                    {
                        if (sCell.IndexOf(sFindText) >= 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bSelected;
                            nCount++;
                        }

                    }
                }
            }


            if (nCount > 0)
            {
                bAction = true;
            }
            // findcount includes rows whose checkbox already had the requested state, so it counts
            // matches, not changes.
            findcount = nCount;

            // The table is made active even when no row matched.
            SetActiveTable(table);
            return bAction;
        }

        /// <summary>
        /// Finds the rows whose cell in the given column matches the text.
        /// </summary>
        /// <param name="table">find columns table</param>
        /// <param name="nColumnID">defined index</param>
        /// <param name="sFindText"> find text</param>
        /// <param name="bMatchCase">match case</param>
        /// <returns>FindCellItem[]</returns>
        public static List<FindCellItem> SearchClient_FindItems(TABLE_ID table, int nColumnID, string sFindText, bool bMatchCase)
        {
            // Each match yields a row index and the text of cell 5. SearchClient_FocusItem later
            // finds rows by comparing column 5 with that text, not by using the index.
            List<FindCellItem> _CellItems = new List<FindCellItem>();
            FindCellItem item = new FindCellItem();

            string sCell = string.Empty;
            string sColName = string.Empty;
            if (!bMatchCase)
            {
                sFindText = sFindText.ToUpper();
            }



            if (table == TABLE_ID.ASSIGNMENT)
            {
                sColName = m_obtDeviceAssignlvi.ColumnModel.Columns[nColumnID].Text;

                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        sCell = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        sCell = m_obtDeviceAssignlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }
                    if (string.Compare(sColName, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCell) == 0)
                        {
                            // Cell 5 is read by fixed position, whatever column nColumnID names,
                            // so every result carries that column's text regardless of which
                            // column was searched.
                            item.CellMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[5].Text;
                            item.Index = i;
                            _CellItems.Add(item);
                        }
                    }
                    else if (string.Compare(sColName, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        // Uses the same range rule as SearchClient_SelectAll: the dash must come
                        // after the first character, and both bounds are inclusive.
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ip = sFindText.Split('-');
                            uint start = CommFun.IPAddress2Uint(ip[0]);
                            uint end = CommFun.IPAddress2Uint(ip[1]);
                            uint dst = CommFun.IPAddress2Uint(sCell);
                            if (dst >= start && dst <= end)
                            {
                                item.CellMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[5].Text;
                                item.Index = i;
                                _CellItems.Add(item);
                            }

                        }
                        else
                        {
                            if (string.Compare(sFindText, sCell) == 0)
                            {
                                item.CellMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[5].Text;
                                item.Index = i;
                                _CellItems.Add(item);
                            }
                        }

                    }
                    else
                    {
                        // Substring rule, so an empty search text returns every row of the table.
                        if (sCell.IndexOf(sFindText) >= 0)
                        {
                            item.CellMAC = m_obtDeviceAssignlvi.TableModel.Rows[i].Cells[5].Text;
                            item.Index = i;
                            _CellItems.Add(item);
                        }
                    }
                }
            }
            else
            {
                // Any table value other than ASSIGNMENT searches the scan table with the same
                // rules.
                sColName = m_obtDeviceScanlvi.ColumnModel.Columns[nColumnID].Text;
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    if (bMatchCase)
                    {
                        sCell = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text;
                    }
                    else
                    {
                        sCell = m_obtDeviceScanlvi.TableModel[i, nColumnID].Text.ToUpper();
                    }
                    if (string.Compare(sColName, PreDefine.DeviceListColItem_Connection) == 0)
                    {
                        if (string.Compare(sFindText, sCell) == 0)
                        {
                            item.CellMAC = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[5].Text;
                            item.Index = i;
                            _CellItems.Add(item);


                        }
                    }
                    else if (string.Compare(sColName, PreDefine.DeviceListColItem_IP) == 0)
                    {
                        if (sFindText.IndexOf("-") > 0)
                        {
                            string[] ip = sFindText.Split('-');
                            uint start = CommFun.IPAddress2Uint(ip[0]);
                            uint end = CommFun.IPAddress2Uint(ip[1]);
                            uint dst = CommFun.IPAddress2Uint(sCell);
                            if (dst >= start && dst <= end)
                            {
                                item.CellMAC = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[5].Text;
                                item.Index = i;
                                _CellItems.Add(item);
                            }

                        }
                        else
                        {
                            if (string.Compare(sFindText, sCell) == 0)
                            {
                                item.CellMAC = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[5].Text;
                                item.Index = i;
                                _CellItems.Add(item);


                            }
                        }

                    }
                    else
                    {
                        if (sCell.IndexOf(sFindText) >= 0)
                        {
                            item.CellMAC = m_obtDeviceScanlvi.TableModel.Rows[i].Cells[5].Text;
                            item.Index = i;
                            _CellItems.Add(item);
                        }

                    }
                }
            }


            // Unlike SearchClient_SelectAll, this method changes no checkboxes; it only sets the
            // active table.
            SetActiveTable(table);
            return _CellItems;
        }

        /// <summary>
        /// Clears the table's selection, then selects column 0 of every row whose column-5 text
        /// equals the CellMAC of _FindItems[nFocusIndex], scrolling each one into view. With
        /// duplicate values, several rows end up selected and the last one scrolled to stays
        /// visible. Returns true if any row matched. An nFocusIndex outside the list throws
        /// ArgumentOutOfRangeException as soon as a row is compared.
        /// </summary>
        public static bool SearchClient_FocusItem(List<FindCellItem> _FindItems, int nFocusIndex, TABLE_ID table)
        {
            bool bRet = false;

            int nCount = 0;
            string sCell = string.Empty;


            if (table == TABLE_ID.ASSIGNMENT)
            {
                // Clearing first means earlier matches are deselected. If nothing matches, the
                // table ends with no selection.
                m_obtDeviceAssignlvi.TableModel.Selections.Clear();
                for (int i = 0; i < m_obtDeviceAssignlvi.TableModel.Rows.Count; i++)
                {
                    sCell = m_obtDeviceAssignlvi.TableModel[i, 5].Text;
                    if (sCell == _FindItems[nFocusIndex].CellMAC)
                    {
                        m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(i, 0);

                        m_obtDeviceAssignlvi.EnsureVisible(i, 0);
                        nCount++;
                    }
                }

            }
            else
            {
                m_obtDeviceScanlvi.TableModel.Selections.Clear();
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    sCell = m_obtDeviceScanlvi.TableModel[i, 5].Text;
                    if (sCell == _FindItems[nFocusIndex].CellMAC)
                    {

                        m_obtDeviceScanlvi.TableModel.Selections.SelectCell(i, 0);

                        m_obtDeviceScanlvi.EnsureVisible(i, 0);
                        nCount++;
                    }

                }

            }


            if (nCount > 0)
            {
                bRet = true;
            }


            SetActiveTable(table);
            return bRet;
        }

        /// <summary>
        /// Resets the stop flag before starting, so a thread started after DeletePowerEventThread
        /// does not exit straight away. IsBackground stops this thread from keeping the process
        /// alive on exit.
        /// </summary>
        private void StartPowerEventThread()
        {
            m_bStopPowerEvent = false;

            m_PowerEventThread = new Thread(PowerEventThread);
            m_PowerEventThread.Name = "m_PowerEventThread";
            m_PowerEventThread.IsBackground = true;
            m_PowerEventThread.Start();
        }

        /// <summary>
        /// Loops until m_bStopPowerEvent is set, sleeping 200 ms before each est_PowerEvent call.
        /// Stopping can therefore take up to one sleep plus however long that call blocks.
        /// </summary>
        private void PowerEventThread()
        {
            CommFun.DebugTrace("PowerEvent >>>>");

            while (false == m_bStopPowerEvent)
            {
                Thread.Sleep(200);
                CommFun.DebugTrace("PowerEvent Running...");
                ServiceClientAPI.est_PowerEvent();
            }

            CommFun.DebugTrace("PowerEvent <<<<");
        }

        /// <summary>
        /// Sets the stop flag and waits up to 500 ms for the loop to finish; if it has not
        /// finished, the thread is interrupted and then aborted. m_PowerEventThread is left set
        /// here, which is why _fBTN_PowerEventOn_Click sets it to null afterwards.
        /// </summary>
        public void DeletePowerEventThread()
        {
            m_bStopPowerEvent = true;

            if (m_PowerEventThread != null)
            {
                // 500 ms covers one 200 ms sleep plus a short est_PowerEvent call. A call that
                // blocks longer sends the stop down the interrupt-and-abort path.
                if (false == m_PowerEventThread.Join(500))
                {
                    m_PowerEventThread.Interrupt();
                    m_PowerEventThread.Abort();
                    CommFun.DebugTrace("Delete PowerEvent <<<<");
                }
            }

        }

        /// <summary>
        /// Toggles the thread depending on whether m_PowerEventThread is null. The field must be
        /// set to null after DeletePowerEventThread, or the next click would try to stop again
        /// instead of starting. After each click the caption names the current state:
        /// "PowerEventOn" while running, "PowerEventOff" once stopped.
        /// </summary>
        private void _fBTN_PowerEventOn_Click(object sender, EventArgs e)
        {
            string s1 = "PowerEventOn";
            string s2 = "PowerEventOff";
            if(m_PowerEventThread == null)
            {
                StartPowerEventThread();
                _fBTN_PowerEventOn.Text = s1;
            }
            else
            {
                DeletePowerEventThread();
                m_PowerEventThread = null;
                _fBTN_PowerEventOn.Text = s2;
            }

        }

        /// <summary>
        /// Fills the combo with every supported language and selects the current one. A list entry
        /// is chosen on an exact name match or on a case-insensitive match of the first two
        /// characters. Later matches overwrite earlier ones, so the last prefix match wins even
        /// over an earlier exact match. Example: current "en-GB" with the list "en-US", "fr-FR"
        /// selects "en-US". A language name shorter than two characters makes Substring throw
        /// ArgumentOutOfRangeException.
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
                else
                {
                    if (string.Compare(CtrlLanguage.m_sosLanguageName.Substring(0, 2), CtrlLanguage.SUPPORT_LANGUAGE_STR[i].Substring(0, 2), true) == 0)
                    {
                        _fComboBox_Language.SelectedIndex = i;
                    }
                }
            }

            // If no entry matched, the first language is selected, so the combo never ends with
            // nothing selected.
            if (_fComboBox_Language.SelectedIndex < 0)
            {
                _fComboBox_Language.SelectedIndex = 0;
            }
        }

        private void _fComboBox_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// Replaces m_ActiveNetUSBServer under the writer side of m_rwActiveSvrLock. A timeout of
        /// -1 waits indefinitely, including while readers hold the lock. The finally block logs the
        /// server's MAC, turned into text by Uint2MacAddress, and then releases the writer lock.
        /// </summary>
        private void SetWriteActiveNetSvrLock(NetUSBServers _sNetSvr)
        {
            try
            {
                m_rwActiveSvrLock.AcquireWriterLock(-1);

                m_ActiveNetUSBServer = _sNetSvr;
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex.ToString()));
            }
            finally
            {
                CommFun.DebugTrace(string.Format("ActiveNetSvrLock {0}",CommFun.Uint2MacAddress(m_ActiveNetUSBServer.MAC)));

                m_rwActiveSvrLock.ReleaseWriterLock();
            }
        }




    }
}
