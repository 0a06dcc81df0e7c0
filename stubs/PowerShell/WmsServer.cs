/*
 * STAND-IN of PowerShell (System.Management.Automation): the server behind the station cmdlets,
 * simulated from the stations data file that the device-service stand-in reads too.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace System.Management.Automation
{
    /// <summary>
    /// An object the station cmdlets write: its properties as label and value, in the order they
    /// are listed.
    /// </summary>
    internal sealed class ListObject : List<KeyValuePair<string, string>>
    {
        internal void Add(string sLabel, string sValue)
        {
            Add(new KeyValuePair<string, string>(sLabel, sValue));
        }
    }

    /// <summary>
    /// The stations of this server, read once per data file and kept for the rest of the process,
    /// so a closed session stays closed for every later instance.
    /// </summary>
    internal sealed class WmsServer
    {
        private const string STATIONS_ENV = "VELRANIA_STATIONS";
        private const string STATIONS_FILE = "stations.txt";
        // Field positions of a station line (0 is the word "station").
        private const int FIELD_NAME = 5;
        private const int FIELD_SERVER_STATUS = 11;
        private const int FIELD_DEVICE_STATUS = 12;
        private const int FIELD_OWNER = 15;
        private const int FIELD_SESSION_ID = 19;

        private static readonly Dictionary<string, WmsServer> m_Servers = new Dictionary<string, WmsServer>();
        private readonly List<Station> m_Stations = new List<Station>();

        private sealed class Station
        {
            internal int Id;
            internal string Name;
            internal bool DeviceConnected;
            internal int SessionId;
        }

        /// <summary>
        /// The server of the data file VELRANIA_STATIONS names, or else of stations.txt beside
        /// this assembly. A file that can't be read throws, and the cmdlet writes the error.
        /// </summary>
        internal static WmsServer Open()
        {
            string sFile = Environment.GetEnvironmentVariable(STATIONS_ENV);
            if (string.IsNullOrEmpty(sFile))
            {
                sFile = Path.Combine(Path.GetDirectoryName(typeof(WmsServer).Assembly.Location), STATIONS_FILE);
            }
            sFile = Path.GetFullPath(sFile);
            lock (m_Servers)
            {
                WmsServer server;
                if (!m_Servers.TryGetValue(sFile, out server))
                {
                    server = new WmsServer(sFile);
                    m_Servers.Add(sFile, server);
                }
                return server;
            }
        }

        /// <summary>
        /// Keeps the stations assigned to this machine (owner "." or this host name, server
        /// status 6 or 7), numbered from 1 in file order.
        /// </summary>
        private WmsServer(string sFile)
        {
            string sHostName = Dns.GetHostName();
            foreach (string sLine in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                string sText = sLine.Trim();
                if (sText.Length == 0 || sText.StartsWith("#"))
                {
                    continue;
                }
                string[] a_sField = sText.Split('|');
                for (int i = 0; i < a_sField.Length; i++)
                {
                    a_sField[i] = a_sField[i].Trim();
                }
                if (a_sField[0] != "station")
                {
                    continue;
                }
                string sOwner = a_sField[FIELD_OWNER];
                int iServerStatus = int.Parse(a_sField[FIELD_SERVER_STATUS]);
                if ((sOwner == "." || string.Equals(sOwner, sHostName, StringComparison.OrdinalIgnoreCase))
                    && (iServerStatus == 6 || iServerStatus == 7))
                {
                    int iDeviceStatus = int.Parse(a_sField[FIELD_DEVICE_STATUS]);
                    Station station = new Station();
                    station.Id = m_Stations.Count + 1;
                    station.Name = a_sField[FIELD_NAME];
                    station.DeviceConnected = iDeviceStatus == 1 || iDeviceStatus == 2;
                    station.SessionId = int.Parse(a_sField[FIELD_SESSION_ID]);
                    m_Stations.Add(station);
                }
            }
        }

        /// <summary>
        /// One object per station: Id, Name, IsAutoLogOn (the file has no auto log-on, so False),
        /// DeviceCounts {keyboards, mice, displays} (the file records no devices, so a station
        /// whose device status is connected, 1 or 2, counts one of each, any other none) and
        /// SessionId (empty when the station has no session).
        /// </summary>
        internal List<ListObject> GetStations()
        {
            List<ListObject> lStations = new List<ListObject>();
            lock (this)
            {
                foreach (Station station in m_Stations)
                {
                    ListObject item = new ListObject();
                    item.Add("Id", station.Id.ToString());
                    item.Add("Name", station.Name);
                    item.Add("IsAutoLogOn", "False");
                    item.Add("DeviceCounts", station.DeviceConnected ? "{1, 1, 1}" : "{0, 0, 0}");
                    item.Add("SessionId", station.SessionId > 0 ? station.SessionId.ToString() : string.Empty);
                    lStations.Add(item);
                }
            }
            return lStations;
        }

        /// <summary>
        /// One object per open session: the Id and Name of its station and its SessionId.
        /// </summary>
        internal List<ListObject> GetSessions()
        {
            List<ListObject> lSessions = new List<ListObject>();
            lock (this)
            {
                foreach (Station station in m_Stations)
                {
                    if (station.SessionId > 0)
                    {
                        ListObject item = new ListObject();
                        item.Add("Id", station.Id.ToString());
                        item.Add("Name", station.Name);
                        item.Add("SessionId", station.SessionId.ToString());
                        lSessions.Add(item);
                    }
                }
            }
            return lSessions;
        }

        /// <summary>
        /// Ends the session with this id; throws when no station has it.
        /// </summary>
        internal void CloseSession(int iSessionId)
        {
            lock (this)
            {
                foreach (Station station in m_Stations)
                {
                    if (iSessionId > 0 && station.SessionId == iSessionId)
                    {
                        station.SessionId = 0;
                        return;
                    }
                }
            }
            throw new ArgumentException(string.Format("Cannot find the WMS session with session id {0}.", iSessionId));
        }
    }
}
