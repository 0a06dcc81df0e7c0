/*
 * Whether stations whose WMS association failed are reset on a timer, and how often. Both come
 * from the service's registry key (HKLM\SOFTWARE\Generic\WMS Zero Client Service):
 * AssociationFailMode (DWORD, 0 or missing = disabled) and AssociationFailPollingTime (DWORD,
 * seconds).
 */
using System;
using Microsoft.Win32;

namespace VelraNia
{
    public class AssociationFailRecover
    {
        private const string REGKEY_SERVICE = @"SOFTWARE\Generic\WMS Zero Client Service";
        private const string REGVALUE_MODE = "AssociationFailMode";
        private const string REGVALUE_POLLING_TIME = "AssociationFailPollingTime";
        private const int DEFAULT_POLLING_TIME = 60;

        private EM_ASSOCIATION_FAIL_MODE m_RecoverMode = EM_ASSOCIATION_FAIL_MODE.MODE_DISABLE;
        private int m_nPolliingTime = DEFAULT_POLLING_TIME;

        public EM_ASSOCIATION_FAIL_MODE RecoverMode
        {
            get { return m_RecoverMode; }
        }

        /// <summary>
        /// Seconds between two checks; always at least 1.
        /// </summary>
        public int PolliingTime
        {
            get { return m_nPolliingTime; }
        }

        /// <summary>
        /// Reads the mode and the polling time; nothing is written when they are missing.
        /// </summary>
        public void GetRecoverMode()
        {
            m_RecoverMode = EM_ASSOCIATION_FAIL_MODE.MODE_DISABLE;
            m_nPolliingTime = DEFAULT_POLLING_TIME;

            try
            {
                using (RegistryKey regService = Registry.LocalMachine.OpenSubKey(REGKEY_SERVICE))
                {
                    if (regService == null)
                    {
                        return;
                    }

                    object oMode = regService.GetValue(REGVALUE_MODE);
                    if (oMode != null)
                    {
                        m_RecoverMode = (EM_ASSOCIATION_FAIL_MODE)Convert.ToInt32(oMode);
                    }

                    object oTime = regService.GetValue(REGVALUE_POLLING_TIME);
                    if (oTime != null && Convert.ToInt32(oTime) > 0)
                    {
                        m_nPolliingTime = Convert.ToInt32(oTime);
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }

            CommFun.DebugTrace(string.Format("AssociationFailRecover: mode = {0}, polling time = {1} s", m_RecoverMode, m_nPolliingTime));
        }
    }
}
