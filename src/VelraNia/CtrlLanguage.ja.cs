/*
 * Switches the program's on-screen text to Japanese by overwriting the shared static text fields
 * of PreDefine, and records the Japanese keyboard layout as the one that goes with this display
 * language. The method only assigns values: each right-hand side is a literal or one of three
 * ready-made JA_ values on PreDefine, so no assignment depends on another one made here. Because
 * it replaces shared static state, text read from these fields before the call keeps its old
 * value, and only reads made after it see the Japanese strings.
 */
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management.Automation;
using System.Management;
using System.Windows.Forms;

namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        /// <summary>
        /// Being static and writing only static members, one call changes the text for every form
        /// and dialog that reads PreDefine afterwards, with no instance needed.
        /// </summary>
        private static void SetLanguageTo_JA()
        {
          // Stores the keyboard layout id that belongs to this display language in the class's
          // static field, alongside the text, so both reflect the same language choice.
          m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.ja_JP;
          // MainForm.cs
          PreDefine.GUI_WINDOWNAME = "ネットワークシテーション";
          PreDefine.GUI_DESCRIPTION = "ネットワークシテーションの管理";
          PreDefine.GUI_ALLRIGHT_RESERVED = "版権所有.";
          PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";
          PreDefine.Page_Hosts = "ホスト";
          PreDefine.Page_Clients = "クライアント";
          // The {0} placeholder receives one value at format time, so a new translation must keep
          // exactly one {0} or formatting will not fill it.
          PreDefine.Page_AssignedClients = "割り当て済クライアント：{0}";
          PreDefine.HostListColItem_Name = "コンピュータ";
          PreDefine.HostListColItem_HotKey = "ホットキー";
          PreDefine.DeviceListColItem_Name = "クライアント名";
          PreDefine.DeviceListColItem_IP = "IPアドレス";
          PreDefine.DeviceListColItem_MAC = "MACアドレス";
          PreDefine.DeviceListColItem_Subnet = "サブネット";
          PreDefine.DeviceListColItem_Assignment = "割当て";
          PreDefine.DeviceListColItem_Connection = "ステータス";
          PreDefine.DeviceListColItem_Model = "モデル";
          PreDefine.DeviceListColItem_FWVersion = "ファームウェアバージョン";
          PreDefine.DeviceListColItem_Location = "ロケーション";
          PreDefine.DeviceListColItem_Station = "駅";
          PreDefine.DeviceListColItem_User = "ユーザー";
          PreDefine.TASK_ITEM_SELECT = "デバイスのタスクアイテム";
          PreDefine.TASK_ITEM_GENERAL = "一般のタスクアイテム";
          PreDefine.TASKITEM_SCAN = "スキャン開始";
          PreDefine.TASKITEM_SELECTALL = "すべて選択";
          PreDefine.TASKITEM_UNSELECTALL = "すべて選択解除";
          PreDefine.TASKITEM_HOTKEY = "ホットキーの設定";
          PreDefine.TASKITEM_SEARCHCLIENT = "検索";
          PreDefine.TASKITEM_ASSIGN = "このサーバーへ割り当てる";
          PreDefine.TASKITEM_UNASSIGN = "割当てのクリア";
          PreDefine.TASKITEM_RENAME = "クライアント名の変更";
          PreDefine.TASKITEM_NETWORK = "ネットワーク設定";
          PreDefine.TASKITEM_RESTARTDEVICE = "デバイスの再起動";
          PreDefine.TASKITEM_UPDATEFW = "ファームウェアの更新";
          PreDefine.TASKITEM_CHANGEPWD = "Change password";
          PreDefine.TASKITEM_SETLOCATION = "ロケーション名の変更";
          PreDefine.TASKITEM_IDENTIFY_CLIENT = "クライアントを識別する";
            PreDefine.TASKITEM_BACKUP_HOST = "ホストでフェイルオーバー";
            PreDefine.TASKITEM_BACKUP_STATION = "ステーションによるフェイルオーバ";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

          // Several dialog captions repeat the text of the matching task item, such as rename,
          // network, firmware update, location and hotkey, so a menu entry and the dialog it opens
          // read the same.
          PreDefine.DLG_RENAME_TXT = "クライアント名の変更";
          PreDefine.DLG_NETWORK_TXT = "ネットワーク設定";
          PreDefine.DLG_UPDATEFW_TXT = "ファームウェアの更新";
          PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
          PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
          PreDefine.DLG_SETLOCATION_TXT = "ロケーション名の変更";
          PreDefine.DLG_HOTKEY_TXT = "ホットキーの設定";
          PreDefine.DLG_SEARCH_CLIENT_TXT = "検索";
          PreDefine.STR_SUBMIT = "送信";
          PreDefine.STR_CANCEL = "キャンセル";
          PreDefine.STR_PREVIOUS = "前へ";
          PreDefine.STR_NEXT = "次を検索";
          PreDefine.STR_CLOSE = "閉じる";

          PreDefine.STR_NEW_PASSWORD = "New Password";
          PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
          PreDefine.STR_PASSWORD = "Password";
          PreDefine.STR_USE_DHCP = "DHCP";
          PreDefine.STR_IP = "IPアドレス";
          PreDefine.STR_SUBNET = "サブネット";
          PreDefine.STR_CLIENT_NAME = "クライアント名";
          PreDefine.STR_LOCATION_NAME = "ロケーション名";
          PreDefine.STR_UPDATE_FILE = "ファイルの更新";
          PreDefine.STR_SELECT_ALL = "すべて選択";

          PreDefine.STR_SEARCH_COLUMN = "列の検索";
          PreDefine.STR_MATCH_CASE = "大文字・小文字を区別してマッチする";
          PreDefine.STR_DIRECTION = "方向";
          PreDefine.STR_LOOK_IN = "調べる";
          PreDefine.STR_IP_RANGE = "発信元IPアドレス";

          // Copies the prepared Japanese hotkey strings held by PreDefine rather than writing
          // literals here; the copy is a string reference, so a later change to the JA_ field is
          // not seen through these fields.
          PreDefine.HOST_HOTKEY_STR = PreDefine.JA_HOST_HOTKEY_STR;
          PreDefine.HOTKEY_KB_STR = PreDefine.JA_HOTKEY_KB_STR;

          // CtrlLanguage.cs
          PreDefine.STR_INFORMATION = "情報";
          PreDefine.STR_ERROR = "エラー";
          PreDefine.STR_WARNING = "警告";
          PreDefine.STR_QUESTION = "質問";
          PreDefine.STR_PROCESSING = "処理中...";
          PreDefine.STR_CONNECTED = "接続済";
          PreDefine.STR_NOT_CONNECTED = "未接続";
          PreDefine.STR_SINGLE = "シングル";
          PreDefine.STR_RANGE = "範囲";
          PreDefine.STR_TO = "宛先";

          // Client error
          PreDefine.STR_UNASSIGN_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\n割当てのクリアに失敗しました。";
          PreDefine.STR_ASSIGN_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアントの割当てに失敗しました。";
          PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
          PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
          PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
          PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
          PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
          PreDefine.STR_SVR_NETWORK_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nネットワークの設定に失敗しました。";
          PreDefine.STR_SVR_RENAME_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアント名の変更に失敗しました。";
          PreDefine.STR_SVR_UPDATE_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nファームウェアの更新に失敗しました。";
          PreDefine.STR_SVR_SETLOCATION_ERROR = "クライアント名: \t{0}\nIPアドレス: \t\t{1}\nMACアドレス: \t\t{2}\n\nロケーションの変更に失敗しました。";
          PreDefine.STR_SVR_SETHOTKEY_ERROR = "ホットキーの設定に失敗しました。";
          PreDefine.STR_RETURN_ERROR = "復帰に失敗しました。";

          // warnning message
          PreDefine.STR_ASSIGN = "このクライアントをこのサーバーに割り当てますか？";
          PreDefine.STR_UNASSIGN = "選択したクライアントには、現在接続され、使用中のものがあります。これらのクライアント上の割当てをクリアするとホストとの接続が切断され、実行中のセッションが中断されます。\n続行しますか？";
          PreDefine.STR_RESTART = "このデバイスを再起動しますか？";
          PreDefine.STR_FILEPATH_ERROR = "ファイルパスが長すぎます。";
          PreDefine.STR_FILENAME_ERROR = "ファイル名が不正です。";
          PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "この操作は、異なるネットワークセグメントの下では実行できません。";
          PreDefine.STR_IS_CONNECTED_WARNING = "この操作は、接続済のクラアント上では実行できません。";
          PreDefine.STR_SELECT_ITEM = "アイテムを選択してください。";
          PreDefine.STR_SELECTION_ASSIGNED_REMIND = "割当て済および未割当て状態のクライアントを複数選択しました。\n\n他のPCに割り当てるには、まず割当済みクライアントの割当てをクリアする必要があります。\n\n割当てをクリアするには、割当て済クライアントのみを選択し、この操作を実行します。";
          PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "お使いのPCと異なるネットワークセグメントにIPアドレスを持つクライアントを1つ以上選択しました。\n\n割当て/割当てのクリアを実行するには、これらのクライアントのIPアドレスをお使いのPCと同じネットワークセグメントに変更する必要があります。";
          PreDefine.STR_SELECTION_NOTWORK_WARNING = "正常に動作しないクライアントを1つ以上選択しました。";
          // {0} is the task item's name, quoted with escaped double quotes so it stands out inside
          // the Japanese sentence.
          PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "タスクアイテム\"{0}\"は、複数のクライント上で実行できません。";
          PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "割り当てられていないクライアントを1つ以上選択しました。";
          PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "他のサーバーに接続しているクライアントを1つ以上選択しました。";
          PreDefine.STR_SELECTION_ASSIGNED_WARNING = "他のサーバーに割り当てられているクライアントを1つ以上選択しました。\n\nタスク \"{0}\"を実行する場合は、まずそれらの割当てをクリアする必要があります。";
          PreDefine.STR_IP_OCCUPIED_ERROR = "このIPアドレスは、ネットワーク上に重複するIPアドレスが存在するため不正です。";
          PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IPアドレス/サブネットが不正です";
          // Each of these texts begins with a space so it reads on directly from text placed
          // before it; the accepted ranges named are 1 to 223, 0 to 255 and 1 to 254, matching the
          // BOX1, BOX2 and BOX4 names.
          PreDefine.STR_IP_OUT_RANGE_BOX1 = " 不正です。1～223の値を入力してください。";
          PreDefine.STR_IP_OUT_RANGE_BOX2 = " 不正です。0～255の値を入力してください。";
          PreDefine.STR_IP_OUT_RANGE_BOX4 = " 不正です。1～254の値を入力してください。";
          // Two placeholders: {0} is the start and {1} the end of the rejected range, joined by a
          // wave dash.
          PreDefine.STR_INVALID_IP_RANGE = "不正なIPアドレスの範囲{0}～{1}です。";
          // {0} is the computer name; the text lists the allowed characters as A to Z, a to z, 0
          // to 9 and the hyphen.
          PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "コンピュータ名 \"{0}\" は、1つ以上の非標準文字を含んでいます。標準文字は、A～Z、a～zの文字、0～9の数字、およびハイフン(-)を含みます。名前に非標準文字を含むコンピュータにステーションを割り当てることはできません。";
          PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
          // The busy, timeout and host-busy texts split in two kinds: those with the three-part
          // client header name one station, while the timeout and local-busy texts take no
          // arguments.
          PreDefine.STR_SERVICE_BUSY_WARNING = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアントは、現在ビジー状態です。後で実行してください。";
          PreDefine.STR_NETWORK_BUSY_WARNING = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nネットワークはビジー状態です。後で実行してください。";
          PreDefine.STR_OPERATION_TIMEOUT = "プログラムは、ステーションからの応答を待っています。\n要求したタスクの実行が成功しているかどうか確認してください。\n失敗の場合、再試行してください。";
          PreDefine.STR_REMOTE_HOST_BUSY = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nリモートシステムはビジー状態です。後で再試行してください。";
          PreDefine.STR_LOCAL_HOST_BUSY = "プログラムは、操作を処理しています。後で再試行してください。";

          PreDefine.STR_TABLE_NO_ITEM = "このビューにアイテムはありません。";
          PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "文字が不正です";
          PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "クライアント名が不正です";
          PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "クライアントロケーション名が不正です";
          PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "このコンピューターのホットキーは他のコンピューターによって使用されています。";
          // Three placeholders: {0} is the kind of name entered, {1} the entered value in quotes,
          // and {2} the invalid characters found.
          PreDefine.STR_NAME_IS_INVALID_WARNING = "入力した{0} \"{1}\"に、これらの不正な文字が含まれています：{2}";
          PreDefine.STR_PORT = "ポート";
          
          // {0} is the station's MAC address; the three USB texts differ only in the advice given,
          // and the by-port version also takes {1} for the device to reconnect.
          PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "システムは、ステーションに接続されたUSBデバイスの認識に失敗しました（MACアドレス：{0}）。問題を解決するには、デバイスを接続しなおすか、お使いのステーションを再起動してください。";
          PreDefine.STR_DEVICE_ENUMERATED_FAILED = "システムは、ステーションに接続されたUSBデバイスの認識に失敗しました（MACアドレス：{0}）。問題を解決するには、お使いのステーションを再起動してください。";
          PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "システムは、ステーションに接続されたUSBデバイスの認識に失敗しました（MACアドレス：{0}）。問題を解決するには、デバイス\"{1}\"を接続しなおしてください。";
          // {0} is the chosen hotkey, shown in quotes, that another server already holds.
          PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "選択した\"{0}\"ホットキーは、他のサーバーに割り当てられています。他のホットキーを選択してください。";
          PreDefine.STR_TEXT_NOT_FOUND = "指定した次のテキスト\"{0}\"が見つかりませんでした。";
          // Japanese uses the same word for one item or many, so the singular and plural fields
          // hold identical text here.
          PreDefine.STR_ITEM = "アイテム";
          PreDefine.STR_ITEMS = "アイテム";
          PreDefine.STR_MATCHING_ITEM = "アイテムのマッチング";
          PreDefine.STR_MATCHING_ITEMS = "アイテムのマッチング";
          // Reuses the three-part client header so the missing station is identified by name, IP
          // address and MAC address.
          PreDefine.STR_DEVICE_DOES_NOT_EXIST = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nステーションは存在しません。";
          PreDefine.STR_FUNCTION_DOES_NOT_WORK = "機能が動作しません。";

          PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアントの識別機能が成功しませんでした。";
          PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアントの識別機能を停止できませんでした。";
          // Uses the same client header as the errors, but as a notice shown while the client is
          // being identified.
          PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "クライアント名: \t{0}\nIPアドレス: \t{1}\nMACアドレス: \t{2}\n\nクライアントを識別しています…";
          // The 24-character limit appears twice in this text, once as a numeral in each sentence,
          // so a change to the limit must update both.
          PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "ローカルマシンのPC名が24文字を超えています。 24 charcatersより長いPCの名前を持つホストへの割り当てクライアントが許可されていません。";
          // Asked as a question, so the caller is expected to offer a yes or no choice before
          // updating firmware.
          PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "続けるには、選択したクライアントのファームウェアを更新する必要があります。 ファームウェアを今更新しますか?";
          PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "動作の安定性のため、ホストサーバにステーションを割り当てる前に、ダウングレードのファームウェアをいただくか、新しく追加されたステーションの現在のドライバをアップグレードします。クリックして\"はい\"既存のドライバに合わせて、ステーションのファームウェアをダウングレードします。または、をクリックして\"いいえ\"まず新しいドライバを（これが無い場合、お買い上げの販売店にお問い合わせください）\u200B\u200Bキャンセルしてインストールする。いません。";
          PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
          PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "LANステーションの現在のドライバが新しく追加されたLANステーションのモデルと一致していません。既存のドライバをアンインストールしてください、そして、このモデルに対応するドライバをインストールします。あなたがドライバーを持っていない場合は、販売店にご相談ください。";
          PreDefine.STR_FW_UPDATE_IN_PROGRESS = "ファームウェアを更新しています。  中断しないでください。";
          // The two backup descriptions go with the host and station failover task items set
          // earlier.
          PreDefine.STR_BACKUP_HOST_DESC = "ローカルホストでバックアップするターゲットホストを選択します。";
          PreDefine.STR_BACKUP_STATION_DESC = "ローカルホストがバックアップホストとして機能するためのステーションを選択します。";

      // Like the hotkey strings, the display-off value is copied from the prepared Japanese field
      // on PreDefine rather than written as a literal.
      PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.JA_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
