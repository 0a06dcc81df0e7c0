/*
 * Fills the shared PreDefine text fields with the Russian user-interface strings and switches the
 * display-language keyboard layout to the Russian one. One private static method does all the work
 * by plain assignment, with no return value and no checks, so each field it touches ends up
 * holding whatever this call wrote last. Window titles, list column headers, task names, dialog
 * captions, button labels, message-box titles and the many error and warning messages are all
 * written in a single pass. Many messages are composite format strings whose placeholders a caller
 * fills in later. Three fields are copied from Russian tables that PreDefine itself holds rather
 * than written as literals.
 */
namespace VelraNia
{
    partial class CtrlLanguage
    {
        /// <summary>
        /// The fields are static and shared, so calling this replaces whatever language was set
        /// before. Text already copied onto a control keeps its old value until it is read from
        /// these fields again, because assigning a new string to a field does not change earlier
        /// copies of the reference.
        /// </summary>
        private static void SetLanguageTo_RU()
        {
            // Sets the layout tied to the display language in the same call as the text, so
            // selecting Russian changes both. This field belongs to this class rather than to
            // PreDefine.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.ru_RU;

            // Product-level texts: window title, description line and rights notice, with the
            // company link field assigned alongside them.
            PreDefine.GUI_WINDOWNAME = "Сетевые станции";
            PreDefine.GUI_DESCRIPTION = "Управление сетевыми станциями";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Все права защищены.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            // Tab captions. The assigned-clients caption is a format string whose {0} the caller
            // supplies; for example, string.Format(Page_AssignedClients, 3) yields the caption
            // ending in ": 3".
            PreDefine.Page_Hosts = "Узлы";
            PreDefine.Page_Clients = "Клиенты";
            PreDefine.Page_AssignedClients = "Назначенные клиенты: {0}";

            // Column headers for the host list.
            PreDefine.HostListColItem_Name = "Компьютер";
            PreDefine.HostListColItem_HotKey = "Сочетание клавиш";

            // Column headers for the client device list. The client-name and IP headers match
            // STR_CLIENT_NAME and STR_IP below word for word.
            PreDefine.DeviceListColItem_Name = "Имя клиента";
            PreDefine.DeviceListColItem_IP = "IP-адрес";
            PreDefine.DeviceListColItem_MAC = "MAC-адрес";
            PreDefine.DeviceListColItem_Subnet = "Подсеть";
            PreDefine.DeviceListColItem_Assignment = "Назначение";
            PreDefine.DeviceListColItem_Connection = "Состояние";
            PreDefine.DeviceListColItem_Model = "Модель";
            PreDefine.DeviceListColItem_FWVersion = "Версия микропрограммы";
            PreDefine.DeviceListColItem_Location = "Размещение";
            PreDefine.DeviceListColItem_Station = "Станция";
            PreDefine.DeviceListColItem_User = "Пользователь";

            // Group headings for the two task panes, followed by the individual task entries.
            PreDefine.TASK_ITEM_SELECT = "Элемент задачи устройства";
            PreDefine.TASK_ITEM_GENERAL = "Элемент общей задачи";

            // Task entry labels. Several reappear unchanged as dialog captions below; for example,
            // TASKITEM_RENAME and DLG_RENAME_TXT hold the same text.
            PreDefine.TASKITEM_SCAN = "Начать сканирование";
            PreDefine.TASKITEM_SELECTALL = "Выбрать все";
            PreDefine.TASKITEM_UNSELECTALL = "Отменить все";
            PreDefine.TASKITEM_HOTKEY = "Настройка сочетания клавиш";
            PreDefine.TASKITEM_SEARCHCLIENT = "Поиск";
            PreDefine.TASKITEM_ASSIGN = "Назначить этому серверу";
            PreDefine.TASKITEM_UNASSIGN = "Удалить назначение";
            PreDefine.TASKITEM_RENAME = "Изменить имя клиента";
            PreDefine.TASKITEM_NETWORK = "Настройка сети";
            PreDefine.TASKITEM_RESTARTDEVICE = "Перезапустить устройство";
            PreDefine.TASKITEM_UPDATEFW = "Обновить микропрограмму";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";  
            PreDefine.TASKITEM_SETLOCATION = "Изменить имя местоположения";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Идентификация клиента";
            PreDefine.TASKITEM_BACKUP_HOST = "Отказоустойчивость узла";
            PreDefine.TASKITEM_BACKUP_STATION = "Отказоустойчивость станции";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";
            
            PreDefine.DLG_RENAME_TXT = "Изменить имя клиента";
            PreDefine.DLG_NETWORK_TXT = "Настройка сети";
            PreDefine.DLG_UPDATEFW_TXT = "Обновить микропрограмму";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";  
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";  
            PreDefine.DLG_SETLOCATION_TXT = "Изменить имя местоположения";
            PreDefine.DLG_HOTKEY_TXT = "Настройка сочетания клавиш";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Поиск";

            // Button and field labels shared across dialogs.
            PreDefine.STR_SUBMIT = "Отправить";
            PreDefine.STR_CANCEL = "Отмена";
            PreDefine.STR_PREVIOUS = "Предыдущий";
            PreDefine.STR_NEXT = "Найти далее";
            PreDefine.STR_CLOSE = "Закрыть";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            // DHCP is kept as the protocol acronym rather than translated.
            PreDefine.STR_USE_DHCP = "DHCP";

            PreDefine.STR_IP = "IP-адрес";
            PreDefine.STR_SUBNET = "Подсеть";         
            PreDefine.STR_CLIENT_NAME = "Имя клиента";
            PreDefine.STR_LOCATION_NAME = "Имя расположения";
            PreDefine.STR_UPDATE_FILE = "Обновить файл";
            PreDefine.STR_SELECT_ALL = "Выбрать все";
            PreDefine.STR_SEARCH_COLUMN = "Столбец поиска";
            PreDefine.STR_MATCH_CASE = "Совпадение";
            PreDefine.STR_DIRECTION = "Направление";
            PreDefine.STR_LOOK_IN = "Искать в";
            PreDefine.STR_IP_RANGE = "IP-адрес с";

            // These hotkey texts are not literals but are copied from PreDefine's own Russian
            // fields. The copy takes whatever those fields hold at this moment, so they must
            // already be set before this method runs.
            PreDefine.HOST_HOTKEY_STR = PreDefine.RU_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.RU_HOTKEY_KB_STR;      

            // Message-box titles and a progress text.
            PreDefine.STR_INFORMATION = "Информация";
            PreDefine.STR_ERROR = "Ошибка";
            PreDefine.STR_WARNING = "Предупреждение";
            PreDefine.STR_QUESTION = "Вопрос";
            PreDefine.STR_PROCESSING = "Обработка...";

            // Connection state, plus labels for choosing a single IP address or a range.
            PreDefine.STR_CONNECTED = "Подключено";
            PreDefine.STR_NOT_CONNECTED = "Не подключено";
            PreDefine.STR_SINGLE = "Одиночный";
            PreDefine.STR_RANGE = "Диапазон";
            PreDefine.STR_TO = "До";

            // The per-client failure messages share one layout: {0} client name, {1} IP address
            // and {2} MAC address, each after a tab so the values line up, then a blank line and
            // the failure sentence. Formatting one with string.Format and fewer than three
            // arguments raises FormatException; for example, passing only the name and IP fails on
            // {2}.
            PreDefine.STR_UNASSIGN_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nУдаление назначения не выполнено."; 
            PreDefine.STR_ASSIGN_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nНазначение клиента не выполнено.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";   
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";   
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password."; 
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed."; 
            PreDefine.STR_SVR_NETWORK_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nНастройка сети не выполнена.";
            PreDefine.STR_SVR_RENAME_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nПереименование клиента не выполнено.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nОбновление микропрограммы не выполнено.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nИзменение местоположения не выполнено.";
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Задание сочетания клавиш не выполнено.";
            PreDefine.STR_RETURN_ERROR = "Сбой возврата.";
            // Confirmation prompts. The unassign prompt uses \n to put the final question on its
            // own line.
            PreDefine.STR_ASSIGN = "Назначить этот клиент этому серверу?";
            PreDefine.STR_UNASSIGN = "Часть выбранных клиентов в настоящий момент подключены и используются. Удаление назначения для этих клиентов приведет к их отключению от узлов и завершению текущих сеансов подключения.\nПродолжить";
            PreDefine.STR_RESTART = "Перезагрузить это устройство?";

            // File and selection checks. None of these carries a placeholder, so they can be shown
            // as they stand.
            PreDefine.STR_FILEPATH_ERROR = "Слишком длинный путь к файлу.";
            PreDefine.STR_FILENAME_ERROR = "Недопустимое имя файла.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Это действие нельзя выполнить в другом сегменте сети.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Это действие нельзя выполнить на подключенном клиенте.";
            PreDefine.STR_SELECT_ITEM = "Выберите элемент.";
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Выбрано несколько назначенных и неназначенных клиентов.\n\nЕсли их необходимо назначить другому ПК, сначала необходимо удалить назначения назначенных клиентов.\n\nДля удаления назначений выберите только назначенные клиенты.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Выбран один или несколько клиентов с IP-адресами, расположенными в другом сегменте сети относительно этого ПК.\n\nДля назначения или удаления назначения необходимо изменить IP-адреса этих клиентов, чтобы они находились в одном сегменте сети с этим ПК.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Выбран один или несколько неправильно работающих клиентов.";
            // The {0} in this message and in the assigned-to-other-servers message below is filled
            // with a task name, which the text shows in quotes.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "Элемент задачи \"{0}\" нельзя выполнить для нескольких клиентов.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Выбран один или несколько неназначенных клиентов.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Выбран один или несколько клиентов, подключенных к другим серверам.";
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Выбран один или несколько клиентов, назначенных другим серверам.\n\nДля выполнения задачи \"{0}\" необходимо сначала удалить назначения этих клиентов.";

            // Address validation messages.
            PreDefine.STR_IP_OCCUPIED_ERROR = "Этот IP-адрес является недопустимым, так как он уже используется в данной сети.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "Недопустимый IP-адрес/подсеть";   
            // These three have no subject and begin with a space, so they read as a sentence only
            // when joined after the rejected value. They differ only in the allowed range: 1 to
            // 223, 0 to 255 and 1 to 254. For example, 224 falls outside the first range but
            // inside the second, and 255 falls outside the third.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " является недопустимым. Введите значение от 1 до 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " является недопустимым. Введите значение от 0 до 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " является недопустимым. Введите значение от 1 до 254.";
            // {0} and {1} are the start and end of the rejected range.
            PreDefine.STR_INVALID_IP_RANGE = "Недопустимый диапазон IP-адресов {0} - {1}.";
            // {0} is the computer name. The text lists the allowed characters, but nothing here
            // enforces them.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "Имя компьютера \"{0}\" содержит один или несколько нестандартных символов. Стандартные символы: буквы (A-Z, a-Z), цифры: (0-9) и тире (-). Нельзя назначить станции компьютеру, в имени которого используются нестандартные символы.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";	

            // Busy and timeout messages. The client-specific ones reuse the three-field layout,
            // while the timeout and local-busy texts take no arguments.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nКлиент занят. Повторите попытку позже";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nСеть занята. Повторите попытку позже.";
            PreDefine.STR_OPERATION_TIMEOUT = "Приложение ожидает ответа станции.\nВыполнение задачи можно проверить позже.\nЕсли задача не будет выполнена, повторите попытку.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nУдаленная система занята. Повторите попытку позже.";
            PreDefine.STR_LOCAL_HOST_BUSY = "Приложение выполняет операцию. Повторите попытку позже.";
            // Empty-view text and pieces used when validating typed names.
            PreDefine.STR_TABLE_NO_ITEM = "Элементы в этом представлении отсутствуют";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "символ является недопустимым";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Имя клиента является недопустимым";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Имя местоположения клиента является недопустимым";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "Сочетание клавиш локальной машины уже используется.";
            // Three placeholders: {0} the kind of field, {1} the entered value and {2} the
            // rejected characters.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "Введенное значение {0} \"{1}\" содержит следующие недопустимые символы: {2}";
            PreDefine.STR_PORT = "порт";

            // Three variants of the USB enumeration failure. Each takes the station MAC address in
            // {0}, and the by-port variant also names the device in {1}.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "Системе не удалось опознать USB-устройство, подключенное к станции(MAC-адрес: {0}). Для решения этой проблемы переподключите устройство или перезагрузите станцию.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "Системе не удалось опознать USB-устройство, подключенное к станции(MAC-адрес: {0}). Для решения этой проблемы перезагрузите станцию.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "Системе не удалось опознать USB-устройство, подключенное к станции(MAC-адрес: {0}). Для решения этой проблемы переподключите устройство \"{1}\".";

            // In the hotkey message {0} is the chosen combination; in the not-found message {0} is
            // the searched text.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "Выбранное сочетание клавиш \"{0}\" назначено другому серверу. Выберите другое сочетание клавиш.";
            PreDefine.STR_TEXT_NOT_FOUND = "Указанный текст \"{0}\" не найден.";
            // Singular and plural item labels are kept as separate fields rather than built from
            // one word.
            PreDefine.STR_ITEM = "Элемент";
            PreDefine.STR_ITEMS = "Элементы";
            PreDefine.STR_MATCHING_ITEM = "Совпадающий элемент";
            PreDefine.STR_MATCHING_ITEMS = "Совпадающие элементы";
            // More three-field client messages. The identify entries cover a failed start, a
            // failed stop and the in-progress notice.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nСтанция не существует.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "Функция не работает.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nИдентификация клиента не выполнена.";  
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nПриостановка функции идентификации клиента не выполнена.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Имя клиента: \t{0}\nIP-адрес: \t{1}\nMAC-адрес: \t{2}\n\nИдентификация клиента…";  
            // The 24-character limit is stated only in the text; no length check is made here.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "Имя локального компьютера длиннее 24 символов. Назначение клиента узлу с именем ПК длиннее 24 символов не допускается.";
            // Firmware and driver prompts phrased as yes/no questions. The downgrade text refers
            // to the "Да" and "Нет" buttons by name.
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "Для продолжения необходимо обновить микропрограмму на выбранных клиентах. Выполнить обновление сейчас?";        
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Для стабильной работы перед назначением станций узлу понизьте версию микропрограммы или обновите версию драйвера для вновь добавленных станций. Нажмите \"Да\", чтобы понизить версию микропрограммы станций в соответствии с существующими драйверами. Или нажмите \"Нет\", чтобы отменить и сначала установить новый драйвер (обратитесь к поставщику, если он недоступен).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "Версия драйвера для станций локальной сети не соответствует модели вновь добавленной станции LAN. Удалите существующий драйвер, а затем установите соответствующий драйвер для этой модели. Если у вас нет драйверов, обратитесь к дилеру.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Выполняется обновление микропрограммы.  Не прерывайте этот процесс.";
            // Descriptions for the two failover pages: choose the target host the local host backs
            // up, or choose the stations it serves as backup for.
            PreDefine.STR_BACKUP_HOST_DESC = "Выберите целевой узел, резервным для которого будет служить локальный узел.";
            PreDefine.STR_BACKUP_STATION_DESC = "Выберите станции, для которых локальный узел служит резервным узлом.";

            // Like the hotkey texts, this is copied from PreDefine's Russian table, so that field
            // must be filled before this method runs.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.RU_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
