/*
 * The rest of VelraNiaTopLevel: the images, icon and cursor that the main control, the tab and the
 * dialogs read, the status codes they compare table cells with, and the helpers its constructor
 * calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VelraNia
{
    public partial class VelraNiaTopLevel
    {
        /// <summary>
        /// The add-in's resources (the files in Resources/), by file name without extension;
        /// "CURSOR" gives the bytes of the animated busy cursor. It comes first: the initializers
        /// below read it.
        /// </summary>
        public static readonly System.Resources.ResourceManager ResourceManager = new EmbeddedResourceManager();

        /// <summary>
        /// Icon of the tab and of every dialog.
        /// </summary>
        public static readonly Icon GenericIcon = (Icon)ResourceManager.GetObject("GenericIcon");

        // Task button and context-menu images.
        public static readonly Image BTN_ASSIGN = (Image)ResourceManager.GetObject("BTN_ASSIGN");
        public static readonly Image BTN_BACKUP_HOST = (Image)ResourceManager.GetObject("BTN_BACKUP_HOST");
        public static readonly Image BTN_BACKUP_STATION = (Image)ResourceManager.GetObject("BTN_BACKUP_STATION");
        public static readonly Image BTN_HOTKEY = (Image)ResourceManager.GetObject("BTN_HOTKEY");
        public static readonly Image BTN_IDENTIFY_CLIENT = (Image)ResourceManager.GetObject("BTN_IDENTIFY_CLIENT");
        public static readonly Image BTN_NETWORK = (Image)ResourceManager.GetObject("BTN_NETWORK");
        public static readonly Image BTN_PWD = (Image)ResourceManager.GetObject("BTN_PWD");
        public static readonly Image BTN_RENAME = (Image)ResourceManager.GetObject("BTN_RENAME");
        public static readonly Image BTN_RESTART = (Image)ResourceManager.GetObject("BTN_RESTART");
        public static readonly Image BTN_SEARCH = (Image)ResourceManager.GetObject("BTN_SEARCH");
        public static readonly Image BTN_SEARCH_CLIENT = (Image)ResourceManager.GetObject("BTN_SEARCH_CLIENT");
        public static readonly Image BTN_SELLECTALL = (Image)ResourceManager.GetObject("BTN_SELLECTALL");
        public static readonly Image BTN_SETLOCATION = (Image)ResourceManager.GetObject("BTN_SETLOCATION");
        public static readonly Image BTN_TURN_OFF_DISPLAY = (Image)ResourceManager.GetObject("BTN_TURN_OFF_DISPLAY");
        public static readonly Image BTN_UNASSIGN = (Image)ResourceManager.GetObject("BTN_UNASSIGN");
        public static readonly Image BTN_UNSELLECTALL = (Image)ResourceManager.GetObject("BTN_UNSELLECTALL");
        public static readonly Image BTN_UPDATEFW = (Image)ResourceManager.GetObject("BTN_UPDATEFW");

        /// <summary>
        /// Row status images; SetupCoreImages sets them again from the same resources.
        /// </summary>
        public static Image PROCESSING = HPZeroClientManager.Properties.Resources.PROCESSING;
        public static Image CONNECTED = HPZeroClientManager.Properties.Resources.CONNECTED;
        public static Image NOTCONNECTED = HPZeroClientManager.Properties.Resources.NOTCONNECTED;
        public static Image SERVER = HPZeroClientManager.Properties.Resources.SERVER;
        public static Image USER = HPZeroClientManager.Properties.Resources.USER;

        /// <summary>
        /// Server status codes of a station (table cell 16), as CanBeExecuted reads them: 4/5 not
        /// assigned, 6/7 assigned to this host, 8/9 assigned to another host, 10/12 not working.
        /// </summary>
        public enum OWNER
        {
            REMOTE_DESKTOP_CLIENT = 4,
            MY_DEVICE = 6,
            DEVICE = 8,
            WEB_CLIENT = 10,
            THIRD_PARTIES_CLIENT = 12
        }

        /// <summary>
        /// Server status codes of a station assigned to this host.
        /// </summary>
        public enum STATUS
        {
            MY_DEVICE = 6,
            DEVICE = 7
        }

        private enum ModeType
        {
            NONE
        }

        private DeviceObject m_objDevice;

        private int iRestoreDefaultsMessageCount;

        /// <summary>
        /// Runs code on the thread that owns the control.
        /// </summary>
        private void UIThread(MethodInvoker code)
        {
            if (InvokeRequired)
            {
                Invoke(code);
                return;
            }

            code();
        }

        /// <summary>
        /// The working indicator is the wait cursor over the control.
        /// </summary>
        private void Show_Working()
        {
            UseWaitCursor = true;
        }

        private void Hide_All_Working()
        {
            UseWaitCursor = false;
        }

        /// <summary>
        /// Marks the assignment refresh as in progress and ends it from a background worker: its
        /// completion, back on the UI thread, updates the assignment state and hides the working
        /// indicator.
        /// </summary>
        private void BackgroundRefresh_InitAssignment()
        {
            m_bInProgress_Assignment = true;

            BackgroundWorker worker = new BackgroundWorker();
            worker.RunWorkerCompleted += delegate { InitializeUserInterface_Assignment(); };
            worker.RunWorkerAsync();
        }

        private void UpdateState_Assignment()
        {
            m_bInProgress_Assignment = false;
        }

        /// <summary>
        /// Reads a value under HKLM\sSubKey as text; null or empty when the key or value is missing.
        /// </summary>
        private string Registry_Read(string sSubKey, string sValueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(sSubKey))
            {
                return key == null ? null : Convert.ToString(key.GetValue(sValueName));
            }
        }

        /// <summary>
        /// Looks a name up among the manifest resources "VelraNia.Resources.NAME.EXTENSION":
        /// a .png comes back as a Bitmap, an .ico as an Icon, any other file as its bytes, and an
        /// unknown name as null.
        /// </summary>
        private sealed class EmbeddedResourceManager : System.Resources.ResourceManager
        {
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                Assembly assembly = typeof(VelraNiaTopLevel).Assembly;

                foreach (string sResource in assembly.GetManifestResourceNames())
                {
                    if (Path.GetFileNameWithoutExtension(sResource) != "VelraNia.Resources." + name)
                    {
                        continue;
                    }

                    MemoryStream stream = new MemoryStream();
                    using (Stream resource = assembly.GetManifestResourceStream(sResource))
                    {
                        resource.CopyTo(stream);
                    }
                    stream.Position = 0;

                    switch (Path.GetExtension(sResource))
                    {
                        case ".png":
                            return new Bitmap(stream);
                        case ".ico":
                            return new Icon(stream);
                        default:
                            return stream.ToArray();
                    }
                }

                return null;
            }
        }
    }
}
