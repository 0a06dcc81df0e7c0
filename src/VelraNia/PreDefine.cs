/*
 * Shared strings, tables and settings of the add-in. The UI strings are set as a whole by one of
 * the CtrlLanguage.SetLanguageTo_* setters; each setter copies its hotkey, keyboard-layout and
 * display-off tables from the per-language tables below. The rest are fixed names (registry,
 * program folder) and state shared by the top-level page.
 */
using System.Collections;

namespace VelraNia
{
    /// <summary>
    /// All members are static, so each value exists once per process and is shared by every reader.
    /// String and array fields without an initializer start as null until something assigns them.
    /// Field initializers of this class run in the order they are written, and the per-language
    /// tables below rely on that order.
    /// </summary>
    public static class PreDefine
    {
        #region UI strings set by CtrlLanguage

        // Window title, description, copyright and company link.
        /// <summary>Read by a static initializer before any setter runs, so it starts in English.</summary>
        public static string GUI_WINDOWNAME = "VelraNia";
        /// <summary>Read with GUI_WINDOWNAME before any setter runs, so it starts in English.</summary>
        public static string GUI_DESCRIPTION = "Manage Velrania";
        /// <summary>
        /// Like every UI string here without an initializer, this stays null until a CtrlLanguage
        /// setter assigns it. Concatenating it before then adds nothing to the text, while calling
        /// a method on it throws NullReferenceException.
        /// </summary>
        public static string GUI_ALLRIGHT_RESERVED;
        public static string GUI_COMPANY_URL;

        // Page titles.
        public static string Page_Hosts;
        public static string Page_Clients;
        public static string Page_AssignedClients;

        // Column headers of the host and station tables.
        public static string HostListColItem_Name;
        public static string HostListColItem_HotKey;
        public static string DeviceListColItem_Name;
        public static string DeviceListColItem_IP;
        public static string DeviceListColItem_MAC;
        public static string DeviceListColItem_Subnet;
        public static string DeviceListColItem_Assignment;
        public static string DeviceListColItem_Connection;
        public static string DeviceListColItem_Model;
        public static string DeviceListColItem_FWVersion;
        public static string DeviceListColItem_Location;
        public static string DeviceListColItem_Station;
        public static string DeviceListColItem_User;

        // Task panel items, also used as task names.
        public static string TASK_ITEM_SELECT;
        public static string TASK_ITEM_GENERAL;
        public static string TASKITEM_SCAN;
        public static string TASKITEM_SELECTALL;
        public static string TASKITEM_UNSELECTALL;
        public static string TASKITEM_HOTKEY;
        public static string TASKITEM_SEARCHCLIENT;
        public static string TASKITEM_ASSIGN;
        public static string TASKITEM_UNASSIGN;
        public static string TASKITEM_RENAME;
        public static string TASKITEM_NETWORK;
        public static string TASKITEM_RESTARTDEVICE;
        public static string TASKITEM_UPDATEFW;
        public static string TASKITEM_CHANGEPWD;
        public static string TASKITEM_SETLOCATION;
        public static string TASKITEM_IDENTIFY_CLIENT;
        public static string TASKITEM_BACKUP_HOST;
        public static string TASKITEM_BACKUP_STATION;
        public static string TASKITEM_TURN_OFF_DISPLAY;

        // Dialog titles.
        public static string DLG_RENAME_TXT;
        public static string DLG_NETWORK_TXT;
        public static string DLG_UPDATEFW_TXT;
        public static string DLG_PASSWORD_TXT;
        public static string DLG_CHANGEPASSWORD_TXT;
        public static string DLG_SETLOCATION_TXT;
        public static string DLG_HOTKEY_TXT;
        public static string DLG_SEARCH_CLIENT_TXT;

