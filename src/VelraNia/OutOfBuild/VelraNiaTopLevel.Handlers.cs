/*
 * Out of the build: the event handlers of VelraNiaTopLevel, moved here from VelraNiaTopLevel.cs.
 * Nothing subscribes them and nothing creates VelraNiaTopLevel, and their targets (the fifteen
 * *_Clicked methods and RemoteAppTableManager.BeginSearch) are defined nowhere, with no behaviour
 * the code shows to write them from.
 */
using System;
using System.Windows.Forms;

namespace VelraNia
{
	public partial class VelraNiaTopLevel : UserControl
	{
///////////////////////////////////////////////////
        #region Event

        private void RestoreDefaultCredential_invoke(object sender, EventArgs e)
        {
            RestoreDefaultCredential_Clicked(sender, e);

        }

        private void Launch_invoke(object sender, KeyEventArgs e)
        {
            Launch_Clicked(sender, e);

        }

        private void Scan_invoke(object sender, EventArgs e)
        {
            Scan_Clicked(sender, e);

        }


        private void Assignment_invoke(object sender, EventArgs e)
        {

            
            Assignment_Clicked(sender, e);


        }

        private void Reboot_invoke(object sender, EventArgs e)
        {
            Reboot_Clicked(sender, e);

        }
        private void Shutdown_invoke(object sender, EventArgs e)
        {
            Shutdown_Clicked(sender, e);

        }

        private void ClientInformation_invoke(object sender, EventArgs e)
        {
            ClientInformation_Clicked(sender, e);

        }

        private void ClientIndetify_invoke(object sender, MouseEventArgs e)
        {
            ClientIndetify_Clicked(sender, e);

        }
        /// <summary>
        /// The manager is kept only in a local variable: the search is started and the reference is
        /// then dropped.
        /// </summary>
        private void editRemoteApp_Load(object sender, EventArgs e)
        {

            RemoteAppTableManager remoteApp = new RemoteAppTableManager();
            remoteApp.BeginSearch();

        }

        private void SetDefault_invoke(object sender, EventArgs e)
        {
            SetDefault_Clicked(sender, e);

        }



        private void Help_invoke(object sender, EventArgs e)
        {
            Help_Clicked(sender, e);

        }

        private void Configuration_invoke(object sender, EventArgs e)
        {
            Configuration_Clicked(sender, e);

        }

        private void Support_invoke(object sender, EventArgs e)
        {
			// Cleared before the click handler runs, so Support_Clicked always sees the
			// license-info flag off on this path.
			PreDefine.bShowLicenseInfo = false;
            Support_Clicked(sender, e);

        }


        private void ReplacementService_invoke(object sender, EventArgs e)
        {
            ReplacementService_Clicked(sender, e);

        }

        private void ListLightedDevices_invoke(object sender, EventArgs e)
        {
            ListLightedDevices_Clicked(sender, e);

        }


        private void SearchRemoteApps_invoke(object sender, EventArgs e)
        {
            SearchRemoteApps_Clicked(sender, e);

        }

        #endregion

	}
}
