/*
 * Switches the program's shared interface text to Hungarian by overwriting static members of
 * PreDefine, and sets the keyboard layout identifier kept in CtrlLanguage. SetLanguageTo_HU takes
 * no input and returns nothing. Its whole effect is this run of assignments, so any text read from
 * PreDefine before the call keeps its earlier value. Text already placed on controls shows the new
 * wording only once it is read from PreDefine again. Because the class is partial,
 * m_KB_ID_ByDisplayLanguage is the same field the rest of CtrlLanguage reads and writes.
 */
using System.Windows.Forms;

namespace VelraNia
{
    partial class CtrlLanguage
    {
        /// <summary>
        /// Static, so it changes process-wide state rather than one control instance; calling it
        /// again simply reassigns the same values.
        /// </summary>
        private static void SetLanguageTo_HU()
        {
            // Records the Hungarian layout as the keyboard layout linked to the display language;
            // this is separate from the display strings set below.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.hu_HU;
            // Window title, description, rights notice and link text shown in the application's
            // general UI.
            PreDefine.GUI_WINDOWNAME = "Hálózati állomások";
            PreDefine.GUI_DESCRIPTION = "Hálózati állomások kezelése";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Minden jog fenntartva.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            // Tab or page captions for the host and client views.
            PreDefine.Page_Hosts = "Gazdagépek";
            PreDefine.Page_Clients = "Kliensgépek";
            // Composite format string: the caller fills {0}, e.g. String.Format with 3 gives
            // "Kiosztott kliensgépek: 3".
            PreDefine.Page_AssignedClients = "Kiosztott kliensgépek: {0}";

            // Column headers for the host list.
            PreDefine.HostListColItem_Name = "Számítógép";
            PreDefine.HostListColItem_HotKey = "Gyorsbillentyű";

            // Column headers for the client device list, one field per column.
            PreDefine.DeviceListColItem_Name = "Kliensgép neve";
            PreDefine.DeviceListColItem_IP = "IP-cím";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Alhálózat";
            PreDefine.DeviceListColItem_Assignment = "Kiosztás";
            PreDefine.DeviceListColItem_Connection = "Állapot";
            PreDefine.DeviceListColItem_Model = "Modell";
            PreDefine.DeviceListColItem_FWVersion = "Firmware verzió";
            PreDefine.DeviceListColItem_Location = "Helyzet";
            PreDefine.DeviceListColItem_Station = "állomás";
            PreDefine.DeviceListColItem_User = "felhasználó";

            // Titles of the two task groups that the task items below belong to.
            PreDefine.TASK_ITEM_SELECT = "Készülék feladat tétel";
            PreDefine.TASK_ITEM_GENERAL = "Általános feladat tétel";

            // Labels for the individual task items; several match dialog titles further down but
            // are separate fields, so editing one leaves the other unchanged.
            PreDefine.TASKITEM_SCAN = "Szkennelés indítása";
            PreDefine.TASKITEM_SELECTALL = "Mindent kijelöl";
            PreDefine.TASKITEM_UNSELECTALL = "Kijelölést megszűntet";
            PreDefine.TASKITEM_HOTKEY = "Gyorsbillentyű beállítás";
            PreDefine.TASKITEM_SEARCHCLIENT = "Keresés";
            PreDefine.TASKITEM_ASSIGN = "Ehhez a kiszolgálóhoz kioszt";
            PreDefine.TASKITEM_UNASSIGN = "Kiosztás törlése";
            PreDefine.TASKITEM_RENAME = "Kliensgép átnevezése";
            PreDefine.TASKITEM_NETWORK = "Hálózati beállítás";
            PreDefine.TASKITEM_RESTARTDEVICE = "Készülék újraindítása";
            PreDefine.TASKITEM_UPDATEFW = "Firmware frissítése";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Helyzet átnevezése";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Kliensgép azonosítása";
            PreDefine.TASKITEM_BACKUP_HOST = "Failover a fogadó";
            PreDefine.TASKITEM_BACKUP_STATION = "Failover az állomás";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";


            // Dialog captions, kept apart from the task item labels so a dialog can be titled
            // differently from the action that opens it.
            PreDefine.DLG_RENAME_TXT = "Kliensgép átnevezése";
            PreDefine.DLG_NETWORK_TXT = "Hálózati beállítás";
            PreDefine.DLG_UPDATEFW_TXT = "Firmware frissítése";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Helyzet átnevezése";
            PreDefine.DLG_HOTKEY_TXT = "Gyorsbillentyű beállítás";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Keresés";

            // Button captions and input field labels shared by the dialogs.
            PreDefine.STR_SUBMIT = "Elküld";
            PreDefine.STR_CANCEL = "Mégse";
            PreDefine.STR_PREVIOUS = "Előző";
            PreDefine.STR_NEXT = "Következő keresése";
            PreDefine.STR_CLOSE = "Bezárás";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP-cím";
            PreDefine.STR_SUBNET = "Alhálózat";
            PreDefine.STR_CLIENT_NAME = "Kliensgép neve";
            PreDefine.STR_LOCATION_NAME = "Helyzet neve";
            PreDefine.STR_UPDATE_FILE = "Fájl frissítése";
            PreDefine.STR_SELECT_ALL = "Mindent kijelöl";
            PreDefine.STR_SEARCH_COLUMN = "Keresés oszlopban";
            PreDefine.STR_MATCH_CASE = "Kis-nagybetű megfelelés";
            PreDefine.STR_DIRECTION = "Irány";
            PreDefine.STR_LOOK_IN = "Keresés itt";
            PreDefine.STR_IP_RANGE = "IP-cím innen";

            // Takes the Hungarian hotkey text from existing PreDefine members instead of literals;
            // the copy holds whatever those members contain at this moment, and a later
            // reassignment of the HU_ members is not seen here.
            PreDefine.HOST_HOTKEY_STR = PreDefine.HU_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.HU_HOTKEY_KB_STR;

            // Message box captions and connection status words; the processing text ends in a
            // single ellipsis character, not three dots.
            PreDefine.STR_INFORMATION = "Információ";
            PreDefine.STR_ERROR = "Hiba";
            PreDefine.STR_WARNING = "Figyelmeztetés";
            PreDefine.STR_QUESTION = "Kérdés";
            PreDefine.STR_PROCESSING = "Feldolgozás…";
            PreDefine.STR_CONNECTED = "Csatlakozva";
            PreDefine.STR_NOT_CONNECTED = "Nincs csatlakozva";

            // Option labels for entering either one address or a range.
            PreDefine.STR_SINGLE = "Egyedi";
            PreDefine.STR_RANGE = "Távolság";
            PreDefine.STR_TO = "Címzett";

            // Three placeholders: {0} client name, {1} IP, {2} MAC. The tabs line up the values,
            // one after the longer name label and two after the shorter IP and MAC labels; with
            // arguments "x", "y", "z" the second line reads "IP-cím: \t\ty". The text has no
            // literal braces, which String.Format would require to be doubled.
            PreDefine.STR_UNASSIGN_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKiosztás törlése nem sikerült.";
            PreDefine.STR_ASSIGN_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKliensgép kiosztása nem sikerült.";
            // Password prompts and errors; the first three take no format arguments.
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            // Same three-line client header as the assignment errors, followed by a different
            // failure sentence, so callers pass the same name, IP and MAC arguments.
            PreDefine.STR_SVR_NETWORK_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nHálózati beállítás nem sikerült.";
            PreDefine.STR_SVR_RENAME_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKliensgép átnevezése nem sikerült.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nFirmware frissítése nem sikerült.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nHelyzet megváltoztatása nem sikerült.";
            // No placeholders, unlike the lines above it; passing arguments to String.Format here
            // has no effect on the output.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Gyorsbillentyű beállítása nem sikerült.";

            // Plain confirmation and validation messages without placeholders.
            PreDefine.STR_RETURN_ERROR = "Visszatérés sikertelen.";
            PreDefine.STR_ASSIGN = "Ezt a kliensgépet ehhez a kiszolgálóhoz akarja kiosztani?";
            // Long confirmation whose embedded \n breaks put the closing question on its own line.
            PreDefine.STR_UNASSIGN = "Egyes kliensgépek amelyeket kiválasztott, pillanatnyilag csatlakozva vannak és használtak. A kiosztások törlése ezeken a kliensgépeken a kapcsolat megszakítását eredményezi a gazdagép(ek)el és a rajtuk futó munkameneteket megszakítja.\nBiztos folytatni akarja?";
            PreDefine.STR_RESTART = "Újra akarja indítani ezt az eszközt?";
            PreDefine.STR_FILEPATH_ERROR = "A fájl elérési útja túl hosszú.";
            PreDefine.STR_FILENAME_ERROR = "Érvénytelen fájlnév";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Ezt a műveletet nem lehet végrehajtani különböző hálózaton.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Ezt a műveletet nem lehet végrehajtani egy csatlakoztatott kliensgépen.";

            PreDefine.STR_SELECT_ITEM = "Válasszon egy tételt.";

            // Multi-paragraph reminders; \n\n produces a blank line between paragraphs in a
            // message box.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Több kliensgépet választott ki, kiosztott és nem kiosztott állapotban.\n\nHa más számítógéphez akarja kiosztani, először törölnie kell a kiosztott kliensgépek kiosztását.\n\nHa törölni akarja a kiosztásokat, a művelet végrehajtásához válassza ki CSAK a kiosztott kliensgépeket.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Egy vagy több kliensgépet választott ki olyan IP-címmel amely különböző hálózati szakaszokhoz tartoznak.\n\nMeg kell változtatnia ezeknek a kliensgépeknek az IP-címét a saját számítógépével egyező hálózati szakasznak megfelelően, hogy a kiosztást/kiosztás törlését el tudja végezni.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Egy vagy több rosszul működő kliensgépet választott ki.";
            // {0} is the task item name, wrapped in escaped quotes so it appears quoted in the
            // message.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "A \"{0}\" feladat tétel nem végezhető el több kliensgépen.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Egy vagy több olyan kliensgépet választott ki, amelyek nem voltak kiosztva.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Egy vagy több olyan kliensgépet választott ki, amelyek nincsenek más kiszolgálókhoz csatlakozva.";
            // Also takes the task name in {0}, placed after a blank line.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Egy vagy több olyan kliensgépet választott ki, amelyek más kiszolgálókhoz vannak kiosztva.\n\nHa szeretné végrehajtani a \"{0}\" feladatot, először törölni kell a kiosztásokat.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "Az IP-cím érvénytelen, mert a hálózaton létezik egy duplázott IP-cím.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/alhálózat érvénytelen";
            // Fragments that open with a space so they read correctly when joined after other
            // text; each states the accepted range for an address field (1–223, 0–255, 0–254).
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " érvénytelen. Kérjük, adjon meg értéket 1 és 223 között.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " érvénytelen. Kérjük, adjon meg értéket 0 és 255 között.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " érvénytelen. Kérjük, adjon meg értéket 0 és 254 között.";
            // {0} and {1} are the start and end of the rejected address range.
            PreDefine.STR_INVALID_IP_RANGE = "Érvénytelen IP-cím sorozat {0} - {1}.";
            // {0} is the computer name; the sentence lists the characters it treats as standard.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "A \"{0}\" számítógépnév egy vagy több nem szabványos karaktert tartalmaz. A szabványos karakterek közé tartoznak a betűk (A-Z, a-z), számok (0-9) és elválasztójel (-). Nem oszthat ki állomásokat olyan névvel amely nem szabványos karaktereket tartalmaz.";
            // {0} is the server address shown in quotes.
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // Same name/IP/MAC header as the other client errors, ending with a busy notice.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nA kliensgép foglalt. Próbálja később.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nA hálózat foglalt. Próbálja később.";
            // Timeout notice with no placeholders; \n splits it into three lines.
            PreDefine.STR_OPERATION_TIMEOUT = "A program még mind várakozik, hogy az állomás válaszoljon.\nEllenőrizze hogy a kért feladat sikeresen végrehajtódott előbb.\nHa nem, kérjük próbálja később.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nA távoli rendszer foglalt. Kérjük, próbálja később.";
            PreDefine.STR_LOCAL_HOST_BUSY = "A program egy műveletet hajt végre. Kérjük, próbálja később.";
            PreDefine.STR_TABLE_NO_ITEM = "Nincsenek tételek ebben a nézetben";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "a karakter érvénytelen";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "A kliensgép neve érvénytelen";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "A kliensgép helyzetneve érvénytelen";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "A helyi gép gyorsbillentyűje foglalt.";
            // Three placeholders: {0} the kind of name, {1} the entered value in quotes, {2} the
            // characters that were rejected.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "A megadott {0} \"{1}\" a következő érvénytelen karaktereket tartalmazza: {2}.";
            PreDefine.STR_PORT = "port";
            // {0} is the station's MAC address; the three variants differ only in the suggested
            // remedy.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "A rendszer nem ismeri fel az állomáshoz (MAC-cím: {0}) csatlakoztatott USB eszköz(öke)t. A probléma megoldásához csatlakoztassa újra az eszköz(öke)t vagy indítsa újra az állomást.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "A rendszer nem ismeri fel az állomáshoz (MAC-cím: {0}) csatlakoztatott USB eszköz(öke)t. A probléma megoldásához indítsa újra az állomást.";
            // Adds {1}, the device or port named in quotes, after the MAC in {0}.
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "A rendszer nem ismeri fel az állomáshoz (MAC-cím: {0}) csatlakoztatott USB eszköz(öke)t. A probléma megoldásához csatlakoztassa újra az \"{1}\" eszköz(öke)t.";
            // {0} is the hotkey that is already taken.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "A kiválasztott \"{0}\" gyorsbillentyű más kiszolgálóhoz volt kiosztva. Kérjük, válasszon más gyorsbillentyűt.";
            PreDefine.STR_TEXT_NOT_FOUND = "A következő megadott szöveg \"{0}\" nem található.";
            // Singular and plural forms are separate fields, so the caller picks one by count.
            PreDefine.STR_ITEM = "Tétel";
            PreDefine.STR_ITEMS = "Tételek";
            PreDefine.STR_MATCHING_ITEM = "Találó tétel";
            PreDefine.STR_MATCHING_ITEMS = "Találó tételek";
            // Client header again, with {0}–{2} as name, IP and MAC.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nAz állomás nem létezik.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "A funkció nem működik.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKliensgép azonosítása funkció sikertelen.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKliensgép azonosítása funkció leállítása sikertelen.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Kliensgép neve: \t{0}\nIP-cím: \t\t{1}\nMAC: \t\t{2}\n\nKliensgép azonosítása...";
            // The 24-character limit appears only in this text.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "A számítógép neve a helyi gép nagyobb, mint 24 karakter. Hozzárendelése kliens egy Host PC nevet hosszabb, mint 24 charcaters nem megengedett.";
            // Two literals joined with +; the compiler folds them into one constant string, and
            // the trailing space in the first part separates the sentences.
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE =   "A folytatáshoz a kiválasztott kliens(ek) firmware-jét frissíteni kell. " + 
                                                    "Akarja most frissíteni a firmware-t?";
            // Joined the same way; the quoted "Igen" and "Nem" name the Yes and No buttons of the
            // confirmation.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE =    "A működés stabilitása érdekében a rendszer az újonnan hozzáadott állomás firmware-jét újabb verzióra frissíti, mielőtt az állomást a gazdagéphez kiosztja. Kattintson az \"Igen\" gombra a megerősítéshez, vagy a \"Nem\" gombra a megszakításhoz. " + 
                                                       "Kérjük, vegye figyelembe, hogy ha nem választja a firmware frissítését, a rendszer nem tudja ezt az állomást a gazdagéphez kiosztani.";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE =   "A jelenlegi vezető a LAN állomások nem egyezik az újonnan hozzáadott LAN állomás modell. Kérjük, távolítsa el a meglévő illesztőprogramot, és telepítse a megfelelő illesztőprogramot ezt a modellt. Lépjen kapcsolatba a kereskedővel, ha nincs meg a driver.";

            // Two-part constant with the same joining as above.
            PreDefine.STR_FW_UPDATE_IN_PROGRESS =   "Firmware frissítés folyamatban. " +
                                                    "Kérjük, ne szakítsa félbe.";

            // Descriptions for the two failover dialogs.
            PreDefine.STR_BACKUP_HOST_DESC = "Válassza ki a célpont kell alátámasztani a helyi gazda.";
            PreDefine.STR_BACKUP_STATION_DESC = "Válassza ki a zónákat, amelyek a helyi házigazda szolgál a tartalék házigazda.";

            // Like the hotkey strings, copies the current value of the Hungarian member instead of
            // a literal.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.HU_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
