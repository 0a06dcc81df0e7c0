/*
 * Fills the shared static UI text fields of PreDefine with Traditional or Simplified Chinese, one
 * private static method per language, and records the matching keyboard layout in
 * m_KB_ID_ByDisplayLanguage. Neither method reads any state; each only overwrites fields, so
 * whichever runs last decides the text shown afterwards, and text already copied out of PreDefine
 * before the call keeps the earlier language. Many messages are format templates with numbered
 * placeholders, so callers must pass arguments in the order the numbers here expect. The two
 * methods assign the fields in the same order, which keeps them easy to compare when a string is
 * added.
 */
using Ipc2Service;



namespace VelraNia
{
	partial class CtrlLanguage
	{
		/// <summary>
		/// Switches every field assigned below to Traditional Chinese; a field it does not assign
		/// keeps whatever an earlier language call left there.
		/// </summary>
		private static void SetLanguageTo_ZH_TW()
		{
			// Stores the keyboard layout tied to the display language before any text is set, so
			// that code reading m_KB_ID_ByDisplayLanguage agrees with the strings assigned in the
			// rest of this method.
			m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.zh_TW;
			PreDefine.GUI_WINDOWNAME = "網際站台";
			PreDefine.GUI_DESCRIPTION = "監控網際站台";

			PreDefine.GUI_ALLRIGHT_RESERVED = "All rights reserved.";
			PreDefine.GUI_COMPANY_URL = "http://www.stationvendor.example";

			PreDefine.Page_Hosts = "主機";
			PreDefine.Page_Clients = "客戶端站台";
			// The label is followed by a {0} placeholder, so the value shown after the colon must
			// be supplied when this is formatted.
			PreDefine.Page_AssignedClients = "已指派站台: {0}";

			PreDefine.HostListColItem_Name = "主機";
			PreDefine.HostListColItem_HotKey = "熱鍵";

			// Column header texts for the device list; the IP and subnet headers use the same
			// wording as STR_IP and STR_SUBNET further down, so a change to one should be repeated
			// in the other.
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

			// tasks >> start
			PreDefine.TASK_ITEM_SELECT = "裝置操作選項";
			PreDefine.TASK_ITEM_GENERAL = "一般操作選項";

			// Task item captions; the rename, network, firmware update, location and hotkey items
			// share their wording with the matching DLG_*_TXT dialog titles below, so the entry
			// and the dialog it opens read alike.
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
			// tasks << end

			// dialogs >> start
			PreDefine.DLG_RENAME_TXT = "重新命名站台";
			PreDefine.DLG_NETWORK_TXT = "變更網路設定";
			PreDefine.DLG_UPDATEFW_TXT = "更新韌體";
			PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
			PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
			PreDefine.DLG_SETLOCATION_TXT = "變更所在地點";
			PreDefine.DLG_HOTKEY_TXT = "熱鍵設定";
			PreDefine.DLG_SEARCH_CLIENT_TXT = "搜尋";

			// buttons >> start
			PreDefine.STR_SUBMIT = "提交";
			// Button captions shared by the dialogs; STR_PREVIOUS and STR_NEXT step through search
			// matches or wizard pages, depending on the caller.
			PreDefine.STR_CANCEL = "取消";
			PreDefine.STR_PREVIOUS = "上一個";
			PreDefine.STR_NEXT = "下一個";
			PreDefine.STR_CLOSE = "關閉";
			// buttons << end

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
			// dialogs << end

			PreDefine.HOST_HOTKEY_STR = PreDefine.ZH_TW_HOST_HOTKEY_STR;
			// Picks the Traditional Chinese hotkey text by reading the ZH_TW_* fields at call time
			// instead of a literal, so those fields must already hold their values before this
			// method runs.
			PreDefine.HOTKEY_KB_STR = PreDefine.ZH_TW_HOTKEY_KB_STR;

			// message
			PreDefine.STR_INFORMATION = "資訊";
			// Captions for message boxes, one per severity, paired with the body texts that
			// follow.
			PreDefine.STR_ERROR = "錯誤";
			PreDefine.STR_WARNING = "警告";
			PreDefine.STR_QUESTION = "問題";

			PreDefine.STR_PROCESSING = "處理中…";
			PreDefine.STR_CONNECTED = "已連結";
			PreDefine.STR_NOT_CONNECTED = "未連結";
			PreDefine.STR_SINGLE = "單一";
			PreDefine.STR_RANGE = "範圍";
			PreDefine.STR_TO = "至";

			// Template with three placeholders: {0} station name, {1} IP, {2} MAC, then a blank
			// line and the failure sentence. For example, formatting with name A, IP B and MAC C
			// gives three labelled lines, an empty line and the failure text. The same layout is
			// reused by the other per-station messages below, so all of them need three arguments
			// in this order.
			PreDefine.STR_UNASSIGN_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功釋出站台。";
			PreDefine.STR_ASSIGN_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功指派站台。";
			PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password。";
			PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password。";
			PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";

			PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password。";
			PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";

			PreDefine.STR_SVR_NETWORK_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功變更網路設定。";
			PreDefine.STR_SVR_RENAME_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功變更站台名稱。";
			PreDefine.STR_SVR_UPDATE_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功更新韌體。";
			PreDefine.STR_SVR_SETLOCATION_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功變更所在地點。";
			PreDefine.STR_SVR_SETHOTKEY_ERROR = "無法成功設定熱鍵。";
			PreDefine.STR_RETURN_ERROR = "失敗";
			// Confirmation questions meant for a yes/no prompt; STR_UNASSIGN warns that releasing
			// a station already linked to a host interrupts its work.
			PreDefine.STR_ASSIGN = "您要指派選取的站台到此伺服器？";
			PreDefine.STR_UNASSIGN = "某些選取的站台已連結至特定主機，執行釋出站台動作會造成工作中斷。確定要執行嗎？";
			PreDefine.STR_RESTART = "您確定要重新啟動裝置？";
			PreDefine.STR_FILEPATH_ERROR = "檔案路徑超過限定的長度。";
			PreDefine.STR_FILENAME_ERROR = "檔案名稱無效。";
			PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "該選項無法執行，因為選取的站台位於不同的網段。";
			PreDefine.STR_IS_CONNECTED_WARNING = "該選項無法執行，因為選取的站台已連結至特定主機。";
			PreDefine.STR_SELECT_ITEM = "請選擇項目.";

			// Guidance shown when the checked stations mix assigned and unassigned ones: assign
			// needs the assigned ones released first, and unassign needs the unassigned ones
			// unchecked.
			PreDefine.STR_SELECTION_ASSIGNED_REMIND =
				"勾選的站台中有已指派以及未指派的站台。\n\n"
				+ "如果您要執行指派站台的動作，請先釋出已指派的站台。\n\n"
				+ "如果您要執行釋出站台的動作，請不要勾選未指派的站台。";

			PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND =
				"勾選的站台中有一台以上是處於與本機不同的區域網段。\n\n"
				+ "如果您要作指派或釋出的動作，請先把這些站台改為與本機相同的區域網段。";

			PreDefine.STR_SELECTION_NOTWORK_WARNING = "勾選的站台中有一台以上是處於無法正常動作的狀態。";
			// {0} takes the operation name, typically one of the TASKITEM_* captions, quoted
			// inside the sentence.
			PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "此操作 \"{0}\"無法對複數站台執行。";

			PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "勾選的站台中有已指派以及未指派的站台。";
			PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "勾選的站台中有已連接以及未連接的站台。";
			PreDefine.STR_SELECTION_ASSIGNED_WARNING = "勾選的站台中有已連接到另一台伺服器的站台。\n\n" +
					"如果您要執行 \"{0}\"操作，請先釋出已連接的站台。";

			PreDefine.STR_IP_OCCUPIED_ERROR = "不合法的 IP 位址. 您的網路已有裝置使用該位址。";
			// The IP range texts state the bounds per octet box: the first box accepts 1 to 223,
			// the second 0 to 255 and the fourth 1 to 254. The BOX texts start with a space, so a
			// value placed in front, such as 300 with BOX2, stays separated from the message.
			PreDefine.STR_IP_IS_NOT_VALID_ERROR = "不合法。請輸入一個介於1與223之間的值。";
			PreDefine.STR_IP_OUT_RANGE_BOX1 = " 不合法. 請輸入一個介於1與223之間的值。";
			PreDefine.STR_IP_OUT_RANGE_BOX2 = " 不合法. 請輸入一個介於0與255之間的值。";
			PreDefine.STR_IP_OUT_RANGE_BOX4 = " 不合法. 請輸入一個介於1與254之間的值。";
			// {0} and {1} are the start and end of the rejected range, printed as "start - end".
			PreDefine.STR_INVALID_IP_RANGE = "不合法的 IP 位址範圍 {0} - {1}.";
			// zh-TW
			PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING =
				"電腦名稱 \"{0}\" 含有一個或一個以上的非標準字元。 標準"
				+ "字元包含字母 (A-Z, a-z)、數字 (0-9)、以及連字符號(-)。"
				+ "若電腦名稱含有非標準字元，您將無法指派站台至該電腦。";
			PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";

			// Busy and remote-host texts use the same three-line station header as the error
			// templates, so they are formatted with name, IP and MAC as well.
			PreDefine.STR_SERVICE_BUSY_WARNING = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "站台現正忙碌中，請稍候再試。";
			PreDefine.STR_NETWORK_BUSY_WARNING = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "網路忙碌中，請稍候再試。";
			// Timeout text with no placeholders, so it can be shown without formatting.
			PreDefine.STR_OPERATION_TIMEOUT = "程式仍在等待站台的回應。請"
				+ "稍候檢視要求的任務是否成功執行。若未成功，請再試一次。";

			PreDefine.STR_REMOTE_HOST_BUSY = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "遠端主機忙碌中，請稍候再試。";
			PreDefine.STR_LOCAL_HOST_BUSY = "程式忙碌中，請稍候再試。";

			PreDefine.STR_TABLE_NO_ITEM = "無項目可顯示";

			PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "此字元不合法";
			PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "站台名稱不合法";
			PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "所在地點不合法";


			PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "本機設定熱鍵與其他主機熱鍵重複，請重新設定。";
			// {0} is the field label, {1} the entered value in quotes, {2} the characters that
			// were rejected.
			PreDefine.STR_NAME_IS_INVALID_WARNING = "您輸入的 {0} \"{1}\"包含以下不合法字元: {2}";
			PreDefine.STR_PORT = "埠";
			// The USB enumeration texts take the MAC in {0}; the first two name the upper and the
			// lower port, while the by-port variant takes the port label in {1}.
			PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至上 USB 埠的裝置。";
			PreDefine.STR_DEVICE_ENUMERATED_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至下 USB 埠的裝置";
			PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "系統未能成功辨識連接到站台 (MAC 位址： {0}) 的 USB 裝置。若要排除問題，請重新插入連接至 USB 埠\"{1}\" 的裝置。";
			PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = " 熱鍵 \"{0}\"使用中。";
			PreDefine.STR_TEXT_NOT_FOUND = "找不到符合 \"{0}\"的資料。";
			// Chinese nouns do not change for number, so the singular and plural item texts carry
			// the same words.
			PreDefine.STR_ITEM = "項目";
			PreDefine.STR_ITEMS = "項目";
			PreDefine.STR_MATCHING_ITEM = "符合項目";
			PreDefine.STR_MATCHING_ITEMS = "符合項目";
			PreDefine.STR_DEVICE_DOES_NOT_EXIST = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "站台不存在。";
			PreDefine.STR_FUNCTION_DOES_NOT_WORK = "功能無法執行。";

			PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功啟用識別客戶端站台功能。";
			PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "無法成功停用識別客戶端站台。";
			// Carries only the three-line station header and the blank line, so whatever follows
			// it comes from the caller.
			PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "站台名稱:\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n";

			// The text states a 24-character limit on the computer name; the check that enforces
			// it is elsewhere, so changing the limit there means changing this text too.
			PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "本地機器的電腦名稱大於24個字符。分配給客戶端與主機 PC的名稱是超過24 charcaters是不允許的。";
			PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "您所勾選的客戶端站台需要作韌體更新，否則無法進行下一步。要現在更新韌體嗎？";
			// The text tells the user to press Yes to downgrade firmware and No to cancel and
			// install a newer driver first, so the prompt showing it must offer those buttons with
			// that meaning.
			PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "為了運作的穩定性，在將站台指派至該伺服器前，請先降級新增站台的韌體或更新現存的驅動程式。請按一下\"是\"確定降級韌體以搭配現存驅動程式或按\"否\"取消後先安裝新版驅動程式 (若無請與經銷商連繫)。";
			PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
			PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "目前區域網路站台的驅動程式無法搭配新增的站台機型。請解安裝現存的驅動程式，然後安裝該機型適用的驅動程式。若無驅動程式，請與經銷商連繫。";
			PreDefine.STR_FW_UPDATE_IN_PROGRESS = "韌體更新中，請勿執行其他動作。";
		}

