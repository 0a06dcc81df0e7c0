/*
 * Hosts the dashboard tab's main control. On construction it loads status images, reads the row
 * size from the registry under HKLM, sets the install folder and gathers adapter info, then starts
 * the background assignment refresh. Two read-only properties ask the remote session object model
 * whether the server has app sharing with published RemoteApps or an enabled session host role.
 * The *_invoke handlers forward UI events to matching *_Clicked methods, keeping event wiring
 * separate from the actions. Static fields such as mode and ScanRpServerFoundCount are shared by
 * every instance of the control.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.ObjectModel;

using System.Management.Automation;

using System.Linq;

using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Design;


using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Security.Principal;
using System.Security.AccessControl;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Windows.Forms;


using Microsoft.Win32;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

using Converter = System.Convert;


using ObjectTable.Events;
using ObjectTable.Models;
using ObjectTable.Renderers;
using ObjectTable;



using HPZeroClientManager;


using System.ServiceProcess;





namespace VelraNia
{
	public partial class VelraNiaTopLevel : UserControl
	{
///////////////////////////////////////////////////
        #region Var

        private const int IMAGE_WIDTH  = 24;
        /// <summary>
        /// Square icon size in pixels.
        /// </summary>
        private const int IMAGE_HEIGHT = 24;


        private HP_RDS2012.HpServerAssistant StartMonitorHpServerAssistant;

        private HP_RDS2012.RpServerAssistant StartMonitorRpServerAssistant;


        private HP_RDS2012.HpServerClassicAppSharingAssistant StartMonitorHpServerClassicAppSharingAssistant;



		/// <summary>
		/// Each of these PowerShell instances is created when the control is constructed, one per
		/// purpose, so commands for different tasks don't share a pipeline. powerShellMonitor below
		/// starts null.
		/// </summary>
		private PowerShell monitorPowerShell = PowerShell.Create();

        private PowerShell testPowerShell = PowerShell.Create();


        private PowerShell powerShell = PowerShell.Create();

        private PowerShell powerShell_ListLightedDevices = PowerShell.Create();


	
        /// <summary>
        /// Per-operation busy flags, all false at construction.
        /// </summary>
        private bool m_bInProgress_Scan = false;

        private bool m_bInProgress_SwitchIP = false;

        private bool m_bInProgress_Assignment = false;

        private bool m_bInProgress_ClientInformation = false;

        private bool m_bInProgress_ClientIndetify = false;



        private bool m_bInProgress_ListLightedDevices = false;
    


		private ArrayList arrayList = new ArrayList();


		private PowerShell powerShellMonitor;


		private bool bClosingWindow;

		private Collection<PSObject> colPSObjectOutput;


		/// <summary>
		/// Static initializers run in text order, so PRINT_BASE is incremented before
		/// PRINT_SELECTED reads it. PRINT_SELECTED becomes 2147489793, and PRINT_BASE is left at
		/// that value too.
		/// </summary>
		private static uint PRINT_BASE = 2147489792u;

        /// <summary>
        /// Public and static but not const, so any code can change it for all instances.
        /// </summary>
        public static uint SWITCH_IP_TIMEOUT_SECS = 15u;

        /// <summary>
        /// Static, so the count is shared by every instance.
        /// </summary>
        public static uint ScanRpServerFoundCount=0;

        

		private static uint PRINT_SELECTED = (VelraNiaTopLevel.PRINT_BASE += 1u);


		/// <summary>
		/// Same pattern: CMD_SENT_INFO takes 2147490817, HDD_SELECTED takes 2147490818, and
		/// SCSI_BASE ends at 2147490818. Moving these declarations changes the values.
		/// </summary>
		private static uint SCSI_BASE = 2147490816u;


		private static uint CMD_SENT_INFO = (VelraNiaTopLevel.SCSI_BASE += 1u);


		private static uint HDD_SELECTED = (VelraNiaTopLevel.SCSI_BASE += 1u);



		/// <summary>
		/// Static, so the constructor's reset to NONE also resets it for any other instance.
		/// </summary>
		private static VelraNiaTopLevel.ModeType mode;

        private bool bScanFirstLaunch = true;

 

        /// <summary>
        /// The found-server array has a fixed 100 slots, all null until filled. Anything that
        /// stores into it must stop at MAX_RP_SERVER.
        /// </summary>
        private const int MAX_RP_SERVER = 100;
        private DeviceObject[] m_RpServerFound = new DeviceObject[MAX_RP_SERVER];

        #endregion
///////////////////////////////////////////////////
        #region Load


        public bool Is_RemoteApp_Server
        {
            get
            {



                bool sessionHostRole = false;
                bool cpbdatrdAppSharingRole = false;
                
                // The object is disposed when the block ends, on every return path.
                using (var remoteTopLevelObject = new RemoteSessionManagerObject())
                {
                    try
                    {
                        // Pumps pending window messages before the object-model call, so the
                        // dashboard stays responsive while roles are queried.
                        Application.DoEvents();


                        var roles = remoteTopLevelObject.DeploymentSettings.Roles;

                        if (roles != null)
                        {
                            cpbdatrdAppSharingRole = roles.Contains(RoleTypes.AppSharing);
                            sessionHostRole = roles.Contains(RoleTypes.SessionHost);

                            var haveRemoteApps = remoteTopLevelObject.ApplicationManager.HasRemoteApps;

                            // True only when the app-sharing role is present and at least one
                            // RemoteApp is published. The session host role alone does not count.
                            if (cpbdatrdAppSharingRole && haveRemoteApps)
                            {
                                return true;
                            }

                            return false;
                        }

                    }
                    catch (CustomException)
                    {
                        // Host may not be reachable any may throw error or it may be domain controller or server may be down.
                        return false;
                    }

                }




                // Reached when the role list is null.
                return false;



            }
        }

        public bool Is_RemoteDesktop_Server
        {
            get
            {

                bool deployed = false;
                
                using (var remoteTopLevelObject = new RemoteSessionManagerObject())
                {

                    // Unlike Is_RemoteApp_Server there is no catch here, so an exception from the
                    // object model reaches the caller.
                    deployed = remoteTopLevelObject.SessionCollectionManager.DeploymentSessionHostRoleEnabled;

                    if (deployed)
                    {
                        return true;
                    }

                }


                return false;

            }
        }    





		/// <summary>
		/// Order matters. Images load before anything draws rows, and the row size and install
		/// folder are set before the background refresh. Adapter info must succeed before the
		/// working indicator and the assignment refresh start.
		/// </summary>
		public VelraNiaTopLevel()
		{



            InitializeComponent();

            // Resets static PreDefine state, so a second instance clears the flag and replaces the
            // scan and assignment lists the first one was using.
            PreDefine.bQuestionsIsRunning = false;

            



            PreDefine.g_objScanCellList = new ArrayList();
            PreDefine.g_objAssignmentCellList = new ArrayList();

            m_objDevice = new DeviceObject();


            try
            {

                iRestoreDefaultsMessageCount = 0;

                mode = VelraNiaTopLevel.ModeType.NONE;

                CommFun.DebugTrace("Form_Load_EVENT");
 
                SetupCoreImages();               


                /////////////////
                SetRegistry_ReadValue_VelraNia();

                ReadObjectRowSize_FromRegistry();

                SetupCurrentFloder();

                bool bInitReturn_GetAdapterInfo = false;
                bInitReturn_GetAdapterInfo = CommFun.GetAdapterInfo();


                // On success the machine and IP boxes show the domain and address that
                // GetAdapterInfo stored in PreDefine.
                if (bInitReturn_GetAdapterInfo == true)
                {
                    machineNameTextBox.Text = PreDefine.g_sNetworkDomain;
                    IPTextBox.Text = PreDefine.g_sIP_Address;                    


                }
                else 
                {
                    string sErrorMessage = string.Empty;

                    sErrorMessage = PreDefine.ERROR_CODE_CMD_OTHER_M_8;

                    // Shown through UIThread. Construction then stops before the working indicator
                    // and the background refresh start.
                    UIThread( delegate { MessageBox.Show( sErrorMessage,
                                                        PreDefine.g_TOP_MANAGER_TITLE, 
                                                        MessageBoxButtons.OK, 
                                                        MessageBoxIcon.Information); } );

                    return;
                }

                ///////////////

                Show_Working ();   


                BackgroundRefresh_InitAssignment();

            



            }
            catch (Exception ex)
            {
                 // Any exception from the steps above ends construction with an error message,
                 // leaving the later steps undone.
                 UIThread( delegate { MessageBox.Show( ex.Message,
                                                     PreDefine.g_TOP_MANAGER_TITLE, 
                                                     MessageBoxButtons.OK, 
                                                     MessageBoxIcon.Error); } );
                 return;
            }


		}

        /// <summary>
        /// Clears a PreDefine setup flag and hides all working indicators. Unlike the assignment
        /// variant, it does not refresh state.
        /// </summary>
        private void InitializeUserInterface_Scan()
        {
			CommFun.DebugTrace("UpdateState");

            PreDefine.bInProcess_Xenapp_SetupUser = false;

            Hide_All_Working();

        }

        private void InitializeUserInterface_Assignment()
        {
			CommFun.DebugTrace("UpdateState");

            UpdateState_Assignment();
            
            
            Hide_All_Working();
        }

		#endregion
///////////////////////////////////////////////////
        #region Initial


        private void SetRegistry_ReadValue_VelraNia()
        {
			CommFun.DebugTrace("enter  SetRegistry_ReadValue_VelraNia>>>>");

            RegistryKey RegInfo;

            string temp;
			string temp1;

            temp1 = "SOFTWARE\\";
            temp1 += PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_KEY;            


            // CreateSubKey opens the key under HKLM, creating it if absent, which needs write
            // access to the registry.
            RegInfo = Registry.LocalMachine.CreateSubKey(temp1);

            // A missing value is left for ReadObjectRowSize_FromRegistry to default, and a
            // non-numeric one makes int.Parse throw, which is not caught here.
            try
            {
                object oValue = RegInfo.GetValue(PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_ROW_SIZE);
                if (oValue != null)
                {
                    temp = oValue.ToString();
                    PreDefine.g_nRowSize = int.Parse(temp);
                }
            }
            finally
            {
                RegInfo.Close();
            }


			CommFun.DebugTrace("leave   SetRegistry_ReadValue_VelraNia<<<<");

        }



		private void SetupCoreImages()
		{


			CommFun.DebugTrace("SetupCorelImages");

            CONNECTED = HPZeroClientManager.Properties.Resources.CONNECTED;
            NOTCONNECTED = HPZeroClientManager.Properties.Resources.NOTCONNECTED;


            SERVER = HPZeroClientManager.Properties.Resources.SERVER;
            USER = HPZeroClientManager.Properties.Resources.USER;


			PROCESSING = HPZeroClientManager.Properties.Resources.PROCESSING;



		}




        /// <summary>
        /// Reads the same row size again, but here a missing or unparsable value is replaced by 2,
        /// written back to the registry and used.
        /// </summary>
        private void ReadObjectRowSize_FromRegistry()
        {
            string temp = "";
            RegistryKey iniReg;
            iniReg = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_KEY);


			try
			{
               temp = iniReg.GetValue(PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_ROW_SIZE).ToString();
               PreDefine.g_nRowSize = int.Parse(temp);

			}
			catch
			{
               temp = "2";
               iniReg.SetValue(PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_ROW_SIZE, temp );
               PreDefine.g_nRowSize = int.Parse(temp);
			}
			finally
			{
               iniReg.Close();
			}


        }

        private void SetRegistry_ReadValue_ClientInformation()
        {
			CommFun.DebugTrace("enter  SetRegistry_ReadValue_ClientInformation>>>>");
        
            string sTemp = "";

            sTemp = Registry_Read("SOFTWARE\\" + PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_KEY, PreDefine.g_HPZeroClientManagerTopLevel_REGISTRY_LANGUAGE);
            PreDefine.g_sLanguage = sTemp;
            // Null or empty falls back to the en-us constant.
            if (string.IsNullOrEmpty(PreDefine.g_sLanguage))
            {
                PreDefine.g_sLanguage = PreDefine.g_sLanguage_en_us;
            }


			CommFun.DebugTrace("leave   SetRegistry_ReadValue_ClientInformation<<<<");


        }

        #endregion
///////////////////////////////////////////////////




        #region Initial
        private void SetupCurrentFloder()
        {
			CommFun.DebugTrace("Enter   SetupCurrentFloder>>>>");


            // On 64-bit Windows the 32-bit program folder is used through the ProgramFiles(x86)
            // variable. The folder suffix constant also differs per branch.
            if (Environment.Is64BitOperatingSystem)
            {
                PreDefine.g_sCurrentFolder = Environment.GetEnvironmentVariable("ProgramFiles(x86)") + PreDefine.STR_PROGRAMFILES_X86_WMS;            
            }
            else
            {
                PreDefine.g_sCurrentFolder = Environment.GetEnvironmentVariable("ProgramFiles") + PreDefine.STR_PROGRAMFILES_WMS;
            }


			CommFun.DebugTrace("Leave   SetupCurrentFloder<<<<");


        }



        #endregion


	}
}