        // Labels, captions and messages.
        public static string STR_SUBMIT;
        public static string STR_CANCEL;
        public static string STR_PREVIOUS;
        public static string STR_NEXT;
        public static string STR_CLOSE;
        public static string STR_NEW_PASSWORD;
        public static string STR_CONFIRM_PASSWORD;
        public static string STR_PASSWORD;
        public static string STR_USE_DHCP;
        public static string STR_IP;
        public static string STR_SUBNET;
        public static string STR_CLIENT_NAME;
        public static string STR_LOCATION_NAME;
        public static string STR_UPDATE_FILE;
        public static string STR_SELECT_ALL;
        public static string STR_SEARCH_COLUMN;
        public static string STR_MATCH_CASE;
        public static string STR_DIRECTION;
        public static string STR_LOOK_IN;
        public static string STR_IP_RANGE;
        public static string STR_INFORMATION;
        public static string STR_ERROR;
        public static string STR_WARNING;
        public static string STR_QUESTION;
        public static string STR_PROCESSING;
        public static string STR_CONNECTED;
        public static string STR_NOT_CONNECTED;
        public static string STR_SINGLE;
        public static string STR_RANGE;
        public static string STR_TO;
        public static string STR_UNASSIGN_ERROR;
        public static string STR_ASSIGN_ERROR;
        public static string STR_PASSWORD_ILLEGAL_ERROR;
        public static string STR_PASSWORD_EMPTY_ERROR;
        public static string STR_RESET_PASSWORD;
        public static string STR_COMPARE_PASSWORD_ERROR;
        public static string STR_CHANGE_PASSWORD_ERROR;
        public static string STR_SVR_NETWORK_ERROR;
        public static string STR_SVR_RENAME_ERROR;
        public static string STR_SVR_UPDATE_ERROR;
        public static string STR_SVR_SETLOCATION_ERROR;
        public static string STR_SVR_SETHOTKEY_ERROR;
        public static string STR_RETURN_ERROR;
        public static string STR_ASSIGN;
        public static string STR_UNASSIGN;
        public static string STR_RESTART;
        public static string STR_FILEPATH_ERROR;
        public static string STR_FILENAME_ERROR;
        public static string STR_IS_DIFF_SEGMENT_WARNING;
        public static string STR_IS_CONNECTED_WARNING;
        public static string STR_SELECT_ITEM;
        public static string STR_SELECTION_ASSIGNED_REMIND;
        public static string STR_SELECTION_DIFFSEGMENT_REMIND;
        public static string STR_SELECTION_NOTWORK_WARNING;
        public static string STR_SELECTION_NO_DO_MULTI_TASK_WARNING;
        public static string STR_SELECTION_NOT_ASSIGNED_WARNING;
        public static string STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
        public static string STR_SELECTION_ASSIGNED_WARNING;
        public static string STR_IP_OCCUPIED_ERROR;
        public static string STR_IP_IS_NOT_VALID_ERROR;
        public static string STR_IP_OUT_RANGE_BOX1;
        public static string STR_IP_OUT_RANGE_BOX2;
        public static string STR_IP_OUT_RANGE_BOX4;
        public static string STR_INVALID_IP_RANGE;
        public static string STR_PC_HOSTNAME_IN_UNDERLINE_WARNING;
        public static string STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING;
        public static string STR_SERVICE_BUSY_WARNING;
        public static string STR_NETWORK_BUSY_WARNING;
        public static string STR_OPERATION_TIMEOUT;
        public static string STR_REMOTE_HOST_BUSY;
        public static string STR_LOCAL_HOST_BUSY;
        public static string STR_TABLE_NO_ITEM;
        public static string STR_ENTER_INVALID_CHARACTERS_WARNING;
        public static string STR_CLIENT_NAME_IS_NOT_VALID_ERROR;
        public static string STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR;
        public static string STR_LOCAL_HOTKEY_OCCUPIED;
        public static string STR_NAME_IS_INVALID_WARNING;
        public static string STR_PORT;
        public static string STR_DEVICE_OLD_ENUMERATED_FAILED;
        public static string STR_DEVICE_ENUMERATED_FAILED;
        public static string STR_DEVICE_ENUMERATED_BY_PORT_FAILED;
        public static string STR_HOTKEY_HAS_BEEN_OCCUPIED;
        public static string STR_TEXT_NOT_FOUND;
        public static string STR_ITEM;
        public static string STR_ITEMS;
        public static string STR_MATCHING_ITEM;
        public static string STR_MATCHING_ITEMS;
        public static string STR_DEVICE_DOES_NOT_EXIST;
        public static string STR_FUNCTION_DOES_NOT_WORK;
        public static string STR_SVR_ENABLE_IDENTIFY_ERROR;
        public static string STR_SVR_DISABLE_IDENTIFY_ERROR;
        public static string STR_CANCEL_IDENTIFY_CLIENT;
        public static string STR_PC_HOSTNAME_OVER_SIZE_WARNING;
        public static string STR_FW_NEED_TO_BE_UPGRADE;
        public static string STR_FW_NEED_TO_BE_DOWNGRADE;
        public static string STR_CONTACT_VENDOR_GET_FW;
        public static string STR_CONTACT_VENDOR_GET_SW_PACKAGE;
        public static string STR_FW_UPDATE_IN_PROGRESS;
        public static string STR_BACKUP_HOST_DESC;
        public static string STR_BACKUP_STATION_DESC;

