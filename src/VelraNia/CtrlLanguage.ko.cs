/*
 * Switches the application's interface to Korean by overwriting the shared static text fields on
 * PreDefine with Korean strings and setting the keyboard layout used for the display language.
 * CtrlLanguage is partial, so each per-language setter sits in its own file and fills the same set
 * of PreDefine fields; whichever setter runs last decides the text the rest of the program reads.
 * The method only assigns values, so its order matters only where one field copies another
 * PreDefine field.
 */
namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        /// <summary>
        /// Nothing here is conditional, so running it again leaves the same state, and running
        /// another language's setter afterwards replaces every field it assigns.
        /// </summary>
        private static void SetLanguageTo_KO()
        {
            // Stored on CtrlLanguage rather than PreDefine, so the keyboard layout follows the
            // display language through a separate shared field.
            CtrlLanguage.m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.ko;

            //
            // This is main window title and the title in tailor box
            //
            PreDefine.GUI_WINDOWNAME = "네트워크 스테이션";

            //
            // This is the description of velrania at tailor page.
            //
            PreDefine.GUI_DESCRIPTION = "네트워크 스테이션 관리s";
            PreDefine.GUI_ALLRIGHT_RESERVED = "모든 권리가 보유됨.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            //
            // Main window
            //

            PreDefine.Page_Hosts = "호스트";
            PreDefine.Page_Clients = "클라이언트";
            // Holds one format item, {0}, so the caller must supply exactly one argument (the
            // count or name shown after the label) when formatting it.
            PreDefine.Page_AssignedClients = "지정된 클라이언트: {0}";

            //
            // Host list UI
            //

            PreDefine.HostListColItem_Name = "컴퓨터";
            PreDefine.HostListColItem_HotKey = "바로가기 키";

            //
            // 클라이언트 디바이스 리스트 UI
            //

            PreDefine.DeviceListColItem_Name = "클라이언트 이름";
            // The same text is also assigned to STR_IP further down; they are separate fields so
            // the list column header and the dialog label can differ per language.
            PreDefine.DeviceListColItem_IP = "IP 주소";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "서브넷";
            PreDefine.DeviceListColItem_Assignment = "지정";
            PreDefine.DeviceListColItem_Connection = "상태";
            PreDefine.DeviceListColItem_Model = "모델";
            PreDefine.DeviceListColItem_FWVersion = "펌웨어 버전";
            PreDefine.DeviceListColItem_Location = "위치";
            // Column headers are independent fields, so a language file can relabel any column
            // without touching the others.
            PreDefine.DeviceListColItem_Station = "역";
            PreDefine.DeviceListColItem_User = "사용자";

            //
            // 정렬 작업 항목 UI
            //

            PreDefine.TASK_ITEM_SELECT = "장치 작업 항목";
            // These two strings title the groups under which the task items below are shown.
            PreDefine.TASK_ITEM_GENERAL = "일반 작업 항목";

            //
            // 작업 항목
            // 

            PreDefine.TASKITEM_SCAN = "검색 시작";
            PreDefine.TASKITEM_SELECTALL = "S모두 선택";
            PreDefine.TASKITEM_UNSELECTALL = "모두 선택 취소";
            PreDefine.TASKITEM_HOTKEY = "바로가기 키 설정";
            PreDefine.TASKITEM_SEARCHCLIENT = "검색";
            PreDefine.TASKITEM_ASSIGN = "이 서버에 지정";
            PreDefine.TASKITEM_UNASSIGN = "지정 지우기";
            PreDefine.TASKITEM_RENAME = "클라이언트 이름 바꾸기";
            PreDefine.TASKITEM_NETWORK = "네트워크 설정";
            PreDefine.TASKITEM_RESTARTDEVICE = "장치 다시 시작";
            PreDefine.TASKITEM_UPDATEFW = "펌웨어 업데이트";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "위치 이름 변경";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "클라이언트 식별";
            PreDefine.TASKITEM_BACKUP_HOST = "호스트에 의한 장애";
            PreDefine.TASKITEM_BACKUP_STATION = "역으로 장애 조치";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            //
            // 다이얼로그 제목 문자열
            //

            PreDefine.DLG_RENAME_TXT = "클라이언트 이름 바꾸기";
            PreDefine.DLG_NETWORK_TXT = "네트워크 설정";
            PreDefine.DLG_UPDATEFW_TXT = "펌웨어 업데이트";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "위치 이름 변경";
            PreDefine.DLG_HOTKEY_TXT = "바로가기 키 설정";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "검색";

            //
            // 다이얼로그 버튼 문자열
            //

            PreDefine.STR_SUBMIT = "보내기";
            PreDefine.STR_CANCEL = "취소";
            PreDefine.STR_PREVIOUS = "이전";
            PreDefine.STR_NEXT = "다음 찾기";
            PreDefine.STR_CLOSE = "닫기";

            //
            // 다이얼로그 문자열
            //

            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP 주소";
            PreDefine.STR_SUBNET = "서브넷";
            PreDefine.STR_CLIENT_NAME = "클라이언트 이름";
            PreDefine.STR_LOCATION_NAME = "위치 이름";
            PreDefine.STR_UPDATE_FILE = "파일 업데이트";
            PreDefine.STR_SELECT_ALL = "모두 선택";
            PreDefine.STR_SEARCH_COLUMN = "검색 열";
            PreDefine.STR_MATCH_CASE = "대소문자 일치";
            PreDefine.STR_DIRECTION = "방향";
            PreDefine.STR_LOOK_IN = "조회";
            // Pairs with STR_SINGLE, STR_RANGE, STR_TO and STR_INVALID_IP_RANGE further down,
            // which together label and validate a start-to-end IP range.
            PreDefine.STR_IP_RANGE = "IP 주소 위치";

            //
            // 사용자 정의 로컬 핫키
            //
            PreDefine.HOST_HOTKEY_STR = PreDefine.KO_HOST_HOTKEY_STR;

            //
            // 키보드 바로가기 설명 UI 문자열
            //
            PreDefine.HOTKEY_KB_STR = PreDefine.KO_HOTKEY_KB_STR;

            //
            // 메시지 박스
            //

            PreDefine.STR_INFORMATION = "정보";
            PreDefine.STR_ERROR = "오류";
            PreDefine.STR_WARNING = "경고";
            PreDefine.STR_QUESTION = "질문";
            PreDefine.STR_PROCESSING = "처리 중…";
            PreDefine.STR_CONNECTED = "연결됨";
            PreDefine.STR_NOT_CONNECTED = "연결되지 않음";
            PreDefine.STR_SINGLE = "하나";
            PreDefine.STR_RANGE = "범위";
            // Word joining the two ends of a range, such as a start and end address.
            PreDefine.STR_TO = "까지";

            //
            // Device information
            //
            PreDefine.STR_UNASSIGN_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n지정 지우기에 실패했습니다.";
            PreDefine.STR_ASSIGN_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n클라이언트 지정에 실패했습니다.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";

            // Same three-argument layout as the assign and unassign errors, so a caller can format
            // any of these failure messages with one argument set.
            PreDefine.STR_SVR_NETWORK_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n네트워크 설정에 실패했습니다.";

            PreDefine.STR_SVR_RENAME_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n클라이언트 이름 바꾸기에 실패했습니다.";
            PreDefine.STR_SVR_UPDATE_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n펌웨어 업데이트에 실패했습니다.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n위치 변경에 실패했습니다.";

            // Unlike its neighbours it has no format items, so formatting it with device arguments
            // adds nothing to the text.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "바로가기 키 설정에 실패했습니다.";
            PreDefine.STR_RETURN_ERROR = "되돌아가기에 실패했습니다.";

            PreDefine.STR_ASSIGN = "이 클라이언트를 이 서버에 지정하시겠습니까?";
            // The embedded \n places the confirmation question on its own line after the
            // explanation.
            PreDefine.STR_UNASSIGN = "선택한 클라이언트 일부가 현재 연결되어 사용 중입니다. 이 클라이언트에 대해 지정 지우기를 수행하면 호스트와 연결이 끊어지면서 호스트에서 실행 중인 작업 세션이 중단됩니다.\n계속하시겠습니까?";
            PreDefine.STR_RESTART = "이 장치를 다시 시작하시겠습니까?";
            PreDefine.STR_FILEPATH_ERROR = "파일 경로가 너무 깁니다.";
            PreDefine.STR_FILENAME_ERROR = "잘못된 파일 이름입니다.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "이 작업은 다른 네트워크 세그먼트에서 수행할 수 없습니다.";
            PreDefine.STR_IS_CONNECTED_WARNING = "이 작업은 연결된 클라이언트에서 수행할 수 없습니다.";
            PreDefine.STR_SELECT_ITEM = "항목을 선택하십시오.";
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "지정된 클라이언트와 지정되지 않은 클라이언트를 여러 개 선택했습니다.\n\n이들을 다른 PC에 지정하려면, 먼저 지정된 클라이언트의 지정을 지워야 합니다.\n\n지정을 지우려면, 지정된 클라이언트만 선택하여 지워야 합니다.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "IP 주소가 각각 PC의 다른 네트워크 세그먼트에 있는 클라이언트를 하나 이상 선택했습니다.\n\n지정/지정 지우기 작업을 수행하려면, 이 클라이언트들의 IP 주소를 PC에서 동일한 네트워크 세그먼트로 변경해야 합니다.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "하나 이상의 오작동 클라이언트를 선택했습니다.";
            // {0} receives the task item's display name, which the text wraps in quotes.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "작업 항목 \"{0}\"을(를) 여러 개의 클라이언트에서 수행할 수 없습니다.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "지정되지 않은 클라이언트를 하나 이상 선택했습니다.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "다른 서버에서 연결한 클라이언트를 하나 이상 선택했습니다.";
            // The \n\n pairs leave a blank line between the warning and the instruction; {0} is
            // the operation name.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "다른 서버에 지정된 클라이언트를 하나 이상 선택했습니다.\n\n작업 \"{0}\"을(를) 수행하려면, 먼저 이들의 지정을 지워야 합니다.";

            PreDefine.STR_IP_OCCUPIED_ERROR = "네트워크에서 중복 IP 주소가 발견되었기 때문에 이 IP 주소는 잘못된 주소입니다.";

            /// This IP may have the same IP with local host, so do not permit user to use it as staion's IP address.
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";

            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/서브넷이 잘못되었습니다.";
            // Begins with a space because it is a suffix: prefixed text such as an entered octet
            // yields e.g. "300 잘못되었습니다..." with the allowed range 1 to 223.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " 잘못되었습니다. 1과 223 사이의 값을 입력하십시오.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " 잘못되었습니다. 0과 255 사이의 값을 입력하십시오.";
            // Three range messages cover different positions of an address: 1-223, 0-255 and
            // 1-254.
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " 잘못되었습니다. 1과 254 사이의 값을 입력하십시오.";
            // Two format items, {0} for the start and {1} for the end of the rejected range.
            PreDefine.STR_INVALID_IP_RANGE = "잘못된 IP 주소 범위 {0} - {1}.";
            // The text lists the allowed host-name characters as letters, digits and hyphen,
            // matching a check that the computer name contains nothing else.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "컴퓨터 이름 \"{0}\"에 표준이 아닌 문자가 하나 이상 포함되어 있습니다. 표준 문자는 영문자(A-Z, a-z), 숫자(0-9) 및 하이픈(-)입니다. 이름에 표준이 아닌 문자를 사용한 컴퓨터에는 스테이션을 지정할 수 없습니다.";

            PreDefine.STR_SERVICE_BUSY_WARNING = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n현재 클라이언트가 사용 중입니다. 나중에 다시 시도하십시오.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n네트워크가 사용 중입니다. 나중에 다시 시도하십시오.";
            // Has no format items, unlike the busy messages around it, because it reports no
            // particular device.
            PreDefine.STR_OPERATION_TIMEOUT = "프로그램이 아직 스테이션의 응답을 기다리고 있습니다.\n요청된 작업이 나중에 성공적으로 수행되었는지 확인하십시오.\n수행되지 않은 경우, 다시 시도하십시오.";
            PreDefine.STR_REMOTE_HOST_BUSY = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n원격 시스템이 사용 중입니다. 나중에 다시 시도하십시오.";
            PreDefine.STR_LOCAL_HOST_BUSY = "프로그램이 작업을 처리 중입니다. 나중에 다시 시도하십시오.";
            PreDefine.STR_TABLE_NO_ITEM = "이 보기에는 항목이 없습니다.";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "문자가 잘못되었습니다.";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "클라이언트 이름이 잘못되었습니다.";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "클라이언트 위치 이름이 잘못되었습니다.";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "로컬 머신의 바로가기 키가 사용 중입니다.";
            // Three format items: {0} the kind of name entered, {1} the entered value in quotes,
            // {2} the offending characters.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "입력한 {0} \"{1}\"에 포함된 잘못된 문자: {2}";
            PreDefine.STR_PORT = "포트";
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "시스템이 스테이션(MAC 주소: {0})에 연결된 USB 장치를 인식하지 못합니다. 이 문제를 해결하려면, 장치를 다시 연결하거나 스테이션을 재부팅하십시오.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "시스템이 스테이션(MAC 주소: {0})에 연결된 USB 장치를 인식하지 못합니다. 이 문제를 해결하려면, 스테이션을 재부팅하십시오.";
            // Adds a second item, {1}, for the port name, after the MAC in {0}.
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "시스템이 스테이션(MAC 주소: {0})에 연결된 USB 장치를 인식하지 못합니다. 이 문제를 해결하려면, 장치의 \"{1}\"을(를) 다시 연결하십시오.";

            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "선택한 \"{0}\" 바로가기 키가 다른 서버에 지정되었습니다. 다른 바로가기 키를 선택하십시오.";
            PreDefine.STR_TEXT_NOT_FOUND = "지정된 다음 텍스트 \"{0}\"을(를) 찾을 수 없습니다.";
            // Singular and plural forms come in pairs, so the caller picks one by count, e.g. 1
            // selects STR_ITEM and 3 selects STR_ITEMS.
            PreDefine.STR_ITEM = "항목";
            PreDefine.STR_ITEMS = "항목들";
            PreDefine.STR_MATCHING_ITEM = "일치하는 항목";
            PreDefine.STR_MATCHING_ITEMS = "일치하는 항목들";
            // Uses shorter labels than the other device messages, so only one tab follows each
            // label.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "이름: \t{0}\nIP: \t{1}\nMAC: \t{2}\n\n스테이션이 존재하지 않습니다.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "기능이 작동하지 않습니다.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n클라이언트 기능 식별에 실패했습니다.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n클라이언트 기능 식별 정지에 실패했습니다.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "클라이언트 이름: \t{0}\nIP 주소: \t\t{1}\nMAC: \t\t{2}\n\n클라이언트 식별 중…";

            // The text states a 24-character limit on the local PC name for assigning clients to
            // the host.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "로컬 컴퓨터의 PC 이름은 24 자보다 큽니다. 24 charcaters 초과 PC의 이름을 가진 호스트에 할당 클라이언트는 허용되지 않습니다.";

            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "계속하려면 선택한 클라이언트의 펌웨어를 업데이트해야 합니다. 지금 펌웨어를 업데이트하시겠습니까?";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "작업 안정성 들어, 호스트 서버에 역을 지정하기 전에, 다운 그레이드 할 펌웨어를하시기 바랍니다하거나 새로 추가된 역의 현재 드라이버를 업그레이 드합니다. 를 클릭하십시오 \"예 \"기존 드라이버를 일치하도록 역에 대한 다운 그레이드 펌웨어를합니다. 또는를 클릭 \"없음 \"먼저 최신 드라이버를 (그것이 가능하지면 대리점에 문의)을 취소하고 설치이 없습니다.";

            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "LAN 스테이션을위한 최신 드라이버가 새로 추가된 LAN 스테이션 모델과 일치하지 않습니다. 기존 드라이버를 제거하십시오, 그리고이 모델에 맞는 드라이버를 설치합니다. 당신이 드라이버를 가지고 있지 않다면 대리점에 문의하십시오.";
            // Shown while firmware is being written, asking the user not to interrupt the update.
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "펌웨어 업데이트가 진행 중입니다.  중간에 중단하지 마십시오.";
            PreDefine.STR_BACKUP_HOST_DESC = "로컬 호스트로 백업 할 대상 호스트를 선택합니다.";
            // Paired with the description above: one picks hosts to back up the local host, the
            // other picks stations for which the local host acts as backup.
            PreDefine.STR_BACKUP_STATION_DESC = "로컬 호스트가 백업 호스트 역할을하는 방송국을 선택합니다.";

            /// This group can't translate because the contents of data are internal used
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.KO_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
