/*
 * Switches the application's user-visible text to Portuguese by overwriting the shared static
 * string fields of PreDefine with Portuguese literals, and records the matching keyboard layout
 * ID. SetLanguageTo_PT reads nothing and returns nothing; its whole effect is this shared static
 * state, so any window title, column header, task item, dialog caption or message read from
 * PreDefine after the call shows the Portuguese value, while text read earlier keeps the previous
 * language until it is read again. Many message strings are composite format templates whose
 * numbered placeholders are filled in by the code that shows them.
 */
namespace VelraNia
{
    partial class CtrlLanguage
    {
        #region Language Controller Methods

        #region PT - Português

        private static void SetLanguageTo_PT()
        {
            // Records the Portuguese keyboard layout alongside the display language, so the
            // keyboard ID stays paired with the language picked in this method.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.pt_PT;
            PreDefine.GUI_WINDOWNAME = "Estações de Rede";
            PreDefine.GUI_DESCRIPTION = "Gerenciar Estações de Rede";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Todos os direitos reservados.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";
            PreDefine.Page_Hosts = "Hosts";
            PreDefine.Page_Clients = "Clientes";
            // The {0} placeholder receives the value supplied when the tab caption is formatted,
            // so the caption reads "Clientes designados: " followed by that value.
            PreDefine.Page_AssignedClients = "Clientes designados: {0}";
            PreDefine.HostListColItem_Name = "Computador";
            PreDefine.HostListColItem_HotKey = "Tecla rápida";
            PreDefine.DeviceListColItem_Name = "Nome do cliente";
            PreDefine.DeviceListColItem_IP = "Endereço IP";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Sub-rede";
            PreDefine.DeviceListColItem_Assignment = "Atribuição";
            PreDefine.DeviceListColItem_Connection = "Status";
            PreDefine.DeviceListColItem_Model = "Modelo";
            PreDefine.DeviceListColItem_FWVersion = "Versão de Firmware";
            PreDefine.DeviceListColItem_Location = "Local";
            // Starts in lower case, unlike the column names above it.
            PreDefine.DeviceListColItem_Station = "estação";
            PreDefine.DeviceListColItem_User = "usuário";
            // The two task group captions come first, then the individual task item labels that
            // sit under them.
            PreDefine.TASK_ITEM_SELECT = "Item de Tarefa do Dispositivo";
            PreDefine.TASK_ITEM_GENERAL = "Item de Tarefa Geral";
            PreDefine.TASKITEM_SCAN = "Iniciar varredura";
            PreDefine.TASKITEM_SELECTALL = "Selecionar tudo";
            PreDefine.TASKITEM_UNSELECTALL = "Desmarcar todos";
            PreDefine.TASKITEM_HOTKEY = "Configuração de tecla rápida";
            PreDefine.TASKITEM_SEARCHCLIENT = "Pesquisar";
            PreDefine.TASKITEM_ASSIGN = "Atribuir a este servidor";
            PreDefine.TASKITEM_UNASSIGN = "Limpar atribuição";
            PreDefine.TASKITEM_RENAME = "Renomear nome de cliente";
            PreDefine.TASKITEM_NETWORK = "Configuração de rede";
            PreDefine.TASKITEM_RESTARTDEVICE = "Reiniciar dispositivo";
            PreDefine.TASKITEM_UPDATEFW = "Atualizar firmware";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Mudar nome de local";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Identificar cliente";
            PreDefine.TASKITEM_BACKUP_HOST = "Failover pelo anfitrião";
            PreDefine.TASKITEM_BACKUP_STATION = "Failover por estação";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";
            // Dialog captions reuse the wording of the matching task items above, so the button
            // and the dialog it opens share one title.
            PreDefine.DLG_RENAME_TXT = "Renomear nome de cliente";
            PreDefine.DLG_NETWORK_TXT = "Configuração de rede";
            PreDefine.DLG_UPDATEFW_TXT = "Atualizar firmware";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Mudar nome de local";
            PreDefine.DLG_HOTKEY_TXT = "Configuração de tecla rápida";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Pesquisar";
            PreDefine.STR_SUBMIT = "Enviar";
            PreDefine.STR_CANCEL = "Cancelar";
            PreDefine.STR_PREVIOUS = "Anterior";
            // STR_NEXT is the find-next search action, not a wizard step, which is why its wording
            // differs from STR_PREVIOUS.
            PreDefine.STR_NEXT = "Encontrar próximo";
            PreDefine.STR_CLOSE = "Fechar";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "Endereço IP";
            PreDefine.STR_SUBNET = "Sub-rede";
            PreDefine.STR_CLIENT_NAME = "Nome de cliente";
            PreDefine.STR_LOCATION_NAME = "Nome do local";
            PreDefine.STR_UPDATE_FILE = "Atualizar arquivo";
            PreDefine.STR_SELECT_ALL = "Selecionar tudo";
            PreDefine.STR_SEARCH_COLUMN = "Pesquisar coluna";
            PreDefine.STR_MATCH_CASE = "Corresponder maiúsculas/minúsculas";
            PreDefine.STR_DIRECTION = "Direção";
            PreDefine.STR_LOOK_IN = "Examinar";
            PreDefine.STR_IP_RANGE = "Endereço IP de";
            // Takes its value from a Portuguese-specific field on PreDefine rather than a literal
            // here, so editing that text means editing PreDefine.PT_HOST_HOTKEY_STR.
            PreDefine.HOST_HOTKEY_STR = PreDefine.PT_HOST_HOTKEY_STR;
            // Same pattern as the line above: the hotkey keyboard text comes from
            // PreDefine.PT_HOTKEY_KB_STR.
            PreDefine.HOTKEY_KB_STR = PreDefine.PT_HOTKEY_KB_STR;
            PreDefine.STR_INFORMATION = "Informações";
            PreDefine.STR_ERROR = "Erro";
            PreDefine.STR_WARNING = "Aviso";
            PreDefine.STR_QUESTION = "Pergunta";
            PreDefine.STR_PROCESSING = "Processando...";
            PreDefine.STR_CONNECTED = "Conectado";
            PreDefine.STR_NOT_CONNECTED = "Não conectado";
            PreDefine.STR_SINGLE = "Simples";
            PreDefine.STR_RANGE = "Faixa";
            PreDefine.STR_TO = "Para";
            // Per-client error templates share one layout: {0} is the client name, {1} its IP
            // address and {2} its MAC, each after a tab. For example, formatting with "A", "B",
            // "C" gives lines ending in "\tA", "\tB" and "\t\tC", then a blank line, then the
            // failure sentence.
            PreDefine.STR_UNASSIGN_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA limpeza de atribuição não foi bem-sucedida.";
            // Keep three placeholders here, because a caller that passes three arguments to a
            // template with a higher index than it supplies throws a FormatException.
            PreDefine.STR_ASSIGN_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA definição de tecla rápida não foi bem-sucedida.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            PreDefine.STR_SVR_NETWORK_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA configuração de rede não foi bem-sucedida.";
            PreDefine.STR_SVR_RENAME_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA renomeação de cliente não foi bem-sucedida.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA atualização de firmware não foi bem-sucedida.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA mudança de local não foi bem-sucedida.";
            // Unlike the templates around it, this message has no placeholders, so it names no
            // client.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "A definição de tecla rápida não foi bem-sucedida.";
            PreDefine.STR_RETURN_ERROR = "Falha de retorno.";
            PreDefine.STR_ASSIGN = "Deseja atribuir este cliente a este servidor?";
            PreDefine.STR_UNASSIGN = "Alguns dos clientes que você selecionou estão atualmente conectados e em uso. A realização da limpeza de atribuição nesses clientes irá desconectá-los de seu(s) Host(s) e desligar as sessões de trabalho que são neles executadas.\nVocê tem certeza de que deseja continuar?";
            PreDefine.STR_RESTART = "Deseja reiniciar este dispositivo?";
            PreDefine.STR_FILEPATH_ERROR = "O caminho do arquivo é muito longo.";
            PreDefine.STR_FILENAME_ERROR = "Nome de arquivo inválido.";
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Esta operação não pode ser realizada sob diferente segmento de rede.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Esta operação não pode ser realizada em um cliente conectado.";
            PreDefine.STR_SELECT_ITEM = "Selecione um item.";
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Você selecionou múltiplos clientes com ambos os status de atribuído e não atribuído.\n\nSe você quiser atribuí-los a outro PC, você precisa primeiro limpar as atribuições dos clientes atribuídos.\n\nSe quiser limpar as atribuições, selecione SOMENTE os clientes atribuídos para realizar esta operação.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Você selecionou um ou mais clientes com endereço IP sob diferente segmento de rede de seu PC.\n\nVocê precisa mudar o endereço IP desses clientes para o mesmo segmento de rede com seu PC de forma a realizar operações de Atribuição/Limpar atribuição.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Você selecionou um ou mais clientes com mau funcionamento.";
            // {0} is the task item name, which puts the label, such as the TASKITEM_ text, inside
            // the quotation marks.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "O item de tarefa \"{0}\" não pode ser realizado em múltiplos clientes.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Você selecionou um ou mais clientes que não foram atribuídos.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Você selecionou um ou mais clientes que foram conectados por outros servidores.";
            // {0} again receives the task name, inside escaped quotation marks; the \n\n pairs
            // split the message into paragraphs.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Você selecionou um ou mais clientes que foram atribuídos a outros servidores.\n\nSe quiser realizar a tarefa \"{0}\", você precisa limpar primeiro as atribuições.";
            PreDefine.STR_IP_OCCUPIED_ERROR = "Este endereço IP é ilegal porque um endereço IP duplicado foi encontrado na rede.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/Sub-rede não é válido(a)";
            // The leading space shows that the text is added after the rejected value, which comes
            // first. The three variants differ only in the allowed range quoted to the user.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " não é válido. Insira um valor entre 1 e 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " não é válido. Insira um valor entre 0 e 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " não é válido. Insira um valor entre 1 e 254.";
            // {0} and {1} are the start and end of the rejected IP range, shown around a hyphen.
            PreDefine.STR_INVALID_IP_RANGE = "Faixa de endereço IP inválida {0} - {1}.";
            // {0} is the computer name. The sentence lists the characters the program treats as
            // standard, so it should match whatever rule the caller checks.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "O nome do computador \"{0}\" contém um ou mais caracteres não padrão. Os caracteres padrão incluem letras (A-Z, a-z), dígitos (0-9) e hífens (-). Você não tem permissão de atribuir estações a um computador com um nome que utiliza caracteres não padrão.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // Busy and timeout messages follow the same three-field client header as the error
            // templates above it, except for STR_OPERATION_TIMEOUT, which has no placeholders.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nO cliente está ocupado agora. Tente novamente mais tarde.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA rede está ocupada. Tente novamente mais tarde.";
            PreDefine.STR_OPERATION_TIMEOUT = "O programa ainda está aguardando a estação responder.\nVerifique mais tarde se a tarefa requisitada foi realizada com êxito.\nEm caso negativo, tente novamente.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nO sistema remoto está ocupado. Tente novamente mais tarde.";
            PreDefine.STR_LOCAL_HOST_BUSY = "O programa está processando uma operação. Tente novamente mais tarde.";
            PreDefine.STR_TABLE_NO_ITEM = "Não há itens nesta visualização";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "o caractere é inválido";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Nome de cliente não é válido";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Nome do local de cliente não é válido";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "A tecla rápida da máquina local está ocupada.";
            // Three placeholders: {0} is what kind of name it is, {1} the text the user entered in
            // quotes, and {2} the illegal characters found in it.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "O {0} \"{1}\" que você inseriu contém esses caracteres ilegais: {2}";
            PreDefine.STR_PORT = "porta";
            // In the three USB messages, {0} is the station's MAC address. Only the by-port
            // variant adds {1}, the port, which the caller may phrase using STR_PORT.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, conecte novamente o(s) dispositivo(s) ou reinicialize sua estação.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, reinicialize sua estação.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, reconecte \"{1}\" do dispositivo.";
            // {0} is the hotkey that was rejected because another server already holds it.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "A tecla rápida \"{0}\" selecionada foi atribuída a outro servidor. Selecione outra tecla rápida.";
            // {0} is the search text that was not found.
            PreDefine.STR_TEXT_NOT_FOUND = "O texto especificado \"{0}\" a seguir não foi encontrado.";
            // Singular and plural pairs; the caller chooses one based on the count it shows.
            PreDefine.STR_ITEM = "Item";
            PreDefine.STR_ITEMS = "Itens";
            PreDefine.STR_MATCHING_ITEM = "Item correspondente";
            PreDefine.STR_MATCHING_ITEMS = "Itens correspondentes";
            // Same client header layout, used when the station no longer exists.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA estação não existe.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "A função não funciona.";
            // The enable, disable and in-progress identify messages all use the same {0}/{1}/{2}
            // client header.
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nA função Identificar cliente não teve êxito.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nParar a função Identificar cliente não teve êxito.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Nome do cliente: \t{0}\nEndereço IP: \t{1}\nMAC: \t\t{2}\n\nIdentificando cliente…";
            // The 24-character limit in this text is only words; the length check is made wherever
            // this warning is raised.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "O nome do PC da máquina local é maior do que 24 caracteres. Atribuição de cliente para um host com o nome de PC que é mais de 24 charcaters não é permitido.";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "O firmware no(s) cliente(s) selecionado(s) precisa ser atualizado para prosseguir. Gostaria de atualizar firmware agora?";
            // "Sim" and "Não" refer to the Yes and No buttons of the prompt that shows this text,
            // so the wording must follow those button labels.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Para a estabilidade de operação, antes de atribuir a estação para o servidor host, por favor, downgrade do firmware ou atualizar o driver atual para a estação recém-adicionado. Clique em \"Sim\" para downgrade do firmware para a estação para coincidir com o driver existente. Ou, clique em \"Não\" para cancelar e instalar o driver mais recente primeiro (contacte o seu fornecedor se ele não está disponível).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "O driver atual para as estações de LAN não corresponde ao modelo de estação recém-adicionado LAN. Desinstale o driver existente, e depois instalar o driver apropriado para este modelo. Contacte o seu revendedor se você não tem o driver.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Atualização de firmware em andamento. Favor não interromper.";
            // Describes the failover page used by TASKITEM_BACKUP_HOST, where a target host is
            // chosen.
            PreDefine.STR_BACKUP_HOST_DESC = "Selecione o host de destino a ser apoiado pelo host local.";
            // Describes the station failover page used by TASKITEM_BACKUP_STATION.
            PreDefine.STR_BACKUP_STATION_DESC = "Selecione as estações em que o host local serve como host de backup.";
            // As with the hotkey strings, this value comes from PreDefine's Portuguese field
            // PT_TURNOFF_DISPLAY_VALUE_STR, not from a literal in this method.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.PT_TURNOFF_DISPLAY_VALUE_STR;
        }

        #endregion

        #endregion

    }
}