        /// <summary>
        /// Hotkey labels, 49 entries in the order of MyCustomWinformControl.HOST_HOTKEY_CODES;
        /// entry 48 is "no hotkey". CtrlLanguage.SetSupportKeyboardIDList replaces it with the
        /// table of the keyboard layout in use.
        /// </summary>
        public static string[] HOST_HOTKEY_STR;
        /// <summary>Keyboard layout names, 41 entries in the order of HotkeyKeyboardIDComboxIndex.</summary>
        public static string[] HOTKEY_KB_STR;
        /// <summary>
        /// Display-off times, 14 entries: 0..11 = 1, 2, 3, 5, 10, 15, 20, 25, 30, 45 minutes, 1 hour,
        /// 2 hours; 12 and 13 = never (13 is also shown for a value the station reports unknown).
        /// </summary>
        public static string[] TURNOFF_DISPLAY_VALUE_STR;

        #endregion

        #region Per-language tables

        /// <summary>
        /// Reading a CtrlLanguage field here starts that class's static initialization if it has
        /// not already run. While it runs, fields of this class written below this line still hold
        /// null. Anything CtrlLanguage reads from this class during its own initialization
        /// therefore has to be declared above here, as GUI_WINDOWNAME and GUI_DESCRIPTION are.
        /// </summary>
        public static readonly string[] EN_HOST_HOTKEY_STR = CtrlLanguage.EN_HOST_HOTKEY_STR;

        /// <summary>
        /// Positions are keyboard-layout indexes, so the order matters more than the text. Index 0
        /// is "United Kingdom", index 11 is "English (United States)" and index 23 is "English
        /// (United Kingdom)". Inserting an entry in the middle shifts every later index by one, so
        /// a stored index would then name the next layout. The count has to stay at 41 to match the
        /// combobox order.
        /// </summary>
        public static readonly string[] EN_HOTKEY_KB_STR = new string[]
        {
            "United Kingdom",               // uk
            "Afrikaans",                    // af
            "Korean",                       // ko
            "Chinese (Taiwan)",             // zh_TW
            "Chinese (PRC)",                // zh_CN
            "Chinese (Singapore)",          // zh_SG
            "Chinese (Hong Kong S.A.R.)",   // zh_HK
            "Greek",                        // el_GR
            "Turkish Q",                    // tr_TR
            "Turkish F",                    // tr_TR_TURKISH_F
            "Portuguese (Portugal)",        // pt_PT
            "English (United States)",      // en_US
            "English (Ireland)",            // en_IE
            "French (Canada)",              // fr_CA
            "German (Germany)",             // de_DE
            "Spanish (Spain)",              // es_ES
            "French (France)",              // fr_FR
            "Dutch (Netherlands)",          // nl_NL
            "Japanese",                     // ja_JP
            "Spanish (Argentina)",          // es_AR
            "Norwegian (Bokmål)",           // nb_NO
            "Swedish",                      // sv_SE
            "Hebrew",                       // he_IL
            "English (United Kingdom)",     // en_GB
            "Arabic",                       // ar
            "Finnish",                      // fi_FI
            "Danish",                       // da_DK
            "Italian",                      // it_IT
            "Dutch (Belgium)",              // nl_BE
            "Portuguese (Brazil)",          // pt_BR
            "Russian",                      // ru_RU
            "English (India)",              // en_IN
            "Czech",                        // cs_CZ
            "Hungarian",                    // hu_HU
            "Polish",                       // pl_PL
            "Thai",                         // th_TH
            "Croatian",                     // hr_HR
            "Slovak (QWERTY)",              // sk_SK
            "Slovak (QWERTZ)",              // sk_SK_QWERTZ
            "English",                      // en
            "Romansh (Switzerland)"         // rm_CH
        };

