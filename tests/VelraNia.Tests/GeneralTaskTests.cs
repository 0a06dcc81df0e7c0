/*
 * UI tests of the page's general tasks. They drive the add-in through the shared AddInFixture, so
 * every fact in the "AddIn" collection works on the same window and the same static tables. A
 * typical fact searches or selects a host to fill the tables, clicks a page button, waits for a
 * dialog by its title and acts inside it with InDialog on the dialog's thread. It then checks the
 * page tables, the registry under SERVICE_KEY, or the service state read through ServiceClientAPI.
 * Facts that change shared state (ticks, registry flags, the INI file, the selected host, the
 * keyboard layout) put it back in finally. X11 collects window titles for the language fact.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable.Models;
using Xunit;
using static VelraNia.Tests.AddInFixture;

namespace VelraNia.Tests
{
    public partial class AddInFixture
    {
        /// <summary>
        /// Station records in the pipe format the stations data file uses, with the host line
        /// first. Counting from 0, these facts depend on the name (field 5), the owning host (15),
        /// the display value (17) and the flag in field 18, which is 1 for the stations the
        /// comments below put in the service's backup list.
        /// </summary>
        private static readonly string[] GeneralTaskStations =
        {
            "host|G-HOST-04|0|0",
            // Search client: names of three cases, one of them connected
            "station|001FD8C77001|192.168.77.11|255.255.255.0|0|G-Find-01|G-Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C77002|192.168.77.12|255.255.255.0|0|G-FIND-02|G-Hall||ZC-3869|6|22.5|8|1|1|1|WMS-HOST-03|0|10|0|0",
            "station|001FD8C77003|192.168.77.13|255.255.255.0|0|g-find-03|G-Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            // Backup stations: the first is in the service's list, and so is the last, which is
            // not connected
            "station|001FD8C77004|192.168.77.14|255.255.255.0|0|G-Backup-04|G-Lab||ZC-3869|6|22.5|8|0|0|1|WMS-HOST-02|0|10|1|0",
            "station|001FD8C77005|192.168.77.15|255.255.255.0|0|G-Backup-05|G-Lab||ZC-3869|6|22.5|8|0|0|1|WMS-HOST-03|0|10|0|0",
            "station|001FD8C77008|192.168.77.18|255.255.255.0|0|G-Backup-08|G-Lab||ZC-3869|6|22.5|4|0|0|1||0|10|1|0",
            // Display power saving: the only stations of G-HOST-04 (10 = 5 minutes, 240 = 2 hours)
            "station|001FD8C77006|192.168.77.16|255.255.255.0|0|G-Dark-06|G-Lab||ZC-3869|6|22.5|8|0|0|1|G-HOST-04|0|10|0|0",
            "station|001FD8C77007|192.168.77.17|255.255.255.0|0|G-Dark-07|G-Lab||ZC-3869|6|22.5|8|0|0|1|G-HOST-04|0|240|0|0",
        };
    }

    /// <summary>
    /// The general tasks of the page: select all, hotkeys, search client, backup host and station,
    /// display power saving, help topic, evaluation message and language.
    /// </summary>
    [Collection("AddIn")]
    public class GeneralTaskTests
    {
        /// <summary>
        /// HKLM key that holds the hotkeys, the keyboard layout id and the failover flag; the tests
        /// read and write it directly.
        /// </summary>
        private const string SERVICE_KEY = @"SOFTWARE\Generic\WMS Zero Client Service";

        private readonly AddInFixture m_AddIn;

        public GeneralTaskTests(AddInFixture addIn)
        {
            m_AddIn = addIn;
        }

        /// <summary>
        /// Scan and Assigned return the page's static tables, shared by every fact in the
        /// collection, so a fact must clear the ticks and selections it leaves behind.
        /// </summary>
        private static Table Scan
        {
            get { return MyCustomWinformControl.m_obtDeviceScanlvi; }
        }

        private static Table Assigned
        {
            get { return MyCustomWinformControl.m_obtDeviceAssignlvi; }
        }

        [Fact]
        public void SelectAllAndUnselectAll_FromThePanelAndTheContextMenu_TickTheActiveTable()
        {
            // The search fills the scan table, and activating it makes the status bar count that
            // table's rows.
            m_AddIn.Search("G-Find-01");
            Activate(Scan);
            int nRows = m_AddIn.Ui(() => Scan.TableModel.Rows.Count);
            // The status text is the row count, two spaces, then the label.
            Assert.Equal(nRows + "  " + PreDefine.STR_ITEMS, StatusBar());

            // The panel button and the context-menu entry alternate, and each waits for every row
            // to flip, so both routes must act on the active table.
            m_AddIn.Click("_fBTN_SelectAll");
            Assert.True(m_AddIn.WaitFor(() => Ticks(Scan).All(t => t)));
            m_AddIn.MenuClick(Scan, "G-Find-01", "_fBTN_UnSelectAll");
            Assert.True(m_AddIn.WaitFor(() => Ticks(Scan).All(t => !t)));
            m_AddIn.MenuClick(Scan, "G-Find-01", "_fBTN_SelectAll");
            Assert.True(m_AddIn.WaitFor(() => Ticks(Scan).All(t => t)));
            m_AddIn.Click("_fBTN_UnSelectAll");
            Assert.True(m_AddIn.WaitFor(() => Ticks(Scan).All(t => !t)));

            // The status bar follows the table that has the focus.
            Activate(Assigned);
            int nAssigned = m_AddIn.Ui(() => Assigned.TableModel.Rows.Count);
            // The label is singular for 0 or 1 rows and plural above 1.
            Assert.Equal(nAssigned + "  " + (nAssigned > 1 ? PreDefine.STR_ITEMS : PreDefine.STR_ITEM), StatusBar());
        }

        [Fact]
        public void HotKey_AFreeKeyGoesToTheServiceAndTheRegistry_WithTheKeyboardLayout()
        {
            string sHost = Dns.GetHostName();
            ShowTheHosts();
            // Removing this host's stored key first means a value left from an earlier run cannot
            // satisfy the final wait.
            DeleteRegistryValue("WMSHOTKEY_" + sHost);

            Form dialog = null;
            try
            {
                // The comment below describes how the host table opens.
                dialog = Open("_fBTN_HotKey", PreDefine.DLG_HOTKEY_TXT);
                // The other hosts' keys are shown, and only this host's can be changed.
                Table hosts = Dlg_HotKey.m_obtHostPCEditlvi;
                Assert.Equal("F2", m_AddIn.Ui(() => hosts.TableModel[RowOf(hosts, 0, "WMS-HOST-02"), 1].Text));
                Assert.False(m_AddIn.Ui(() => hosts.TableModel[RowOf(hosts, 0, "WMS-HOST-02"), 1].Enabled));
                InDialog(dialog, delegate
                {
                    // Choosing de_DE here is what puts that layout id into HOTKEY_KB_ID on submit.
                    Find<ComboBox>(dialog, "_fComboBox_KB").SelectedIndex = (int)HotkeyKeyboardIDComboxIndex.de_DE;
                    // F5 is written straight into this host's cell, as an edit by the user would
                    // be.
                    hosts.TableModel[RowOf(hosts, 0, sHost), 1].Text = "F5";
                    Find<Button>(dialog, "_fBtn_Submit").PerformClick();
                });

                Assert.True(m_AddIn.WaitFor(() => !dialog.Visible));
                // The service byte and the registry string are checked in one wait, so both must
                // show F5 before the fact goes on. They change after the dialog closes and may lag
                // behind it.
                Assert.True(m_AddIn.WaitFor(() => LocalHotkeyOfTheService() == 62 && "F5".Equals(RegistryValue("WMSHOTKEY_" + sHost))));
                Assert.Equal((int)KEYBOARD_LAYOUT_ID.de_DE, RegistryValue("HOTKEY_KB_ID"));
                // The main page's host table must show the new key as well.
                Assert.Equal("F5", HotkeyShown(sHost));
            }
            finally
            {
                // Close cancels only when the dialog is still visible, so a failed assertion does
                // not leave the modal dialog over the page.
                Close(dialog, "_fBtn_Cancel");
                m_AddIn.Ui(delegate
                {
                    // The keyboard layout is set back to the one for the display language, so
                    // later facts start from the default.
                    CtrlLanguage.SetReg_KeyboardID(CtrlLanguage.m_KB_ID_ByDisplayLanguage, true);
                    CtrlLanguage.SetSupportKeyboardIDList(CtrlLanguage.m_KB_ID_ByDisplayLanguage);
                });
            }
        }

        [Fact]
        public void HotKey_AKeyAnotherHostHoldsIsRefused()
        {
            string sHost = Dns.GetHostName();
            ShowTheHosts();
            // The service's current key is read first, because a refused submit must leave it
            // unchanged.
            byte byBefore = LocalHotkeyOfTheService();

            Form dialog = null;
            try
            {
                dialog = Open("_fBTN_HotKey", PreDefine.DLG_HOTKEY_TXT);
                string sTaken = HotkeyShown("WMS-HOST-02");
                // BeginInvoke does not wait here. The warning box blocks the dialog's thread, so
                // InDialog would time out.
                dialog.BeginInvoke((Action)delegate
                {
                    Dlg_HotKey.m_obtHostPCEditlvi.TableModel[RowOf(Dlg_HotKey.m_obtHostPCEditlvi, 0, sHost), 1].Text = sTaken;
                    Find<Button>(dialog, "_fBtn_Submit").PerformClick();
                });

                // The warning names the key that WMS-HOST-02 already holds.
                Assert.True(m_AddIn.WaitForMessage(string.Format(PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED, sTaken)));
                m_AddIn.Answer(m_AddIn.WaitForForm(PreDefine.STR_WARNING), DialogResult.OK);
                // After OK the dialog stays open so another key can be chosen.
                Assert.True(m_AddIn.Ui(() => dialog.Visible));
            }
            finally
            {
                Close(dialog, "_fBtn_Cancel");
            }
            // The key is checked after the cleanup, so it shows that neither the refused submit
            // nor Cancel sent the key.
            Assert.Equal(byBefore, LocalHotkeyOfTheService());
        }

        [Fact]
        public void SearchClient_FindsByNameAndStepsNextAndPrevious_MatchCaseNarrows()
        {
            Form dialog = OpenSearchClient();
            try
            {
                // The matches are read in table order without regard to case, so found holds them
                // in the order Next visits them.
                string[] found = m_AddIn.Column(Scan, 1).Where(n => n.ToUpper().Contains("G-FIND")).ToArray();
                Assert.Equal(3, found.Length);

                InDialog(dialog, delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_Name);
                    // Lower-case input finds all three names whatever their case, as long as match
                    // case is off.
                    Find<TextBox>(dialog, "_ftxtInput").Text = "g-find";
                    Next(dialog);
                });
                Assert.Equal(found[0], FocusedName());
                // The status is position/total, two spaces, and the plural label.
                Assert.Equal("1/3  " + PreDefine.STR_MATCHING_ITEMS, SearchStatus(dialog));

                // Two more Next steps reach the third match; Previous then goes back to the
                // second, which the status shows as 2/3.
                InDialog(dialog, () => Next(dialog));
                InDialog(dialog, () => Next(dialog));
                Assert.Equal(found[2], FocusedName());
                InDialog(dialog, () => Find<Button>(dialog, "_fBtn_Previous").PerformClick());
                Assert.Equal(found[1], FocusedName());
                Assert.Equal("2/3  " + PreDefine.STR_MATCHING_ITEMS, SearchStatus(dialog));

                InDialog(dialog, delegate
                {
                    // With match case on, only g-find-03 matches, giving 1/1 and the singular
                    // label.
                    Find<CheckBox>(dialog, "_fChkBox_MatchCase").Checked = true;
                    Next(dialog);
                });
                Assert.Equal("g-find-03", FocusedName());
                Assert.Equal("1/1  " + PreDefine.STR_MATCHING_ITEM, SearchStatus(dialog));
            }
            finally
            {
                CloseSearchClient(dialog);
            }
        }

        [Fact]
        public void SearchClient_FindsOneIpAddress_AndSelectsARange()
        {
            Form dialog = OpenSearchClient();
            try
            {
                InDialog(dialog, delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_IP);
                    // SetIP writes one octet into each of four boxes named with the suffixes 1 to
                    // 4.
                    SetIP(dialog, "_ftxtIPBox", "192.168.77.12");
                    Next(dialog);
                });
                Assert.Equal("G-FIND-02", FocusedName());
                // Pasted text that is no number empties the box.
                InDialog(dialog, () => Find<TextBox>(dialog, "_ftxtIPBox1").Text = "1x");
                Assert.Equal(string.Empty, m_AddIn.Ui(() => Find<TextBox>(dialog, "_ftxtIPBox1").Text));

                InDialog(dialog, delegate
                {
                    // Search type 1 searches the range from the _ftxtIPBox boxes to the
                    // _ftxtIPBoxTo boxes.
                    Find<ComboBox>(dialog, "_fComboBox_IPSearchType").SelectedIndex = 1;
                    SetIP(dialog, "_ftxtIPBox", "192.168.77.11");
                    SetIP(dialog, "_ftxtIPBoxTo", "192.168.77.13");
                    // With select all, every row in the range is ticked instead of one match being
                    // focused.
                    Find<CheckBox>(dialog, "_fChkBox_SelectAll").Checked = true;
                    Next(dialog);
                });
                // The names are sorted without regard to case because table order may vary; the
                // range .11 to .13 covers exactly the three G-Find stations.
                Assert.Equal(new[] { "G-Find-01", "G-FIND-02", "g-find-03" }, TickedNames().OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
                Assert.Equal("3/3  " + PreDefine.STR_MATCHING_ITEMS, SearchStatus(dialog));
            }
            finally
            {
                CloseSearchClient(dialog);
            }
        }

        [Fact]
        public void SearchClient_FindsAMacAddressFromCleanedText_AndSelectsAStatus()
        {
            Form dialog = OpenSearchClient();
            try
            {
                InDialog(dialog, delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_MAC);
                    // 'z' is not a hex digit and is removed, which leaves c7:70:02, the end of
                    // G-FIND-02's MAC 001FD8C77002.
                    Find<TextBox>(dialog, "_ftxtInput").Text = "c7:70:0z2";
                    Next(dialog);
                });
                Assert.Equal("c7:70:02", m_AddIn.Ui(() => Find<TextBox>(dialog, "_ftxtInput").Text));
                Assert.Equal("G-FIND-02", FocusedName());

                InDialog(dialog, delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_Connection);
                    // Status index 0 together with select all must tick exactly the rows whose
                    // connection column reads connected.
                    Find<ComboBox>(dialog, "_fComboBox_SvrStatus").SelectedIndex = 0;
                    Find<CheckBox>(dialog, "_fChkBox_SelectAll").Checked = true;
                    Next(dialog);
                });
                // Column 2 holds the connection text and column 1 the name; the ticked rows are
                // compared with this list in table order.
                string[] connected = m_AddIn.Ui(() => Scan.TableModel.Rows.Cast<Row>()
                    .Where(r => r.Cells[2].Text == PreDefine.STR_CONNECTED).Select(r => r.Cells[1].Text).ToArray());
                Assert.Contains("G-FIND-02", connected);
                Assert.DoesNotContain("G-Find-01", connected);
                Assert.Equal(connected, m_AddIn.Ui(() => Scan.TableModel.Rows.Cast<Row>()
                    .Where(r => r.Cells[0].Checked).Select(r => r.Cells[1].Text).ToArray()));
            }
            finally
            {
                CloseSearchClient(dialog);
            }
        }

        [Fact]
        public void SearchClient_TellsNotFound_AndRefusesAnInvalidRange()
        {
            Form dialog = OpenSearchClient();
            try
            {
                // BeginInvoke again, because the not-found box blocks the dialog's thread until it
                // is answered.
                dialog.BeginInvoke((Action)delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_Name);
                    Find<TextBox>(dialog, "_ftxtInput").Text = "G-Nowhere";
                    Next(dialog);
                });
                // The information box quotes the text that was searched for.
                Assert.True(m_AddIn.WaitForMessage(string.Format(PreDefine.STR_TEXT_NOT_FOUND, "G-Nowhere")));
                m_AddIn.Answer(m_AddIn.WaitForForm(PreDefine.STR_INFORMATION), DialogResult.OK);

                dialog.BeginInvoke((Action)delegate
                {
                    SelectColumn(dialog, PreDefine.DeviceListColItem_IP);
                    Find<ComboBox>(dialog, "_fComboBox_IPSearchType").SelectedIndex = 1;
                    // A reversed range, .13 to .11, is refused, and the error gives both ends in
                    // the order they were entered.
                    SetIP(dialog, "_ftxtIPBox", "192.168.77.13");
                    SetIP(dialog, "_ftxtIPBoxTo", "192.168.77.11");
                    Find<CheckBox>(dialog, "_fChkBox_SelectAll").Checked = true;
                    Next(dialog);
                });
                Assert.True(m_AddIn.WaitForMessage(string.Format(PreDefine.STR_INVALID_IP_RANGE, "192.168.77.13", "192.168.77.11")));
                m_AddIn.Answer(m_AddIn.WaitForForm(PreDefine.STR_ERROR), DialogResult.OK);
                // A refused range leaves every row unticked.
                Assert.Empty(TickedNames());
            }
            finally
            {
                CloseSearchClient(dialog);
            }
        }

        [Fact]
        public void BackupHost_ListsTheServicesHosts_AndAddsAndRemovesTheChangedOnes()
        {
            m_AddIn.Search("G-Find-01");
            Table hosts = Dlg_BackupHost.m_obtHostPCEditlvi;
            Form dialog = null;
            try
            {
                dialog = Open("_fBTN_BackupHost", PreDefine.TASKITEM_BACKUP_HOST);
                // This host is never offered as its own backup.
                Assert.DoesNotContain(Dns.GetHostName(), m_AddIn.Column(hosts, 1));
                // The tick starts from the service's list, which holds WMS-HOST-02.
                Assert.True(m_AddIn.Ui(() => hosts.TableModel.Rows[RowOf(hosts, 1, "WMS-HOST-02")].Cells[0].Checked));

                InDialog(dialog, delegate
                {
                    // One host is unticked and another ticked. Afterwards the service must hold
                    // only G-HOST-04, which proves that both the removal and the addition were
                    // sent.
                    hosts.TableModel.Rows[RowOf(hosts, 1, "WMS-HOST-02")].Cells[0].Checked = false;
                    hosts.TableModel.Rows[RowOf(hosts, 1, "G-HOST-04")].Cells[0].Checked = true;
                    Find<Button>(dialog, "_fBtn_Submit").PerformClick();
                });
                Assert.True(m_AddIn.WaitFor(() => !dialog.Visible));
            }
            finally
            {
                Close(dialog, "_fBtn_Cancel");
            }
            // Checked after finally so the dialog is closed in any case; SequenceEqual also rules
            // out entries left over from before.
            Assert.True(m_AddIn.WaitFor(() => BackupHostsOfTheService().SequenceEqual(new[] { "G-HOST-04" })));
        }

        [Fact]
        public void BackupStation_ListsTheStationsOfOtherHosts_AndSendsTheTickedList()
        {
            m_AddIn.Search("G-Backup-05");
            Table stations = Dlg_BackupStation.m_obtStationEditlvi;
            Form dialog = null;
            try
            {
                dialog = Open("_fBTN_BackupStation", PreDefine.TASKITEM_BACKUP_STATION);
                Assert.DoesNotContain("G-Find-01", m_AddIn.Column(stations, 1));
                // The ticks start from the service's list: G-Backup-04 is in it and G-Backup-05 is
                // not.
                Assert.True(m_AddIn.Ui(() => stations.TableModel.Rows[RowOf(stations, 1, "G-Backup-04")].Cells[0].Checked));
                Assert.False(m_AddIn.Ui(() => stations.TableModel.Rows[RowOf(stations, 1, "G-Backup-05")].Cells[0].Checked));

                InDialog(dialog, delegate
                {
                    // The two ticks are swapped, so the submit has to add one MAC and remove
                    // another.
                    stations.TableModel.Rows[RowOf(stations, 1, "G-Backup-04")].Cells[0].Checked = false;
                    stations.TableModel.Rows[RowOf(stations, 1, "G-Backup-05")].Cells[0].Checked = true;
                    Find<Button>(dialog, "_fBtn_Submit").PerformClick();
                });
                Assert.True(m_AddIn.WaitFor(() => !dialog.Visible));
            }
            finally
            {
                Close(dialog, "_fBtn_Cancel");
            }
            // The service reports MACs as colon text. G-Backup-08, which was in the list and never
            // unticked, must still be there after the submit.
            Assert.True(m_AddIn.WaitFor(() => BackupStationsOfTheService().Contains("00:1F:D8:C7:70:05")));
            Assert.DoesNotContain("00:1F:D8:C7:70:04", BackupStationsOfTheService());
            Assert.Contains("00:1F:D8:C7:70:08", BackupStationsOfTheService());
        }

        [Fact]
        public void TheBackupButtonsFollowTheRegistryFlags()
        {
            // Precondition: the failover flag is 1 and the backup host button exists.
            Assert.Equal(1, RegistryValue("WMS_FAILOVER_HOST"));
            Assert.NotNull(m_AddIn.FindButton("_fBTN_BackupHost"));
            try
            {
                // With the flag at 0 and the page reloaded, only the backup host button leaves the
                // page; backup station stays.
                Registry.LocalMachine.CreateSubKey(SERVICE_KEY).SetValue("WMS_FAILOVER_HOST", 0, RegistryValueKind.DWord);
                LoadThePage();

                Assert.False(m_AddIn.Ui(() => OnThePage("_fBTN_BackupHost")));
                Assert.True(m_AddIn.Ui(() => OnThePage("_fBTN_BackupStation")));
            }
            finally
            {
                // The flag is set back and the page reloaded, so later facts find the button
                // again.
                Registry.LocalMachine.CreateSubKey(SERVICE_KEY).SetValue("WMS_FAILOVER_HOST", 1, RegistryValueKind.DWord);
                LoadThePage();
            }
        }

        [Fact]
        public void TurnOffDisplay_ShowsEveryStationsValue_AndSetsTheTickedOnes()
        {
            m_AddIn.Search("G-Dark-06");
            // G-HOST-04 owns exactly G-Dark-06 and G-Dark-07, so its assigned table shows those
            // two.
            m_AddIn.SelectHost("G-HOST-04");
            Form dialog = null;
            try
            {
                Assert.True(m_AddIn.WaitFor(() => m_AddIn.Column(Assigned, 1).OrderBy(n => n).SequenceEqual(new[] { "G-Dark-06", "G-Dark-07" })));
                // The assigned table gets the focus before the dialog opens, as in the other
                // table-bound tasks.
                Activate(Assigned);

                dialog = OpenTurnOffDisplay();
                // The stored values 10 and 240 show as entries 3 and 11 of
                // TURNOFF_DISPLAY_VALUE_STR.
                Assert.Equal(PreDefine.TURNOFF_DISPLAY_VALUE_STR[3], DisplayTime(dialog, "G-Dark-06"));
                Assert.Equal(PreDefine.TURNOFF_DISPLAY_VALUE_STR[11], DisplayTime(dialog, "G-Dark-07"));
                InDialog(dialog, delegate
                {
                    Table table = Find<Table>(dialog, "m_obtStationlvi");
                    table.TableModel.Rows[RowOf(table, 1, "G-Dark-06")].Cells[0].Checked = true;
                    // Combo index 4 is applied to the ticked row only, so G-Dark-07 keeps its
                    // value.
                    Find<ComboBox>(dialog, "_fComboBox").SelectedIndex = 4;
                    Find<Button>(dialog, "_fBtn_Submit").PerformClick();
                });
                Assert.True(m_AddIn.WaitFor(() => !dialog.Visible));
                // The service is polled because the station may still be busy; the expected value
                // is passed so the polling can stop early.
                Assert.Equal((byte)POWERSAVING_VALUE.MIN_10, DisplayValueOfTheService("192.168.77.16", (byte)POWERSAVING_VALUE.MIN_10));

                // Reopening the dialog shows entry 4 for G-Dark-06, while the untouched G-Dark-07
                // still shows entry 11.
                dialog = OpenTurnOffDisplay();
                Assert.Equal(PreDefine.TURNOFF_DISPLAY_VALUE_STR[4], DisplayTime(dialog, "G-Dark-06"));
                Assert.Equal(PreDefine.TURNOFF_DISPLAY_VALUE_STR[11], DisplayTime(dialog, "G-Dark-07"));
            }
            finally
            {
                Close(dialog, "_fBtn_Cancel");
                // This host is selected again so later facts see their usual assigned table.
                m_AddIn.SelectHost(Dns.GetHostName());
            }
        }

        [Fact]
        public void HelpTopic_IsTheUrlOfTheIniFile_WrittenWithTheDefaultWhenMissing()
        {
            string sIni = IniFile();
            // The lines are saved, or null when the file is missing, so Restore can rewrite or
            // delete it.
            string[] saved = File.Exists(sIni) ? File.ReadAllLines(sIni) : null;
            try
            {
                // With no file, asking for the help topic gives the default URL and writes it into
                // a new file.
                File.Delete(sIni);
                Assert.Equal(new Uri(PreDefine.GUI_COMPANY_URL), HelpTopic().Uri);
                Assert.Equal(PreDefine.GUI_COMPANY_URL, new INIFile(sIni).IniReadValue("HelpTopicInfo", "URL"));

                // A URL written later is used at the next request, so the value is read again each
                // time.
                new INIFile(sIni).IniWriteValue("HelpTopicInfo", "URL", "http://help.example.com/velrania/");
                Assert.Equal(new Uri("http://help.example.com/velrania/"), HelpTopic().Uri);
            }
            finally
            {
                Restore(sIni, saved);
            }
        }

        [Fact]
        public void EvaluationVersion_FromTheIniFile_GivesNoHelpTopicAndTheMessageAtLoad()
        {
            string sIni = IniFile();
            string[] saved = File.Exists(sIni) ? File.ReadAllLines(sIni) : null;
            try
            {
                // This URL value turns the page into the evaluation build: there is no help topic,
                // and loading shows a warning.
                new INIFile(sIni).IniWriteValue("HelpTopicInfo", "URL", "Generic Evaluation Version");
                Assert.Null(HelpTopic());

                LoadThePage();
                Assert.True(m_AddIn.WaitForMessage("Evaluation Version"));
                m_AddIn.Answer(m_AddIn.WaitForForm(PreDefine.GUI_WINDOWNAME + " - " + PreDefine.STR_WARNING), DialogResult.OK);
            }
            finally
            {
                // The page's flag is cleared so reloads in later facts show no message.
                TopLevelTabPageProvider.m_SubTabPage.m_ShowEvaluationVersionMessage = false;
                Restore(sIni, saved);
            }
        }

        [Fact]
        public void ThePageShowsTheLanguageOfTheSystem()
        {
            string sHost = Dns.GetHostName();
            // Two separate dashboard processes with German and Traditional Chinese LANG; their
            // window titles must show the translated strings.
            Process german = StartDashboard("de_DE.UTF-8");
            Process chinese = StartDashboard("zh_TW.UTF-8");
            try
            {
                // A wait limit of 60, longer than the default, allows for two processes to start.
                // Trim allows for padding around the task panel title.
                Assert.True(m_AddIn.WaitFor(delegate
                {
                    List<string> names = X11.WindowNames();
                    return names.Contains("Zugeordnete Clients: " + sHost) && names.Any(n => n.Trim() == "Allgemeine Aufgabe")
                        && names.Contains("已指派站台: " + sHost) && names.Any(n => n.Trim() == "一般操作選項");
                }, 60));
            }
            finally
            {
                // Killed in finally so neither process outlives the fact.
                german.Kill();
                chinese.Kill();
            }
        }

        #region Helpers

        /// <summary>
        /// Open clicks a page button and returns the form with the given title, and fails when none
        /// appears.
        /// </summary>
        private Form Open(string sButton, string sTitle)
        {
            m_AddIn.Click(sButton);
            Form form = m_AddIn.WaitForForm(sTitle);
            Assert.NotNull(form);
            return form;
        }

        /// <summary>Closes a dialog a test leaves open with its button, so that the page is usable again.</summary>
        private void Close(Form dialog, string sButton)
        {
            // Ui runs the check on the UI thread, and InDialog runs the click on the dialog's
            // thread.
            if (dialog != null && m_AddIn.Ui(() => dialog.Visible))
            {
                InDialog(dialog, delegate { Find<Button>(dialog, sButton).PerformClick(); });
                Assert.True(m_AddIn.WaitFor(() => !dialog.Visible));
            }
        }

        private static object Field(object target, string sName)
        {
            // Reads a private instance field by reflection; GetField returns null for a wrong
            // name, and GetValue on it then throws.
            return target.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Gives the table the focus, as a click does; the page then works on it.</summary>
        private void Activate(Table table)
        {
            // Any table other than Scan is taken as the assignment table.
            TABLE_ID expected = table == Scan ? TABLE_ID.SCAN : TABLE_ID.ASSIGNMENT;
            // The page records the focused table in the private static m_ActiveTable.
            FieldInfo active = typeof(MyCustomWinformControl).GetField("m_ActiveTable", BindingFlags.NonPublic | BindingFlags.Static);
            m_AddIn.Ui(delegate
            {
                // The window is activated first so Focus can move the input focus into the table.
                m_AddIn.Window.Activate();
                table.Focus();
            });
            // Waits up to 5 for the page's focus handling to record the table.
            Assert.True(m_AddIn.WaitFor(() => (TABLE_ID)active.GetValue(null) == expected, 5));
        }

        private bool[] Ticks(Table table)
        {
            // Column 0 of each row holds its check box.
            return m_AddIn.Ui(() => table.TableModel.Rows.Cast<Row>().Select(r => r.Cells[0].Checked).ToArray());
        }

        private string[] TickedNames()
        {
            return m_AddIn.Ui(() => Scan.TableModel.Rows.Cast<Row>().Where(r => r.Cells[0].Checked).Select(r => r.Cells[1].Text).ToArray());
        }

        private string StatusBar()
        {
            // The status label is a private field of the page control.
            return m_AddIn.Ui(() => ((ToolStripStatusLabel)Field(m_AddIn.Control, "_ftoolStripStatusLabel")).Text);
        }

        private bool OnThePage(string sButton)
        {
            // The search goes through the child controls recursively; a button counts only when it
            // has a parent and is visible.
            return m_AddIn.Control.Controls.Find(sButton, true).Any(b => b.Parent != null && b.Visible);
        }

        private void ShowTheHosts()
        {
            m_AddIn.Search("G-Find-01");
            // The host table fills after a search, so the wait lasts until G-HOST-04 is listed.
            Assert.True(m_AddIn.WaitFor(() => m_AddIn.Column(MyCustomWinformControl.m_obtHostPClvi, 0).Contains("G-HOST-04")));
        }

        private string HotkeyShown(string sHost)
        {
            // Column 1 of a host row holds the hotkey text.
            return m_AddIn.Ui(() => MyCustomWinformControl.m_obtHostPClvi.TableModel.Rows[RowOf(MyCustomWinformControl.m_obtHostPClvi, 0, sHost)].Cells[1].Text);
        }

        private static byte LocalHotkeyOfTheService()
        {
            // Walks the service's host entries by index. Each name is a fixed-size ASCII buffer
            // trimmed of its NUL padding, and the key of the entry equal to this machine's DNS
            // name is returned.
            uint unCount;
            ServiceClientAPI.est_get_wms_host_info_count(out unCount);
            for (uint i = 0; i < unCount; i++)
            {
                ServiceClientAPI.HostName host;
                byte byKey;
                ServiceClientAPI.est_get_wms_host_info(i, out host, out byKey);
                if (Encoding.ASCII.GetString(host.ch_host_name).Trim('\0') == Dns.GetHostName())
                {
                    return byKey;
                }
            }
            // Throwing makes a missing host fail the fact instead of returning key 0.
            throw new InvalidOperationException("the service does not list this host");
        }

        private static string[] BackupHostsOfTheService()
        {
            uint unCount;
            // Each backup host name is decoded the same way, and the service's order is kept,
            // which the SequenceEqual check depends on.
            ServiceClientAPI.est_get_wms_backup_host_count(out unCount);
            List<string> hosts = new List<string>();
            for (uint i = 0; i < unCount; i++)
            {
                ServiceClientAPI.HostName host;
                ServiceClientAPI.est_get_wms_backup_host(i, out host);
                hosts.Add(Encoding.ASCII.GetString(host.ch_host_name).Trim('\0'));
            }
            return hosts.ToArray();
        }

        private static string[] BackupStationsOfTheService()
        {
            int nCount;
            // The station count comes back as an int, not a uint as for hosts; each MAC comes back
            // as NUL-padded colon text.
            ServiceClientAPI.est_get_wms_backup_station_count(out nCount);
            List<string> macs = new List<string>();
            for (int i = 0; i < nCount; i++)
            {
                ServiceClientAPI.StationMAC mac;
                ServiceClientAPI.est_get_wms_backup_station(i, out mac);
                macs.Add(Encoding.ASCII.GetString(mac.ch_MAC_str_name).Trim('\0'));
            }
            return macs.ToArray();
        }

        /// <summary>
        /// Asks the station for its display value until it answers with the expected one (a
        /// station still busy with the last request refuses), or gives the last answer.
        /// </summary>
        private static byte DisplayValueOfTheService(string sIP, byte byExpected)
        {
            byte byValue = 0;
            // At most 20 rounds of 300 ms, plus 400 ms when a request was sent, which makes about
            // 14 s in the worst case; the loop stops as soon as the expected value arrives.
            for (int i = 0; i < 20 && byValue != byExpected; i++)
            {
                System.Threading.Thread.Sleep(300);
                // A negative return means the request was not sent; that round keeps the last
                // value.
                if (ServiceClientAPI.est_send_get_display_powersaving_value(CommFun.IPAddress2Uint(sIP)) >= 0)
                {
                    System.Threading.Thread.Sleep(400);
                    // The value is read in a separate call after a pause that gives the station
                    // time to answer.
                    ServiceClientAPI.est_get_display_powersaving_value(out byValue);
                }
            }
            return byValue;
        }

        private static object RegistryValue(string sName)
        {
            // Returns null when the key is missing, rather than throwing.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICE_KEY);
            return key == null ? null : key.GetValue(sName);
        }

        private static void DeleteRegistryValue(string sName)
        {
            // CreateSubKey makes sure the key exists, and false means no exception when the value
            // is already absent.
            Registry.LocalMachine.CreateSubKey(SERVICE_KEY).DeleteValue(sName, false);
        }

        /// <summary>Raises the page's Load handler again, as the dashboard does when it shows the page.</summary>
        private void LoadThePage()
        {
            m_AddIn.Ui(delegate
            {
                // The Load handler is private, so it is invoked by reflection on the UI thread,
                // with the control as sender.
                typeof(MyCustomWinformControl).GetMethod("MyCustomWinformControl_Load", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(m_AddIn.Control, new object[] { m_AddIn.Control, EventArgs.Empty });
            });
        }

        private Form OpenSearchClient()
        {
            // The search fills the scan table, and the scan table must be active before the dialog
            // opens.
            m_AddIn.Search("G-Find-01");
            Activate(Scan);
            return Open("_fBTN_SearchClient", PreDefine.DLG_SEARCH_CLIENT_TXT);
        }

        private void CloseSearchClient(Form dialog)
        {
            // After Cancel, every scan row is unticked so ticks from a select-all do not carry
            // over into other facts.
            InDialog(dialog, delegate { Find<Button>(dialog, "_fBtn_Cancel").PerformClick(); });
            m_AddIn.Ui(delegate
            {
                foreach (Row row in Scan.TableModel.Rows)
                {
                    row.Cells[0].Checked = false;
                }
            });
        }

        /// <summary>
        /// Runs the action on the dialog's thread and waits for it; a message box it opens
        /// unexpectedly fails the test instead of blocking it.
        /// </summary>
        private void InDialog(Form dialog, Action action)
        {
            // An exception from the action is caught on the dialog's thread and rethrown on the
            // test thread, so a failed assertion inside the action fails the fact.
            Exception error = null;
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            dialog.BeginInvoke((Action)delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // Set after the catch so the wait ends even when the action threw.
                done.Set();
            });
            // A modal box the action opens blocks the dialog's thread and done is never set, so
            // the 30 s limit turns that into a failure.
            Assert.True(done.WaitOne(30000), "the dialog is blocked");
            if (error != null)
            {
                throw error;
            }
        }

        private static void SelectColumn(Form dialog, string sColumn)
        {
            ComboBox columns = Find<ComboBox>(dialog, "_fComboBox_Column");
            // IndexOf gives -1 for a text that is not in the list, and that clears the selection.
            columns.SelectedIndex = columns.Items.IndexOf(sColumn);
        }

        private static void SetIP(Form dialog, string sBoxes, string sIP)
        {
            // Expects exactly four dotted parts; fewer parts throw when indexed.
            string[] parts = sIP.Split('.');
            for (int i = 0; i < 4; i++)
            {
                Find<TextBox>(dialog, sBoxes + (i + 1)).Text = parts[i];
            }
        }

        private static void Next(Form dialog)
        {
            Find<Button>(dialog, "_fBtn_Next").PerformClick();
        }

        private string FocusedName()
        {
            // The first selected row is the one the search focused; with no selection the index
            // lookup throws.
            return m_AddIn.Ui(() => Scan.TableModel.Rows[Scan.TableModel.Selections.SelectedIndicies[0]].Cells[1].Text);
        }

        private string SearchStatus(Form dialog)
        {
            return m_AddIn.Ui(() => ((ToolStripStatusLabel)Field(dialog, "_ftoolStripStatusLabel")).Text);
        }

        private Form OpenTurnOffDisplay()
        {
            Form dialog = Open("_fBTN_TurnOffDisplay", PreDefine.TASKITEM_TURN_OFF_DISPLAY);
            // Waits until Submit is enabled before the fact reads or changes the cells.
            Assert.True(m_AddIn.WaitFor(() => Find<Button>(dialog, "_fBtn_Submit").Enabled));
            return dialog;
        }

        private string DisplayTime(Form dialog, string sStation)
        {
            return m_AddIn.Ui(delegate
            {
                Table table = Find<Table>(dialog, "m_obtStationlvi");
                // Column 2 of a station row holds its display time text.
                return table.TableModel.Rows[RowOf(table, 1, sStation)].Cells[2].Text;
            });
        }

        private static string IniFile()
        {
            // Both the help topic and the evaluation check read this INI file under ProgramFiles.
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "/WMS Zero Client Manager/WMSZeroClientManagerTop.ini";
        }

        private static void Restore(string sFile, string[] lines)
        {
            // null means the file did not exist before, so it is removed again.
            if (lines == null)
            {
                File.Delete(sFile);
            }
            else
            {
                File.WriteAllLines(sFile, lines);
            }
        }

        /// <summary>Asks the page for its help topic, as the dashboard does when it opens the page.</summary>
        private HelpTopicInfo HelpTopic()
        {
            // The help topic comes from a non-public instance method, invoked on the UI thread on
            // the page the provider keeps.
            return m_AddIn.Ui(() => (HelpTopicInfo)typeof(ControlRendererPage)
                .GetMethod("HostCreateHelpTopicInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(TopLevelTabPageProvider.m_SubTabPage, null));
        }

        /// <summary>The start command in a process of its own, with the given system language.</summary>
        private static Process StartDashboard(string sLang)
        {
            // Only LANG decides the language, because LC_ALL and LC_MESSAGES are removed and
            // either would override LANG for messages.
            return AddInFixture.StartDashboard(delegate (ProcessStartInfo start)
            {
                start.EnvironmentVariables["LANG"] = sLang;
                start.EnvironmentVariables.Remove("LC_ALL");
                start.EnvironmentVariables.Remove("LC_MESSAGES");
            });
        }

        #endregion
    }

    /// <summary>Reads the names of the windows on the X display, as a window manager does.</summary>
    internal static class X11
    {
        /// <summary>
        /// Signature of Xlib's error callback. s_IgnoreErrors keeps a static reference so the
        /// delegate is not collected while native code holds it.
        /// </summary>
        private delegate int ErrorHandler(IntPtr display, IntPtr error);

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, int onlyIfExists);

        [DllImport("libX11")]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, int delete,
            IntPtr requestedType, out IntPtr actualType, out int actualFormat, out IntPtr items, out IntPtr bytesAfter, out IntPtr data);

        [DllImport("libX11")]
        private static extern int XFree(IntPtr data);

        [DllImport("libX11")]
        private static extern IntPtr XSetErrorHandler(ErrorHandler handler);

        /// <summary>
        /// The same native function under a second name, taking the earlier handler as a raw
        /// pointer so it can be put back.
        /// </summary>
        [DllImport("libX11", EntryPoint = "XSetErrorHandler")]
        private static extern IntPtr XRestoreErrorHandler(IntPtr handler);

        // A window may close while it is read; its errors are ignored.
        private static readonly ErrorHandler s_IgnoreErrors = (display, error) => 0;

        public static List<string> WindowNames()
        {
            List<string> names = new List<string>();
            // IntPtr.Zero opens the display named by the DISPLAY variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            // Errors are ignored for the whole walk, and the earlier handler comes back in
            // finally.
            IntPtr previous = XSetErrorHandler(s_IgnoreErrors);
            try
            {
                // _NET_WM_NAME requested as UTF8_STRING gives titles in UTF-8, which the German
                // and Chinese names need.
                IntPtr name = XInternAtom(display, "_NET_WM_NAME", 0);
                IntPtr utf8 = XInternAtom(display, "UTF8_STRING", 0);
                Collect(display, XDefaultRootWindow(display), name, utf8, names);
            }
            finally
            {
                XRestoreErrorHandler(previous);
                XCloseDisplay(display);
            }
            return names;
        }

        private static void Collect(IntPtr display, IntPtr window, IntPtr name, IntPtr utf8, List<string> names)
        {
            IntPtr type, items, after, data;
            int format;
            // Reads up to 1024 32-bit units of the title. A result of 0 with a null data pointer
            // means the window has no such property.
            if (XGetWindowProperty(display, window, name, IntPtr.Zero, (IntPtr)1024, 0, utf8, out type, out format, out items, out after, out data) == 0
                && data != IntPtr.Zero)
            {
                // With 8-bit format, items is the number of bytes.
                byte[] bytes = new byte[(int)items];
                Marshal.Copy(data, bytes, 0, bytes.Length);
                names.Add(Encoding.UTF8.GetString(bytes));
                // The native buffer is freed once its bytes are copied.
                XFree(data);
            }

            IntPtr root, parent, children;
            int count;
            // Nonzero means the query succeeded. Children are walked depth first, so titles come
            // in tree order.
            if (XQueryTree(display, window, out root, out parent, out children, out count) != 0 && children != IntPtr.Zero)
            {
                IntPtr[] list = new IntPtr[count];
                Marshal.Copy(children, list, 0, count);
                // The child ids are copied to managed memory before XFree, so the recursion does
                // not use the freed array.
                XFree(children);
                foreach (IntPtr child in list)
                {
                    Collect(display, child, name, utf8, names);
                }
            }
        }
    }
}
