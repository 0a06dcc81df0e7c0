/*
 * Switches the program's shared interface text to Brazilian Portuguese. It records the pt_BR
 * keyboard layout in a class field and writes a literal string into each of many static members of
 * PreDefine. The method is static and takes no arguments, and every assignment is unconditional.
 * Each call overwrites whatever text those members held before, so the last language routine to
 * run decides what later readers of PreDefine show. Any PreDefine member this method does not
 * assign keeps its earlier value. Many of the strings are composite-format templates whose
 * numbered placeholders the displaying code fills in.
 */
using System.Windows.Forms;
using System.Globalization; //;AddFeature(Base,KjQa)
using System.Threading;//;AddFeature(Base,JAakij)

namespace VelraNia
{
    partial class CtrlLanguage
    {
        #region Set Language to pt_BR
        //;AddFeature(Base,KjQa)
        static void SetLanguageTo_PT_BR()
        {
            // Stores the pt_BR member of KEYBOARD_LAYOUT_ID in the static field shared by this
            // partial class, so the layout choice is set together with the display language rather
            // than separately.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.pt_BR;

            // From here on, each line replaces one static PreDefine member. The assignments do not
            // depend on each other, so their order does not matter, except for the copies from
            // other PreDefine members further down.
            PreDefine.GUI_WINDOWNAME = "Estações de Rede";

            PreDefine.GUI_DESCRIPTION = "Gerenciar Estações de Rede";

            PreDefine.GUI_ALLRIGHT_RESERVED = "Todos os direitos reservados.";

            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";

            PreDefine.Page_Hosts = "Hosts";

            PreDefine.Page_Clients = "Clientes";

            // Template with a single placeholder; formatting it with the value 3 yields "Clientes
            // designados: 3".
            PreDefine.Page_AssignedClients = "Clientes designados: {0}";

            // Column header text for the host list. The device list headers that follow use a
            // separate group of members.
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

            // Starts with a lowercase letter, unlike the surrounding headers; it is displayed
            // exactly as written.
            PreDefine.DeviceListColItem_Station = "estação";

            PreDefine.DeviceListColItem_User = "usuário";

            // The two task group captions come first, then the individual task item labels.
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

            // Dialog titles mostly reuse the wording of their matching task items, but they are
            // separate members, so changing one does not change the other.
            PreDefine.DLG_RENAME_TXT = "Renomear nome de cliente";		

            PreDefine.DLG_NETWORK_TXT = "Configuração de rede";		

            PreDefine.DLG_UPDATEFW_TXT = "Atualizar firmware";	

            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";	

            PreDefine.DLG_CHANGEPASSWORD_TXT= "Change Password"; //Password->Change Password to ;AddFeature(PasswordChange,DhWx)

            PreDefine.DLG_SETLOCATION_TXT = "Mudar nome de local";

            PreDefine.DLG_HOTKEY_TXT = "Configuração de tecla rápida";		

            PreDefine.DLG_SEARCH_CLIENT_TXT = "Pesquisar";	

            // Button and field labels shared across dialogs.
            PreDefine.STR_SUBMIT = "Enviar";

            PreDefine.STR_CANCEL = "Cancelar";
		
            PreDefine.STR_PREVIOUS = "Anterior";

            // Assigned to STR_NEXT; the value is a full "find next" phrase rather than a bare
            // "next".
            PreDefine.STR_NEXT = "Encontrar próximo";

            PreDefine.STR_CLOSE = "Fechar";

            PreDefine.STR_NEW_PASSWORD = "New Password"; //New password -> New Password

            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password"; //Confirm password -> Confirm New Password

            PreDefine.STR_PASSWORD= "Password"; //Enter password -> Password

            PreDefine.STR_USE_DHCP = "DHCP";

            PreDefine.STR_IP = "Endereço IP";

            PreDefine.STR_SUBNET = "Sub-rede";			

            PreDefine.STR_CLIENT_NAME = "Nome de cliente";		

            PreDefine.STR_LOCATION_NAME = "Nome do local"; //;AddFeature(Base,JAakij)			

            PreDefine.STR_UPDATE_FILE = "Atualizar arquivo";

            PreDefine.STR_SELECT_ALL = "Selecionar tudo";	

            PreDefine.STR_SEARCH_COLUMN = "Pesquisar coluna";

            PreDefine.STR_MATCH_CASE = "Corresponder maiúsculas/minúsculas";

            PreDefine.STR_DIRECTION = "Direção";

            PreDefine.STR_LOOK_IN = "Examinar";

            // Label for the start of an address range; STR_TO below supplies the connecting word
            // for the end of the range.
            PreDefine.STR_IP_RANGE = "Endereço IP de";

            // Copies the value of another PreDefine member that holds the pt-BR hotkey text
            // instead of using a literal, so that text is maintained in the other member.
            PreDefine.HOST_HOTKEY_STR = PreDefine.PT_BR_HOST_HOTKEY_STR;

            // Same pattern as the line above: the keyboard hotkey text comes from a dedicated
            // pt-BR member of PreDefine.
            PreDefine.HOTKEY_KB_STR = PreDefine.PT_BR_HOTKEY_KB_STR; 

            // Captions for message boxes, one for each severity.
            PreDefine.STR_INFORMATION = "Informações";

            PreDefine.STR_ERROR = "Erro";

            PreDefine.STR_WARNING = "Aviso";

            PreDefine.STR_QUESTION = "Pergunta";

            PreDefine.STR_PROCESSING = "Processando...";	

            // Connection status words, presumably shown in the device list Status column whose
            // header is set above.
            PreDefine.STR_CONNECTED = "Conectado";	

            PreDefine.STR_NOT_CONNECTED = "Não conectado";	

            PreDefine.STR_SINGLE = "Simples";

            PreDefine.STR_RANGE = "Faixa";

            PreDefine.STR_TO = "Para";

            // Three-line template: {0} is the client name, {1} the IP address and {2} the MAC. The
            // MAC line uses two tabs because its label is shorter, so the values line up in one
            // column. A blank line then separates them from the failure sentence.
            PreDefine.STR_UNASSIGN_ERROR = "Nome do cliente: " + "\t{0}" +
                                     "\n" + "Endereço IP: " + "\t{1}" +
                                       "\n" + "MAC: " + "\t\t{2}" +
                                       "\n\nA limpeza de atribuição não foi bem-sucedida.";				

            // Follows the same name, IP and MAC layout as the template above, with a different
            // closing sentence.
            PreDefine.STR_ASSIGN_ERROR = "Nome do cliente: " + "\t{0}" +
                                    "\n" + "Endereço IP: " + "\t{1}" +
                                    "\n" + "MAC: " + "\t\t{2}" +
                                      "\n\nA definição de tecla rápida não foi bem-sucedida.";			

            // The password messages from here through the change-password error have no
            // placeholders and are shown as written.
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";//Please enter password -> Illegal password.;AddFeature(PasswordChange,DhWx)

            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";

            PreDefine.STR_RESET_PASSWORD= "Would you like to reset password?";//;AddFeature(PasswordReset,sBhSx)

            PreDefine.STR_COMPARE_PASSWORD_ERROR= "New password is not the same as confirm new password.";//Password is incorrect -> New password is not the same as confirm new password.;AddFeature(PasswordChange,DhWx)

            PreDefine.STR_CHANGE_PASSWORD_ERROR= "Changing password failed.";//New password -> Changing password failed.;AddFeature(PasswordChange,DhWx)

            // The server-side error templates that follow all share the same three-field header
            // with arguments in the order name, IP, MAC. Only the last sentence differs, so a
            // caller can format any of them with the same argument list.
            PreDefine.STR_SVR_NETWORK_ERROR = "Nome do cliente: " + "\t{0}" +
                                      "\n" + "Endereço IP: " + "\t{1}" +
                                      "\n" + "MAC: " + "\t\t{2}" +
                                       "\n\nA configuração de rede não foi bem-sucedida.";			

            PreDefine.STR_SVR_RENAME_ERROR = "Nome do cliente: " + "\t{0}" +
                                       "\n" + "Endereço IP: " + "\t{1}" +
                                       "\n" + "MAC: " + "\t\t{2}" +
                                       "\n\nA renomeação de cliente não foi bem-sucedida.";			

            PreDefine.STR_SVR_UPDATE_ERROR = "Nome do cliente: " + "\t{0}" +
                                      "\n" + "Endereço IP: " + "\t{1}" +
                                      "\n" + "MAC: " + "\t\t{2}" +
                                      "\n\nA atualização de firmware não foi bem-sucedida.";			

            PreDefine.STR_SVR_SETLOCATION_ERROR = "Nome do cliente: " + "\t{0}" +
                                    "\n" + "Endereço IP: " + "\t{1}" +
                                    "\n" + "MAC: " + "\t\t{2}" +
                                    "\n\nA mudança de local não foi bem-sucedida.";			

            // Unlike the neighbouring templates, this message has no placeholders, so formatting
            // it with arguments leaves it unchanged.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "A definição de tecla rápida não foi bem-sucedida.";

            PreDefine.STR_RETURN_ERROR = "Falha de retorno.";

            PreDefine.STR_ASSIGN = "Deseja atribuir este cliente a este servidor?";

            // The \n inside the literal starts the confirmation question on its own line below the
            // explanation.
            PreDefine.STR_UNASSIGN = "Alguns dos clientes que você selecionou estão atualmente conectados e em uso. A realização da limpeza de atribuição nesses clientes irá desconectá-los de seu(s) Host(s) e desligar as sessões de trabalho que são neles executadas.\nVocê tem certeza de que deseja continuar?";			
    		
            PreDefine.STR_RESTART = "Deseja reiniciar este dispositivo?";

            PreDefine.STR_FILEPATH_ERROR = "O caminho do arquivo é muito longo.";

            PreDefine.STR_FILENAME_ERROR = "Nome de arquivo inválido.";

            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Esta operação não pode ser realizada sob diferente segmento de rede.";	

            PreDefine.STR_IS_CONNECTED_WARNING = "Esta operação não pode ser realizada em um cliente conectado.";

            PreDefine.STR_SELECT_ITEM = "Selecione um item.";			

            // Three paragraphs joined by blank lines, with no placeholders.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Você selecionou múltiplos clientes com ambos os status de atribuído e não atribuído.\n\n" +
                                                       "Se você quiser atribuí-los a outro PC, você precisa primeiro limpar as atribuições dos clientes atribuídos.\n\n" +
                                                       "Se quiser limpar as atribuições, selecione SOMENTE os clientes atribuídos para realizar esta operação.";					

            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Você selecionou um ou mais clientes com endereço IP sob diferente segmento de rede de seu PC.\n\n" +
                                                          "Você precisa mudar o endereço IP desses clientes para o mesmo segmento de rede com seu PC de forma a realizar operações de Atribuição/Limpar atribuição.";

            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Você selecionou um ou mais clientes com mau funcionamento.";	

            // {0} is filled with the task item's name; the escaped quotes make it appear in
            // quotation marks, for example "Reiniciar dispositivo".
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "O item de tarefa \"{0}\" não pode ser realizado em múltiplos clientes.";			

            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Você selecionou um ou mais clientes que não foram atribuídos.";		

            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Você selecionou um ou mais clientes que foram conectados por outros servidores.";			

            // Two paragraphs; only the second carries the {0} task name placeholder.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Você selecionou um ou mais clientes que foram atribuídos a outros servidores.\n\n" +
                                                        "Se quiser realizar a tarefa \"{0}\", você precisa limpar primeiro as atribuições.";			

            PreDefine.STR_IP_OCCUPIED_ERROR = "Este endereço IP é ilegal porque um endereço IP duplicado foi encontrado na rede.";

            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/Sub-rede não é válido(a)";

            // No placeholder and a leading space: the offending value must be joined in front of
            // this text by concatenation, giving for example "0 não é válido…". The range 1–223
            // applies to the first address box.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " não é válido. Insira um valor entre 1 e 223.";

            // Message for the second box, which accepts the full 0–255 range. The text ends with
            // two periods.
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " não é válido. Insira um valor entre 0 e 255..";

            // Message for the fourth box, which excludes 0 and 255 and allows 1–254.
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " não é válido. Insira um valor entre 1 e 254.";

            // {0} and {1} are the start and end of the rejected range and appear separated by a
            // dash.
            PreDefine.STR_INVALID_IP_RANGE = "Faixa de endereço IP inválida {0} - {1}.";	

            // {0} is the local computer name. The text lists the allowed characters as letters,
            // digits and hyphens.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "O nome do computador \"{0}\" contém um ou mais caracteres não padrão. Os caracteres padrão incluem letras (A-Z, a-z), dígitos (0-9) e hífens (-). Você não tem permissão de atribuir estações a um computador com um nome que utiliza caracteres não padrão.";		//;AddFeature(Base,Njgf)

            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";//;AddFeature(Base,pskj)

            // Busy and timeout messages follow. This one and the network and remote-host ones use
            // the name, IP, MAC header, while the timeout and local-host messages take no
            // arguments.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Nome do cliente: " + "\t{0}" +
                                       "\n" + "Endereço IP: " + "\t{1}" +
                                       "\n" + "MAC: " + "\t\t{2}" +
                                       "\n\nO cliente está ocupado agora. Tente novamente mais tarde.";			

            PreDefine.STR_NETWORK_BUSY_WARNING = "Nome do cliente: " + "\t{0}" +
                                        "\n" + "Endereço IP: " + "\t{1}" +
                                        "\n" + "MAC: " + "\t\t{2}" +
                                        "\n\nA rede está ocupada. Tente novamente mais tarde.";			

            // Three sentences on separate lines, with no placeholders.
            PreDefine.STR_OPERATION_TIMEOUT =  "O programa ainda está aguardando a estação responder." +
                                                "\n" + "Verifique mais tarde se a tarefa requisitada foi realizada com êxito." +
                                                "\n" + "Em caso negativo, tente novamente.";

            PreDefine.STR_REMOTE_HOST_BUSY = "Nome do cliente: " + "\t{0}" +
                                        "\n" + "Endereço IP: " + "\t{1}" +
                                        "\n" + "MAC: " + "\t\t{2}" +
                                        "\n\nO sistema remoto está ocupado. Tente novamente mais tarde.";

            PreDefine.STR_LOCAL_HOST_BUSY =  "O programa está processando uma operação. Tente novamente mais tarde.";

            PreDefine.STR_TABLE_NO_ITEM = "Não há itens nesta visualização";			

            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "o caractere é inválido";				

            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR= "Nome de cliente não é válido";

            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR= "Nome do local de cliente não é válido";

            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "A tecla rápida da máquina local está ocupada.";

            // Three placeholders: {0} the kind of name, {1} the entered name in quotes and {2} the
            // rejected characters. For example, ("nome de cliente", "A#B", "#") gives: O nome de
            // cliente "A#B" que você inseriu contém esses caracteres ilegais: #.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "O {0} " + "\"" + "{1}" + "\"" +	" que você inseriu contém esses caracteres ilegais: {2}";			

            PreDefine.STR_PORT = "porta";

            // {0} is the station's MAC address. The three USB messages differ only in the
            // suggested recovery step.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, conecte novamente o(s) dispositivo(s) ou reinicialize sua estação.";

            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, reinicialize sua estação.";

            // Adds {1}, the port to reconnect, which is shown inside quotes.
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "O sistema falha em reconhecer o(s) dispositivo(s) USB conectado(s) à estação (endereço MAC: {0}). Para resolver o problema, reconecte \"{1}\" do dispositivo.";

            // {0} is the chosen hotkey text, shown in quotes.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "A tecla rápida \"{0}\" selecionada foi atribuída a outro servidor. Selecione outra tecla rápida.";

            PreDefine.STR_TEXT_NOT_FOUND = "O texto especificado \"{0}\" a seguir não foi encontrado.";

            // Singular and plural nouns are kept in separate members, so the caller picks one by
            // count rather than building a plural.
            PreDefine.STR_ITEM = "Item";

            PreDefine.STR_ITEMS = "Itens";

            PreDefine.STR_MATCHING_ITEM = "Item correspondente";

            PreDefine.STR_MATCHING_ITEMS = "Itens correspondentes";

            // Shorter labels than the other templates, so a single tab aligns each value,
            // including the MAC line.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Nome: " + "\t{0}" + "\n" +
                                    "IP: " + "\t{1}" + "\n" +
                                    "MAC: " + "\t{2}" + "\n\n" +
                                    "A estação não existe."; 

		    PreDefine.STR_FUNCTION_DOES_NOT_WORK = "A função não funciona.";

            // Enable-identify error, disable-identify error and identify-in-progress text all use
            // the name, IP, MAC header with different closing lines.
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Nome do cliente: " + "\t{0}" +
                                    "\n" + "Endereço IP: " + "\t{1}" +
                                    "\n" + "MAC: " + "\t\t{2}" +
                                    "\n\nA função Identificar cliente não teve êxito."; //;AddFeature(Identify Client,WjQd)

 	        PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR= "Nome do cliente: " + "\t{0}" +
                                    "\n" + "Endereço IP: " + "\t{1}" +
                                    "\n" + "MAC: " + "\t\t{2}" +
                                    "\n\nParar a função Identificar cliente não teve êxito."; //;AddFeature(Identify Client,WjQd)

            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Nome do cliente: " + "\t{0}" +
                                    "\n" + "Endereço IP: " + "\t{1}" +
                                    "\n" + "MAC: " + "\t\t{2}" +
                                    "\n\nIdentificando cliente…"; //;AddFeature(Identify Client,WjQd)

            // The 24-character limit appears only as text here; no length check is made in this
            // method.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "O nome do PC da máquina local é maior do que 24 caracteres. Atribuição de cliente para um host com o nome de PC que é mais de 24 charcaters não é permitido."; //;AddFeature(Base,HffW)

            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "O firmware no(s) cliente(s) selecionado(s) precisa ser atualizado para prosseguir. Gostaria de atualizar firmware agora?"; //Add FW size limitation

            // The escaped quotes around Sim and Não refer to the Yes/No buttons of the prompt.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Para a estabilidade de operação, antes de atribuir a estação para o servidor host, por favor, downgrade do firmware ou atualizar o driver atual para a estação recém-adicionado. Clique em \"Sim\" para downgrade do firmware para a estação para coincidir com o driver existente. Ou, clique em \"Não\" para cancelar e instalar o driver mais recente primeiro (contacte o seu fornecedor se ele não está disponível).";

            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";

            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "O driver atual para as estações de LAN não corresponde ao modelo de estação recém-adicionado LAN. Desinstale o driver existente, e depois instalar o driver apropriado para este modelo. Contacte o seu revendedor se você não tem o driver.";

            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Atualização de firmware em andamento. Favor não interromper.";

            PreDefine.STR_BACKUP_HOST_DESC = "Selecione o host de destino a ser apoiado pelo host local.";

            PreDefine.STR_BACKUP_STATION_DESC = "Selecione as estações em que o host local serve como host de backup.";

            // Like the hotkey strings above, copies a pt-BR specific PreDefine member rather than
            // a literal.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.PT_BR_TURNOFF_DISPLAY_VALUE_STR;

            // Has no effect on the result; the method would return at the closing brace anyway.
            return;
        }//;AddFeature(End,KjQa)
        #endregion//;AddFeature(Droplet,ACQS)
    }
}
