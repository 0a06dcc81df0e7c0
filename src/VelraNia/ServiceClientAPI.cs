/*
 * The device-service API (EstService.dll): the est_* calls the add-in makes, the structs they
 * fill or read and the enums and string tables that explain their values. Calls return a
 * negative value on failure; EST_API_FAIL means the out error code indexes
 * EST_ERROR_CODE_LIST_STR. Requests (config, assign, clear, hotkey, backup lists, display values)
 * are answered later through the events: config succeeded, or config failed with the code
 * est_get_set_config_return_failed_error_code gives. A search is answered by the announcement.
 */
using System;
using System.Runtime.InteropServices;

namespace VelraNia
{
    public static class ServiceClientAPI
    {
        private const string EST_SERVICE_DLL = "EstService.dll";

        /// <summary>
        /// Return value of a call that failed with a valid error code (an EST_ERROR_CODE_LIST_STR
        /// index).
        /// </summary>
        public const int EST_API_FAIL = -3;

        /// <summary>
        /// SetServer.setting_cmd bits; several may be OR-ed into one request.
        /// </summary>
        [Flags]
        public enum ESTSETTING_CMD
        {
            EST_SETTING_ADAPTER_NAME = 0x0001,
            EST_SETTING_ADAPTER_SERVER = 0x0002,
            EST_SETTING_ADAPTER_PWD = 0x0004,
            EST_SETTING_ADAPTER_LOCATION = 0x0008,
            EST_SETTING_FW_NAME = 0x0010,
            EST_SETTING_RESET = 0x0020,
            EST_SETTING_IDENTIFY = 0x0040,
            EST_SETTING_STOP_IDENTIFY = 0x0080
        }

        /// <summary>
        /// How the service reaches a station; indexes EST_CONNECTION_STATUS_STR.
        /// </summary>
        public enum EST_CONNECTION_STATUS
        {
            EST_CONNECTION_DISCONNECTED = 0,
            EST_CONNECTION_CONNECTED = 1,
            EST_CONNECTION_BROADCAST_ONLY = 2
        }

        /// <summary>
        /// Text of each error code.
        /// </summary>
        public static readonly string[] EST_ERROR_CODE_LIST_STR = new string[]
        {
            "No error",
            "The request was refused",
            "The station did not answer in time",
            "The service client is not initialized",
            "Invalid parameter",
            "Station not found",
            "The service is busy",
            "The network is busy (IP address conflict)",
            "The station is busy on another host",
            "The station is busy on this host",
            "Firmware file not found or without a version",
            "The station is updating its firmware",
            "The hotkey is used by another host"
        };

        /// <summary>
        /// Text of each state; server_status and device_status share this numbering (device
        /// 0-3, server 4-12).
        /// </summary>
        public static readonly string[] EST_STATE_ENUM_STR = new string[]
        {
            "No connection",
            "Connected",
            "In use",
            "Connecting",
            "Not assigned",
            "Not assigned (locked)",
            "Assigned to this host",
            "Assigned to this host (locked)",
            "Assigned to another host",
            "Assigned to another host (locked)",
            "IP address conflict",
            "Restarting",
            "No response"
        };

        /// <summary>
        /// Text of each EST_CONNECTION_STATUS.
        /// </summary>
        public static readonly string[] EST_CONNECTION_STATUS_STR = new string[]
        {
            "Disconnected",
            "Connected",
            "Reached by broadcast only"
        };

        /// <summary>
        /// A configuration request. name and location_ptr are ASCII for stations whose MAC starts
        /// 00-1F-D8 and UTF-16LE for the others; fw_name is a NUL-terminated UTF-16 path and
        /// password_ptr a NUL-terminated ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SetServer
        {
            public uint setting_cmd;
            public uint ip;
            public uint subnet;
            public uint dhcp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public byte[] location_ptr;
            public IntPtr fw_name;
            public IntPtr password_ptr;
        }

        /// <summary>
        /// A station as the service knows it. Name and location are UTF-16LE when their
        /// *_use_unicode flag is 1, else ASCII; fw_version holds the major version in byte 0 and
        /// the minor in byte 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ServerInfo
        {
            public ulong mac;
            public uint ip;
            public uint subnet;
            public uint use_dhcp;
            public uint same_segment;
            public uint device_port_number;
            public uint server_status;
            public uint device_status;
            public uint board_type;
            public uint fw_version;
            public uint in_updating_fw;
            public uint name_use_unicode;
            public uint location_use_unicode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] ch_server_name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public byte[] location;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] password;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] model_name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] owner_name;
        }

        /// <summary>
        /// A host name, ANSI, NUL padded.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HostName
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] ch_host_name;
        }

        /// <summary>
        /// A station MAC as text (XX:XX:XX:XX:XX:XX), ANSI, NUL padded.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct StationMAC
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ch_MAC_str_name;
        }

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_init(out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_destroy();

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_annoucement_event(ref IntPtr hEvent);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_set_config_return_successed_event(ref IntPtr hEvent);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_set_config_return_failed_event(ref IntPtr hEvent);

        /// <summary>
        /// The error code of the last failure.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_set_config_return_failed_error_code(out int errorCode);

        /// <summary>
        /// Starts a search; the announcement event follows.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_search(out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_server_count(out uint count);

        /// <summary>
        /// index runs from 1 to the server count.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_server_address(uint index, out ulong mac);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_server_info(ulong mac, out ServerInfo info, out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_server_connection_status(ulong mac, out EST_CONNECTION_STATUS status, out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_assign(ulong mac, out int errorCode);

        /// <summary>
        /// hostName points to a NUL-terminated ANSI host name.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_assign_host_name(ulong mac, IntPtr hostName, out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_clear(ulong mac, out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_reset_connection(ulong mac, out int errorCode);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_set_config(ulong mac, ref SetServer config, out int errorCode);

        /// <summary>
        /// Sets this host's hotkey code (0 = none).
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_set_wms_local_key(byte key);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_host_info_count(out uint count);

        /// <summary>
        /// index runs from 0; key is the host's hotkey code (0 = none).
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_host_info(uint index, out HostName host, out byte key);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_backup_host_count(out uint count);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_backup_host(uint index, out HostName host);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_add_wms_backup_host(HostName host);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_remove_wms_backup_host(HostName host);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_backup_station_count(out int count);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_wms_backup_station(int index, out StationMAC mac);

        /// <summary>
        /// Replaces the backup-station list; macList points to count MAC texts written back to
        /// back as one NUL-terminated ANSI string.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_set_wms_backup_station(int count, IntPtr macList);

        /// <summary>
        /// Asks the station at ip for its display power-saving value, which
        /// est_get_display_powersaving_value then returns.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_send_get_display_powersaving_value(uint ip);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_get_display_powersaving_value(out byte value);

        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_set_display_powersaving_value(uint ip, byte value);

        /// <summary>
        /// Tells the service the host's power state changed; it searches again.
        /// </summary>
        [DllImport(EST_SERVICE_DLL)]
        public static extern int est_PowerEvent();
    }
}
