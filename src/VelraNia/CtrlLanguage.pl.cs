/*
 * Switches the program's shared interface text to Polish. It assigns a Polish string to each
 * listed static field of PreDefine and sets the keyboard layout id tied to the display language.
 * The work is one static method of the partial class CtrlLanguage with no branches, checks or I/O,
 * so every call writes the same values. A PreDefine field not assigned here keeps the text of
 * whichever language was set before. Many strings are composite format templates, and their
 * numbered slots must survive any rewording.
 */
namespace VelraNia
{
    partial class CtrlLanguage
    {
        #region SetLanguageTo_PL
        /// <summary>
        /// Only plain assignments, so the method cannot fail partway on its own. It changes what
        /// later reads of PreDefine return and touches no control directly.
        /// </summary>
        private static void SetLanguageTo_PL()
        {
            // This id is stored on this class rather than on PreDefine. It is set first so the
            // Polish layout travels with the Polish text as one choice; the hotkey keyboard
            // strings further down come from matching PL_ fields.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.pl_PL;

            //-------------------------------- form style ------------------------------------
            PreDefine.GUI_WINDOWNAME = "Stacje sieciowe";
            PreDefine.GUI_DESCRIPTION = "Zarządzaj stacjami sieciowymi";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Wszelkie prawa zastrzeżone.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            //-------------------------------- page name str ---------------------------------
            PreDefine.Page_Hosts = "Hosty";
            PreDefine.Page_Clients = "Klienci";
            // The single {0} slot is where a value is inserted when this page caption is
            // formatted, so a reworded caption must still contain exactly that index.
            PreDefine.Page_AssignedClients = "Przypisani klienci: {0}";

            //-------------------------------- list column item str --------------------------
            PreDefine.HostListColItem_Name = "Komputer";
            PreDefine.HostListColItem_HotKey = "Klawisz dostępu";

            // Several headers here repeat text used again in the general STR_ fields below (IP
            // address, subnet, client name), so changing the wording in one place without the
            // other leaves the list and the dialogs worded differently.
            PreDefine.DeviceListColItem_Name = "Nazwa klienta";
            PreDefine.DeviceListColItem_IP = "Adres IP";
            PreDefine.DeviceListColItem_MAC = "Adres MAC";
            PreDefine.DeviceListColItem_Subnet = "Podsieć";
            PreDefine.DeviceListColItem_Assignment = "Przypisanie";
            PreDefine.DeviceListColItem_Connection = "Stan";
            PreDefine.DeviceListColItem_Model = "Model";
            PreDefine.DeviceListColItem_FWVersion = "Wersja oprogramowania układowego";
            PreDefine.DeviceListColItem_Location = "Lokalizacja";
            PreDefine.DeviceListColItem_Station = "stacja";
            PreDefine.DeviceListColItem_User = "użytkownik";

            //-------------------------------- task pane item str ----------------------------
            PreDefine.TASK_ITEM_SELECT = "Element zadania urządzenia";
            PreDefine.TASK_ITEM_GENERAL = "Element zadania ogólnego";

            // Items in the task pane, grouped under the two headings assigned just above.
            PreDefine.TASKITEM_SCAN = "Rozpocznij skanowanie";
            PreDefine.TASKITEM_SELECTALL = "Zaznacz wszystko";
            PreDefine.TASKITEM_UNSELECTALL = "Usuń zaznaczenie wszystkich";
            PreDefine.TASKITEM_HOTKEY = "Ustawienia klawisza dostępu";
            PreDefine.TASKITEM_SEARCHCLIENT = "Szukaj";

            PreDefine.TASKITEM_ASSIGN = "Przypisz do tego serwera";
            PreDefine.TASKITEM_UNASSIGN = "Wyczyść przypisanie";
            PreDefine.TASKITEM_RENAME = "Zmień nazwę klienta";
            PreDefine.TASKITEM_NETWORK = "Ustawienia sieci";
            PreDefine.TASKITEM_RESTARTDEVICE = "Uruchom ponownie urządzenie";
            PreDefine.TASKITEM_UPDATEFW = "Zaktualizuj oprogramowanie układowe";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Zmień nazwę lokalizacji";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Identyfikacja klienta";

            PreDefine.TASKITEM_BACKUP_HOST = "Pracy awaryjnej przez gospodarza";
            PreDefine.TASKITEM_BACKUP_STATION = "Pracy awaryjnej przez stację";
            
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            //-------------------------------- title str -------------------------------------
            PreDefine.DLG_RENAME_TXT = "Zmień nazwę klienta";
            PreDefine.DLG_NETWORK_TXT = "Ustawienia sieci";
            PreDefine.DLG_UPDATEFW_TXT = "Zaktualizuj oprogramowanie układowe";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Zmień nazwę lokalizacji";
            PreDefine.DLG_HOTKEY_TXT = "Ustawienia klawisza dostępu";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Szukaj";

            //-------------------------------- generial use str ------------------------------
            PreDefine.STR_SUBMIT = "Wyślij";
            PreDefine.STR_CANCEL = "Anuluj";
            PreDefine.STR_PREVIOUS = "Poprzedni";
            PreDefine.STR_NEXT = "Znajdź następny";
            PreDefine.STR_CLOSE = "Zamknij";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "Adres IP";
            PreDefine.STR_SUBNET = "Podsieć";
            PreDefine.STR_CLIENT_NAME = "Nazwa klienta";
            PreDefine.STR_LOCATION_NAME = "Nazwa lokalizacji";
            PreDefine.STR_UPDATE_FILE = "Zaktualizuj plik";
            PreDefine.STR_SELECT_ALL = "Zaznacz wszystko";
            PreDefine.STR_SEARCH_COLUMN = "Wyszukaj w kolumnie";
            PreDefine.STR_MATCH_CASE = "Uwzględnij wielkość liter";
            PreDefine.STR_DIRECTION = "Kierunek";
            PreDefine.STR_LOOK_IN = "Szukaj w";
            PreDefine.STR_IP_RANGE = "Adres IP z";

            // Host Hotkey string
            PreDefine.HOST_HOTKEY_STR = PreDefine.PL_HOST_HOTKEY_STR;

            // Hotkey setting use this KB code to display correct string in PC stataion.
            PreDefine.HOTKEY_KB_STR = PreDefine.PL_HOTKEY_KB_STR;
            
            // Captions and status words that take no slots and can be shown as they are.
            PreDefine.STR_INFORMATION = "Informacje";
            PreDefine.STR_ERROR = "Błąd";
            PreDefine.STR_WARNING = "Ostrzeżenie";
            PreDefine.STR_QUESTION = "Zapytanie";
            PreDefine.STR_PROCESSING = "Przetwarzanie...";
            PreDefine.STR_CONNECTED = "Połączono";
            PreDefine.STR_NOT_CONNECTED = "Brak połączenia";

            // These three labels belong with STR_IP_RANGE just above them, as parts of the
            // single-or-range IP address input.
            PreDefine.STR_SINGLE = "Pojedynczy";
            PreDefine.STR_RANGE = "Zakres";
            PreDefine.STR_TO = "Do";

            //------------------------- notify message ---------------------------------------
            PreDefine.STR_UNASSIGN_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                           "Wyczyszczenie przypisania nie powiodło się.";
            // Like the unassign message before it, this opens with a three-line header: slot {0}
            // is the client name, {1} the IP address and {2} the MAC address. Each value follows a
            // tab so they line up, and \n\n leaves a blank line before the failure sentence. If
            // filled by string.Format, an index above the supplied arguments throws
            // FormatException, while a dropped slot only hides that value.
            PreDefine.STR_ASSIGN_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                         "Przypisanie klienta nie powiodło się.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            // Same three-slot header as the assign template; only the closing sentence differs.
            // Joining string literals with + still yields one constant string.
            PreDefine.STR_SVR_NETWORK_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                              "Wprowadzenie ustawień sieci nie powiodło się.";

            PreDefine.STR_SVR_RENAME_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                             "Zmiana nazwy klienta nie powiodła się.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                             "Aktualizacja oprogramowania układowego nie powiodła się.";

            PreDefine.STR_SVR_SETLOCATION_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                                  "Zmiana lokalizacji nie powiodła się.";
            // Unlike the client templates around it, this and the next message carry no slots, so
            // they name no particular client.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Ustawienie klawisza dostępu nie powiodło się.";
            PreDefine.STR_RETURN_ERROR = "Powrót nie powiódł się.";
            PreDefine.STR_ASSIGN = "Czy chcesz przypisać tego klienta do tego serwera?";
            // One literal with a single \n, so the closing question sits on its own line under the
            // explanation.
            PreDefine.STR_UNASSIGN = "Niektórzy z wybranych klientów są obecnie połączeni i używani. Wykonanie wyczyszczenia przypisania dla tych klientów spowoduje ich odłączenie od hostów i przerwanie ich sesji roboczych.\nCzy na pewno chcesz kontynuować?";
            PreDefine.STR_RESTART = "Czy chcesz uruchomić ponownie to urządzenie?";
            PreDefine.STR_FILEPATH_ERROR = "Ścieżka pliku jest za długa.";
            PreDefine.STR_FILENAME_ERROR = "Nieprawidłowa nazwa pliku.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Nie można wykonać tej operacji na różnych segmentach sieci.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Nie można wykonać tej operacji na połączonym kliencie.";
            PreDefine.STR_SELECT_ITEM = "Zaznacz element.";
            // The two \n\n pairs split this into three paragraphs: the mixed selection, then the
            // steps for assigning and for clearing.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Wybrano kilku klientów o przypisanym i nieprzypisanym statusie.\n\n" +
                                "Aby przypisać do innego komputera, wyczyść najpierw przypisania klientów.\n\n" +
                                "Aby wyczyścić przypisania, wykonaj tę operację TYLKO dla przypisanych klientów.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Wybrano co najmniej jednego klienta o adresie IP z innego segmentu sieci komputera.\n\n" +
                                "Zmień adres IP tych klientów na ten sam segment sieci komputera, aby móc wykonać operacje Przypisanie/Wyczyść przypisanie.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Wybrano co najmniej jednego wadliwego klienta.";
            // {0} is the name of the task item that was refused, wrapped in escaped quotes so it
            // shows inside quotation marks.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "Nie można wykonać elementu zadania \"{0}\" na kilku klientach.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Wybrano co najmniej jednego nieprzypisanego klienta.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Wybrano co najmniej jednego klienta, z którym nawiązano połączenie przez inny serwer.";
            // Reuses the {0} task-name slot of the message above, here inside a sentence after a
            // blank line.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Wybrano co najmniej jednego klienta, który został przypisany do innego serwera.\n\n" +
                                "Aby wykonać zadanie \"{0}\", wyczyść najpierw przypisania.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "Ten adres IP jest niedozwolony, ponieważ w sieci znaleziono zduplikowany adres IP.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "Adres IP/podsieć są nieprawidłowe";
            // The three range messages each begin with a space and a lowercase word, so they read
            // as the end of a sentence whose subject comes before them. By the bounds they state,
            // the first box allows 1 to 223, the middle boxes 0 to 255 and the last 1 to 254.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " nie jest prawidłowy. Wprowadź wartość z zakresu od 1 do 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " nie jest prawidłowy. Wprowadź wartość z zakresu od 0 do 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " nie jest prawidłowy. Wprowadź wartość z zakresu od 1 do 254.";
            // Two slots: {0} is the start and {1} the end of the rejected address range, joined by
            // an en dash.
            PreDefine.STR_INVALID_IP_RANGE = "Nieprawidłowy zakres adresu IP {0}–{1}.";
            // A verbatim string, so the doubled quotes "" around {0} produce single quote marks
            // and backslashes would be taken literally. The {0} slot is the computer name.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = @"Nazwa komputera ""{0}"" zawiera co najmniej jeden znak niestandardowy. Do znaków standardowych należą litery (A-Z, a-z), cyfry (0-9) i myślniki (-). Do komputera nie można przypisywać stacji, których nazwy zawierają znaki niestandardowe.";

            // Also verbatim, with the same doubled-quote form around the {0} address slot.
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = @"The server IP address ""{0}"" is illegal because a duplicate IP address is the same with local machine.";

            // Same three-slot header; this message and the network and remote-host ones below
            // differ only in which party is reported busy.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                                 "Klient jest teraz zajęty. Spróbuj ponownie później.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                                 "Sieć jest zajęta. Spróbuj ponownie później.";
            // No slots; the two \n escapes break it into three short lines.
            PreDefine.STR_OPERATION_TIMEOUT = "Program nadal czeka na odpowiedź stacji.\n" +
                                              "Sprawdź później, czy żądane zadanie zostało wykonane pomyślnie.\n" +
                                              "Jeśli nie, spróbuj ponownie.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\n" +
                                             "System zdalny jest zajęty. Spróbuj ponownie później.";

            // Unlike the busy messages above, this has no client header because it reports the
            // local program itself.
            PreDefine.STR_LOCAL_HOST_BUSY = "Program przetwarza operację. Spróbuj ponownie później.";
            PreDefine.STR_TABLE_NO_ITEM = "Brak elementów w tym widoku";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "znak jest nieprawidłowy";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Nieprawidłowa nazwa klienta";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Nieprawidłowa nazwa lokalizacji klienta";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "Klawisz dostępu komputera lokalnego jest już zajęty.";
            // Three slots in order: {0} the kind of name, {1} the entered name in quotes, {2} the
            // characters that were not allowed.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "Wprowadzona nazwa {0} \"{1}\" zawiera następujące niedozwolone znaki: {2}";
            PreDefine.STR_PORT = "port";
            // {0} is the station MAC address; the two concatenated literals form one sentence
            // pair.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "System nie rozpoznał urządzeń USB podłączonych do stacji (adres MAC: {0}). " +
                "Aby rozwiązać ten problem, podłącz ponownie urządzenia lub uruchom ponownie stację.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "System nie rozpoznał urządzeń USB podłączonych do stacji (adres MAC: {0}). Aby rozwiązać ten problem, uruchom ponownie stację.";
            // Two slots: {0} the station MAC address and {1}, inside quotes, what is to be
            // reconnected; STR_PORT above is a matching word.
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "System nie rozpoznał urządzeń USB podłączonych do stacji (adres MAC: {0}). " +
                "Aby rozwiązać ten problem, podłącz ponownie \"{1}\" urządzenia.";
            // {0} is the chosen hotkey, shown in quotes.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "Wybrany klawisz dostępu \"{0}\" został już przypisany do innego serwera. Wybierz inny klawisz dostępu.";
            // {0} is the search text that was not found, quoted.
            PreDefine.STR_TEXT_NOT_FOUND = "Nie można odnaleźć następującego określonego tekstu \"{0}\".";
            // Singular and plural pairs, so a count can be shown with the matching noun.
            PreDefine.STR_ITEM = "Element";
            PreDefine.STR_ITEMS = "Elementy";
            PreDefine.STR_MATCHING_ITEM = "Pasujący element";
            PreDefine.STR_MATCHING_ITEMS = "Pasujące elementy";
            // The same client header followed by a fixed sentence in one literal; the two identify
            // messages and the cancel message after it use the same form.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\nStacja nie istnieje.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "Funkcja nie działa.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\nNiepowodzenie funkcji identyfikacji klienta.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\nNiepowodzenie zatrzymania funkcji identyfikacji klienta.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Nazwa klienta: \t{0}\nAdres IP: \t{1}\nAdres MAC: \t{2}\n\nTrwa identyfikacja klienta...";
            // The 24-character limit appears twice in the text; a change to that limit elsewhere
            // would leave both mentions out of step.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "Nazwę komputera, z komputera lokalnego jest większa niż 24 znaków. Klienta przypisanie hosta " +
                                "o nazwie PC, który jest dłuższy niż 24 charcaters nie jest dozwolone.";
            // No slots; the question is answered with a yes or no choice.
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "W celu kontynuacji należy zaktualizować oprogramowanie układowe wybranych klientów. Czy zaktualizować oprogramowanie układowe teraz?";
            // The quoted button names "Tak" and "Nie" in this text must match the captions of the
            // buttons actually shown.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Dla stabilności działania, przed przypisaniem stacji do serwera hosta, proszę downgrade firmware lub uaktualnić sterownik dla nowo dodanych stacji. " +
                                "Kliknij przycisk \"Tak\" do downgrade firmware dla stacji do meczu istniejącego sterownika. " +
                                "Lub kliknij przycisk \"Nie\", aby anulować i zainstalować nowszy sterownik pierwszy (skontaktować się ze sprzedawcą, jeśli nie jest dostępny).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            // No slots; the message is split across two literals only for layout.
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "Sterownik dla stacji LAN nie pasuje do nowo dodane modelu stacji LAN. Proszę odinstalować istniejący sterownik, " +
                                "a następnie zainstalować odpowiedni sterownik dla tego modelu. Skontaktuj się ze sprzedawcą, jeśli nie ma kierowcy.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Trwa aktualizacja oprogramowania układowego.  Nie należy jej przerywać.";
            // Descriptions for the two failover task items assigned earlier.
            PreDefine.STR_BACKUP_HOST_DESC = "Wybierz hosta docelowego być wsparte na lokalnym komputerze.";
            PreDefine.STR_BACKUP_STATION_DESC = "Wybierz stacje, do których host lokalny służy jako backup gospodarza.";
            // Copied from a prebuilt Polish field rather than written inline, as with the two
            // hotkey strings above.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.PL_TURNOFF_DISPLAY_VALUE_STR;
        }
        #endregion
    }
}
