/*
 * Fills the shared static text fields of PreDefine with German interface strings and sets the
 * display-language keyboard layout to the German layout in one static call. Nothing is returned:
 * every result lands in static state, so whatever reads those fields gets the German text only
 * after this method has run, and any earlier or later language setter overwrites the same fields.
 * Messages with {0}, {1}, {2} placeholders are composite-format templates that expect their
 * arguments filled in when shown.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace VelraNia
{
    partial class CtrlLanguage
    {
        /// <summary>
        /// Static and private, so it is reached only from elsewhere in CtrlLanguage; calling it
        /// twice leaves the same values, since each line is a plain assignment.
        /// </summary>
        private static void SetLanguageTo_DE()
        {
            // Sets the keyboard layout together with the texts, so one call switches both the
            // wording and the layout tied to the display language.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.de_DE;

            PreDefine.GUI_WINDOWNAME = "Netzwerkstationen";
            PreDefine.GUI_DESCRIPTION = "Netzwerkstationen verwalten";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Alle Rechte vorbehalten.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor-site.example";

            PreDefine.Page_Hosts = "Hosts";
            PreDefine.Page_Clients = "Clients";
            // Label followed by one placeholder; {0} receives a single value appended after the
            // colon, e.g. "Zugeordnete Clients: 3" for an argument of 3.
            PreDefine.Page_AssignedClients = "Zugeordnete Clients: {0}";

            PreDefine.HostListColItem_Name = "Computer";
            PreDefine.HostListColItem_HotKey = "HotKey";

            // Column headers for the device list; this name header holds the same text as
            // STR_CLIENT_NAME below, but they are separate fields, so editing one does not change
            // the other.
            PreDefine.DeviceListColItem_Name = "Client-Name";
            PreDefine.DeviceListColItem_IP = "IP-Adresse";
            PreDefine.DeviceListColItem_MAC = "MAC-Adresse";
            PreDefine.DeviceListColItem_Subnet = "Subnet";
            PreDefine.DeviceListColItem_Assignment = "Zuordnung";
            PreDefine.DeviceListColItem_Connection = "Status";
            PreDefine.DeviceListColItem_Model = "Modell";
            PreDefine.DeviceListColItem_FWVersion = "Firmware-Version";
            PreDefine.DeviceListColItem_Location = "Standort";
            PreDefine.DeviceListColItem_Station = "Station";
            PreDefine.DeviceListColItem_User = "Benutzer";

            // Texts for the task pane; several reappear as dialog titles further down (for example
            // the rename and network entries), again as independent fields that must be edited
            // together to stay matching.
            PreDefine.TASK_ITEM_SELECT = "Geräteaufgabe";
            PreDefine.TASK_ITEM_GENERAL = "Allgemeine Aufgabe";
            PreDefine.TASKITEM_SCAN = "Scan starten";
            PreDefine.TASKITEM_SELECTALL = "Alles auswählen";
            PreDefine.TASKITEM_UNSELECTALL = "Auswahl aller Elemente aufheben";
            PreDefine.TASKITEM_HOTKEY = "HotKey-Einstellung";
            PreDefine.TASKITEM_SEARCHCLIENT = "Suchen";
            PreDefine.TASKITEM_ASSIGN = "Diesem Server zuordnen";
            PreDefine.TASKITEM_UNASSIGN = "Zuordnung löschen";
            PreDefine.TASKITEM_RENAME = "Client umbenennen";
            PreDefine.TASKITEM_NETWORK = "Netzwerkeinstellungen";
            PreDefine.TASKITEM_RESTARTDEVICE = "Gerät neu starten";
            PreDefine.TASKITEM_UPDATEFW = "Firmware aktualisieren";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Standortnamen ändern";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Client identifizieren";
            PreDefine.TASKITEM_BACKUP_HOST = "Failover von Host";
            PreDefine.TASKITEM_BACKUP_STATION = "Failover von der Station";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            PreDefine.DLG_RENAME_TXT = "Client umbenennen";
            PreDefine.DLG_NETWORK_TXT = "Netzwerkeinstellungen";
            PreDefine.DLG_UPDATEFW_TXT = "Firmware aktualisieren";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Standortnamen ändern";
            PreDefine.DLG_HOTKEY_TXT = "HotKey-Einstellung";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Suchen";

            // Button and form-field captions shared by the dialogs.
            PreDefine.STR_SUBMIT = "Senden";
            PreDefine.STR_CANCEL = "Abbrechen";
            PreDefine.STR_PREVIOUS = "Zurück";
            PreDefine.STR_NEXT = "Weiter";
            PreDefine.STR_CLOSE = "Schließen";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP Address";
            PreDefine.STR_SUBNET = "Subnet";
            PreDefine.STR_CLIENT_NAME = "Client-Name";
            PreDefine.STR_LOCATION_NAME = "Standortname";
            PreDefine.STR_UPDATE_FILE = "Datei aktualisieren";
            PreDefine.STR_SELECT_ALL = "Alles auswählen";
            PreDefine.STR_SEARCH_COLUMN = "Spalte durchsuchen";
            PreDefine.STR_MATCH_CASE = "Groß-/Kleinbuchstaben beachten";
            PreDefine.STR_DIRECTION = "Richtung";
            PreDefine.STR_LOOK_IN = "Suchen in";
            PreDefine.STR_IP_RANGE = "IP-Adresse von";

            // These two fields, like the one at the end of the method, are filled from PreDefine's
            // DE_ fields instead of literals, so the German hotkey text is kept there and this
            // method only selects it.
            PreDefine.HOST_HOTKEY_STR = PreDefine.DE_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.DE_HOTKEY_KB_STR;

            PreDefine.STR_INFORMATION = "Informationen";
            PreDefine.STR_ERROR = "Fehler";
            PreDefine.STR_WARNING = "Warnung";
            PreDefine.STR_QUESTION = "Frage";
            PreDefine.STR_PROCESSING = "Verarbeitung läuft …";
            PreDefine.STR_CONNECTED = "Verbunden";
            PreDefine.STR_NOT_CONNECTED = "Nicht verbunden";
            PreDefine.STR_SINGLE = "Einzelwert";
            PreDefine.STR_RANGE = "Bereich";
            PreDefine.STR_TO = "Bis/zu";
            PreDefine.STR_UNASSIGN_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nZuordnung nicht gelöscht.";
            PreDefine.STR_ASSIGN_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nClient nicht zugeordnet.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            PreDefine.STR_SVR_NETWORK_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nKeine Netzwerkeinstellungen vorgenommen.";
            PreDefine.STR_SVR_RENAME_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nClient nicht umbenannt.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nFirmware nicht aktualisiert.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nStandort nicht gewechselt.";
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "HotKey nicht definiert.";
            PreDefine.STR_RETURN_ERROR = "Nichts zurückgegeben.";
            PreDefine.STR_ASSIGN = "Soll dieser Client diesem Server zugeordnet werden?";
            // The embedded \n puts the closing question "Weiter?" on its own line beneath the
            // explanation.
            PreDefine.STR_UNASSIGN = "Einige ausgewählte Clients sind derzeit verbunden und aktiv. Durch Löschen der Zuordnung wird die Verbindung Client-Host unterbrochen und die Arbeitssitzungen auf den Clients unterbrochen.\nWeiter?";
            PreDefine.STR_RESTART = "Gerät neu starten?";
            PreDefine.STR_FILEPATH_ERROR = "Pfad zur Datei zu lang.";
            PreDefine.STR_FILENAME_ERROR = "Dateiname ungültig.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Dieser Befehl kann nicht auf einem anderen Netzwerk ausgeführt werden.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Dieser Befehl kann nicht auf einem angeschlossenen Client ausgeführt werden.";
            PreDefine.STR_SELECT_ITEM = "Objekt auswählen.";
            // Each \n\n splits the reminder into separate paragraphs.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Sie haben mehrere Clients ausgewählt; nur einige davon sind zugeordnet.\n\nWenn ein Client einem anderen PC zugeordnet werden soll, müssen seine Zuordnungen zunächst gelöscht werden.\n\nZum Löschen der Zuordnungen dürfen NUR die zugeordneten Clients ausgewählt werden.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Sie haben mindestens einen Client mit einer IP-Adresse eines anderen Netzwerksegments als demjenigen ausgewählt, in dem sich Ihr PC befindet.\n\nZum Zuordnen/Aufheben der Zuordnung muss als IP-Adresse der betroffenen Clients die Adresse des Netzwerksegments mit Ihrem PC gewählt werden.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Mindestens ein nicht funktionierender Client ausgewählt.";
            // {0} takes the task name, which appears inside escaped quotes; the same pattern is
            // used in the assigned-warning template further down.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "Aufgabe \"{0}\" kann nicht auf mehreren Clients ausgeführt werden.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Mindestens ein nicht zugeordneter Client ausgewählt.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Sie haben mindestens einen an andere Server angeschlossenen Client gewählt.";
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Sie haben mindestens einen an andere Server angeschlossenen Client gewählt.\n\nZum Ausführen der Aufgabe \"{0}\" müssen die Client-Zuordnungen gelöscht werden.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "IP-Adresse unzulässig, da bereits im Netzwerk vorhanden.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP-Adresse/Subnet ungültig.";
            // These range texts begin with spaces and have no placeholder, so the offending value
            // has to be joined in front of them rather than formatted in; the ranges stated are 1
            // to 223, 0 to 255 and 1 to 254.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = "  ungültig; Wert zwischen 1 und 223 eingeben.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = "  ungültig; Wert zwischen 0 und 255 eingeben.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " ungültig; Wert zwischen 1 und 254 eingeben.";
            PreDefine.STR_INVALID_IP_RANGE = "Ungültiger IP-Adressbereich {0} - {1}.";
            // {0} takes the computer name; the allowed characters are spelled out in the sentence
            // itself, so a change to which characters are accepted also means editing this text.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "Computername \"{0}\" enthält mindestes ein unzulässiges Zeichen. Zulässig sind Buchstaben (A-Z, a-z), Ziffern (0-9) und Bindestrich (-). Das Zuordnen von Stationen zu einem Computer mit einem Namen, der unzulässige Zeichen enthält, ist nicht erlaubt.";
            // {0} receives the server IP address, shown inside escaped quotes.
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // These busy and timeout messages reuse the three-argument layout of name, IP and MAC,
            // except the timeout and local-busy texts, which take no arguments.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nClient belegt; Versuch später wiederholen.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nNetzwerk belegt; Versuch später wiederholen.";
            PreDefine.STR_OPERATION_TIMEOUT = "Das Programm wartet auf Antwort von der Station.\nVersuchen Sie später, herauszufinden, ob die angeforderte Aufgabe ausgeführt wurde.\nFalls nicht, Versuch wiederholen.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nRemote-System belegt; Versuch später wiederholen.";
            PreDefine.STR_LOCAL_HOST_BUSY = "Programm führt Befehl aus; Versuch später wiederholen.";
            PreDefine.STR_TABLE_NO_ITEM = "Keine Objekte in dieser Ansicht.";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "Ungültiges Zeichen";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Ungültiger Client-Name";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Ungültiger Client-Standortname.";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "Der HotKey des lokalen Computers ist belegt.";
            // Three placeholders: {0} names the kind of field, {1} its value in quotes and {2} the
            // characters that were rejected.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "{0} \"{1}\" enthält folgende unzulässige Zeichen: {2}";
            PreDefine.STR_PORT = "Port";
            // {0} takes the station's MAC address in all three enumeration messages; only the
            // by-port variant adds {1}, the port name, in quotes.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "Das System erkennt das/die an die Station (MAC-Adresse: {0}) angeschlossen/en USB-Gerät/e nicht. Gerät/e nochmals einstecken oder Station neu starten.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "Das System erkennt das/die an die Station (MAC-Adresse: {0}) angeschlossen/en USB-Gerät/e nicht. Station neu starten.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "Das System erkennt das/die an die Station (MAC-Adresse: {0}) angeschlossen/en USB-Gerät/e nicht. \"{1}\" des Geräts nochmals einstecken.";
            // {0} takes the chosen hotkey, shown in quotes.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "Der gewählte HotKey \"{0}\" ist einem anderen Server zugeordnet. Anderen HotKey wählen.";
            // {0} takes the search text, shown in quotes.
            PreDefine.STR_TEXT_NOT_FOUND = "Ttext \"{0}\" nicht zu finden.";
            // Singular and plural pairs, giving the caller a choice of wording based on whether
            // the count is one or more.
            PreDefine.STR_ITEM = "Objekt";
            PreDefine.STR_ITEMS = "Objekte";
            PreDefine.STR_MATCHING_ITEM = "Passendes Objekt";
            PreDefine.STR_MATCHING_ITEMS = "Passende Objekte";
            // Same three-argument name, IP and MAC layout as the other client error templates.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nStation existiert nicht.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "Funktion lässt sich nicht aktivieren.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nClient nicht identifiziert.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Client-Name: \t{0}\nIP-Adresse: \t{1}\nMAC-Adresse: \t{2}\n\nFunktion zur Client-Identifizierung nicht gestoppt.";
            // After the shorter labels "IP:" and "MAC:" two tabs are used instead of one, so the
            // three values still line up under the longer "Client-Name:" label.
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Client-Name: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\nClient wird identifiziert …";
            // The limit of 24 characters is plain text here, so it does not follow any numeric
            // check on its own and must be changed by hand to stay in step.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "Die PC-Namen des lokalen Rechners ist größer als 24 Zeichen. Zuweisen von Client zu einem Host-PC mit Namen, die länger als 24 Zeichen lang sein wird, ist nicht erlaubt.";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "Zur Fortsetzung des Vorgangs muss die Firmware des/der gewählten Client(s) aktualisiert werden. Firmware jetzt aktualisieren?";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Für den Betrieb der Stabilität, vor der Vergabe der Station an den Host-Server, bitte Downgrade der Firmware oder aktualisieren Sie die aktuellen Treiber für die neu hinzugefügte Station. Klicken Sie auf \"Ja\" ein Downgrade der Firmware für die Station, um den vorhandenen Treiber übereinstimmen. Oder klicken Sie auf \"Nein\" um den Vorgang abzubrechen und die neuere Treiber zuerst (kontaktieren Sie Ihren Händler, wenn es nicht verfügbar ist).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "Die aktuellen Treiber für LAN-Stationen nicht mit dem neu hinzugefügten LAN-Station-Modell. Bitte deinstallieren Sie den vorhandenen Treiber, und installieren Sie dann den entsprechenden Treiber für dieses Modell. Kontaktieren Sie Ihren Händler, wenn Sie nicht über den Treiber.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Firmware wird aktualisiert.  Vorgang nicht unterbrechen.";
            // Descriptions shown for the two failover choices, one for picking a target host and
            // one for picking stations.
            PreDefine.STR_BACKUP_HOST_DESC = "Wählen Sie den Ziel-Host, um an der lokalen Host gesichert werden.";
            PreDefine.STR_BACKUP_STATION_DESC = "Wählen Sie die Stationen, denen der lokale Host dient als Backup-Host.";
            // Like the hotkey texts above, the display-off values are taken from the matching DE_
            // field in PreDefine.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.DE_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
