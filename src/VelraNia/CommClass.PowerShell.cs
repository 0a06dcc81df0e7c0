/*
 * Drives one PowerShell instance to run the server's station cmdlets and turns the text they print
 * into counts and queues. OpenPowerShell must be called first, because every query uses m_ps.
 * ImportWMSModule comes next: its folder change and module import are only added to m_ps, and they
 * run with the next Invoke. Each public query goes through RunWMSScript, which sends the command
 * through SetPSCommand under a lock and appends any error and warning records. A parser then
 * splits that text on a blank line followed by Id. Public methods catch and trace exceptions and
 * return whatever default value they hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VelraNia
{
    public class CommPowerShell
    {
        #region 常數 ( Const )
        private const string CMD_GET_WMSSTATION = "get-wmsstation";
        private const string CMD_GET_WMSSESSION = "get-wmssession";
        /// <summary>
        /// {0} takes one session id, so an id of 5 gives close-wmssession -sessionid 5.
        /// </summary>
        private const string CMD_CLOSE_WMSSESSION = "close-wmssession -sessionid {0}";
        private const string ERR_CANNOT_FIND_WMS_SESSION = "Cannot find the WMS session";
        #endregion

        #region 屬性 ( Property )
        /// <summary>
        /// Watch Keyboard And Mouse
        /// </summary>
        public bool WatchKeyboardAndMouse
        {
            get { return m_bWatchKeyboardAndMouse; }
            set { m_bWatchKeyboardAndMouse = value; }
        }
        public string ErrorInformation
        {
            get { return m_sErrorInfo; }
        }
        /// <summary>
        /// ErrorInformation exposes this value, and ParseWMSStationCount resets it to empty on
        /// every count.
        /// </summary>
        private string m_sErrorInfo = string.Empty;
        /// <summary>
        /// Shared lock object, so concurrent callers don't add and invoke commands on the single
        /// m_ps at the same time.
        /// </summary>
        private Object m_Lock = new Object();
        private PowerShell m_ps;
        /// <summary>
        /// When true, ParseWMSStationCount skips station blocks that contain one of three
        /// eviceCounts patterns; when false, every block is counted.
        /// </summary>
        private bool m_bWatchKeyboardAndMouse;
        #endregion

        #region 方法 ( Method )
        #region Public
        public void OpenPowerShell()
        {
            // Must run before any other method, since they all use m_ps without a null check.
            // Calling it again replaces the instance, so scripts already queued by ImportWMSModule
            // are no longer on m_ps.
            if (m_ps != null)
                m_ps.Dispose();
            m_ps = PowerShell.Create();
        }

        /// <summary>
        /// 載入 WMS power shall path 與 module (.dll)
        /// </summary>
        public void ImportWMSModule()
        {
            // These three scripts are only added to m_ps here. They run, in this order, with the
            // first command SetPSCommand invokes, so the folder change has to come before the
            // relative module path.
            m_ps.AddScript(@"cd $Env:ProgramFiles");
            m_ps.AddScript(@"cd ""Windows MultiPoint Server"" ");
            m_ps.AddScript(@"import-module .\wmscmdlets.dll");
        }

        /// <summary>
        /// Get WMSS tation Count
        /// </summary>
        public int GetWMSStationCount()
        {
            // Returns ParseWMSStationCount, which has already dropped the leading block. For
            // example, three station blocks plus the leading one return 3, while empty output or
            // an exception returns 0.
            int iStationCOunt = 0;
            string sMsg = string.Empty;
            try
            {
                // 001- 底層指令 get-wmsstation 查詢所有WMSStation 
                // 每個Server的資訊，以 【\r\n\r\nId】做為區分，
                sMsg = RunWMSScript(CMD_GET_WMSSTATION);

                // 002- 解析指令回傳訊息
                iStationCOunt = ParseWMSStationCount(sMsg);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("PowerShell info = {0}", sMsg));
                CommFun.DebugTrace(string.Format("Count = {0}", iStationCOunt));
                CommFun.DebugTrace(string.Format("Exception = Error in wms script : {0}\r\n", ex.Message));
            }

            return iStationCOunt;
        }

        /// <summary>
        /// Get WMS Station Count
        /// </summary>
        /// <param name="sReturnOutMessage">out 訊息</param>
        /// <returns>回傳指令結果</returns>
        public int GetWMSStationCount(out string sReturnOutMessage)
        {
            // 預設數量【0】
            int iStationCOunt = 0;
            // 初始化變數
            sReturnOutMessage = string.Empty;

            // Unlike the parameterless overload, this returns the parsed count unchanged. It also
            // hands back the raw command text, including any appended error or warning records.
            try
            {
                sReturnOutMessage = RunWMSScript(CMD_GET_WMSSTATION);

                // 解析指令回傳訊息
                iStationCOunt = ParseWMSStationCount(sReturnOutMessage);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("PowerShell info = {0}", sReturnOutMessage));
                CommFun.DebugTrace(string.Format("Count = {0}", iStationCOunt));
                CommFun.DebugTrace(string.Format("Exception = Error in wms script : {0}\r\n", ex.Message));
            }

            return iStationCOunt;
        }

        /// <summary>
        /// Get WMS Station Count
        /// </summary>
        /// <param name="sReturnOutMessage">out 訊息</param>
        /// <param name="qStationIDName">讀取編號與名稱</param>
        /// <returns>回傳指令結果</returns>
        public int GetWMSStationCount(out string sReturnOutMessage, out Queue qStationIDName)
        {
            // 預設數量【0】
            int iStationCOunt = 0;

            sReturnOutMessage = string.Empty;
            // Both out values are set before the try, so callers get an empty string and an empty
            // queue if the command or parsing throws.
            qStationIDName = new Queue();

            try
            {
                sReturnOutMessage = RunWMSScript(CMD_GET_WMSSTATION);

                // 解析指令回傳訊息
                iStationCOunt = ParseWMSStationCount(sReturnOutMessage);

                // Parses the same output a second time. The queue gets one entry per split block,
                // including the leading one, so with the watch flag off its Count is normally one
                // more than the returned count.
                qStationIDName = ParseWMSStationID_Name(sReturnOutMessage);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("PowerShell info = {0}", sReturnOutMessage));
                CommFun.DebugTrace(string.Format("Count = {0}", iStationCOunt));
                CommFun.DebugTrace(string.Format("Exception = Error in wms script : {0}\r\n", ex.Message));
            }

            return iStationCOunt;
        }


        /// <summary>
        /// Runs the station listing and returns only the parsed id and name entries; if
        /// RunWMSScript throws, the queue is empty.
        /// </summary>
        public Queue GetWMSStationID_Name()
        {
            Queue qWMSStation = new Queue();
            string sMessage = string.Empty;
            try
            {
                sMessage = RunWMSScript(CMD_GET_WMSSTATION);
                qWMSStation = ParseWMSStationID_Name(sMessage);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("PowerShell info = {0}", sMessage));
                CommFun.DebugTrace(string.Format("Queue Count = {0}", qWMSStation.Count));
                CommFun.DebugTrace(string.Format("Exception = Error in wms script : {0}\r\n", ex.Message));
            }

            return qWMSStation;
        }

        #endregion

        #region Private

        /// <summary>
        /// Runs under m_Lock. The command is piped into Out-String so the cmdlet's objects come
        /// back as formatted text, every returned object is joined into one builder, and Stop is
        /// then called on m_ps. Any exception is traced, sets bSendCommandSuccessful to false so
        /// RunWMSScript resends, and the text gathered before the failure is returned.
        /// </summary>
        private StringBuilder SetPSCommand(string sCommand, out bool bSendCommandSuccessful)
        {
            StringBuilder sbPowerShellCommandReturn = new StringBuilder();

            bSendCommandSuccessful = true;
            try
            {
                // 命令發送鎖住，一次只發出一個
                lock (m_Lock)
                {
                    m_ps.AddScript(sCommand).AddCommand("Out-String");
                    // Invoke runs every command currently on m_ps, which on the first call
                    // includes the scripts queued by ImportWMSModule.
                    foreach (PSObject ps in m_ps.Invoke())
                    {
                        sbPowerShellCommandReturn.Append(ps.ToString());
                    }
                    m_ps.Stop();
                    m_ps.Commands.Clear();
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("SetPSCommand Exception = Error in wms Collection<PSObject> : {0}\r\n", ex.Message));
                lock (m_Lock) m_ps.Commands.Clear();
                bSendCommandSuccessful = false;
            }
            return sbPowerShellCommandReturn;
        }

        /// <summary>
        /// Sends the command through SetPSCommand and sleeps one second before each resend after a
        /// failure; a send only happens while iRetryCount is at most iRetryLimit. The text from the
        /// last send is then extended with records left in the error and warning streams, so
        /// parsers and out-parameters see them in the same string.
        /// </summary>
        private string RunWMSScript(string sCommand)
        {
            StringBuilder sbPowerShellCommandReturn = new StringBuilder();

            bool bSendCommandSucessful = true;
            int iRetryLimit = 3;
            int iRetryCount = 0;
            try
            {
                // 如果沒有送出成功，會再Sleep 1 秒後，重新送出命令，直到送出成功為止，最多送出 3 次
                do
                {
                    if (!bSendCommandSucessful)
                        Thread.Sleep(1000);
                    iRetryCount++;

                    if (iRetryCount <= iRetryLimit)
                    {
                        CommFun.DebugTrace(string.Format("SetPSCommand: {0} <{1}>.", sCommand, iRetryCount));
                        sbPowerShellCommandReturn = SetPSCommand(sCommand, out bSendCommandSucessful);
                    }
                } while (!bSendCommandSucessful && iRetryCount < iRetryLimit);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = Error in wms Collection<PSObject> : {0}\r\n", ex.Message));
            }

            #region Process Streams Error
            // Each error record becomes a line marked PowerShell Streams Error inside the text
            // that the split-on-Id parsers later read.
            foreach (ErrorRecord err in m_ps.Streams.Error)
            {
                sbPowerShellCommandReturn.Append(string.Format("PowerShell Streams Error:  ( {0} )\n", err.ToString()));
            }
            m_ps.Streams.Error.Clear();
            #endregion

            #region Process Streams Warning
            foreach (WarningRecord wr in m_ps.Streams.Warning)
            {
                sbPowerShellCommandReturn.Append(string.Format("PowerShell Streams Warning: ( {0} )\n", wr.ToString()));
            }
            m_ps.Streams.Warning.Clear();
            #endregion

            return sbPowerShellCommandReturn.ToString();
        }

        /// <summary>
        /// 解析回傳字串，取出 Server 的數量
        /// </summary>
        /// <param name="sMessage">回傳字串</param>
        /// <returns>WMS Server 數量</returns>
        private int ParseWMSStationCount(string sMessage)
        {
            // 001- 底層指令 get-wmsstation 查詢所有Server 回應訊息
            // 每個Server的資訊，以 【\r\n\r\nId】做為區分，

            int iStationCount = 0;
            // iResult counts the kept blocks, and the final minus one drops the block before the
            // first station. For example, four blocks with the flag off give 4 - 1 = 3; with the
            // flag on and one block matching {0, 0, they give 3 - 1 = 2.
            int iResult = 0;

            // Server 指令的解析符號
            string[] sStationKey = { "\r\n\r\nId" };
            // 讀取所有 Server 資訊存入 sStation
            string[] sStation;

            // 排除三組字串
            string[] a_sDevideScreen = { @"eviceCounts      : {0, 0,",
                                           @"eviceCounts      : {1, 0,",
                                           @"eviceCounts      : {0, 1," }; 

            // 初始化錯誤日誌
            m_sErrorInfo = string.Empty;
            // 使用 【\r\n\r\nId】切割，切割後，存入 string[] 陣列
            sStation = sMessage.Split(sStationKey, StringSplitOptions.RemoveEmptyEntries);

            // With the flag on, a block counts only if its trimmed text contains none of the three
            // patterns. The patterns include a fixed run of spaces, so they match only output laid
            // out with exactly that spacing.
            if (m_bWatchKeyboardAndMouse)
            {
                // 讀取迴圈，由 sStation[0] 讀取至 [最後]
                for (int i = 0; i < sStation.Length; i++)
                {
                    iStationCount++;
                    // 去除頭尾空白
                    sStation[i] = sStation[i].Trim();
                    // 排除三種字串
                    // 【{0, 0,】
                    // 【{1, 0,】
                    // 【{0, 1,】
                    if (sStation[i].IndexOf(a_sDevideScreen[0].Trim()) < 0
                        && sStation[i].IndexOf(a_sDevideScreen[1].Trim()) < 0
                        && sStation[i].IndexOf(a_sDevideScreen[2].Trim()) < 0)
                    {
                        iResult++;
                    }
                }
            }
            else
            {
                iResult = sStation.Length;
            }

            // If there are no blocks, or every block is excluded, iResult becomes -1 here and is
            // turned back into 0, so the result is never negative.
            iResult -= 1;
            if (iResult != -1) return iResult;
            else return 0;
        }

        /// <summary>
        /// Strips every space first, so the space-free markers in sDevideKey can match whatever
        /// spacing the output uses. Each block is then passed with the Name: and IsAutoLogOn
        /// markers to CommFun.Method_Comp2, and its result is enqueued, one entry per block in
        /// output order. Exceptions are traced, and the entries queued so far are returned.
        /// </summary>
        private Queue ParseWMSStationID_Name(string sMessage)
        {
            // Server 指令的解析符號
            string[] sStationKey = { "\r\n\r\nId" };
            string[] sDevideKey = { "\r\nName:", "\r\nIsAutoLogOn" };

            Queue qStation = new Queue();
            string sID_Name = string.Empty;
            try
            {
                sMessage = sMessage.Replace(" ", "");
                foreach (string str in sMessage.Split(sStationKey, StringSplitOptions.RemoveEmptyEntries))
                {
                    sID_Name = CommFun.Method_Comp2(str, sDevideKey[0], sDevideKey[1]);
                    qStation.Enqueue(sID_Name);
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}\r\n", ex.Message));
            }
            return qStation;
        }

        #region Get WMS Session Name 讀取目前啟用中的 Session ID
        /// <summary>
        /// Runs the station listing and returns one ParseWMSSessionID entry per block; if the
        /// command throws, the queue is empty.
        /// </summary>
        public Queue GetWMSSession_Name()
        {
            Queue qWMSSession = new Queue();
            string sMessage = string.Empty;
            try
            {
                sMessage = RunWMSScript(CMD_GET_WMSSTATION);
                qWMSSession = ParseWMSSessionID(sMessage);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("PowerShell info = {0}", sMessage));
                CommFun.DebugTrace(string.Format("Queue Count = {0}", qWMSSession.Count));
                CommFun.DebugTrace(string.Format("Exception = Error in wms script : {0}\r\n", ex.Message));
            }

            return qWMSSession;
        }

        /// <summary>
        /// Uses the same space stripping and block split as ParseWMSStationID_Name. Each block and
        /// the SessionId: marker go to CommFun.Method_CompE, and its result is enqueued, so the
        /// leading block before the first station also yields an entry.
        /// </summary>
        private Queue ParseWMSSessionID(string sMessage)
        {
            // Server 指令的解析符號
            string[] sStationKey = { "\r\n\r\nId" };
            string[] sDevideKey = { "\r\nSessionId:", "\r\n" };

            Queue qStation = new Queue();
            string sID_Name = string.Empty;
            try
            {
                sMessage = sMessage.Replace(" ", "");
                foreach (string str in sMessage.Split(sStationKey, StringSplitOptions.RemoveEmptyEntries))
                {
                    sID_Name = CommFun.Method_CompE(str, sDevideKey[0]);
                    qStation.Enqueue(sID_Name);
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}\r\n", ex.Message));
            }
            return qStation;
        }
        #endregion

        #region 方法 - 全部 Server 登出
        /// <summary>
        /// Closes sessions one at a time in queue order, sending close-wmssession with each queued
        /// entry as the id and discarding the command output. Every sent command line is recorded
        /// in sbCMD, which stays empty only when the session queue was empty.
        /// </summary>
        public void LogOffAllWMSStation(out StringBuilder sbCMD)
        {
            sbCMD = new StringBuilder();
            string sCMD = string.Empty;

            Queue qWMSSession = GetWMSSession_Name();
            foreach (string sSessionID in qWMSSession)
            {
                sCMD = string.Format(CMD_CLOSE_WMSSESSION, sSessionID);
                sbCMD.AppendLine(sCMD);

                RunWMSScript(sCMD);
            }

            // sbCMD.ToString() == string.Empty 沒有連上任何Server
        }

        #endregion
        #endregion
        #endregion
    }
}
