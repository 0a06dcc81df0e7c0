/*
 * Assigns zh-HK display text to the static string fields of PreDefine and records the matching
 * keyboard layout id in CtrlLanguage. The one static method writes each field in a fixed sequence
 * and returns nothing. Because these fields are shared static state, the language in effect is
 * whichever setter wrote them last. Most values are literals. Message templates carry
 * composite-format placeholders such as {0}, and three entries copy ready-made ZH_HK_ values that
 * PreDefine already holds.
 */
using System.Security.Principal;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

namespace VelraNia
{
    /// <summary>
    /// This class handle the language transition and its resource
    /// </summary>
    partial class CtrlLanguage
    {
        /// <summary>
        /// Only overwrites fields and never reads or checks them, so calling it twice gives the
        /// same result. A field it does not assign keeps whatever text an earlier language setter
        /// left there. Text that was fetched from PreDefine before this call still holds the old
        /// wording.
        /// </summary>
        private static void SetLanguageTo_ZH_HK()
        {
            /*
            * Set all PreDefine.ZH_HK_ text here.
            * Use Notepad++ and its View->Show Symbol->Show All Characters to check whether the chinese character is 
            * stored as BIG5 or GB2312
            */

            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.zh_HK;  // 這行可以避免在 config 設定,將鍵盤自動切換成繁體中文                                                                    


            // ClientPlugin        
            PreDefine.GUI_WINDOWNAME = "網際站台";
            // The description, rights notice and link are set together with the window name so
            // that the plugin's identifying strings switch at the same time.
            PreDefine.GUI_DESCRIPTION = "監控網際站台";
            PreDefine.GUI_ALLRIGHT_RESERVED = "All rights reserved.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";
            PreDefine.Page_Hosts = "主機";
            PreDefine.Page_Clients = "客戶端站台";
            // The {0} here is the only slot in this page title, so the caller must supply exactly
            // one argument, for example 3, which gives the title with 3 after the colon.
            PreDefine.Page_AssignedClients = "已指派站台: {0}";
            PreDefine.HostListColItem_Name = "主機";
            PreDefine.HostListColItem_HotKey = "熱鍵";
            PreDefine.DeviceListColItem_Name = "客戶端站台名稱";
            PreDefine.DeviceListColItem_IP = "IP 位址";
            PreDefine.DeviceListColItem_MAC = "MAC 位址";
            PreDefine.DeviceListColItem_Subnet = "子網路";
            PreDefine.DeviceListColItem_Assignment = "指派";
            PreDefine.DeviceListColItem_Connection = "狀態";
            PreDefine.DeviceListColItem_Model = "型號";
            PreDefine.DeviceListColItem_FWVersion = "韌體版本";
            PreDefine.DeviceListColItem_Location = "所在地點";
            PreDefine.DeviceListColItem_Station = "站台";
            PreDefine.DeviceListColItem_User = "使用者";
            PreDefine.TASK_ITEM_SELECT = "裝置操作選項";
            PreDefine.TASK_ITEM_GENERAL = "一般操作選項";
            PreDefine.TASKITEM_SCAN = "掃描客戶端站台";
            PreDefine.TASKITEM_SELECTALL = "全選";
            PreDefine.TASKITEM_UNSELECTALL = "清除全部選項";
            PreDefine.TASKITEM_HOTKEY = "熱鍵設定";
            PreDefine.TASKITEM_SEARCHCLIENT = "搜尋";
            PreDefine.TASKITEM_ASSIGN = "指派到此伺服器";
            PreDefine.TASKITEM_UNASSIGN = "釋出站台";
            PreDefine.TASKITEM_RENAME = "重新命名站台";
            PreDefine.TASKITEM_NETWORK = "變更網路設定";
            PreDefine.TASKITEM_RESTARTDEVICE = "重新啟動裝置";
            PreDefine.TASKITEM_UPDATEFW = "更新韌體";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "變更所在地點";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "識別客戶端站台";
            PreDefine.TASKITEM_BACKUP_HOST = "F主機備援";
            PreDefine.TASKITEM_BACKUP_STATION = "站台備援";
			PreDefine.TASKITEM_TURN_OFF_DISPLAY = "關閉顯示器";
            PreDefine.DLG_RENAME_TXT = "重新命名站台";
            PreDefine.DLG_NETWORK_TXT = "變更網路設定";
            PreDefine.DLG_UPDATEFW_TXT = "更新韌體";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "變更所在地點";
            PreDefine.DLG_HOTKEY_TXT = "熱鍵設定";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "搜尋";
            PreDefine.STR_SUBMIT = "提交";
            PreDefine.STR_CANCEL = "取消";
            PreDefine.STR_PREVIOUS = "上一個";
            PreDefine.STR_NEXT = "下一個";
            PreDefine.STR_CLOSE = "關閉";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP 位址";
            PreDefine.STR_SUBNET = "子網路";
            PreDefine.STR_CLIENT_NAME = "客戶端站台名稱";
            PreDefine.STR_LOCATION_NAME = "所在地點";
            PreDefine.STR_UPDATE_FILE = "更新檔";
            PreDefine.STR_SELECT_ALL = "全選";
            PreDefine.STR_SEARCH_COLUMN = "欄位搜尋";
            PreDefine.STR_MATCH_CASE = "大小寫符合";
            PreDefine.STR_DIRECTION = "方向";
            PreDefine.STR_LOOK_IN = "搜尋於";
            PreDefine.STR_IP_RANGE = "IP範圍從";
            // These two hotkey strings are copied from the ZH_HK_ variants already stored on
            // PreDefine rather than written as literals here. Those source fields must be
            // initialised before this method runs, or the copies carry their default value.
            PreDefine.HOST_HOTKEY_STR = PreDefine.ZH_HK_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.ZH_HK_HOTKEY_KB_STR;
            PreDefine.STR_INFORMATION = "資訊";
            PreDefine.STR_ERROR = "錯誤";
            PreDefine.STR_WARNING = "警告";
            PreDefine.STR_QUESTION = "問題";
            PreDefine.STR_PROCESSING = "處理中…";
            PreDefine.STR_CONNECTED = "已連結";
            PreDefine.STR_NOT_CONNECTED = "未連結";
            PreDefine.STR_SINGLE = "單一";
            PreDefine.STR_RANGE = "範圍";
            PreDefine.STR_TO = "至";
            PreDefine.STR_UNASSIGN_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功釋出站台。";
            PreDefine.STR_ASSIGN_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功指派站台。";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password。";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password。";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password。";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            PreDefine.STR_SVR_NETWORK_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功變更網路設定。";
            PreDefine.STR_SVR_RENAME_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功變更站台名稱。";
            PreDefine.STR_SVR_UPDATE_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功更新韌體。";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功變更所在地點。";
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "無法成功設定熱鍵。";
            PreDefine.STR_RETURN_ERROR = "失敗";
            PreDefine.STR_ASSIGN = "您要指派選取的站台到此伺服器？";
            PreDefine.STR_UNASSIGN = "某些選取的站台已連結至特定主機，執行釋出站台動作會造成工作中斷。確定要執行嗎？";
            PreDefine.STR_RESTART = "您確定要重新啟動裝置？";
            PreDefine.STR_FILEPATH_ERROR = "檔案路徑超過限定的長度。";
            PreDefine.STR_FILENAME_ERROR = "檔案名稱無效。";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "該選項無法執行，因為選取的站台位於不同的網段。";
            PreDefine.STR_IS_CONNECTED_WARNING = "該選項無法執行，因為選取的站台已連結至特定主機。";
            PreDefine.STR_SELECT_ITEM = "請選擇項目.";
            // The \n\n pairs split this reminder into three paragraphs in a message box. Removing
            // them would merge the assign and release advice into one line.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND ="勾選的站台中有已指派以及未指派的站台。\n\n如果您要執行指派站台的動作，請先釋出已指派的站台。\n\n如果您要執行釋出站台的動作，請不要勾選未指派的站台。";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND="勾選的站台中有一台以上是處於與本機不同的區域網段。\n\n如果您要作指派或釋出的動作，請先把這些站台改為與本機相同的區域網段。";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "勾選的站台中有一台以上是處於無法正常動作的狀態。";
            // The escaped quotes wrap {0}, so the operation name appears quoted inside the
            // sentence. This template needs exactly one argument.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "此操作 \"{0}\"無法對複數站台執行。";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "勾選的站台中有已指派以及未指派的站台。";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "勾選的站台中有已連接以及未連接的站台。";
            // Same single-argument rule as the multi-task warning; the blank lines keep the
            // instruction to release the stations in its own paragraph.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "勾選的站台中有已連接到另一台伺服器的站台。\n\n如果您要執行 \"{0}\"操作，請先釋出已連接的站台。";
            PreDefine.STR_IP_OCCUPIED_ERROR = "不合法的 IP 位址. 您的網路已有裝置使用該位址。";
            // Unlike the three range messages that follow, this one has no leading space. The
            // others start with a space so that text placed directly before them stays separated.
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "不合法。請輸入一個介於1與223之間的值。";
            // The range messages are keyed by address box. Box 1 takes 1–223, box 2 takes 0–255
            // and box 4 takes 1–254, as their text states. No box 3 message is set here.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " 不合法. 請輸入一個介於1與223之間的值。";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " 不合法. 請輸入一個介於0與255之間的值。";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " 不合法. 請輸入一個介於1與254之間的值。";
            // Takes two arguments, the start and end of the rejected range, and prints them
            // separated by a dash.
            PreDefine.STR_INVALID_IP_RANGE = "不合法的 IP 位址範圍 {0} - {1}.";
            // {0} is the computer name, shown in quotes. The sentence lists the allowed characters
            // itself, so any change to the naming rule elsewhere must be reflected here by hand.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING ="電腦名稱 \"{0}\" 含有一個或一個以上的非標準字元。 標準字元包含字母 (A-Z, a-z)、數字 (0-9)、以及連字符號(-)。若電腦名稱含有非標準字元，您將無法指派站台至該電腦。";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            PreDefine.STR_SERVICE_BUSY_WARNING = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n站台現正忙碌中，請稍候再試。";
            PreDefine.STR_NETWORK_BUSY_WARNING = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n網路忙碌中，請稍候再試。";
            PreDefine.STR_OPERATION_TIMEOUT = "程式仍在等待站台的回應。請稍候檢視要求的任務是否成功執行。若未成功，請再試一次。";
            PreDefine.STR_REMOTE_HOST_BUSY = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n遠端主機忙碌中，請稍候再試。";
            PreDefine.STR_LOCAL_HOST_BUSY = "程式忙碌中，請稍候再試。";
            PreDefine.STR_TABLE_NO_ITEM = "無項目可顯示";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "此字元不合法";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR ="站台名稱不合法";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "所在地點不合法";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "本機設定熱鍵與其他主機熱鍵重複，請重新設定。";
            // Three placeholders: {0} names the kind of field, {1} is the quoted value the user
            // entered and {2} lists the offending characters.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "您輸入的 {0} \"{1}\"包含以下不合法字元: {2}";
            PreDefine.STR_PORT = "埠";
            // The three USB messages differ only in which port they point to. The first two take
            // just the MAC as {0}; the by-port form also takes the port label as {1}.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至上 USB 埠的裝置。";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至下 USB 埠的裝置";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至 USB 埠\"{1}\" 的裝置。";
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = " 熱鍵 \"{0}\"使用中。";
            PreDefine.STR_TEXT_NOT_FOUND = "找不到符合 \"{0}\"的資料。";
            PreDefine.STR_ITEM = "項目";
            // The singular and plural forms get identical text, so callers that choose between
            // them by count display the same word either way. The same is true of the
            // matching-item pair below.
            PreDefine.STR_ITEMS = "項目";
            PreDefine.STR_MATCHING_ITEM = "符合項目";
            PreDefine.STR_MATCHING_ITEMS = "符合項目";
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n站台不存在。";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "功能無法執行。";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功啟用識別客戶端站台功能。";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n無法成功停用識別客戶端站台。";
            // This template holds only the name, IP and MAC header with its trailing blank line,
            // and no sentence after it, so whatever text follows must be supplied by the caller.
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "站台名稱:\t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n";
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "本地機器的電腦名稱大於24個字符。分配給客戶端與主機 PC的名稱是超過24 charcaters是不允許的。";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "您所勾選的客戶端站台需要作韌體更新，否則無法進行下一步。要現在更新韌體嗎？";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "為了運作的穩定性，在將站台指派至該伺服器前，請先降級新增站台的韌體或更新現存的驅動程式。請按一下\"是\"確定降級韌體以搭配現存驅動程式或按\"否\"取消後先安裝新版驅動程式 (若無請與經銷商連繫)。";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "目前區域網路站台的驅動程式無法搭配新增的站台機型。請解安裝現存的驅動程式，然後安裝該機型適用的驅動程式。若無驅動程式，請與經銷商連繫。";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "韌體更新中，請勿執行其他動作。";
            PreDefine.STR_BACKUP_HOST_DESC = "請勾選要備援的主機";
            PreDefine.STR_BACKUP_STATION_DESC = "請勾選要備援的終端";
			// Like the hotkey strings, this value is copied from PreDefine's ZH_HK_ field. As the
			// final assignment, it completes the switch before the method returns.
			PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.ZH_HK_TURNOFF_DISPLAY_VALUE_STR;
         }

    }
}
