/*
 * Chooses the program's interface text and the keyboard layout ID that goes with the display
 * language, from either the operating system's display language or a culture the caller passes in.
 * InitializeLanguage reads the OS display language, writes it to the debug trace and hands its
 * lowercased culture name to SetLanguage. SetMultiLanguage does the same for a given culture, and
 * also records the name and calls SetInputLanguage. SetLanguage maps the name to one
 * SetLanguageTo_ method, and that method overwrites the static strings in PreDefine. All state is
 * static, so the last call wins, and UI code must read PreDefine only after one of these calls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace VelraNia
{
    partial class CtrlLanguage
    {
        /// <summary>
        /// Holds the OS display language that InitializeLanguage reads. It is overwritten on every
        /// InitializeLanguage call, including the indirect call from GetGUIWindowName.
        /// </summary>
        public static CultureInfo m_osLanguage;
        public static CultureInfo m_osDefaultInputLanguage;
        /// <summary>
        /// Lowercased culture name recorded only by SetMultiLanguage; InitializeLanguage never
        /// writes it.
        /// </summary>
        public static String m_sosLanguageName;
        public static KEYBOARD_LAYOUT_ID m_KB_ID = KEYBOARD_LAYOUT_ID.en;
        /// <summary>
        /// Layout ID that follows the chosen display language, kept apart from m_KB_ID;
        /// SetLanguageTo_EN sets it back to en.
        /// </summary>
        public static KEYBOARD_LAYOUT_ID m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.en;

        /// <summary>
        /// Detects the OS display language and applies the matching string set. It has the same
        /// effect on PreDefine as SetMultiLanguage with that culture, but it neither stores the
        /// name nor touches the input language.
        /// </summary>
        public static void InitializeLanguage()
        {
            string sDefaultInputEngName = string.Empty;
            // Writes a fixed build label to the debug trace before the language is detected.
            CommFun.DebugTrace(string.Format("Full Version: {0}", "HPVersion 1.0.1047.0 , 05-11-2015 "));
            m_osLanguage = CommFun.GetOSDisplayLanguage();
            // Trace line: process ID, LCID as four uppercase hex digits, culture name, then
            // English name left-aligned and padded to 37 characters; for example, LCID 1033 prints
            // as 0x0409.
            CommFun.DebugTrace(string.Format("{0} 0x{1} {2} {3,-37} ", System.Diagnostics.Process.GetCurrentProcess().Id,
                                                                     m_osLanguage.LCID.ToString("X4"),
                                                                     m_osLanguage.Name,
                                                                     m_osLanguage.EnglishName
                                                                     ));
            // Passes the name lowercased, for example "zh-TW" becomes "zh-tw"; SetLanguage
            // compares without case, so the casing never changes which branch runs.
            SetLanguage(m_osLanguage.Name.ToLower());
        }

        /// <summary>
        /// Applies a culture the caller picks. The name is stored first, then the interface strings
        /// are set, and only then SetInputLanguage runs, so that call sees the new
        /// m_sosLanguageName.
        /// </summary>
        public static void SetMultiLanguage(CultureInfo cultureInfo)
        {
            string lan = string.Empty;

            // Lowercases the culture name, for example "pt-BR" becomes "pt-br", before it is
            // stored and dispatched.
            lan = cultureInfo.Name.ToLower();//upper to lower case

            m_sosLanguageName = lan;

            SetLanguage(lan);
            SetInputLanguage();
        }

        /// <summary>
        /// Re-runs full OS language detection on each call before it returns the window name.
        /// Calling it after SetMultiLanguage therefore replaces every PreDefine string with the
        /// OS-language set.
        /// </summary>
        public static string GetGUIWindowName()//for tray icon
        {
            // Needed because GUI_WINDOWNAME is only filled in by a SetLanguageTo_ method;
            // InitializeLanguage reaches one through SetLanguage.
            InitializeLanguage();/*Initialize m_osLanguage*/
            return PreDefine.GUI_WINDOWNAME;
        }

        /// <summary>
        /// Lists every installed input language, both to the debug trace and as the returned text.
        /// Each entry is numbered from 1 and carries its culture, layout name, layout ID and the
        /// codes from KeyboardKeyMapper. With no installed input languages it returns an empty
        /// string.
        /// </summary>
        public static string DisplayInstalledInputLanguages() //Only for debugging message
        {
            string strInputLanguages = string.Empty;
            int i = 0;
            
            foreach (InputLanguage il in InputLanguage.InstalledInputLanguages)
            {
                // Incremented before use, so the first language is numbered [1].
                i++;
                // Layout ID is printed as four hex digits, for example 1033 appears as 0x0409.
                CommFun.DebugTrace(
                                   string.Format("Installed languages [{0}] : Country{1} | {2} | 0x{3}",
                                                                         i,
                                                                         il.Culture.EnglishName, 
                                                                         il.LayoutName,
                                                                         il.Culture.KeyboardLayoutId.ToString("X4"))
                                  );

               // Gets one string per code for this culture; the returned array is only joined
               // here, never inspected.
               string[] lVirtualCode = KeyboardKeyMapper.GetEnglishVirtualCode(true, il.Culture);
               StringBuilder tmpSB = new StringBuilder();
               // Joins the codes with a comma after each one, trailing comma included: {"A","B"}
               // becomes "A,B,". An empty array gives an empty string.
               foreach (string vCode in lVirtualCode)
               {
                   tmpSB.Append( vCode );
                   tmpSB.Append(',');
               }
               string sKBString = tmpSB.ToString();

               // Block per language: blank line, "[i] : English name | layout | 0xID | culture
               // name", then the joined codes on their own line, then two newlines that separate
               // it from the next block.
               string tmpLanguage = string.Format("\n[{0}] : {1} | {2} | 0x{3} | {4}\n{5}\n\n", i,
                                                                           il.Culture.EnglishName, 
                                                                           il.LayoutName,
                                                                           il.Culture.KeyboardLayoutId.ToString("X4"), il.Culture.Name, sKBString);
                // Blocks are appended in enumeration order, so the numbers in the returned text
                // match those in the trace.
                strInputLanguages += tmpLanguage;
                // The joined codes also go to the trace on their own, after the summary line
                // traced above.
                CommFun.DebugTrace(sKBString);

            }
            return strInputLanguages;
        }

        /// <summary>
        /// Picks a string set in two passes over a fixed chain of checks. Exact, case-insensitive
        /// full-name matches come first, then matches on the first two characters, then English.
        /// The order matters: "pt-br" is caught exactly before the "pt" prefix sends it to PT, and
        /// "zh-cn" and "zh-hk" are caught before the "zh" prefix sends them to ZH_TW. For example,
        /// "pt-pt" goes to PT and "zh-sg" goes to ZH_TW.
        /// </summary>
        public static void SetLanguage(string sLanguageName)
        {
            // The third argument true makes string.Compare ignore case, so "EN" and "en" both
            // match.
            if (string.Compare(sLanguageName, "en", true) == 0)
            {
                SetLanguageTo_EN();
            }
            else if (string.Compare(sLanguageName, "zh-tw", true) == 0)
            {
                SetLanguageTo_ZH_TW();
            }
            else if (string.Compare(sLanguageName, "zh-cn", true) == 0)
            {
                SetLanguageTo_ZH_CN();
            }
            else if (string.Compare(sLanguageName, "zh-hk", true) == 0)
            {
                SetLanguageTo_ZH_HK();
            }
            else if (string.Compare(sLanguageName, "ja", true) == 0)
            {
                SetLanguageTo_JA();
            }
            else if (string.Compare(sLanguageName, "ko", true) == 0)
            {
                SetLanguageTo_KO();
            }
            else if (string.Compare(sLanguageName, "pt-br", true) == 0)
            {
                SetLanguageTo_PT_BR();
            }
            else if (string.Compare(sLanguageName, "es", true) == 0)
            {
                SetLanguageTo_ES();
            }
            else if (string.Compare(sLanguageName, "it", true) == 0)
            {
                SetLanguageTo_IT();
            }
            else if (string.Compare(sLanguageName, "fr", true) == 0)
            {
                SetLanguageTo_FR();
            }
            else if (string.Compare(sLanguageName, "de", true) == 0)
            {
                SetLanguageTo_DE();
            }
            else if (string.Compare(sLanguageName, "ru", true) == 0)
            {
                SetLanguageTo_RU();
            }
            else if (string.Compare(sLanguageName, "tr", true) == 0)
            {
                SetLanguageTo_TR();
            }
            else if (string.Compare(sLanguageName, "hu", true) == 0)
            {
                SetLanguageTo_HU();
            }
            else if (string.Compare(sLanguageName, "pl", true) == 0)
            {
                SetLanguageTo_PL();
            }
            else if (string.Compare(sLanguageName, "pt", true) == 0)
            {
                SetLanguageTo_PT();
            }
            else if (string.Compare(sLanguageName, "ar", true) == 0)
            {
                SetLanguageTo_AR();
            }
            else if (string.Compare(sLanguageName, "he", true) == 0)
            {
                SetLanguageTo_HE();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "zh", true) == 0)
            {
                // Any Chinese culture not caught above, such as "zh-sg" or "zh-mo", gets the ZH_TW
                // set.
                SetLanguageTo_ZH_TW();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "ja", true) == 0)
            {
                SetLanguageTo_JA();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "ko", true) == 0)
            {
                SetLanguageTo_KO();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "es", true) == 0)
            {
                SetLanguageTo_ES();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "it", true) == 0)
            {
                SetLanguageTo_IT();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "fr", true) == 0)
            {
                SetLanguageTo_FR();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "de", true) == 0)
            {
                SetLanguageTo_DE();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "ru", true) == 0)
            {
                SetLanguageTo_RU();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "tr", true) == 0)
            {
                SetLanguageTo_TR();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "hu", true) == 0)
            {
                SetLanguageTo_HU();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "pl", true) == 0)
            {
                SetLanguageTo_PL();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "pt", true) == 0)
            {
                // A Portuguese culture other than the exact "pt-br" gets the PT set, for example
                // "pt-pt".
                SetLanguageTo_PT();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "ar", true) == 0)
            {
                SetLanguageTo_AR();
            }
            else if (string.Compare(sLanguageName.Substring(0, 2), "he", true) == 0)
            {
                SetLanguageTo_HE();
            }
            else
            {
                // Fallback for every other name. Regional English such as "en-us" or "en-gb" also
                // lands here, because "en" is only checked as an exact match.
                SetLanguageTo_EN();
            }

        }

        /// <summary>
        /// Writes the English set into PreDefine's static fields and sets the display-language
        /// layout to en. A PreDefine field not assigned here keeps whatever value an earlier
        /// language call left in it.
        /// </summary>
        private static void SetLanguageTo_EN()
        {
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.en;

            //ClientForm form
            PreDefine.GUI_WINDOWNAME = "VelraNia"; // ok for tray  Show PC Clients
            PreDefine.GUI_DESCRIPTION = "Manage Velrania";
            PreDefine.GUI_ALLRIGHT_RESERVED = "All rights reserved.";
            PreDefine.GUI_COMPANY_URL = @"http://www.bellebex.com";

            //Page title
            PreDefine.Page_Hosts = "Hosts";
            PreDefine.Page_Clients = "Clients";
            // Has one {0} placeholder, so it must be formatted with one argument, the count.
            PreDefine.Page_AssignedClients = "Assigned Clients: {0}";

            //Column description : view PC Clients
            PreDefine.HostListColItem_Name = "Computer";
            PreDefine.HostListColItem_HotKey = "HotKey";

            // Column headers for the client device list; the host list above has only Name and
            // HotKey columns.
            PreDefine.DeviceListColItem_Name = "Client Name";
            PreDefine.DeviceListColItem_IP = "IP address";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Subnet";
            PreDefine.DeviceListColItem_Assignment = "Assignment";
            PreDefine.DeviceListColItem_Connection = "Status";
            PreDefine.DeviceListColItem_Model = "Model";
            PreDefine.DeviceListColItem_FWVersion = "Firmware Version";
            PreDefine.DeviceListColItem_Location = "Location";
            PreDefine.DeviceListColItem_Station = "Station";
            PreDefine.DeviceListColItem_User = "User";

            // Labels for the task menu, each group shown under one of the two headers "Device Task
            // Item" and "General Task Item".
            PreDefine.TASK_ITEM_SELECT = "Device Task Item";
            PreDefine.TASK_ITEM_GENERAL = "General Task Item";
            PreDefine.TASKITEM_SCAN = "Start scan";
            PreDefine.TASKITEM_SELECTALL = "Select all";
            PreDefine.TASKITEM_UNSELECTALL = "Unselect all";
            PreDefine.TASKITEM_HOTKEY = "HotKey setting";
            PreDefine.TASKITEM_SEARCHCLIENT= "Search";
            PreDefine.TASKITEM_ASSIGN = "Assign to this server";
            PreDefine.TASKITEM_UNASSIGN = "Clear assignment";
            PreDefine.TASKITEM_RENAME = "Rename client name";
            PreDefine.TASKITEM_NETWORK = "Network setting";
            PreDefine.TASKITEM_RESTARTDEVICE = "Restart device";
            PreDefine.TASKITEM_UPDATEFW = "Update firmware";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Change location name";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Identify client";
            PreDefine.TASKITEM_BACKUP_HOST = "Failover by host";
            PreDefine.TASKITEM_BACKUP_STATION = "Failover by station";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            // Dialog titles, mostly the task labels above in title case.
            PreDefine.DLG_RENAME_TXT = "Rename Client Name";
            PreDefine.DLG_NETWORK_TXT = "Network Setting";
            PreDefine.DLG_UPDATEFW_TXT = "Update Firmware";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Change Location Name";
            PreDefine.DLG_HOTKEY_TXT = "HotKey Setting";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Search";
            //----Shared Strings
            PreDefine.STR_SUBMIT = "Submit";
            PreDefine.STR_CANCEL = "Cancel";
            PreDefine.STR_PREVIOUS = "Previous";
            // Labelled "Find Next", not "Next", though the field name is STR_NEXT.
            PreDefine.STR_NEXT = "Find Next";
            PreDefine.STR_CLOSE = "Close";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP Address";
            PreDefine.STR_SUBNET = "Subnet";
            PreDefine.STR_CLIENT_NAME = "Client Name";
            PreDefine.STR_LOCATION_NAME = "Location Name";
            PreDefine.STR_UPDATE_FILE = "Update File";
            PreDefine.STR_SELECT_ALL = "Select all";
            PreDefine.STR_SEARCH_COLUMN = "Search column";
            PreDefine.STR_MATCH_CASE = "Match case";
            PreDefine.STR_DIRECTION = "Direction";
            PreDefine.STR_LOOK_IN = "Look in";
            PreDefine.STR_IP_RANGE = "IP Address From";
            // Copied from PreDefine's EN_ constants rather than written as literals here;
            // TURNOFF_DISPLAY_VALUE_STR at the end of this method is set the same way.
            PreDefine.HOST_HOTKEY_STR = PreDefine.EN_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.EN_HOTKEY_KB_STR;
            PreDefine.STR_INFORMATION = "Information";
            PreDefine.STR_ERROR = "Error";
            PreDefine.STR_WARNING = "Warning";
            PreDefine.STR_QUESTION = "Question";
            PreDefine.STR_PROCESSING = "Processing...";
            PreDefine.STR_CONNECTED = "Connected";
            PreDefine.STR_NOT_CONNECTED = "Not Connected";
            PreDefine.STR_SINGLE = "Single";
            PreDefine.STR_RANGE = "Range";
            PreDefine.STR_TO = "To";
            //----Operation Tip
            PreDefine.STR_UNASSIGN_ERROR = "Client Name: \t{0}\n" +
                                           "IP: \t\t{1}\n" +
                                           "MAC: \t\t{2}\n" +
                                           "\n" +
                                           "Clearing PC assignment did not succeed.";
            PreDefine.STR_ASSIGN_ERROR = "Client Name: \t{0}\n" +
                                         "IP: \t\t{1}\n" +
                                         "MAC: \t\t{2}\n" +
                                         "\n" +
                                         "Assigning PC did not succeed.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password."; // Password illegal.
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            PreDefine.STR_SVR_NETWORK_ERROR = "Client Name: \t{0}\n" +
                                              "IP: \t\t{1}\n" +
                                              "MAC: \t\t{2}\n" +
                                              "\n" +
                                              "Network setting did not succeed.";
            PreDefine.STR_SVR_RENAME_ERROR = "Client Name: \t{0}\n" +
                                             "IP: \t\t{1}\n" +
                                             "MAC: \t\t{2}\n" +
                                             "\n" +
                                             "Rename client name did not succeed.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Client Name: \t{0}\n" +
                                             "IP: \t\t{1}\n" +
                                             "MAC: \t\t{2}\n" +
                                             "\n" +
                                             "Update firmware did not succeed.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Client Name: \t{0}\n" +
                                                  "IP: \t\t{1}\n" +
                                                  "MAC: \t\t{2}\n" +
                                                  "\n" +
                                                  "Change location name did not succeed.";
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Set local hotKey did not succeed.";
            PreDefine.STR_RETURN_ERROR = "Return failed.";
            PreDefine.STR_ASSIGN = "Do you want to assign this client to this server ?";
            // The \n puts the confirmation question on its own line below the warning.
            PreDefine.STR_UNASSIGN = "Some of the clients you have selected are currently connected and in use. Performing Clear Assignment on these clients will disconnect them from their Host(s) and break off the work sessions running on them.\nAre you sure you want to continue?";
            PreDefine.STR_RESTART = "Do you want to restart this device ?";
            PreDefine.STR_FILEPATH_ERROR = "File path is too long is not allowed.";
            PreDefine.STR_FILENAME_ERROR = "Invalid file name.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "This operation can't be performed under different network segment.";
            PreDefine.STR_IS_CONNECTED_WARNING = "This operation can't be performed on a connected client.";
            PreDefine.STR_SELECT_ITEM = "Please select an item.";
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "You have selected multiple clients with both assigned and unassigned status.\n\n" +
                                                      "If you would like to assign them to another PC, you need to clear the assignments of the assigned clients first.\n\n" +
                                                      "If you would like to clear the assignments, please select ONLY the assigned clients to perform this operation.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "You have selected one or more clients with IP address under different network segment from your PC.\n\n" +
                                                         "You need to change the IP address of these clients to the same network segment with your PC in order to perform Assignment/Clear Assignment operations.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "You have selected one or more malfunctioning clients.";
            // {0} receives the task item name, quoted in the message.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "The task item \"{0}\" can not do multi-tasking.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "You have selected one or more clients have not been assigned.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "You have selected one or more clients have been occupied by other computers.";
            // Two paragraphs split by a blank line; {0} is the task name, the same as in the
            // multi-tasking warning above.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "You have selected one or more clients have been assigned by other computers.\n\n" +
                                                       "If you would like to do the task \"{0}\", you need to clear the assignments of the assigned clients first.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "This IP address is illegal because a duplicate IP address has been found on the network.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/Subnet is not valid";
            // Starts with a space because the caller puts the entered value in front of it, for
            // example "300" + STR_IP_OUT_RANGE_BOX2 gives "300 is not valid. Please enter a value
            // between 0 and 255."
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " is not valid. Please enter a value between 1 and 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " is not valid. Please enter a value between 0 and 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " is not valid. Please enter a value between 1 and 254.";
            // Two placeholders: {0} is the start and {1} the end of the rejected range.
            PreDefine.STR_INVALID_IP_RANGE = "Invalid IP address range {0} - {1}.";
            // {0} receives the computer name, quoted in the message.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "The computer name \"{0}\" contains one or more non-standard characters. Standard characters include letters (A-Z, a-z), digits (0-9), and hyphens (-). You are not allowed to assign stations to a computer with a name that uses non-standard characters.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            PreDefine.STR_SERVICE_BUSY_WARNING = "Client Name: \t{0}\n" +
                                       "IP: \t\t{1}\n" +
                                       "MAC: \t\t{2}\n" +
                                       "\n" +
                                       "The station is busy now. Please try again later.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Client Name: \t{0}\n" +
                                       "IP: \t\t{1}\n" +
                                       "MAC: \t\t{2}\n" +
                                       "\n" +
                                       "The network is busy. Please try again later.";
            PreDefine.STR_OPERATION_TIMEOUT = "The program is still waiting for the station to respond.\nCheck if the requested task has been performed successfully later.\nIf not, please try again.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Client Name: \t{0}\n" +
                                       "IP: \t\t{1}\n" +
                                       "MAC: \t\t{2}\n" +
                                       "\n" +
                                       "The remote system is busy. Please try again later."; // for service
            PreDefine.STR_LOCAL_HOST_BUSY = "The program is processing an operation. Please try again later."; // for service
            PreDefine.STR_TABLE_NO_ITEM = "There are no items in this view";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "the character is invalid";

            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Client name is not valid";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Client location name is not valid";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "The local machine's HotKey has been occupied.";
            // Three placeholders: {0} what is being named, {1} the entered text, {2} the
            // characters that were rejected.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "The {0} \"{1}\" you entered contains these illegal characters: {2}";

            PreDefine.STR_PORT = "port";
            // {0} receives the station MAC address; the message asks the user to replug the
            // devices or reboot the station.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "The system fails to recognize the USB device(s) connected to the station (MAC address: {0}). To solve the problem, please replug the device(s) or reboot your station."; // for service
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "The system fails to recognize the USB device(s) connected to the station (MAC address: {0}). To solve the problem, please reboot your station."; // for service
            // {0} receives the MAC address and {1} the port text, which STR_PORT above supplies as
            // "port".
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "The system fails to recognize the USB device(s) connected to the station (MAC address: {0}). To solve the problem, please replug \"{1}\" of the device.";
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "The selected \"{0}\" hotkey has been assigned to another server. Please select another hotkey."; // for service
            PreDefine.STR_TEXT_NOT_FOUND = "The following specified text \"{0}\" was not found.";
            // Singular and plural forms are separate strings, so the caller picks one by count.
            PreDefine.STR_ITEM = "Item";
            PreDefine.STR_ITEMS = "Items";
            PreDefine.STR_MATCHING_ITEM = "Matching item";
            PreDefine.STR_MATCHING_ITEMS = "Matching items";
            // Unlike the other templates, it uses the label "Name" with single tabs, so its values
            // line up differently.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Name: \t{0}\n" +
                                                  "IP: \t{1}\n" +
                                                  "MAC: \t{2}\n" +
                                                  "\n" +
                                                  "The station does not exist.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "The Function doesn't work.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Client Name: \t{0}\n" +
                                                      "IP: \t\t{1}\n" +
                                                      "MAC: \t\t{2}\n" +
                                                      "\n" +
                                                      "Identify client Function did not succeed.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Client Name: \t{0}\n" +
                                                       "IP: \t\t{1}\n" +
                                                       "MAC: \t\t{2}\n" +
                                                       "\n" +
                                                       "Stopping identify client funciton did not succeed.";
            // Same three-field layout, ending in a progress message rather than an error.
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Client Name: \t{0}\n" +
                                                   "IP: \t\t{1}\n" +
                                                   "MAC: \t\t{2}\n" +
                                                   "\n" +
                                                   "Identifying client…";
            // The text quotes a 24-character limit; this string only states it and does not check
            // it.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "The PC name of the local machine is greater than 24 characters. Assigning client to a Host with PC name that is longer than 24 charcaters is not allowed.";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "The firmware in the selected client(s) need to be updated to proceed. Would you like to update the firmware now?";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "For operation stability, before assigning the station to the host server, please downgrade the firmware or upgrade the current driver for the newly added station. Click \"Yes\" to downgrade the firmware for the station to match the existing driver. Or, click \"No\" to cancel and install the newer driver first (contact your dealer if it's not available).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "Contact vendor to get the most updated S/W.";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "The current driver for LAN stations doesn't match the newly added LAN station model. Please uninstall the existing driver, and then install the appropriate driver for this model. Contact your dealer if you don't have the driver.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Firmware update in progress.  Please do not interrupt.";
            PreDefine.STR_BACKUP_HOST_DESC = "Select the target host to be backed up by the local host.";
            PreDefine.STR_BACKUP_STATION_DESC = "Select the stations to which the local host serves as the backup host.";

            // Last assignment; the English set ends here, and any later SetLanguage call
            // overwrites every field written above.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.EN_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
