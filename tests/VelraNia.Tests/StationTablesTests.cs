using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace VelraNia.Tests
{
    /// <summary>The page at start, after a search and after an announcement of the service.</summary>
    [Collection("AddIn")]
    public class StationTablesTests
    {
        private readonly AddInFixture m_AddIn;

        public StationTablesTests(AddInFixture addIn)
        {
            m_AddIn = addIn;
        }

        [Fact]
        public void SearchShowsTheStationsInTheirTablesAndTheHosts()
        {
            Assert.Contains(Dns.GetHostName(), m_AddIn.Column(MyCustomWinformControl.m_obtHostPClvi, 0));

            m_AddIn.Search("T-Free");

            string[] clients = m_AddIn.Column(MyCustomWinformControl.m_obtDeviceScanlvi, 1);
            string[] assigned = m_AddIn.Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 1);
            Assert.Contains("T-Free", clients);
            Assert.Contains("T-Other", clients);
            Assert.DoesNotContain("T-Mine", clients);
            Assert.Contains("T-Mine", assigned);
            Assert.DoesNotContain("T-Other", assigned);
            Assert.True(m_AddIn.WaitFor(() => m_AddIn.Column(MyCustomWinformControl.m_obtHostPClvi, 0).Contains("WMS-HOST-02")));
            Assert.Equal("00:1F:D8:C0:00:02", m_AddIn.Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 5)[Array.IndexOf(assigned, "T-Mine")]);
        }

        [Fact]
        public void AnAnnouncementOfTheServiceRefreshesTheTables()
        {
            m_AddIn.Search("T-Free");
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
                Assert.True(ServiceClientAPI.est_search(out nErrorCode) > 0);
                bShown = m_AddIn.WaitFor(() => m_AddIn.Column(MyCustomWinformControl.m_obtDeviceScanlvi, 1).Contains("T-Late"), 5);
            }
            Assert.True(bShown);
        }
    }
}
