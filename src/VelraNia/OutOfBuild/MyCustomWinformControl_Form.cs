/*
 * Holds the shared state of the panel: the task button identifiers, the host hot key list, the
 * three static tables and a lock object.
 */
using System.Windows.Forms;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Security.AccessControl;
using System.Management.Automation;
using ObjectTable.Renderers;
using ObjectTable.Models;
using DeviceType;
using ObjectTable.Events;

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        #region private

        #region Form(外框)
        /// <summary>
        /// Each task has an explicit value from 0 to 11, so code that maps a value to a button
        /// keeps working if members are reordered.
        /// </summary>
        private enum BTN_TASK
        {
            ASSIGN = 0,
            UNASSIGN = 1,
            RENAME = 2,
            SETLOCATION = 3,
            NETWORK = 4,
            RESTART = 5,
            UPDATE_FW = 6,
            PWD = 7,
            SEARCH = 8,
            HOTKEY = 9,
            SELECTALL = 10,
            UNSELECTALL = 11,
        }
        #endregion Form(外框)
        #endregion private

        #region public
        /// <summary>
        /// This is a value type, so the list holds copies and changing a hot key means writing a
        /// new element back.
        /// </summary>
        public struct HostHotKey
        {
            public string HostName;
            public string HotKey;
        };
        /// <summary>
        /// Static, so every instance of the control shares one list.
        /// </summary>
        public static System.Collections.Generic.List<HostHotKey> m_HostHotKey = new System.Collections.Generic.List<HostHotKey>();

        #endregion public

        /// <summary>
        /// The three tables are static and shared by every instance.
        /// </summary>
        public static Table m_obtHostPClvi = new Table();

        public static Table m_obtDeviceScanlvi = new Table();

        public static Table m_obtDeviceAssignlvi = new Table();

        public static bool m_TaskResult = false;




    }
}
