/*
 * Drives each station task of the add-in page as a user would. A test ticks rows, presses the
 * button the task panel offers, answers confirmation boxes and fills dialogs. The result is then
 * checked in the page's tables and in the simulated service through est_get_server_info. A partial
 * of AddInFixture adds station records, one name per test or guard, so tests do not share a
 * station's state. A trace listener is added for the life of each test instance and removed in
 * Dispose; it lets Box count message boxes shown in that test only. A test usually runs Offer or
 * Run, then Window or Box, then Type and Press, and finally Shows, Cell or Info.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ObjectTable.Models;
using Xunit;
using static VelraNia.Tests.AddInFixture;

namespace VelraNia.Tests
{
    public partial class AddInFixture
    {
        /// <summary>
        /// Pipe-separated records: field 1 is the MAC in hex without separators and field 5 the
        /// station name, as Mac reads them. Each name is used by one test only, so one test's
        /// changes to a station do not affect another.
        /// </summary>
        private static readonly string[] StationTaskStations =
        {
            // A host whose name the page refuses to assign stations to.
            "host|S_HOST|0|0",
            // One station per test; the tasks
            "station|001FD8C00901|192.168.10.121|255.255.255.0|0|S-Rename|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00902|192.168.10.122|255.255.255.0|0|S-Network|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00903|192.168.10.123|255.255.255.0|0|S-Dhcp|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00904|192.168.10.124|255.255.255.0|0|S-Restart|Hall||ZC-3869|6|22.5|4|1|0|1||0|10|0|0",
            "station|001FD8C00905|192.168.10.125|255.255.255.0|0|S-Firmware|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00906|192.168.10.126|255.255.255.0|0|S-Location|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00907|192.168.10.127|255.255.255.0|0|S-Identify|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00908|192.168.10.128|255.255.255.0|0|S-Password|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00909|192.168.10.129|255.255.255.0|0|S-Assign|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00910|192.168.10.130|255.255.255.0|0|S-ToHost2|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00911|192.168.10.131|255.255.255.0|0|S-Unassign|Hall||ZC-3869|6|22.5|6|0|0|1|.|0|10|0|0",
            "station|001FD8C00912|192.168.10.132|255.255.255.0|0|S-Multi1|Hall||ZC-3869|6|22.5|6|0|0|1|.|0|10|0|0",
            "station|001FD8C00913|192.168.10.133|255.255.255.0|0|S-Multi2|Hall||ZC-3869|6|22.5|6|0|0|1|.|0|10|0|0",
            "station|001FD8C00914|192.168.10.134|255.255.255.0|0|S-Menu|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            // The stand-in's failures
            "station|001FD8C00915|192.168.10.135|255.255.255.0|0|S-Far|Hall||ZC-3869|6|22.5|6|0|0|0|.|0|10|0|0",
            "station|001FD8C00916|192.168.10.136|255.255.255.0|0|S-Conflict|Hall||ZC-3869|6|22.5|10|0|0|1||0|10|0|0",
            "station|001FD8C00918|192.168.10.138|255.255.255.0|0|S-InUse|Hall||ZC-3869|6|22.5|8|1|0|1|WMS-HOST-03|0|10|0|0",
            "station|001FD8C00919|192.168.10.139|255.255.255.0|0|S-Updating|Hall||ZC-3869|6|22.5|4|0|0|1||1|10|0|0",
            "station|001FD8C00920|192.168.10.140|255.255.255.0|0|S-BadFw|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            // The guards
            "station|001FD8C00921|192.168.10.141|255.255.255.0|0|S-Pair1|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00922|192.168.10.142|255.255.255.0|0|S-Pair2|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00923|192.168.10.143|255.255.255.0|0|S-Stale|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00924|192.168.10.144|255.255.255.0|0|S-Session|Hall||ZC-3869|6|22.5|4|2|0|1||0|10|0|0",
            "station|001FD8C00925|192.168.10.145|255.255.255.0|0|S-Far2|Hall||ZC-3869|6|22.5|6|0|0|0|.|0|10|0|0",
            "station|001FD8C00926|192.168.10.146|255.255.255.0|0|S-Under|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            // The dialogs' input checks
            "station|001FD8C00927|192.168.10.147|255.255.255.0|0|S-NameCheck|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00928|192.168.10.148|255.255.255.0|0|S-NetCheck|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00929|192.168.10.149|255.255.255.0|0|S-PwdCheck|Hall|secret|ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00930|192.168.10.150|255.255.255.0|0|S-FwCheck|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
        };
    }

    /// <summary>
    /// The station tasks, started from the task panel (one from the context menu) of the page as
    /// the dashboard joins it, against the device stand-in; the result is read from the tables,
    /// and from the stand-in where the tables do not show it.
    /// </summary>
    [Collection("AddIn")]
    public class StationTaskTests : IDisposable
    {
        /// <summary>
        /// Gives access to the page, its UI thread and the waits that all helpers use.
        /// </summary>
        private readonly AddInFixture m_AddIn;

        /// <summary>What the add-in traces during this test only (message boxes among it).</summary>
        private readonly TraceLines m_Trace = new TraceLines();

        /// <summary>
        /// Trace.Listeners is shared by the whole process, so the listener is added per test
        /// instance and removed in Dispose. Without the removal, earlier tests' message boxes would
        /// count toward Box's nth.
        /// </summary>
        public StationTaskTests(AddInFixture addIn)
        {
            m_AddIn = addIn;
            Trace.Listeners.Add(m_Trace);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(m_Trace);
        }

        /// <summary>The simulated station's identify signal (1 on, 0 off); not a service call.</summary>
        [DllImport("libEstService.so")]
        private static extern int estsim_station_identifying(ulong mac);

        /// <summary>
        /// The tests expect this table to hold the stations not given to the selected host, with
        /// "N/A" in column 3 for free ones.
        /// </summary>
        private static Table Scan
        {
            get { return MyCustomWinformControl.m_obtDeviceScanlvi; }
        }

        /// <summary>
        /// The tests expect this table to hold the stations of the selected host, with that host's
        /// name in column 3.
        /// </summary>
        private static Table Assigned
        {
            get { return MyCustomWinformControl.m_obtDeviceAssignlvi; }
        }

        #region Helpers

        private static ulong Mac(string station)
        {
            // Takes the first record with at least six fields whose field 5 is the name, and
            // throws if none matches. The hex MAC field is then parsed: "001FD8C00901" becomes
            // 0x001FD8C00901. Because the lookup uses the record, a station renamed by a test
            // still resolves by its old name.
            string record = AddInFixture.Stations.First(s => s.Split('|').Length > 5 && s.Split('|')[5] == station);
            return Convert.ToUInt64(record.Split('|')[1], 16);
        }

        /// <summary>The station as the device stand-in keeps it.</summary>
        private static ServiceClientAPI.ServerInfo Info(string station)
        {
            // A negative result from est_get_server_info fails the test instead of returning an
            // empty structure.
            ServiceClientAPI.ServerInfo info;
            int nError;
            Assert.True(ServiceClientAPI.est_get_server_info(Mac(station), out info, out nError) >= 0);
            return info;
        }

        private static string Text(byte[] field)
        {
            // The service's text fields are fixed-size buffers padded with NUL bytes; for example
            // "pw1" followed by NULs becomes "pw1".
            return Encoding.ASCII.GetString(field).TrimEnd('\0');
        }

        /// <summary>Shows the page's tables with the station in one of them, searching when needed.</summary>
        private void Show(string station)
        {
            // The search runs only when neither table already shows the station, so repeated calls
            // do not restart a search.
            if (Row(Scan, station) == null && Row(Assigned, station) == null)
            {
                m_AddIn.Search(station);
                // The search ends with the normal cursor.
                Assert.True(m_AddIn.WaitFor(() => Cursor.Current == Cursors.Default));
            }
        }

        private Row Row(Table table, string station)
        {
            // Runs on the UI thread and matches the name in column 1; returns null when no row has
            // the name.
            return m_AddIn.Ui(() => table.TableModel.Rows.Cast<Row>().FirstOrDefault(r => r.Cells[1].Text == station));
        }

        /// <summary>The text of a column of the station's row, or null when the table lacks the station.</summary>
        private string Cell(Table table, string station, int column)
        {
            // The row and its cell text are read in two separate UI calls.
            Row row = Row(table, station);
            return row == null ? null : m_AddIn.Ui(() => row.Cells[column].Text);
        }

        /// <summary>Waits until the table shows the station with the given column text (null: not at all).</summary>
        private bool Shows(Table table, string station, int column, string text)
        {
            // Passing null waits until the station has left the table, because Cell returns null
            // for a missing row.
            return m_AddIn.WaitFor(() => Cell(table, station, column) == text);
        }

        /// <summary>
        /// Makes the table the page's active one, ticks exactly the given stations, as clicks do,
        /// and waits until the task panel offers the button. While a task still runs the panel
        /// offers Search only, so the stations are ticked again until it offers the button.
        /// </summary>
        private Button Offer(Table table, string button, params string[] stations)
        {
            // stations[0] must exist: at least one station is needed, and the first one decides
            // whether a search is run.
            Show(stations[0]);
            Idle();
            // A finished task's progress worker ends at its next one-second step, and then closes
            // the progress shared with the next task; the page itself waits 1.05 s between the
            // stations of a batch.
            System.Threading.Thread.Sleep(1100);
            Button offered = null;
            m_AddIn.WaitFor(delegate
            {
                // Every station must have a row whose check box (column 0) is enabled; until then
                // the round fails and WaitFor tries again.
                Row[] rows = table.TableModel.Rows.Cast<Row>().ToArray();
                if (!stations.All(s => rows.Any(r => r.Cells[1].Text == s && r.Cells[0].Enabled)))
                {
                    return false;
                }
                table.Focus();
                // Unticks every ticked row first, so the ticks left over from an earlier test or
                // round are not added to the selection.
                foreach (Row row in rows.Where(r => r.Cells[0].Checked))
                {
                    row.Cells[0].Checked = false;
                }
                foreach (Row row in rows.Where(r => stations.Contains(r.Cells[1].Text)))
                {
                    row.Cells[0].Checked = true;
                }
                // Searches the whole control tree for a visible button with that name that still
                // has a parent.
                offered = m_AddIn.Control.Controls.Find(button, true).OfType<Button>().FirstOrDefault(b => b.Parent != null && b.Visible);
                return offered != null;
            });
            Assert.True(offered != null, button + " not offered for " + string.Join(", ", stations));
            return offered;
        }

        /// <summary>Ticks the stations and starts the task with its button on the panel.</summary>
        private void Run(Table table, string button, params string[] stations)
        {
            Button offered = Offer(table, button, stations);
            // The click is posted rather than waited on, because it can open a modal confirmation
            // box that the test still has to answer.
            m_AddIn.Post(delegate { offered.PerformClick(); });
        }

        /// <summary>Waits for an open window with exactly this title.</summary>
        private Form Window(string title)
        {
            Form found = null;
            m_AddIn.WaitFor(delegate
            {
                // Takes the most recently opened visible form with that title, so a newer window
                // wins over an older one with the same title.
                found = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == title);
                return found != null;
            });
            Assert.True(found != null, "no window " + title);
            return found;
        }

        /// <summary>
        /// Waits until the add-in has shown a message box with the text for the nth time in this
        /// test, and returns the box.
        /// </summary>
        private Form Box(string text, int nth = 1)
        {
            // Line breaks in the expected text become spaces before the match, because the trace
            // is matched line by line.
            string line = text.Replace("\n", " ");
            // Counts every traced message box with the text in this test; nth is needed when the
            // same message was already shown earlier in the test, as with STR_FILENAME_ERROR,
            // whose second showing is awaited with nth 2.
            Assert.True(m_AddIn.WaitFor(() => m_Trace.Lines().Count(l => l.Contains("MESSAGEBOXEX") && l.Contains(line)) >= nth), "no message " + text);
            Form found = null;
            m_AddIn.WaitFor(delegate
            {
                // Returns the most recent visible MessageBoxForm and does not check its text; it
                // relies on the box that was just traced being the last one opened.
                found = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                return found != null;
            });
            Assert.True(found != null, "no message box for " + text);
            return found;
        }

        /// <summary>Answers the nth message box with the text.</summary>
        private void Reply(string text, DialogResult result, int nth = 1)
        {
            m_AddIn.Answer(Box(text, nth), result);
        }

        /// <summary>Sets a text box of a dialog (without waiting: a check may open a message box).</summary>
        private static void Type(Form dialog, string box, string text)
        {
            // Type and Press both queue their work on the dialog's thread, so a Type followed by a
            // Press runs in that order and Submit sees the new text.
            dialog.BeginInvoke((Action)delegate { Find<TextBox>(dialog, box).Text = text; });
        }

        /// <summary>Clicks a button of a dialog (without waiting: it may open a message box).</summary>
        private static void Press(Form dialog, string button)
        {
            dialog.BeginInvoke((Action)delegate { Find<Button>(dialog, button).PerformClick(); });
        }

        private bool Closed(Form dialog)
        {
            // Waits only until the dialog is hidden; it does not check that the dialog was
            // disposed.
            return m_AddIn.WaitFor(() => !dialog.Visible);
        }

        /// <summary>
        /// Waits until the page is idle again: the check boxes are enabled and no row is marked as
        /// processing (a finished task's mark stays until the page has read the stations again).
        /// </summary>
        private void Idle()
        {
            string sBusy = null;
            m_AddIn.WaitFor(delegate
            {
                // A row counts as busy when its check box is disabled or its status column (2)
                // starts with STR_PROCESSING; the busy names are collected so the failure message
                // can list them.
                sBusy = string.Join(", ", new[] { Scan, Assigned }.SelectMany(t => t.TableModel.Rows.Cast<Row>())
                    .Where(r => !r.Cells[0].Enabled || (r.Cells[2].Text ?? "").StartsWith(PreDefine.STR_PROCESSING))
                    .Select(r => r.Cells[1].Text));
                return sBusy.Length == 0;
            });
            Assert.True(sBusy.Length == 0, "still processing: " + sBusy);
        }

        #endregion

        #region One test per task

        [Fact]
        public void AssignGivesTheStationToThisHost()
        {
            // Yes answers the assign confirmation; the station must then move to Assigned with
            // this host in column 3 and leave Scan.
            Run(Scan, "_fBTN_Assign", "S-Assign");
            Reply(PreDefine.STR_ASSIGN, DialogResult.Yes);

            Assert.True(Shows(Assigned, "S-Assign", 3, Dns.GetHostName()));
            Assert.Null(Cell(Scan, "S-Assign", 1));
            // Also checks that the service records this machine as the owner, not just the page.
            Assert.Equal(Dns.GetHostName(), Text(Info("S-Assign").owner_name));
        }

        [Fact]
        public void AssignWhileAnotherHostIsSelectedGivesTheStationToThatHost()
        {
            Show("S-ToHost2");
            // With WMS-HOST-02 selected, the assign goes to that host, not to this machine.
            m_AddIn.SelectHost("WMS-HOST-02");
            try
            {
                Run(Scan, "_fBTN_Assign", "S-ToHost2");
                Reply(PreDefine.STR_ASSIGN, DialogResult.Yes);

                Assert.True(Shows(Assigned, "S-ToHost2", 3, "WMS-HOST-02"));
                Assert.Equal("WMS-HOST-02", Text(Info("S-ToHost2").owner_name));
            }
            finally
            {
                // Waits for the page to become idle before selecting this host again, so the
                // switch does not land in the middle of the refresh.
                Idle();
                m_AddIn.SelectHost(Dns.GetHostName());
            }
            // Once this host is selected again, the station belongs to another host, so it shows
            // in Scan with WMS-HOST-02 as its owner.
            Assert.True(Shows(Scan, "S-ToHost2", 3, "WMS-HOST-02"));
        }

        [Fact]
        public void UnassignFreesOneStation()
        {
            Run(Assigned, "_fBTN_UnAssign", "S-Unassign");
            Reply(PreDefine.STR_UNASSIGN, DialogResult.Yes);

            // A freed station returns to Scan with "N/A" as its owner.
            Assert.True(Shows(Scan, "S-Unassign", 3, "N/A"));
            Assert.Null(Cell(Assigned, "S-Unassign", 1));
        }

        [Fact]
        public void UnassignFreesSeveralStations()
        {
            // Both rows are ticked, so a single confirmation covers the whole batch.
            Run(Assigned, "_fBTN_UnAssign", "S-Multi1", "S-Multi2");
            Reply(PreDefine.STR_UNASSIGN, DialogResult.Yes);

            Assert.True(Shows(Scan, "S-Multi1", 3, "N/A"));
            Assert.True(Shows(Scan, "S-Multi2", 3, "N/A"));
            Assert.Null(Cell(Assigned, "S-Multi2", 1));
        }

        [Fact]
        public void RenameChangesTheStationName()
        {
            Run(Scan, "_fBTN_Ranme", "S-Rename");
            Form dialog = Window(PreDefine.DLG_RENAME_TXT);
            Type(dialog, "_ftxtName", "S-Renamed");
            Press(dialog, "_fBtn_Submit");

            // The renamed row is found by its new name, and the address in column 6 confirms that
            // it is the same station.
            Assert.True(Shows(Scan, "S-Renamed", 6, "192.168.10.121"));
            // Info still looks the station up under "S-Rename", because Mac reads the unchanged
            // record.
            Assert.Equal("S-Renamed", Text(Info("S-Rename").ch_server_name));
        }

        [Fact]
        public void NetworkSetsAStaticAddress()
        {
            Run(Scan, "_fBTN_Network", "S-Network");
            Form dialog = Window(PreDefine.DLG_NETWORK_TXT);
            Type(dialog, "_ftxtIPBox4", "160");
            Type(dialog, "_ftxtSubnetBox4", "128");
            Press(dialog, "_fBtn_Submit");

            Assert.True(Shows(Scan, "S-Network", 6, "192.168.10.160"));
            Assert.Equal("255.255.255.128", CommFun.Uint2IPaddress(Info("S-Network").subnet));
        }

        [Fact]
        public void NetworkTurnsDhcpOn()
        {
            Run(Scan, "_fBTN_Network", "S-Dhcp");
            Form dialog = Window(PreDefine.DLG_NETWORK_TXT);
            // The check box is set on the dialog's thread in the same queue as the Press that
            // follows.
            dialog.BeginInvoke((Action)delegate { Find<CheckBox>(dialog, "_fChkBox_dhcp").Checked = true; });
            Press(dialog, "_fBtn_Submit");

            // Column 12 must show "1", and the service's use_dhcp must be 1 as well.
            Assert.True(Shows(Scan, "S-Dhcp", 12, "1"));
            Assert.Equal(1u, Info("S-Dhcp").use_dhcp);
        }

        [Fact]
        public void RestartRestartsTheStation()
        {
            Show("S-Restart");
            // The station must start out connected, so the change to not connected below shows
            // that the restart happened.
            Assert.Equal(PreDefine.STR_CONNECTED, Cell(Scan, "S-Restart", 2));
            Run(Scan, "_fBTN_Restart", "S-Restart");
            Reply(PreDefine.STR_RESTART, DialogResult.Yes);

            // A restarted station comes back without its client connection.
            Assert.True(Shows(Scan, "S-Restart", 2, PreDefine.STR_NOT_CONNECTED));
            Assert.Equal(4u, Info("S-Restart").server_status);
        }

        [Fact]
        public void UpdateFirmwareLoadsTheFileOntoTheStation()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "vn-fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            string sFile = Path.Combine(sFolder, "ZC3869_023.001.bin");
            // Sixteen zero bytes are enough content; the version is taken from the file name, as
            // the test with a name without a version shows.
            File.WriteAllBytes(sFile, new byte[16]);
            try
            {
                Run(Scan, "_fBTN_UpdateFW", "S-Firmware");
                Form dialog = Window(PreDefine.DLG_UPDATEFW_TXT);
                Type(dialog, "_ftxtFileName", sFile);
                Press(dialog, "_fBtn_Submit");

                Assert.True(Shows(Scan, "S-Firmware", 8, "023.001"));
                // "023.001" must be stored as 23 | (1 << 8) = 279, the first part in the low byte
                // and the second in the next byte.
                Assert.Equal(23u | 1u << 8, Info("S-Firmware").fw_version);
            }
            finally
            {
                Directory.Delete(sFolder, true);
            }
        }

        [Fact]
        public void SetLocationChangesTheStationLocation()
        {
            Run(Scan, "_fBTN_SetLocation", "S-Location");
            Form dialog = Window(PreDefine.DLG_SETLOCATION_TXT);
            Type(dialog, "_ftxtName", "Lab 7");
            Press(dialog, "_fBtn_Submit");

            // Column 4 holds the location.
            Assert.True(Shows(Scan, "S-Location", 4, "Lab 7"));
            Assert.Equal("Lab 7", Text(Info("S-Location").location));
        }

        [Fact]
        public void IdentifyLightsTheStationUntilCancelled()
        {
            Run(Scan, "_fBTN_IdentifyClient", "S-Identify");
            Form message = Window(PreDefine.TASKITEM_IDENTIFY_CLIENT);

            // The simulated station must report an identify signal of 1 before the user cancels.
            Assert.True(m_AddIn.WaitFor(() => estsim_station_identifying(Mac("S-Identify")) == 1));
            // The user cancels once the page has taken the answer: its progress ends at its next
            // one-second step, and then closes the progress it shares with the stop task.
            System.Threading.Thread.Sleep(1500);
            Press(message, "_fBtn_Cancel");

            Assert.True(Closed(message));
            Assert.True(m_AddIn.WaitFor(() => estsim_station_identifying(Mac("S-Identify")) == 0));
        }

        [Fact]
        public void PasswordIsSetAndThenChanged()
        {
            // The station starts without a password, so the change dialog opens at once with no
            // check of the current one.
            Run(Scan, "_fBTN_PWD", "S-Password");
            Form dialog = Window(PreDefine.DLG_CHANGEPASSWORD_TXT);
            Type(dialog, "_ftxtPassword", "pw1");
            Type(dialog, "_ftxtConfirmPassword", "pw1");
            Press(dialog, "_fBtn_Submit");
            // The test waits for the service to hold "pw1" before the second round starts.
            Assert.True(m_AddIn.WaitFor(() => Text(Info("S-Password").password) == "pw1"));

            // Now that the station has a password, it is asked for before the new one.
            Run(Scan, "_fBTN_PWD", "S-Password");
            Form check = Window(PreDefine.DLG_PASSWORD_TXT);
            Type(check, "_ftxtPassword", "pw1");
            Press(check, "_fBtn_Submit");
            dialog = Window(PreDefine.DLG_CHANGEPASSWORD_TXT);
            Type(dialog, "_ftxtPassword", "pw2");
            Type(dialog, "_ftxtConfirmPassword", "pw2");
            Press(dialog, "_fBtn_Submit");

            Assert.True(m_AddIn.WaitFor(() => Text(Info("S-Password").password) == "pw2"));
        }

        [Fact]
        public void ATaskRunsFromTheContextMenuOfATickedRow()
        {
            // Offer ticks the row without clicking a button; the task then starts from the row's
            // context menu.
            Offer(Scan, "_fBTN_SetLocation", "S-Menu");
            m_AddIn.MenuClick(Scan, "S-Menu", "_fBTN_SetLocation");
            Form dialog = Window(PreDefine.DLG_SETLOCATION_TXT);
            Type(dialog, "_ftxtName", "Menu room");
            Press(dialog, "_fBtn_Submit");

            Assert.True(Shows(Scan, "S-Menu", 4, "Menu room"));
        }

        #endregion

        #region The stand-in's failures

        [Fact]
        public void AStationThatDoesNotAnswerEndsInTheTimeoutMessage()
        {
            // Unassigning goes to the station itself, which on another segment does not answer.
            Run(Assigned, "_fBTN_UnAssign", "S-Far");
            Reply(PreDefine.STR_UNASSIGN, DialogResult.Yes);
            // The progress window stands while the page waits, and closes with the task.
            Form progress = Window(PreDefine.TASKITEM_UNASSIGN);

            // After the timeout message is answered, the station stays in Assigned and the
            // progress window closes.
            Reply(PreDefine.STR_OPERATION_TIMEOUT, DialogResult.OK);
            Idle();
            Assert.NotNull(Cell(Assigned, "S-Far", 1));
            Assert.True(Closed(progress));
        }

        [Fact]
        public void ABusyNetworkOrRemoteHostEndsInItsMessage()
        {
            // Network busy: the station's address conflicts (only Identify is offered for it).
            Run(Scan, "_fBTN_IdentifyClient", "S-Conflict");
            Form message = Window(PreDefine.TASKITEM_IDENTIFY_CLIENT);
            // The failure closes the identify dialog, or, when it came before the dialog opened,
            // the user cancels it; the stop that follows fails the same way.
            string sNetworkBusy = string.Format(PreDefine.STR_NETWORK_BUSY_WARNING, "S-Conflict", "192.168.10.136", "00:1F:D8:C0:09:16");
            Reply(sNetworkBusy, DialogResult.OK);
            // Cancels only if the dialog is still open; if the failure came first, the dialog is
            // already closed.
            if (m_AddIn.Ui(() => message.Visible))
            {
                Press(message, "_fBtn_Cancel");
            }
            Assert.True(Closed(message));
            // The stop that follows the identify fails with the same message, so the test waits
            // for its second showing.
            Reply(sNetworkBusy, DialogResult.OK, 2);
            // No identify signal may be left on after both failures.
            Assert.Equal(0, estsim_station_identifying(Mac("S-Conflict")));
            Idle();

            // Remote host busy: the other host's station is in use there.
            Show("S-InUse");
            m_AddIn.SelectHost("WMS-HOST-03");
            try
            {
                Run(Assigned, "_fBTN_UnAssign", "S-InUse");
                Reply(PreDefine.STR_UNASSIGN, DialogResult.Yes);
                Reply(string.Format(PreDefine.STR_REMOTE_HOST_BUSY, "S-InUse", "192.168.10.138", "00:1F:D8:C0:09:18"), DialogResult.OK);
                Idle();
            }
            finally
            {
                m_AddIn.SelectHost(Dns.GetHostName());
            }
            // The failed unassign leaves WMS-HOST-03 as the owner in the service.
            Assert.Equal("WMS-HOST-03", Text(Info("S-InUse").owner_name));
        }

        [Fact]
        public void AStationUpdatingItsFirmwareEndsInTheUpdatingMessage()
        {
            Run(Scan, "_fBTN_SetLocation", "S-Updating");
            Form dialog = Window(PreDefine.DLG_SETLOCATION_TXT);
            Type(dialog, "_ftxtName", "Nowhere");
            Press(dialog, "_fBtn_Submit");

            // The location is refused while the station updates its firmware, so column 4 keeps
            // "Hall".
            Reply(PreDefine.STR_FW_UPDATE_IN_PROGRESS, DialogResult.OK);
            Idle();
            Assert.Equal("Hall", Cell(Scan, "S-Updating", 4));
        }

        [Fact]
        public void AFirmwareFileWithoutVersionEndsInTheTaskFailureMessage()
        {
            // The file name has no version in it, which makes the update fail.
            string sFile = Path.Combine(Path.GetTempPath(), "vn-fw-" + Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(sFile, new byte[16]);
            try
            {
                Run(Scan, "_fBTN_UpdateFW", "S-BadFw");
                Form dialog = Window(PreDefine.DLG_UPDATEFW_TXT);
                Type(dialog, "_ftxtFileName", sFile);
                Press(dialog, "_fBtn_Submit");

                Reply(string.Format(PreDefine.STR_SVR_UPDATE_ERROR, "S-BadFw", "192.168.10.140", "00:1F:D8:C0:09:20"), DialogResult.OK);
                Idle();
                // The firmware column keeps the text it had before the update.
                Assert.Equal("022.005", Cell(Scan, "S-BadFw", 8));
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        #endregion

        #region The guards

        [Fact]
        public void AssignRefusesSeveralStations()
        {
            Run(Scan, "_fBTN_Assign", "S-Pair1", "S-Pair2");
            // The guard's message names the task; no assignment happens, so S-Pair1 keeps "N/A".
            Reply(string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, PreDefine.TASKITEM_ASSIGN), DialogResult.OK);
            Assert.Equal("N/A", Cell(Scan, "S-Pair1", 3));
        }

        [Fact]
        public void AssignRefusesAHostNameWithAnUnderscore()
        {
            Show("S-Under");
            m_AddIn.SelectHost("S_HOST");
            try
            {
                Run(Scan, "_fBTN_Assign", "S-Under");
                // The message names the selected host, whose name contains an underscore.
                Reply(string.Format(PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING, "S_HOST"), DialogResult.OK);
            }
            finally
            {
                m_AddIn.SelectHost(Dns.GetHostName());
            }
            Assert.Equal("N/A", Cell(Scan, "S-Under", 3));
        }

        [Fact]
        public void ATaskAsksForAStationWhenTheRefreshUntickedIt()
        {
            // Offer leaves the task panel showing the rename button for S-Stale.
            Offer(Scan, "_fBTN_Ranme", "S-Stale");
            // Another console changes the station; the page's refresh replaces its row, unticked,
            // while the panel still offers the station's tasks.
            ServiceClientAPI.SetServer location = new ServiceClientAPI.SetServer();
            // Sets only the location, straight through the service, as another console would; the
            // page sees the change only through its own refresh.
            location.setting_cmd = (int)ServiceClientAPI.ESTSETTING_CMD.EST_SETTING_ADAPTER_LOCATION;
            location.name = new byte[64];
            location.location_ptr = new byte[40];
            Encoding.ASCII.GetBytes("Elsewhere").CopyTo(location.location_ptr, 0);
            int nError;
            Assert.True(ServiceClientAPI.est_set_config(Mac("S-Stale"), ref location, out nError) >= 0);
            // Once the new location shows, the row has been replaced and is no longer ticked.
            Assert.True(Shows(Scan, "S-Stale", 4, "Elsewhere"));

            // Clicks the still-offered button directly, because Offer would tick the row again.
            m_AddIn.Click("_fBTN_Ranme");
            Reply(PreDefine.STR_SELECT_ITEM, DialogResult.OK);
        }

        [Fact]
        public void ATaskRefusesAStationHeldBySession()
        {
            Run(Scan, "_fBTN_Ranme", "S-Session");
            // The expected text has the form "\"S-Session\" " followed by the warning and a full
            // stop, built the same way the test builds it.
            Reply(string.Format("\"{0}\" {1}.", "S-Session", PreDefine.STR_IS_CONNECTED_WARNING), DialogResult.OK);
        }

        [Fact]
        public void IdentifyRefusesAStationOnAnotherSegment()
        {
            Run(Assigned, "_fBTN_IdentifyClient", "S-Far2");
            Reply(string.Format("\"{0}\" {1}.", "S-Far2", PreDefine.STR_IS_DIFF_SEGMENT_WARNING), DialogResult.OK);
            // The refused identify must leave the simulated station's signal off.
            Assert.Equal(0, estsim_station_identifying(Mac("S-Far2")));
        }

        #endregion

        #region The dialogs' input checks

        [Fact]
        public void RenameRefusesAnEmptyNameAndSendsNoUnchangedOne()
        {
            Run(Scan, "_fBTN_Ranme", "S-NameCheck");
            Form dialog = Window(PreDefine.DLG_RENAME_TXT);
            // A name of spaces only counts as empty; the dialog must stay open after the error.
            Type(dialog, "_ftxtName", "  ");
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR, DialogResult.OK);
            Assert.True(m_AddIn.Ui(() => dialog.Visible));

            // Submitting the unchanged name closes the dialog without sending anything.
            Type(dialog, "_ftxtName", "S-NameCheck");
            Press(dialog, "_fBtn_Submit");
            Assert.True(Closed(dialog));
            // Nothing was sent: no task ran, so the row is still ticked.
            Assert.True(m_AddIn.Ui(() => Row(Scan, "S-NameCheck").Cells[0].Checked));
        }

        [Fact]
        public void NetworkRefusesBadOctetsOccupiedAddressesAndEmptyBoxes()
        {
            Run(Scan, "_fBTN_Network", "S-NetCheck");
            Form dialog = Window(PreDefine.DLG_NETWORK_TXT);

            Type(dialog, "_ftxtIPBox1", "300");
            // An out-of-range octet such as 300 is refused at once, and the box is reset to 223.
            Reply("300" + PreDefine.STR_IP_OUT_RANGE_BOX1, DialogResult.OK);
            Assert.True(m_AddIn.WaitFor(() => Find<TextBox>(dialog, "_ftxtIPBox1").Text == "223"));
            // Pasted text that is no number gets the same answer.
            Type(dialog, "_ftxtIPBox1", "1a");
            Reply("1a" + PreDefine.STR_IP_OUT_RANGE_BOX1, DialogResult.OK);
            Assert.True(m_AddIn.WaitFor(() => Find<TextBox>(dialog, "_ftxtIPBox1").Text == "223"));

            // Another station's address.
            Type(dialog, "_ftxtIPBox1", "192");
            Type(dialog, "_ftxtIPBox4", "121");
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_IP_OCCUPIED_ERROR, DialogResult.OK);

            // An empty box makes the address invalid at Submit.
            Type(dialog, "_ftxtIPBox4", "");
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_IP_IS_NOT_VALID_ERROR, DialogResult.OK);

            Assert.True(m_AddIn.Ui(() => dialog.Visible));
            Press(dialog, "_fBtn_Cancel");
            Assert.True(Closed(dialog));
            // After Cancel, the service keeps the station's original address.
            Assert.Equal("192.168.10.148", CommFun.Uint2IPaddress(Info("S-NetCheck").ip));
        }

        [Fact]
        public void PasswordRefusesAnEmptyOrWrongCurrentPassword()
        {
            Run(Scan, "_fBTN_PWD", "S-PwdCheck");
            Form check = Window(PreDefine.DLG_PASSWORD_TXT);
            // Submitting with no text gives the empty-password error, and the check dialog stays
            // open.
            Press(check, "_fBtn_Submit");
            Reply(PreDefine.STR_PASSWORD_EMPTY_ERROR, DialogResult.OK);
            Assert.True(m_AddIn.Ui(() => check.Visible));

            // The stored password is "secret", so "Secret" is refused: the check is
            // case-sensitive, and a wrong password closes the check dialog.
            Type(check, "_ftxtPassword", "Secret");
            Press(check, "_fBtn_Submit");
            Reply(PreDefine.STR_PASSWORD_ILLEGAL_ERROR, DialogResult.OK);
            Assert.True(Closed(check));
            // Let go with the boxes it owned, so no finalizer lays it out after its fonts are gone.
            Assert.True(m_AddIn.WaitFor(() => check.IsDisposed && check.OwnedForms.Length == 0));
            // After a wrong password, no change-password dialog may open.
            Assert.False(m_AddIn.Ui(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == PreDefine.DLG_CHANGEPASSWORD_TXT)));
            Assert.Equal("secret", Text(Info("S-PwdCheck").password));
        }

        [Fact]
        public void ChangePasswordRefusesMismatchedOrUnconfirmedEmptyPasswords()
        {
            Run(Scan, "_fBTN_PWD", "S-PwdCheck");
            Form check = Window(PreDefine.DLG_PASSWORD_TXT);
            // The correct current password lets the change dialog open.
            Type(check, "_ftxtPassword", "secret");
            Press(check, "_fBtn_Submit");
            Form dialog = Window(PreDefine.DLG_CHANGEPASSWORD_TXT);

            Type(dialog, "_ftxtPassword", "new1");
            Type(dialog, "_ftxtConfirmPassword", "new2");
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_COMPARE_PASSWORD_ERROR, DialogResult.OK);

            Type(dialog, "_ftxtPassword", "");
            Type(dialog, "_ftxtConfirmPassword", "");
            Press(dialog, "_fBtn_Submit");
            // Both boxes empty make the page ask about resetting the password; No keeps the dialog
            // open without sending.
            Reply(PreDefine.STR_RESET_PASSWORD, DialogResult.No);

            Assert.True(m_AddIn.Ui(() => dialog.Visible));
            Press(dialog, "_fBtn_Cancel");
            Assert.True(Closed(dialog));
            // Both password tests use S-PwdCheck and leave its password at "secret".
            Assert.Equal("secret", Text(Info("S-PwdCheck").password));
        }

        [Fact]
        public void UpdateFirmwareRefusesAnEmptyOrOverlongPath()
        {
            Run(Scan, "_fBTN_UpdateFW", "S-FwCheck");
            Form dialog = Window(PreDefine.DLG_UPDATEFW_TXT);
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_FILENAME_ERROR, DialogResult.OK);

            // The path is 1 + 251 + 4 = 256 characters long and is refused with the same error as
            // the empty path.
            Type(dialog, "_ftxtFileName", "/" + new string('f', 251) + ".bin");
            Press(dialog, "_fBtn_Submit");
            Reply(PreDefine.STR_FILENAME_ERROR, DialogResult.OK, 2);

            Assert.True(m_AddIn.Ui(() => dialog.Visible));
            Press(dialog, "_fBtn_Cancel");
            Assert.True(Closed(dialog));
            // The firmware column keeps the text it had before the dialog opened.
            Assert.Equal("022.005", Cell(Scan, "S-FwCheck", 8));
        }

        #endregion
    }
}