		/// <summary>
		/// Same assignments as the Traditional Chinese method, in Simplified Chinese; calling it
		/// after that one replaces the fields both of them assign.
		/// </summary>
		private static void SetLanguageTo_ZH_CN()
		{
			// Records the Simplified Chinese keyboard layout so the layout and the display text
			// switch together.
			m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.zh_CN;
			PreDefine.GUI_WINDOWNAME = "网络站";
			PreDefine.GUI_DESCRIPTION = "管理网络站";

			PreDefine.GUI_ALLRIGHT_RESERVED = "All rights reserved.";
			PreDefine.GUI_COMPANY_URL = "http://www.stationvendor.example";

			PreDefine.Page_Hosts = "主机";
			PreDefine.Page_Clients = "客户端";
			PreDefine.Page_AssignedClients = "已指派站: {0}";

			PreDefine.HostListColItem_Name = "主机";
			PreDefine.HostListColItem_HotKey = "热键";

			PreDefine.DeviceListColItem_Name = "客户端站名称";
			PreDefine.DeviceListColItem_IP = "IP 地址";
			PreDefine.DeviceListColItem_MAC = "MAC 地址";
			PreDefine.DeviceListColItem_Subnet = "子网络";
			PreDefine.DeviceListColItem_Assignment = "指派";
			PreDefine.DeviceListColItem_Connection = "状态";
			PreDefine.DeviceListColItem_Model = "型号";
			PreDefine.DeviceListColItem_FWVersion = "固件版本";
			PreDefine.DeviceListColItem_Location = "所在地点";
			PreDefine.DeviceListColItem_Station = "站";
			PreDefine.DeviceListColItem_User = "用戶";

			// tasks >> start
			PreDefine.TASK_ITEM_SELECT = "设备操作项目";
			PreDefine.TASK_ITEM_GENERAL = "一般操作项目";

			PreDefine.TASKITEM_SCAN = "扫描客户端";
			PreDefine.TASKITEM_SELECTALL = "全选";
			PreDefine.TASKITEM_UNSELECTALL = "清除全部选项";
			PreDefine.TASKITEM_HOTKEY = "热键设定";
			PreDefine.TASKITEM_SEARCHCLIENT = "搜寻";
			PreDefine.TASKITEM_ASSIGN = "指派到此服务器";
			PreDefine.TASKITEM_UNASSIGN = "释出站台";
			PreDefine.TASKITEM_RENAME = "重新对站命名";
			PreDefine.TASKITEM_NETWORK = "变更网络设定";

			PreDefine.TASKITEM_RESTARTDEVICE = "重新启动装置";
			PreDefine.TASKITEM_UPDATEFW = "更新固件";
			PreDefine.TASKITEM_CHANGEPWD = "Change password";
			PreDefine.TASKITEM_SETLOCATION = "变更所在地点";

			PreDefine.TASKITEM_IDENTIFY_CLIENT = "确定客户端";
			// tasks << end

			// dialogs >> start
			PreDefine.DLG_RENAME_TXT = "重新对站命名";
			PreDefine.DLG_NETWORK_TXT = "变更网络设定";
			PreDefine.DLG_UPDATEFW_TXT = "更新固件";
			PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
			PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
			PreDefine.DLG_SETLOCATION_TXT = "变更所在地点";
			PreDefine.DLG_HOTKEY_TXT = "热键设定";
			PreDefine.DLG_SEARCH_CLIENT_TXT = "搜索";

			// buttons >> start
			PreDefine.STR_SUBMIT = "提交";
			PreDefine.STR_CANCEL = "取消";
			PreDefine.STR_PREVIOUS = "上一个";
			PreDefine.STR_NEXT = "下一个";
			PreDefine.STR_CLOSE = "退出";
			// buttons << end

			PreDefine.STR_NEW_PASSWORD = "New Password";
			PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
			PreDefine.STR_PASSWORD = "Password";

			PreDefine.STR_USE_DHCP = "DHCP";
			PreDefine.STR_IP = "IP 地址";
			PreDefine.STR_SUBNET = "子网络";
			PreDefine.STR_CLIENT_NAME = "客户端名称";
			PreDefine.STR_LOCATION_NAME = "所在地点";
			PreDefine.STR_UPDATE_FILE = "更新文件";

			PreDefine.STR_SELECT_ALL = "全选";
			PreDefine.STR_SEARCH_COLUMN = "按列搜索";
			PreDefine.STR_MATCH_CASE = "大小写匹配";
			PreDefine.STR_DIRECTION = "方向";
			PreDefine.STR_LOOK_IN = "搜寻于";
			PreDefine.STR_IP_RANGE = "IP范围从";
			// dialogs << end

			PreDefine.HOST_HOTKEY_STR = PreDefine.ZH_CN_HOST_HOTKEY_STR;
			// Reads the ZH_CN_* hotkey fields at call time, so they must be set before this runs.
			PreDefine.HOTKEY_KB_STR = PreDefine.ZH_CN_HOTKEY_KB_STR;

			// message
			PreDefine.STR_INFORMATION = "信息";
			PreDefine.STR_ERROR = "错误";
			PreDefine.STR_WARNING = "警告";
			PreDefine.STR_QUESTION = "问题";

			PreDefine.STR_PROCESSING = "处理中…";
			PreDefine.STR_CONNECTED = "已连结";
			PreDefine.STR_NOT_CONNECTED = "未连结";
			PreDefine.STR_SINGLE = "单一";
			PreDefine.STR_RANGE = "范围";
			PreDefine.STR_TO = "至";

			// Same three-placeholder station template as above ({0} name, {1} IP, {2} MAC); here
			// the name label is followed by two tabs like the IP and MAC lines.
			PreDefine.STR_UNASSIGN_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功释出站。";
			PreDefine.STR_ASSIGN_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功指派站。";
			PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
			PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
			PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";

			PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
			PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";

			PreDefine.STR_SVR_NETWORK_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功变更网络设定。";
			PreDefine.STR_SVR_RENAME_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法对站重新命名。";
			PreDefine.STR_SVR_UPDATE_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功更新固件。";
			PreDefine.STR_SVR_SETLOCATION_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功变更所在地点。";
			PreDefine.STR_SVR_SETHOTKEY_ERROR = "无法成功设定热键。";
			PreDefine.STR_RETURN_ERROR = "失败";
			PreDefine.STR_ASSIGN = "您要指派选取的站台到此服务器？";
			PreDefine.STR_UNASSIGN = "某些选取的站已连结至特定主机，执行释出站动作会造成工作中断。确定要执行吗？";
			PreDefine.STR_RESTART = "您确定要重新启动装置？";
			PreDefine.STR_FILEPATH_ERROR = "文件路径超过限定的长度。";
			PreDefine.STR_FILENAME_ERROR = "I文件名称无效。";
			PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "该选项无法执行，因为选取的站位於不同的网段。";
			PreDefine.STR_IS_CONNECTED_WARNING = "该选项无法执行，因为选取的站已连结至特定主机。";

			PreDefine.STR_SELECT_ITEM = "请选择项目";

			PreDefine.STR_SELECTION_ASSIGNED_REMIND =
				"勾选的站中有已指派以及未指派的站。\n\n"
				+ "如果您要执行指派站的动作，请先释出已指派的站。\n\n"
				+ "如果您要执行释出站的动作，请不要勾选未指派的站。";

			PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND =
				"勾选的站台中有一个以上是处于与本机不同的局域网段。\n\n"
				+ "如果您要作指派或释出的动作，请先把这些站台改为与本机相同的局域网段。";

			PreDefine.STR_SELECTION_NOTWORK_WARNING = "勾选的站中有一台以上是处于无法正常公作的状态。";
			PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "此操作 \"{0}\"无法对复数站台执行。";

			PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "勾选的站中有已指派以及未指派的站。";
			PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "勾选的站中有已连接以及未连接的站。";
			PreDefine.STR_SELECTION_ASSIGNED_WARNING = "勾选的站中有已连接到另一台服务器的站。\n\n" +
					"如果您要执行 \"{0}\" 操作，请先释出已连接的站。";

			PreDefine.STR_IP_OCCUPIED_ERROR = "不合法的 IP 地址。您的网络已有装置使用该地址。";
			PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/Subnet is not valid";
			// Same per-octet bounds as the Traditional Chinese texts: 1 to 223, 0 to 255 and 1 to
			// 254, each starting with a space so a value can be put in front.
			PreDefine.STR_IP_OUT_RANGE_BOX1 = " 不合法。请输入一个介于1与223之间的值。";
			PreDefine.STR_IP_OUT_RANGE_BOX2 = " 不合法。请输入一个介于0与255之间的值。";
			PreDefine.STR_IP_OUT_RANGE_BOX4 = " 不合法。请输入一个介于1与254之间的值。";
			PreDefine.STR_INVALID_IP_RANGE = "不合法的 IP 地址范围 {0} - {1}";
			PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING =
				"电脑名称 \"{0}\" 含有一个或一个以上的非标准字符。 标准"
				+ "字符包含字母 (A-Z, a-z)、数字 (0-9)、以及连字符号(-)。"
				+ "若电脑名称含有非标准字符，您将无法指派站台至该电脑。";
			PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
			PreDefine.STR_SERVICE_BUSY_WARNING = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "站现正忙碌中，请稍候再试。";
			PreDefine.STR_NETWORK_BUSY_WARNING = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "网络忙碌中，请稍候再试。";
			PreDefine.STR_OPERATION_TIMEOUT = "程序仍在等待站台的回应。请"
				+ "稍候检视要求的任务是否成功执行。若未成功，请再试一次。";

			PreDefine.STR_REMOTE_HOST_BUSY = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "远端主机忙碌中，请稍候再试。";
			PreDefine.STR_LOCAL_HOST_BUSY = "程序忙碌中，请稍候再试。";

			PreDefine.STR_TABLE_NO_ITEM = "无项目可显示";

			PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "此字元不合法";
			PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "站名称不合法";
			PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "所在地点不合法";

			PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "本机设定热键与其他主机热键重复，请重新设定。";
			// {0} is the field label, {1} the entered value and {2} the rejected characters, the
			// same order as in the Traditional Chinese text.
			PreDefine.STR_NAME_IS_INVALID_WARNING = "您输入的{0} \"{1}\"包含以下不合法字元: {2}";
			PreDefine.STR_PORT = "端口";
			PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "系统未能成功辨识连接到站台 (MAC 地址： {0}) 的 USB 装置。若要排除问题，请重新插入连接至上 USB 端口的装置。";
			PreDefine.STR_DEVICE_ENUMERATED_FAILED = "系统未能成功辨识连接到站台 (MAC 地址： {0}) 的 USB 装置。若要排除问题，请重新插入连接至下 USB 端口的装置。";
			// {0} takes the station MAC and {1} the port label, matching the argument order of the
			// Traditional Chinese version.
			PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "系统未能成功辨识连接到站台 (MAC 地址： {0}) 的 USB 装置。若要排除问题，请重新插入连接至 USB 端口\"{1}\" 的装置。";
			PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "热键 \"{0}\"使用中";
			PreDefine.STR_TEXT_NOT_FOUND = "找不到符合 \"{0}\"的资料。";
			// Both number forms use the same Simplified Chinese text, as in the Traditional
			// Chinese method.
			PreDefine.STR_ITEM = "项目";
			PreDefine.STR_ITEMS = "项目";
			PreDefine.STR_MATCHING_ITEM = "匹配项目";
			PreDefine.STR_MATCHING_ITEMS = "匹配项目";
			PreDefine.STR_DEVICE_DOES_NOT_EXIST = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "不存在。";
			PreDefine.STR_FUNCTION_DOES_NOT_WORK = "功能无法执行。";

			PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功启用确定客户端。";
			PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n"
				+ "无法成功停用确定客户端。";
			// Header only: three labelled lines and a blank line, with no closing sentence.
			PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "站名称:\t\t{0}\n"
				+ "IP: \t\t{1}\n"
				+ "MAC: \t\t{2}\n"
				+ "\n";

			// States the same 24-character computer name limit as the Traditional Chinese text, so
			// both must follow any change to the check.
			PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "本地机器的电脑名称大于24个字符。分配给客户端与主机PC的名称是超过24 charcaters是不允许的。";
			PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "您所勾选的客户端需要作固件更新，否则无法进行下一步。要现在更新固件吗？";
			// Like the Traditional Chinese text, it asks for Yes to downgrade and No to cancel, so
			// the prompt must present those two choices.
			PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "为了运作的稳定性，在将站台指派至该服务器前，请先降级新增站台的固件或更新现存的驱动程序。请点击\"是\"确定降级固件以搭配现存驱动程序或按\"否\"取消后先安装新版驱动程序 (若无请与经销商连络)。";
			PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
			PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "目前局域网路站台的驱动程序无法搭配新增的站台机型。请解安装现存的驱动程序，然后安装该机型适用的驱动程序。若无驱动程序，请与经销商连络。";
			PreDefine.STR_FW_UPDATE_IN_PROGRESS = "固件更新中，请勿执行其他动作。";
		}
	}
}