        /// <summary>
        /// The index is a position, not a number of minutes: index 3 is "5 minutes" and index 9 is
        /// "45 minutes". Both trailing entries read "Never" so that indexes 12 and 13 each resolve.
        /// With one of them removed, index 13 would throw IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] EN_TURNOFF_DISPLAY_VALUE_STR = new string[]
        {
            "1 minute", "2 minutes", "3 minutes", "5 minutes", "10 minutes", "15 minutes",
            "20 minutes", "25 minutes", "30 minutes", "45 minutes", "1 hour", "2 hours",
            "Never", "Never"
        };

        // A language's starting hotkey table is that of the keyboard layout it selects
        // (m_KB_ID_ByDisplayLanguage), or the US one where that layout has no own table. The
        // layout names and display-off times have no translation: all languages share the English.
        public static readonly string[] AR_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        /// <summary>
        /// This is the same array object as EN_HOTKEY_KB_STR, not a copy. Writing an element
        /// through either name changes what both show, along with every other *_HOTKEY_KB_STR alias
        /// here. readonly only fixes which array the field points to. The alias works because
        /// EN_HOTKEY_KB_STR is initialized above it; placed above that declaration, this field
        /// would capture null.
        /// </summary>
        public static readonly string[] AR_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        /// <summary>
        /// Shares the English array the same way, so every language shows the same 14 entries and
        /// index 12 reads "Never" in each.
        /// </summary>
        public static readonly string[] AR_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        /// <summary>
        /// Which hotkey table a language starts with is set only in these fields. DE, HU and PL
        /// take CtrlLanguage.HOTKEY_QWERTZ_STR, FR and RU take tables of their own, and every other
        /// language takes EN_HOST_HOTKEY_STR.
        /// </summary>
        public static readonly string[] DE_HOST_HOTKEY_STR = CtrlLanguage.HOTKEY_QWERTZ_STR;
        public static readonly string[] DE_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] DE_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] ES_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] ES_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] ES_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        /// <summary>
        /// FR is the only language here that uses CtrlLanguage.FR_FR_HOST_HOTKEY_STR. Its layout
        /// and display-off tables are still the English arrays.
        /// </summary>
        public static readonly string[] FR_HOST_HOTKEY_STR = CtrlLanguage.FR_FR_HOST_HOTKEY_STR;
        public static readonly string[] FR_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] FR_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] HE_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] HE_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] HE_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] HU_HOST_HOTKEY_STR = CtrlLanguage.HOTKEY_QWERTZ_STR;
        public static readonly string[] HU_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] HU_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] IT_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] IT_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] IT_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] JA_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] JA_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] JA_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] KO_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] KO_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] KO_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] PL_HOST_HOTKEY_STR = CtrlLanguage.HOTKEY_QWERTZ_STR;
        public static readonly string[] PL_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] PL_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] PT_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] PT_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] PT_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        /// <summary>
        /// PT and PT_BR are separate fields but hold identical references. Giving Brazilian
        /// Portuguese a table of its own means changing only this field.
        /// </summary>
        public static readonly string[] PT_BR_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] PT_BR_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] PT_BR_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        /// <summary>
        /// RU is the only language here that uses CtrlLanguage.RU_RU_HOST_HOTKEY_STR.
        /// </summary>
        public static readonly string[] RU_HOST_HOTKEY_STR = CtrlLanguage.RU_RU_HOST_HOTKEY_STR;
        public static readonly string[] RU_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] RU_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] TR_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] TR_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] TR_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        /// <summary>
        /// All three Chinese variants fall back to the English tables. Their layouts still appear
        /// by name at indexes 3 to 6 of EN_HOTKEY_KB_STR.
        /// </summary>
        public static readonly string[] ZH_CN_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] ZH_CN_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] ZH_CN_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] ZH_HK_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] ZH_HK_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] ZH_HK_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;
        public static readonly string[] ZH_TW_HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
        public static readonly string[] ZH_TW_HOTKEY_KB_STR = EN_HOTKEY_KB_STR;
        public static readonly string[] ZH_TW_TURNOFF_DISPLAY_VALUE_STR = EN_TURNOFF_DISPLAY_VALUE_STR;

        #endregion

        #region Fixed names

        /// <summary>Key under HKLM\SOFTWARE holding the manager's settings.</summary>
        public const string g_HPZeroClientManagerTopLevel_REGISTRY_KEY = @"Generic\VelraNia";
        /// <summary>
        /// RowSize and Language are names inside the key above. Because they are const, their text
        /// is compiled into every caller, so a rename takes effect only in assemblies rebuilt after
        /// the change.
        /// </summary>
        public const string g_HPZeroClientManagerTopLevel_REGISTRY_ROW_SIZE = "RowSize";
        public const string g_HPZeroClientManagerTopLevel_REGISTRY_LANGUAGE = "Language";
        /// <summary>Language used when the registry holds none.</summary>
        public const string g_sLanguage_en_us = "en-us";

        /// <summary>Install folder, appended to %ProgramFiles(x86)% or %ProgramFiles%.</summary>
        public const string STR_PROGRAMFILES_X86_WMS = @"\WMS Zero Client Manager\";
        /// <summary>
        /// Has the same text as the x86 constant, so only the choice of root variable differs
        /// between the two. The leading backslash joins it to a root such as C:\Program Files, and
        /// the trailing one lets a file name be appended directly.
        /// </summary>
        public const string STR_PROGRAMFILES_WMS = @"\WMS Zero Client Manager\";

        /// <summary>
        /// Equal to GUI_WINDOWNAME's starting text. As a const, it keeps that text even after a
        /// CtrlLanguage setter replaces GUI_WINDOWNAME.
        /// </summary>
        public const string g_TOP_MANAGER_TITLE = "VelraNia";
        /// <summary>Shown when the network adapter information cannot be read.</summary>
        public const string ERROR_CODE_CMD_OTHER_M_8 = "Error -8: the network adapter information could not be read.";

        #endregion

        #region Runtime state

        /// <summary>Network domain and IP address of this host, stored by CommFun.GetAdapterInfo.</summary>
        public static string g_sNetworkDomain;
        /// <summary>
        /// Both start as null, so any read before CommFun.GetAdapterInfo has stored them yields
        /// null rather than an empty string.
        /// </summary>
        public static string g_sIP_Address;

        /// <summary>
        /// Null until assigned, so a reader before that point sees neither a language code nor the
        /// en-us default.
        /// </summary>
        public static string g_sLanguage;
        /// <summary>
        /// Starts at 0 until code assigns it, not at any stored row size.
        /// </summary>
        public static int g_nRowSize;
        public static string g_sCurrentFolder;
        /// <summary>
        /// Both lists start as null. ArrayList holds untyped objects, so each reader casts the
        /// elements back, and a wrong element type fails only at that cast with
        /// InvalidCastException. Because the lists are static, one list is shared by every page
        /// instance, and ArrayList does no locking of its own.
        /// </summary>
        public static ArrayList g_objScanCellList;
        public static ArrayList g_objAssignmentCellList;
        /// <summary>
        /// Both flags start false. As plain static fields, a value set by one caller is seen by
        /// every later reader in the process until some code clears it.
        /// </summary>
        public static bool bQuestionsIsRunning;
        public static bool bInProcess_Xenapp_SetupUser;

        #endregion
    }
}
