/*
 * The task being run (its PreDefine.TASKITEM_* name) and the device operation that name stands
 * for; and a WMS station from the registry (MAC part and friendly name).
 */
using System;

namespace VelraNia
{
    public class RunTaskObj
    {
        private string m_sFullname = string.Empty;

        /// <summary>
        /// A PreDefine.TASKITEM_* name; identify carries " True" (start) or " False" (stop).
        /// </summary>
        public string Fullname
        {
            get { return m_sFullname; }
            set { m_sFullname = value; }
        }

        /// <summary>
        /// The operation of Fullname, compared without case like the callers do, in the current
        /// language; NODEFINE for tasks that are no device operation (scan, select all ...).
        /// </summary>
        public EST_OPERATION Operation
        {
            get
            {
                if (IsTask(PreDefine.TASKITEM_ASSIGN))
                    return EST_OPERATION.ASSIGN;
                if (IsTask(PreDefine.TASKITEM_UNASSIGN))
                    return EST_OPERATION.UNASSIGN;
                if (IsTask(PreDefine.TASKITEM_NETWORK))
                    return EST_OPERATION.CHANGE_NETWORK;
                if (IsTask(PreDefine.TASKITEM_HOTKEY))
                    return EST_OPERATION.CHANGE_HOKEY;
                if (IsTask(PreDefine.TASKITEM_BACKUP_HOST))
                    return EST_OPERATION.CHANGE_BACKUPHOST;
                if (IsTask(PreDefine.TASKITEM_UPDATEFW))
                    return EST_OPERATION.CHANGE_FIRMWARE;
                if (IsTask(PreDefine.TASKITEM_RESTARTDEVICE))
                    return EST_OPERATION.RESET_SERVER;
                if (IsTask(String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true)))
                    return EST_OPERATION.ENABLE_IDENTIFY;
                if (IsTask(String.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false)))
                    return EST_OPERATION.DISABLE_IDENTIFY;
                if (IsTask(PreDefine.TASKITEM_RENAME))
                    return EST_OPERATION.CHANGE_SERVERNAME;
                if (IsTask(PreDefine.TASKITEM_CHANGEPWD))
                    return EST_OPERATION.CHANGE_PASSWORD;
                if (IsTask(PreDefine.TASKITEM_SETLOCATION))
                    return EST_OPERATION.CHANGE_LOCATION;
                return EST_OPERATION.NODEFINE;
            }
        }

        private bool IsTask(string sTaskName)
        {
            return String.Compare(m_sFullname, sTaskName, true) == 0;
        }
    }

    /// <summary>
    /// A value type, so one local can be changed and added to a list again and again.
    /// </summary>
    public struct WMSStations
    {
        public string MAC;
        public string StationID;
    }
}
