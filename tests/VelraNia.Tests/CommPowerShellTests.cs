/*
 * Tests CommPowerShell's station count, session names and log-off against a stations data file
 * written by the constructor. VELRANIA_STATIONS points to that file, and ProgramFiles points to a
 * temp folder, so each test decides whether the module DLL exists. xUnit builds a new instance for
 * each fact: the constructor sets both variables, and Dispose restores them and deletes the
 * folder. Open creates the CommPowerShell, opens the shell and then imports the module; the facts
 * then query or close sessions on that instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace VelraNia.Tests
{
    /// <summary>
    /// CommPowerShell against the PowerShell stand-in, with a stations data file of its own
    /// (VELRANIA_STATIONS) and a ProgramFiles folder of its own for the station module. Both are
    /// process environment variables, hence the collection.
    /// </summary>
    [Collection("ProcessEnvironment")]
    public class CommPowerShellTests : IDisposable
    {
        private readonly string m_sFolder;
        /// <summary>
        /// The previous values are captured when the instance is built so Dispose can put them
        /// back, including null when a variable was unset.
        /// </summary>
        private readonly string m_sOldProgramFiles = Environment.GetEnvironmentVariable("ProgramFiles");
        private readonly string m_sOldStations = Environment.GetEnvironmentVariable("VELRANIA_STATIONS");

        public CommPowerShellTests()
        {
            m_sFolder = Path.Combine(Path.GetTempPath(), "vn-ps-" + Guid.NewGuid().ToString("N"));
            // Only the folder is created here; Open decides whether the module file exists inside
            // it.
            Directory.CreateDirectory(Path.Combine(m_sFolder, "Windows MultiPoint Server"));
            string sData = Path.Combine(m_sFolder, "stations.txt");
            // The host line comes first. The owner field of each station decides whether it
            // belongs to this host: "." and the local DNS name do, while another host name or an
            // empty owner does not.
            File.WriteAllLines(sData, new[]
            {
                "# this host's stations are A, C and E",
                "host|.|0|0",
                Station("001122334401", "Desk-A", 6, ".", 3),
                Station("001122334402", "Desk-B", 8, "OtherHost", 4),
                Station("001122334403", "Desk-C", 7, Dns.GetHostName(), 0),
                Station("001122334404", "Desk-D", 2, "", 0),
                Station("001122334405", "Desk-E", 6, ".", 9),
            });
            Environment.SetEnvironmentVariable("ProgramFiles", m_sFolder);
            Environment.SetEnvironmentVariable("VELRANIA_STATIONS", sData);
        }

        public void Dispose()
        {
            // Restoring the variables before the folder is deleted keeps later facts from pointing
            // at a path that no longer exists.
            Environment.SetEnvironmentVariable("ProgramFiles", m_sOldProgramFiles);
            Environment.SetEnvironmentVariable("VELRANIA_STATIONS", m_sOldStations);
            Directory.Delete(m_sFolder, true);
        }

        private static string Station(string sMac, string sName, int iServerStatus, string sOwner, int iSessionId)
        {
            // Counting from 0, the MAC is field 1, the name field 5, the server status field 11,
            // the owner field 15 and the session id the last field, 19, of the 20 pipe-separated
            // fields; the other fields are fixed.
            return string.Format("station|{0}|10.0.0.5|255.255.255.0|1|{1}|Lab|pw|ZC|1|10.5|{2}|1|1|1|{3}|0|0|0|{4}",
                sMac, sName, iServerStatus, sOwner, iSessionId);
        }

        private CommPowerShell Open(bool bWithModule)
        {
            if (bWithModule)
            {
                // An empty file is written at the module path built from the redirected
                // ProgramFiles; MissingModuleGivesNoStationsAndTheError depends on this file being
                // absent.
                File.WriteAllBytes(Path.Combine(m_sFolder, "Windows MultiPoint Server", "wmscmdlets.dll"), new byte[0]);
            }
            CommPowerShell ps = new CommPowerShell();
            // The shell is opened before the module is imported, and every query below needs both
            // steps done.
            ps.OpenPowerShell();
            ps.ImportWMSModule();
            return ps;
        }

        [Fact]
        public void StationCountAndNamesAreThisHostsStations()
        {
            CommPowerShell ps = Open(true);
            string sText;
            Queue qNames;

            Assert.Equal(3, ps.GetWMSStationCount(out sText, out qNames));
            // The first queued item is skipped; the rest are this host's names in file order.
            Assert.Equal(new object[] { "Desk-A", "Desk-C", "Desk-E" }, qNames.ToArray().Skip(1));

            // A second query on the instance counts each station once.
            Assert.Equal(3, ps.GetWMSStationCount(out sText, out qNames));
            // The overload without parameters gives the same count.
            Assert.Equal(3, ps.GetWMSStationCount());
        }

        [Fact]
        public void LogOffAllClosesEverySession()
        {
            CommPowerShell ps = Open(true);
            StringBuilder sbCmd;

            // sbCmd receives the commands that were sent. Desk-A has session 3 and Desk-E session
            // 9, so both close commands must appear.
            ps.LogOffAllWMSStation(out sbCmd);

            Assert.Contains("close-wmssession -sessionid 3", sbCmd.ToString());
            Assert.Contains("close-wmssession -sessionid 9", sbCmd.ToString());
            // The next query on the instance sends no close again.
            string sText;
            Queue qNames;
            // The count stays at 3 after the log-off.
            Assert.Equal(3, ps.GetWMSStationCount(out sText, out qNames));
            // sText carries PowerShell stream errors, and none must appear.
            Assert.DoesNotContain("PowerShell Streams Error", sText);
            // Another instance asks the server again: its stations are listed, none has a session.
            Queue qSessions = Open(true).GetWMSSession_Name();
            Assert.Equal(4, qSessions.Count);
            Assert.All(qSessions.Cast<string>(), s => Assert.Equal(string.Empty, s.Trim()));
        }

        [Fact]
        public void MissingModuleGivesNoStationsAndTheError()
        {
            // Without the module file the import fails: the count is 0 and the error text names
            // the DLL.
            CommPowerShell ps = Open(false);
            string sText;
            Queue qNames;

            Assert.Equal(0, ps.GetWMSStationCount(out sText, out qNames));
            Assert.Contains("PowerShell Streams Error:", sText);
            Assert.Contains("wmscmdlets.dll", sText);
        }
    }
}
