/*
 * Checks the station and host tables of the add-in page through the shared AddInFixture: what they
 * list right after start, the warning a search raises for a station with failed devices, the
 * association check of a separately started dashboard, and a refresh that the service announces.
 * Most tests change the station list that the service reads by appending records to the file named
 * by VELRANIA_STATIONS. They then read the page's static tables column by column. The association
 * test starts its own dashboard with its own stations file and registry values, reads that
 * dashboard's trace from standard output, and removes the registry values and the folder
 * afterwards.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VelraNia.Tests
{
    /// <summary>The page at start, after a search and after an announcement of the service.</summary>
    [Collection("AddIn")]
    public class StationTablesTests
    {
        /// <summary>
        /// Handed in by xunit through the constructor; every test here reads the page through it.
        /// </summary>
        private readonly AddInFixture m_AddIn;

        public StationTablesTests(AddInFixture addIn)
        {
            m_AddIn = addIn;
        }

        [Fact]
        public void AfterStartTheTablesShowTheStationsAndTheHostsWithoutAClick()
        {
            // Each station sits in only one of the two start lists: T-Free and T-Other must be
            // among ClientsAtStart, and T-Mine only among AssignedAtStart.
            Assert.Contains("T-Free", m_AddIn.ClientsAtStart);
            Assert.Contains("T-Other", m_AddIn.ClientsAtStart);
            Assert.DoesNotContain("T-Mine", m_AddIn.ClientsAtStart);
            Assert.Contains("T-Mine", m_AddIn.AssignedAtStart);
            Assert.DoesNotContain("T-Other", m_AddIn.AssignedAtStart);

            // Column 0 of the host table must list both this machine's DNS name and WMS-HOST-02.
            Assert.Contains(Dns.GetHostName(), m_AddIn.Column(MyCustomWinformControl.m_obtHostPClvi, 0));
            Assert.Contains("WMS-HOST-02", m_AddIn.Column(MyCustomWinformControl.m_obtHostPClvi, 0));
            // Finds the index of T-Mine's row through the name column (1), then reads column 5 at
            // that index; this relies on both Column calls returning the rows in the same order.
            string[] assigned = m_AddIn.Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 1);
            Assert.Equal("00:1F:D8:C0:00:02", m_AddIn.Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 5)[Array.IndexOf(assigned, "T-Mine")]);
        }

        [Fact]
        public void AStationWhoseDevicesFailedGivesItsWarningAfterASearch()
        {
            // The original lines are kept so that the finally block restores the file exactly,
            // whatever the test adds or the assertions do.
            string sFile = Environment.GetEnvironmentVariable("VELRANIA_STATIONS");
            string[] saved = File.ReadAllLines(sFile);
            try
            {
                // The record's MAC 001FD8C000E7 is expected back in colon form as
                // 00:1F:D8:C0:00:E7 once the search has found the station.
                File.AppendAllLines(sFile, new[]
                {
                    "station|001FD8C000E7|192.168.10.107|255.255.255.0|0|T-Failed|Hall||ZC-3869|6|22.5|7|0|2|1|.|0|10|0|0",
                });
                m_AddIn.Search("T-Failed");

                // The search has to produce a message that names the station's MAC before the
                // warning box is looked for.
                Assert.True(m_AddIn.WaitForMessage("00:1F:D8:C0:00:E7"));
                Form box = m_AddIn.WaitForForm(PreDefine.STR_WARNING);
                m_AddIn.Answer(box, DialogResult.OK);
                Assert.True(m_AddIn.WaitFor(() => !box.Visible));
                // Reads the private warning queue by reflection on the UI thread; a count of 0
                // means the answered warning was the last one waiting. If the field is renamed,
                // GetField returns null and this line throws.
                Assert.Equal(0, m_AddIn.Ui(() => ((Queue)typeof(MyCustomWinformControl).GetField("m_queueShowMsgForDeviceFailedItem",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_AddIn.Control)).Count));
            }
            finally
            {
                // Restores the station file even when an assertion failed, so later tests see the
                // original list.
                File.WriteAllLines(sFile, saved);
            }
        }

        /// <summary>
        /// The start command with the association recovery on: the station whose registry name
        /// get-wmsstation does not list is reset when the timer fires, with no click before.
        /// </summary>
        [Fact]
        public void FromStartTheAssociationCheckResetsTheStationPowerShellDoesNotList()
        {
            // A new folder per run, so nothing from another run can be picked up.
            string sFolder = Path.Combine(Path.GetTempPath(), "vn-assoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sFolder, "Windows MultiPoint Server"));
            // Places an empty wmscmdlets.dll under the Windows MultiPoint Server folder of the
            // directory that becomes ProgramFiles for the started dashboard.
            File.WriteAllBytes(Path.Combine(sFolder, "Windows MultiPoint Server", "wmscmdlets.dll"), new byte[0]);
            // One host and two stations; they differ only in MAC, address and name, so the
            // registry values below decide which one is reset.
            File.WriteAllLines(Path.Combine(sFolder, "stations.txt"), new[]
            {
                "host|.|0|0",
                "station|001FD8C00031|172.16.5.31|255.255.0.0|0|A-Lost-31|Gym||ZC-3869|6|22.5|6|0|1|1|.|0|30|0|0",
                "station|001FD8C00032|172.16.5.32|255.255.0.0|0|A-Kept-32|Gym||ZC-3869|6|22.5|6|0|1|1|.|0|30|0|0",
            });
            // Turns the association recovery on, with its polling time, under the service key that
            // the finally block cleans.
            SetRegistry(@"SOFTWARE\Generic\WMS Zero Client Service", "AssociationFailMode", 1, "AssociationFailPollingTime", 15);
            // The friendly name of 31 differs from its station name A-Lost-31, while that of 32
            // matches A-Kept-32; only 31 must be reset.
            SetRegistry(STATIONS_KEY + @"\31", "Station Hub", @"USB\ROOT_HUB20\D8C00031", "Friendly Name", "Station-31");
            SetRegistry(STATIONS_KEY + @"\32", "Station Hub", @"USB\ROOT_HUB20\D8C00032", "Friendly Name", "A-Kept-32");

            // Collects the dashboard's output lines so the assertions can search them.
            TraceLines trace = new TraceLines();
            Process dashboard = AddInFixture.StartDashboard(delegate (ProcessStartInfo start)
            {
                start.EnvironmentVariables["VELRANIA_STATIONS"] = Path.Combine(sFolder, "stations.txt");
                start.EnvironmentVariables["ProgramFiles"] = sFolder;
                // Sends the dashboard's Trace output to standard output, which is redirected on
                // the next line and read below.
                start.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Out";
                start.RedirectStandardOutput = true;
            });
            try
            {
                // Data is null when the stream ends, so an empty line is stored instead of null.
                dashboard.OutputDataReceived += (sender, line) => trace.WriteLine(line.Data ?? string.Empty);
                dashboard.BeginOutputReadLine();

                // Waits with a bound of 90 for the line that ends the retry list, so the reset
                // lines below are already written when they are checked.
                Assert.True(m_AddIn.WaitFor(() => trace.Lines().Any(l => l.Contains("Must Retry Association Failed List_End")), 90));
                // The reset of 31 must appear with nRet = 1; any reset line for 32 fails the test.
                Assert.Contains(trace.Lines(), l => l.Contains("est_reset_connection, mac= 00:1F:D8:C0:00:31, nRet = 1"));
                Assert.DoesNotContain(trace.Lines(), l => l.Contains("est_reset_connection, mac= 00:1F:D8:C0:00:32"));
            }
            finally
            {
                // The dashboard is killed before its registry values and folder are removed.
                dashboard.Kill();
                using (RegistryKey service = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service"))
                {
                    service.DeleteValue("AssociationFailMode", false);
                    service.DeleteValue("AssociationFailPollingTime", false);
                }
                // Removes the whole Stations key, not only the 31 and 32 subkeys; false keeps a
                // missing key from throwing.
                Registry.LocalMachine.DeleteSubKeyTree(STATIONS_KEY, false);
                Directory.Delete(sFolder, true);
            }
        }

        /// <summary>
        /// Parent key of the per-station subkeys written by SetRegistry.
        /// </summary>
        private const string STATIONS_KEY = @"SOFTWARE\Microsoft\Windows MultiPoint Server\Stations";

        /// <summary>
        /// Creates the key under HKLM if it is absent and writes two named values, so each call
        /// sets up one registry key in full.
        /// </summary>
        private static void SetRegistry(string sKey, string sName1, object value1, string sName2, object value2)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(sKey))
            {
                key.SetValue(sName1, value1);
                key.SetValue(sName2, value2);
                // Writes the values out before the method returns, ahead of the dashboard start
                // that reads them.
                key.Flush();
            }
        }

        [Fact]
        public void AnAnnouncementOfTheServiceRefreshesTheTables()
        {
            // Starts a search of the page's own first, so the announcements below can arrive while
            // that search is busy.
            m_AddIn.Search("T-Free");
            // The added T-Late record is not removed afterwards, so later tests see it in the
            // station list.
            File.AppendAllLines(Environment.GetEnvironmentVariable("VELRANIA_STATIONS"), new[]
            {
                "station|001FD8C000FF|192.168.10.199|255.255.255.0|0|T-Late|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            });

            // The page lets an announcement pass while its own search is still busy, so the
            // service is asked again until one lands.
            bool bShown = false;
            for (int i = 0; i < 5 && !bShown; i++)
            {
                int nErrorCode;
                // Each round asks the service to search again and needs a positive result; then
                // the round waits with a bound of 5 for T-Late to show in the scan table's name
                // column.
                Assert.True(ServiceClientAPI.est_search(out nErrorCode) > 0);
                bShown = m_AddIn.WaitFor(() => m_AddIn.Column(MyCustomWinformControl.m_obtDeviceScanlvi, 1).Contains("T-Late"), 5);
            }
            Assert.True(bShown);
        }
    }
}
