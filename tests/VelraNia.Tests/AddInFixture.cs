using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The add-in keeps its tables and the page in statics, and the stand-ins read process-wide
// environment variables, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelraNia.Tests
{
    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddInFixture>
    {
    }

    /// <summary>
    /// The add-in as the dashboard stand-in joins it: one page window shown on the tests' UI
    /// thread, against the device stand-in loaded with the stations below. Each test works on
    /// stations of its own, so the order of the tests does not matter.
    /// </summary>
    public partial class AddInFixture : IDisposable
    {
        /// <summary>The simulated network: these stations and those of the task tests.</summary>
        public static string[] Stations
        {
            get { return TableStations.Concat(StationTaskStations).Concat(GeneralTaskStations).ToArray(); }
        }

        private static readonly string[] TableStations =
        {
            "host|.|58|0",
            "host|WMS-HOST-02|59|1",
            "host|WMS-HOST-03|0|0",
            // Search and the tables
            "station|001FD8C00001|192.168.10.101|255.255.255.0|0|T-Free|Hall||ZC-3869|6|22.5|4|0|0|1||0|10|0|0",
            "station|001FD8C00002|192.168.10.102|255.255.255.0|0|T-Mine|Office||ZC-3869|6|22.5|6|1|1|1|.|0|10|0|0",
            "station|001FD8C00003|192.168.10.103|255.255.255.0|0|T-Other|Lab||ZC-3869|6|22.5|8|0|0|1|WMS-HOST-02|0|10|0|0",
        };

        private readonly string m_sStationsFile;

        private readonly TraceLines m_Trace = new TraceLines();

        public Form Window { get; private set; }
        public MyCustomWinformControl Control { get; private set; }

        public AddInFixture()
        {
            m_sStationsFile = Path.Combine(Path.GetTempPath(), "vn-addin-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(m_sStationsFile, Stations);
            Environment.SetEnvironmentVariable("VELRANIA_STATIONS", m_sStationsFile);
            System.Diagnostics.Trace.Listeners.Add(m_Trace);
            // The page reads its display power-saving flag when it loads (GeneralTaskTests).
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Generic\WMS Zero Client Service")
                .SetValue("DisplayPowerSaving", 1, Microsoft.Win32.RegistryValueKind.DWord);

            Window = UiThread.Run(() => Dashboard.DashboardHost.Open(typeof(TopLevelTabPageProvider).Assembly).Single());
            Control = TopLevelTabPageProvider.m_SubTabPage.m_MyCustomWinformControl;
            Ui(delegate { Window.Show(); });

            // The page searches the network by itself after start; the tests begin once its
            // tables show that search (StationTablesTests reads what they showed). The tables are
            // read inside lambdas: a static field read in this constructor makes Mono create the
            // page's static tables, the first controls of the process, on this thread, and
            // WindowsFormsSynchronizationContext then posts every completion to it (UiThread).
            WaitFor(() => Column(MyCustomWinformControl.m_obtHostPClvi, 0).Contains("WMS-HOST-02"));
            ClientsAtStart = Ui(() => Column(MyCustomWinformControl.m_obtDeviceScanlvi, 1));
            AssignedAtStart = Ui(() => Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 1));
        }

        /// <summary>The names in the clients and assigned tables after start, before any test clicked.</summary>
        public string[] ClientsAtStart { get; private set; }
        public string[] AssignedAtStart { get; private set; }

        /// <summary>Runs on the UI thread and waits for the result.</summary>
        public T Ui<T>(Func<T> code)
        {
            return UiThread.Run(code);
        }

        public void Ui(Action code)
        {
            UiThread.Run(code);
        }

        /// <summary>Starts on the UI thread without waiting, for actions that open a modal dialog.</summary>
        public void Post(Action code)
        {
            UiThread.Post(code);
        }

        /// <summary>Clicks a task button of the page, as the user does; it must be on the page.</summary>
        public void Click(string sButton)
        {
            Post(delegate { FindButton(sButton).PerformClick(); });
        }

        public Button FindButton(string sButton)
        {
            return Control.Controls.Find(sButton, true).OfType<Button>().First(b => b.Parent != null && b.Visible);
        }

        /// <summary>Polls the condition on the UI thread until it holds.</summary>
        public bool WaitFor(Func<bool> condition, int nSeconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(nSeconds);
            while (DateTime.Now < end)
            {
                if (Ui(condition))
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>Waits for an open window other than the page whose title holds the text.</summary>
        public Form WaitForForm(string sTitle, int nSeconds = 30)
        {
            Form found = null;
            WaitFor(delegate
            {
                found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Window && f.Visible && f.Text.Contains(sTitle));
                return found != null;
            }, nSeconds);
            return found;
        }

        /// <summary>
        /// Answers an open window, a message box or a dialog, as the user does with one of its
        /// buttons; the window runs on the thread that opened it.
        /// </summary>
        public void Answer(Form form, DialogResult result)
        {
            form.Invoke((Action)delegate { form.DialogResult = result; });
        }

        /// <summary>Waits until the add-in has traced a message box whose text holds the given text.</summary>
        public bool WaitForMessage(string sText, int nSeconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(nSeconds);
            while (DateTime.Now < end)
            {
                if (m_Trace.Lines().Any(l => l.Contains("MESSAGEBOXEX") && l.Contains(sText.Replace("\n", " "))))
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>The text of the given column of every row of a table, in row order.</summary>
        public string[] Column(ObjectTable.Models.Table table, int nColumn)
        {
            return Ui(() => table.TableModel.Rows.Cast<ObjectTable.Models.Row>().Select(r => r.Cells[nColumn].Text).ToArray());
        }

        /// <summary>The index of the row whose column shows the text.</summary>
        public static int RowOf(ObjectTable.Models.Table table, int nColumn, string sText)
        {
            for (int i = 0; i < table.TableModel.Rows.Count; i++)
            {
                if (table.TableModel.Rows[i].Cells[nColumn].Text == sText)
                {
                    return i;
                }
            }
            throw new InvalidOperationException(sText + " is not in the table: "
                + string.Join(", ", table.TableModel.Rows.Cast<ObjectTable.Models.Row>().Select(r => r.Cells[nColumn].Text)));
        }

        /// <summary>A control of a dialog, by name.</summary>
        public static T Find<T>(Form form, string sName) where T : System.Windows.Forms.Control
        {
            return form.Controls.Find(sName, true).OfType<T>().First();
        }

        /// <summary>Selects the host in the host table, as a click does, and waits until the page works on it.</summary>
        public void SelectHost(string sHost)
        {
            ObjectTable.Models.Table hosts = MyCustomWinformControl.m_obtHostPClvi;
            Assert.True(WaitFor(() => Column(hosts, 0).Contains(sHost)), sHost + " is not in the host table");
            Ui(() => hosts.TableModel.Selections.SelectCell(RowOf(hosts, 0, sHost), 0));
            Assert.True(WaitFor(() => MyCustomWinformControl.m_ActiveHostName == sHost));
        }

        /// <summary>
        /// Right-clicks the row as the user does and clicks the menu entry of the button, without
        /// waiting: the entry may open a dialog.
        /// </summary>
        public void MenuClick(ObjectTable.Models.Table table, string sRow, string sButton)
        {
            ContextMenuStrip menu = null;
            ToolStripMenuItem item = null;
            Ui(delegate
            {
                int nRow = RowOf(table, 1, sRow);
                table.EnsureVisible(nRow, 1);
                Rectangle cell = (Rectangle)typeof(ObjectTable.Models.Table).GetMethod("CellRect", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(table, new object[] { nRow, 1 });
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });

                menu = (ContextMenuStrip)typeof(MyCustomWinformControl).GetField("m_TaskContextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control);
                string sText = ((ButtonEx)Control.Controls.Find(sButton, true)[0]).ButtonText;
                item = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == sText);
            });
            Post(delegate
            {
                menu.Close();
                item.PerformClick();
            });
        }

        /// <summary>Searches the network from the page and waits until the clients table shows the station.</summary>
        public void Search(string sStation)
        {
            // The page ignores a second search within three seconds of the last one.
            Thread.Sleep(3100);
            Click("_fBTN_Search");
            Assert.True(WaitFor(() => Column(MyCustomWinformControl.m_obtDeviceScanlvi, 1).Contains(sStation)
                || Column(MyCustomWinformControl.m_obtDeviceAssignlvi, 1).Contains(sStation)), "search did not show " + sStation);
        }

        /// <summary>The start command in a process of its own, with the environment the caller sets.</summary>
        public static System.Diagnostics.Process StartDashboard(Action<System.Diagnostics.ProcessStartInfo> environment)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dashboard.exe") + "\"");
            start.UseShellExecute = false;
            environment(start);
            return System.Diagnostics.Process.Start(start);
        }

        public void Dispose()
        {
            System.Diagnostics.Trace.Listeners.Remove(m_Trace);
            Ui(delegate { Window.Close(); });
            File.Delete(m_sStationsFile);
        }
    }

    /// <summary>Keeps every line the add-in traces.</summary>
    public class TraceLines : System.Diagnostics.TraceListener
    {
        private readonly System.Collections.Generic.List<string> m_Lines = new System.Collections.Generic.List<string>();

        public string[] Lines()
        {
            lock (m_Lines)
            {
                return m_Lines.ToArray();
            }
        }

        public override void Write(string message)
        {
            WriteLine(message);
        }

        public override void WriteLine(string message)
        {
            lock (m_Lines)
            {
                m_Lines.Add(message);
            }
        }
    }
}
