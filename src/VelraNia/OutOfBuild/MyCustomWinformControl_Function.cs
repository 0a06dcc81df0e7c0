/*
 * Declares the task kinds, the static association-recovery object and the value types that carry
 * one scanned device's fields and a failed station's retry record.
 */
using System;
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

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The values are implicit: Assign 0, UpdateAndAssign 1, DoNothing 2, UnAssign 3, None 4,
        /// so inserting a member shifts every value after it.
        /// </summary>
        private enum TaskType
        {
            Assign = 0,
            UpdateAndAssign,
            DoNothing,
            UnAssign,
            None,
        };

        #region Connector
        #region private
        #endregion private
        #region public
        /// <summary>
        /// ObjItem embeds a full NetUSBServers by value, so the record keeps its own copy of the
        /// device fields.
        /// </summary>
        public struct WMSAssicationFailedStations
        {
            public string MAC;
            public string StationID;
            public NetUSBServers ObjItem;
            /// <summary>
            /// A plain int that starts at 0 in a new record.
            /// </summary>
            public int RetryCount;
        };
        #endregion public
        #endregion Connector

        /// <summary>
        /// A value type, so assigning or passing it copies every field, strings by reference.
        /// </summary>
        public struct NetUSBServers
        {
            /* Device Information  */
            public String Name;
            public uint use_dhcp;
            public uint IP;
            /// <summary>
            /// Fits in 64 bits, more than a MAC needs.
            /// </summary>
            public UInt64 MAC;
            public uint Subnet;
            public uint Device_port_number;
            public uint Same_segment;
            public uint Server_status;
            public uint Device_status;

            public String Assignment;
            public String Connection;

            public String Model;
            public String FWVersion;
            public String OwnerName;
            public String Password;

            public String Location;

            /// <summary>
            /// The integer fields default to 0 and the strings to null until set.
            /// </summary>
            public uint BoardType;
            public uint in_updating_fw;
            public uint name_use_unicode;
            public uint location_use_unicode;
            public int device_connection_status;
        };
    }
}
