/*
 * Loads Spanish user-interface text into the shared static string fields of PreDefine and makes
 * the Spanish keyboard layout ID the one tied to the display language. SetLanguageTo_ES only
 * assigns values. Each statement overwrites one field, and any field it does not touch keeps the
 * value it already had. Because the values live in statics, code that reads PreDefine after this
 * call sees the Spanish text, while strings read before the call stay as they were. Many message
 * strings are composite format strings whose {n} placeholders must be filled before they are
 * shown.
 */
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using System.Management.Automation;


namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        #region language_ES
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the field writes below.
        /// Calling it twice leaves the same state as calling it once, as long as the ES_ fields it
        /// copies from PreDefine have not changed in between.
        /// </summary>
        private static void SetLanguageTo_ES()
        {
            // This is the only CtrlLanguage field the method changes; every other write goes to
            // PreDefine. It stores the Spanish layout value from KEYBOARD_LAYOUT_ID.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.es_ES;

            #region HSC-1006

            // The window name and description are set together so the title and its subtitle
            // switch language at the same time.
            PreDefine.GUI_WINDOWNAME = "Estaciones de red";
            PreDefine.GUI_DESCRIPTION = "Administrar estaciones de red";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Reservados todos los derechos.";
            // The link is not translated text, but it is set here with the rest, so the field is
            // written on every switch through this method.
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            //title
            PreDefine.Page_Hosts = "Hosts";
            PreDefine.Page_Clients = "Clientes";
            // The {0} placeholder follows the assigned-clients label, so
            // string.Format(PreDefine.Page_AssignedClients, 3) gives "Clientes asignados: 3".
            // Shown without formatting, the braces appear literally.
            PreDefine.Page_AssignedClients = "Clientes asignados: {0}";


            // Column headers for the host list.
            PreDefine.HostListColItem_Name = "Equipo";
            PreDefine.HostListColItem_HotKey = "Tecla de acceso rápido";

            // Column headers for the device list; each field names one column, so its text should
            // keep that column's meaning.
            PreDefine.DeviceListColItem_Name = "Nombre de cliente";
            PreDefine.DeviceListColItem_IP = "Dirección IPs";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Subred";
            PreDefine.DeviceListColItem_Assignment = "Asignación";
            PreDefine.DeviceListColItem_Connection = "Estado";
            PreDefine.DeviceListColItem_Model = "Modelo";
            PreDefine.DeviceListColItem_FWVersion = "Versión de firmware";
            PreDefine.DeviceListColItem_Location = "Ubicación";

            PreDefine.DeviceListColItem_Station = "estación";
            PreDefine.DeviceListColItem_User = "usuario";

            //tasks
            PreDefine.TASK_ITEM_SELECT = "Elemento de tarea de dispositivo";
            PreDefine.TASK_ITEM_GENERAL = "Elemento de tarea general";
            // Task captions. Some of the same Spanish text appears again below as dialog titles,
            // but those are separate fields, so changing a caption here does not change the
            // matching dialog title.
            PreDefine.TASKITEM_SCAN = "Iniciar búsqueda";
            PreDefine.TASKITEM_SELECTALL = "Seleccionar todo";
            PreDefine.TASKITEM_UNSELECTALL = "No seleccionar nada";
            PreDefine.TASKITEM_HOTKEY = "Configuración de teclas de acceso rápido";
            PreDefine.TASKITEM_SEARCHCLIENT = "Buscar";
            PreDefine.TASKITEM_ASSIGN = "Asignar a este servidor";
            PreDefine.TASKITEM_UNASSIGN = "Borrar asignación";
            PreDefine.TASKITEM_RENAME = "Cambiar el nombre del cliente";
            PreDefine.TASKITEM_NETWORK = "Configuración de red";
            PreDefine.TASKITEM_RESTARTDEVICE = "Reiniciar dispositivo";
            PreDefine.TASKITEM_UPDATEFW = "Actualizar firmware";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Cambiar nombre de ubicación";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Identificar cliente";
            PreDefine.TASKITEM_BACKUP_HOST = "Conmutación por error por el anfitrión";
            PreDefine.TASKITEM_BACKUP_STATION = "Conmutación por error por la estación";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            //dialog title
            PreDefine.DLG_RENAME_TXT = "Cambiar el nombre del cliente";
            // Dialog titles, kept apart from the task captions above even where the wording is the
            // same.
            PreDefine.DLG_NETWORK_TXT = "Configuración de red";
            PreDefine.DLG_UPDATEFW_TXT = "Actualizar firmware";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Cambiar nombre de ubicación";
            PreDefine.DLG_HOTKEY_TXT = "HotKey Configuración de teclas de acceso rápido";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Buscar";

            //string
            PreDefine.STR_SUBMIT = "Enviar";
            // Button labels shared by the dialogs.
            PreDefine.STR_CANCEL = "Cancelar";
            PreDefine.STR_PREVIOUS = "Anterior";
            PreDefine.STR_NEXT = "Buscar siguiente";
            PreDefine.STR_CLOSE = "Cerrar";

            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";

            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "Dirección IP";
            PreDefine.STR_SUBNET = "Subred";
            PreDefine.STR_CLIENT_NAME = "Nombre de cliente";
            PreDefine.STR_LOCATION_NAME = "Nombre de ubicación";
            PreDefine.STR_UPDATE_FILE = "Actualizar archivo";

            PreDefine.STR_SELECT_ALL = "Seleccionar todo";
            PreDefine.STR_SEARCH_COLUMN = "Columnas de búsqueda";
            PreDefine.STR_MATCH_CASE = "Coincidir mayúsculas y minúsculas";
            PreDefine.STR_DIRECTION = "Dirección";
            PreDefine.STR_LOOK_IN = "Buscar en";
            PreDefine.STR_IP_RANGE = "Dirección IP de";

            // The hotkey strings are copied from ES_ fields that PreDefine holds, not written as
            // literals here. The copy takes whatever those fields contain when this line runs.
            PreDefine.HOST_HOTKEY_STR = PreDefine.ES_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.ES_HOTKEY_KB_STR;

            // message box
            PreDefine.STR_INFORMATION = "Información";
            // Captions for message boxes and for status texts such as connected and not connected.
            PreDefine.STR_ERROR = "Error";
            PreDefine.STR_WARNING = "Advertencia";
            PreDefine.STR_QUESTION = "Pregunta";
            PreDefine.STR_PROCESSING = "Procesando...";
            PreDefine.STR_CONNECTED = "Conectado";
            PreDefine.STR_NOT_CONNECTED = "No conectado";
            PreDefine.STR_SINGLE = "Uno";
            PreDefine.STR_RANGE = "Intervalo";            
            PreDefine.STR_TO = "Hasta";
            PreDefine.STR_UNASSIGN_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se pudo borrar la asignación.";
            // Same three-line header as the unassign error, so the arguments must be passed in the
            // same order: name, IP, MAC.
            PreDefine.STR_ASSIGN_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se puede asignar el cliente.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            // The network, rename, firmware and location errors reuse that header with their own
            // closing sentence. A caller that swaps the argument order puts, for example, the IP
            // under the name label.
            PreDefine.STR_SVR_NETWORK_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se pudo configurar la red.";
            PreDefine.STR_SVR_RENAME_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se pudo cambiar el nombre del cliente.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se pudo actualizar el firmware.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nNo se pudo cambiar la ubicación.";
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "No se pudo establecer la tecla de acceso rápido.";
            PreDefine.STR_RETURN_ERROR = "No se pudo volver.";
            PreDefine.STR_ASSIGN = "¿Desea asignar este cliente a este servidor?";
            // The \n puts the closing question on a line of its own below the explanation.
            PreDefine.STR_UNASSIGN = "Algunos de los clientes seleccionados están actualmente conectados y en uso. Si ejecuta la opción Borrar asignación en estos clientes, se desconectarán de sus hosts y se suspenderán las sesiones de trabajo que se están ejecutando en ellos.\n¿Está seguro de que desea continuar?";
            PreDefine.STR_RESTART = "¿Desea reiniciar este dispositivo?";
            PreDefine.STR_FILEPATH_ERROR = "Ruta de acceso de archivo demasiado larga.";
            PreDefine.STR_FILENAME_ERROR = "Nombre de archivo no válido.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Esta operación no se puede realizar bajo un segmento de red diferente.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Esta operación no se puede realizar en un cliente conectado.";
            PreDefine.STR_SELECT_ITEM = "Seleccione un elemento.";

            // The three literals are joined with + into one string. Each \n\n leaves a blank line
            // between paragraphs.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND =
                "Ha seleccionado varios clientes, tanto asignados como no asignados.\n\n" + 
                "Si desea asignarlos a otro PC, necesita borrar previamente las asignaciones de los clientes asignados.\n\n" +
                "Si desea borrar las asignaciones, seleccione SOLAMENTE los clientes asignados para realizar esta operación.";
            // Two paragraphs separated by a blank line, built the same way as the message above.
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND =
                "Ha seleccionado uno o varios clientes con dirección IP bajo un segmento de red diferente de su PC.\n\n" + 
                "Es necesario cambiar la dirección IP de estos clientes para que coincida con el mismo segmento de red de su PC con el fin de poder realizar las operaciones Asignación y Borrar asignación.";

            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Ha seleccionado uno o varios clientes que no funcionan correctamente.";
            // If {0} is filled with a task caption such as the TASKITEM_RENAME text, the message
            // names that task inside the escaped quotes.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "El elemento de tarea \"{0}\" no se puede realizar en varios clientes.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Ha seleccionado uno o varios clientes que no se han asignado.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Ha seleccionado uno o varios clientes que han sido conectados por otros servidores.";
            // {0} is again set inside escaped quotes, after the blank line that separates the two
            // paragraphs.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Ha seleccionado uno o varios clientes que han sido asignados a otros servidores.\n\nSi desea realizar la tarea \"{0}\", tiene que borrar previamente sus asignaciones.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "Esta dirección IP no es válida porque se ha encontrado una dirección IP duplicada en la red.";            
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "Dirección IP o subred no válida";
            // These suffixes begin with a space, so they read correctly only after other text. The
            // ranges follow IPv4 rules: 1 to 223 for the first octet, 0 to 255 for a middle octet,
            // and 1 to 254 for the last octet, which leaves out 0 and 255.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " no válida. Especifique un valor entre 1 y 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " no válida. Especifique un valor entre 0 y 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " no válida. Especifique un valor entre 1 y 254.";
            PreDefine.STR_INVALID_IP_RANGE = "Intervalo de direcciones IP no válido {0} - {1}.";
            // The allowed characters are listed only in this text. If the hostname rule changes,
            // this wording has to be edited by hand. The escaped quotes keep {0} quoted in the
            // output.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "El nombre del equipo \"{0}\" contiene uno o varios caracteres no estándar. Los caracteres estándar son las letras (A-Z, a-z), los dígitos (0-9) y el guión (-). No puede asignar estaciones a un equipo con un nombre que utiliza caracteres no estándar.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // Uses the name, IP and MAC header followed by a busy notice.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nEl cliente está ocupado en este momento. Inténtelo de nuevo más tarde.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nLa red está ocupada. Inténtelo de nuevo más tarde.";
            PreDefine.STR_OPERATION_TIMEOUT = "El programa está esperando que la estación responda.\nCompruebe más tarde si la tarea solicitada se ha realizado correctamente.\nSi no es así, inténtelo de nuevo.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nEl sistema remoto está ocupado. Inténtelo de nuevo más tarde.";
            PreDefine.STR_LOCAL_HOST_BUSY = "El programa está procesando una operación. Inténtelo de nuevo más tarde.";
            PreDefine.STR_TABLE_NO_ITEM = "No hay elementos en esta vista.";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "el carácter no es válido";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Nombre de cliente no válido";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Nombre de ubicación de cliente no válido";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "La tecla de acceso rápido de la máquina local se ha ocupado.";
            // Three placeholders: if {0} gets a field label and {1} the entered name, then {2}
            // shows the characters that were rejected.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "El {0} \"{1}\" que especificó contiene estos caracteres no válidos: {2}";

            PreDefine.STR_PORT = "puerto";
            // The three USB messages differ only in their advice. All of them take the MAC in {0},
            // and the by-port variant also takes the quoted port text in {1}.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "El sistema no puede reconocer los dispositivos USB conectados a la estación (dirección MAC: {0}). Para resolver el problema, vuelva a conectar los dispositivos o reinicie la estación.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "El sistema no puede reconocer los dispositivos USB conectados a la estación (dirección MAC: {0}). Para resolver el problema, reinicie la estación.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "El sistema no puede reconocer los dispositivos USB conectados a la estación (dirección MAC: {0}). Para resolver el problema, vuelva a conectar \"{1}\" del dispositivo.";

            // {0} shows the chosen hotkey in quotes, and {0} in the next message shows the search
            // text.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "La tecla de acceso rápido \"{0}\" seleccionada se ha asignado a otro servidor. Seleccione otra tecla de acceso rápido.";
            PreDefine.STR_TEXT_NOT_FOUND = "El texto especificado \"{0}\" no se encontró.";

            // Singular and plural are separate fields. A count of 1 matches "Elemento" and a count
            // of 5 matches "Elementos", and the same pairing holds for the matching-items forms.
            PreDefine.STR_ITEM = "Elemento";
            PreDefine.STR_ITEMS = "Elementos";
            PreDefine.STR_MATCHING_ITEM = "Elemento coincidente";
            PreDefine.STR_MATCHING_ITEMS = "Elementos coincidentes";

            // Same three-field header, ending with a sentence saying the station does not exist.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nLa estación no existe.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "TLa función falla.";

            // The enable and disable identify errors share the header and differ only in their
            // closing sentence.
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nLa función Identificar cliente no se realizó correctamente.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Nombre de cliente: \t{0}\nDirección IP: \t{1}\nMAC: \t\t{2}\n\nLa detención de la función Identificar cliente no se realizó correctamente.";
            // This header has its own layout: the IP label is followed by two tabs and the MAC
            // line uses a longer label. It ends with a single ellipsis character and has no
            // placeholder after it.
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Nombre de cliente: \t{0}\nDirección IP: \t\t{1}\nDirección MAC: \t\t{2}\n\nIdentificando cliente…";
            // The 24-character limit appears only in this text, so if the host-name limit changes
            // this message must be updated to match.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "El nombre de la PC de la máquina local es superior a 24 caracteres. La asignación de cliente a un host con el nombre de PC que es más de 24 charcaters no está permitido.";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "Para continuar, es necesario actualizar el firmware de los clientes seleccionados. ¿Desea actualizar el firmware ahora?";
            // Refers to the buttons by their quoted captions "Sí" and "No", so it fits only a
            // yes/no dialog that uses those labels.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE =
                "Para la estabilidad de operación, antes de asignar la estación hasta el servidor, por favor, degradar el firmware o actualizar el controlador actual de la estación que acaba de agregar. Haga clic en \"Sí\" para degradar el firmware de la estación para que coincida con el controlador existente. O bien, haga clic en \"No\" para cancelar e instalar el controlador más reciente primero (en contacto con su distribuidor en caso de que no está disponible).";
                
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";

            // Driver mismatch advice is a single paragraph with no placeholders.
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "El controlador actual de las estaciones de LAN no coincide con el modelo que acaba de agregar LAN de la estación. Por favor, desinstalar el controlador existente y, a continuación, instale el controlador apropiado para este modelo. Contacte con su distribuidor si no tiene el controlador.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Actualización de firmware en curso. No interrumpa la operación.";
            // Descriptions for the two failover choices, matching the TASKITEM_BACKUP_HOST and
            // TASKITEM_BACKUP_STATION captions.
            PreDefine.STR_BACKUP_HOST_DESC = "Seleccione el host de destino para la copia de seguridad del host local.";
            PreDefine.STR_BACKUP_STATION_DESC = "Seleccionar las estaciones a las que el host local sirve como sede de respaldo.";

            // Copied from PreDefine's ES_ field, like the hotkey strings, so the display-off
            // values take whatever that field holds at the time of the call.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.ES_TURNOFF_DISPLAY_VALUE_STR;


            #endregion


        }
        #endregion

    }
}
