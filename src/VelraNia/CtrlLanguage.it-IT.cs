/*
 * Switches the program's shared interface text to Italian. It overwrites static string fields on
 * PreDefine with Italian values and records the matching keyboard layout in
 * m_KB_ID_ByDisplayLanguage. SetLanguageTo_IT only assigns fields and returns, so anything already
 * on screen keeps its old text until it reads PreDefine again. Many values are composite format
 * templates with indexed placeholders such as {0}, so each translation must keep the same indices
 * as the other languages for the same field.
 */
namespace VelraNia
{
	internal partial class CtrlLanguage
	{
		#region it-IT
		/// <summary>
		/// it-IT
		/// </summary>
	    private static void SetLanguageTo_IT()
		{
			// The keyboard layout is kept in a class-level field rather than on PreDefine, so it
			// is state shared with the rest of CtrlLanguage, not a display string.
			m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.it_IT;
			
			/// <summary>
			/// Title and Description
			/// </summary>
			PreDefine.GUI_WINDOWNAME				= "Stazioni rete";
			// Window title and description strings; the rest of the program reads them from
			// PreDefine after this method has run.
			PreDefine.GUI_DESCRIPTION				= "Gestisci le stazioni rete";
			PreDefine.GUI_ALLRIGHT_RESERVED			= "Tutti i diritti riservati.";
			PreDefine.GUI_COMPANY_URL				= "http://www.vendor.example";


			// Page captions for the host and client views.
			PreDefine.Page_Hosts					= "Host";
			PreDefine.Page_Clients					= "Client";
			// A template whose {0} receives a value at display time; formatted with 3 it reads
			// "Clienti assegnati: 3".
			PreDefine.Page_AssignedClients			= "Clienti assegnati: {0}";


			// Column header captions for the host list. Each header is a separate field, so the
			// order of these assignments has no effect on column order.
			PreDefine.HostListColItem_Name			= "Computer";
			PreDefine.HostListColItem_HotKey		= "Tasto di scelta rapida";

			// Column header captions for the client list. Reordering these lines changes nothing
			// on screen; only the value given to each field matters.
			PreDefine.DeviceListColItem_Name		= "Nome client";
			PreDefine.DeviceListColItem_IP			= "Indirizzo IP";
			PreDefine.DeviceListColItem_MAC			= "MAC";
			PreDefine.DeviceListColItem_Subnet		= "Sottorete";
			PreDefine.DeviceListColItem_Assignment	= "Assegnazione";
			PreDefine.DeviceListColItem_Connection	= "Stato";
			PreDefine.DeviceListColItem_Model		= "Modello";
			PreDefine.DeviceListColItem_FWVersion	= "Versione firmware";
			PreDefine.DeviceListColItem_Location	= "Località";
            PreDefine.DeviceListColItem_Station 	= "stazione";
            PreDefine.DeviceListColItem_User 		= "utente";
			
			// Captions for the two groups of task items: device-specific tasks and general tasks.
			PreDefine.TASK_ITEM_SELECT				= "Elemento attività dispositivo";
			PreDefine.TASK_ITEM_GENERAL				= "Elemento attività generica";
			
			// Captions for the individual task items, one field per action the user can start.
			PreDefine.TASKITEM_SCAN					= "Inizia ricerca";
			PreDefine.TASKITEM_SELECTALL			= "Seleziona tutto";
			PreDefine.TASKITEM_UNSELECTALL			= "Deseleziona tutto";
			PreDefine.TASKITEM_HOTKEY				= "Impostazioni tasto di scelta rapida";
			PreDefine.TASKITEM_SEARCHCLIENT			= "Cerca";
			PreDefine.TASKITEM_ASSIGN				= "Assegna al server";
			PreDefine.TASKITEM_UNASSIGN				= "Cancella assegnazione";
			PreDefine.TASKITEM_RENAME				= "Rinomina nome client";
			PreDefine.TASKITEM_NETWORK				= "Impostazioni di rete";
			PreDefine.TASKITEM_RESTARTDEVICE 		= "Riavvia dispositivo";
			PreDefine.TASKITEM_UPDATEFW				= "Aggiorna firmware";
			PreDefine.TASKITEM_CHANGEPWD			= "Change password";
			PreDefine.TASKITEM_SETLOCATION			= "Cambia nome località";
			PreDefine.TASKITEM_IDENTIFY_CLIENT		= "Identifica client";
			PreDefine.TASKITEM_BACKUP_HOST			= "Failover da ospite";
			PreDefine.TASKITEM_BACKUP_STATION		= "Failover da stazione";	
			PreDefine.TASKITEM_TURN_OFF_DISPLAY		= "Turn off the display";	
			
			// Dialog titles. Several repeat a task item caption, but they are separate fields, so
			// changing one does not change the other.
			PreDefine.DLG_RENAME_TXT				= "Rinomina client";
			PreDefine.DLG_NETWORK_TXT				= "Impostazioni di rete";
			PreDefine.DLG_UPDATEFW_TXT				= "Aggiorna firmware";
			PreDefine.DLG_PASSWORD_TXT				= "Password Authentication";
			PreDefine.DLG_CHANGEPASSWORD_TXT		= "Change Password";
			PreDefine.DLG_SETLOCATION_TXT			= "CCambia nome località";
			PreDefine.DLG_HOTKEY_TXT				= "Impostazioni tasto di scelta rapida";
			PreDefine.DLG_SEARCH_CLIENT_TXT			= "Cerca";
			

			// Button and field labels shared by the dialogs.
			PreDefine.STR_SUBMIT					= "Invia";
			PreDefine.STR_CANCEL					= "Annulla";
			PreDefine.STR_PREVIOUS					= "Precedente";
			PreDefine.STR_NEXT						= "Trova successivo";
			PreDefine.STR_CLOSE						= "Chiudi";
			PreDefine.STR_NEW_PASSWORD				= "New Password";
			PreDefine.STR_CONFIRM_PASSWORD			= "Confirm New Password";
			PreDefine.STR_PASSWORD					= "Password";
			PreDefine.STR_USE_DHCP					= "DHCP";
			PreDefine.STR_IP						= "Indirizzo IP";
			PreDefine.STR_SUBNET					= "Sottorete";
			PreDefine.STR_CLIENT_NAME				= "Nome client";
			PreDefine.STR_LOCATION_NAME				= "Nome località";
			PreDefine.STR_UPDATE_FILE				= "Aggiorna file";
			PreDefine.STR_SELECT_ALL				= "Seleziona tutto";
			PreDefine.STR_SEARCH_COLUMN				= "Cerca colonna";
			PreDefine.STR_MATCH_CASE				= "Maiuscole/minuscole";
			PreDefine.STR_DIRECTION					= "Direzione";
			PreDefine.STR_LOOK_IN					= "Cerca ";
			PreDefine.STR_IP_RANGE					= "Indirizzo IP da";
			
			// These two values are copied from Italian-specific fields on PreDefine rather than
			// written as literals. They take whatever those fields hold when this method runs.
			PreDefine.HOST_HOTKEY_STR				= PreDefine.IT_HOST_HOTKEY_STR;
			PreDefine.HOTKEY_KB_STR					= PreDefine.IT_HOTKEY_KB_STR;

			// Short captions for message kinds and connection states, reused wherever such a label
			// is shown.
			PreDefine.STR_INFORMATION				= "Informazioni  ";
			PreDefine.STR_ERROR						= "Errore";
			PreDefine.STR_WARNING					= "Avviso";
			PreDefine.STR_QUESTION					= "Domanda";
			PreDefine.STR_PROCESSING				= "Elaborazione…";
			PreDefine.STR_CONNECTED					= "Connesso";
			PreDefine.STR_NOT_CONNECTED				= "Non connesso";
			PreDefine.STR_SINGLE					= "Singolo";
			PreDefine.STR_RANGE						= "Portata";
			PreDefine.STR_TO						= "Verso";


			// Client error template. {0} is the client name, {1} the IP address and {2} the MAC.
			// The tabs line the values up into a column, and the extra tab on the MAC line makes
			// up for its shorter label. The blank line (\n\n) separates these details from the
			// failure sentence. Formatting with "PC1", an address and a MAC gives three aligned
			// lines and then the failure text.
			PreDefine.STR_UNASSIGN_ERROR			= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nEliminazione assegnazione non riuscita";
			PreDefine.STR_ASSIGN_ERROR				= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nAssegnazione client non riuscita."; 
			// Password dialog messages, including a yes/no question for resetting. None of them
			// take placeholders.
			PreDefine.STR_PASSWORD_ILLEGAL_ERROR	= "Illegal password.";
			PreDefine.STR_PASSWORD_EMPTY_ERROR		= "Please enter password.";
			PreDefine.STR_RESET_PASSWORD			= "Would you like to reset password?";
			PreDefine.STR_COMPARE_PASSWORD_ERROR	= "New password is not the same as confirm new password.";
			PreDefine.STR_CHANGE_PASSWORD_ERROR		= "Changing password failed.";
			// These templates use the same three-line name/IP/MAC layout as the assign errors
			// above, so callers pass the same three arguments in the same order.
			PreDefine.STR_SVR_NETWORK_ERROR			= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nImpostazioni di rete non riuscite.";
			PreDefine.STR_SVR_RENAME_ERROR			= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nImpossibile rinominare client";
			PreDefine.STR_SVR_UPDATE_ERROR			= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nAggiornamento firmware non riuscito..";
			PreDefine.STR_SVR_SETLOCATION_ERROR		= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nCambio località non riuscito.";
			PreDefine.STR_SVR_SETHOTKEY_ERROR		= "Impostazione tasto di scelta rapida non riuscita.";
			PreDefine.STR_RETURN_ERROR				= "Ritorno non riuscito.";
			// Confirmation prompts with no placeholders. The unassign prompt uses \n to put its
			// question on its own line.
			PreDefine.STR_ASSIGN					= "Si desidera assegnare questo client a questo server?";
            PreDefine.STR_UNASSIGN					= "Alcuni dei client selezionati sono attualmente connessi e in uso. Effettuando Cancella assegnazione su questi client, essi si scollegheranno dai loro host e si interromperanno le sessioni di lavoro in esecuzione su di essi.\nContinuare?";
			PreDefine.STR_RESTART					= "Riavviare il dispositivo?";
			PreDefine.STR_FILEPATH_ERROR			= "Il percorso file è troppo lungo.";
			PreDefine.STR_FILENAME_ERROR			= "Nome file non valido.";
			PreDefine.STR_IS_DIFF_SEGMENT_WARNING	= "Questa operazione non può essere effettuata in segmenti di rete differenti.";
			PreDefine.STR_IS_CONNECTED_WARNING		= "Questa operazione non può essere effettuata su un server collegato.";
			PreDefine.STR_SELECT_ITEM				= "Selezionare un elemento.";
			
			// Multi-line reminders shown for a mixed selection. The \n\n pairs split them into
			// paragraphs.
			PreDefine.STR_SELECTION_ASSIGNED_REMIND	= "Sono stati selezionati più client con stato assegnato e non assegnato.\n\nSe si desidera assegnarli a un altro PC, è necessario cancellare le assegnazioni dei client assegnati prima.\n\nSe si desidera cancellare le assegnazioni, selezionare SOLO i client assegnati per effettuare questa operazione."; 
			PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND	= "Sono stati selezionati uno o più client con indirizzo IP sotto differenti segmenti di rete dal PC.\n\nSarà necessario cambiare l'indirizzo IP di questi client sullo stesso segmento di rete con il PC per effettuare l'assegnazione/cancellare l'assegnazione";
			PreDefine.STR_SELECTION_NOTWORK_WARNING = "È/Sono stato/i selezionato/i uno o più client malfunzionanti.";
			// {0} receives the task item's caption, so the message names the action that cannot
			// run on several clients.
			PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "L'elemento attività  \"{0}\" non può essere effettuato su più client.";
			PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "È/Sono stato/i selezionato/i uno o più client che non è/sono stato/i";
			PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "È/Sono stato/i selezionato/i uno o più client collegato/i dagli altri server.";
			// {0} again takes the name of the operation the user attempted.
			PreDefine.STR_SELECTION_ASSIGNED_WARNING = "È/Sono stato/i selezionato/i uno o più client assegnato/i ad altri server.\n\nSe si desidera effettuare l'operazione \"{0}\", è necessario cancellare prima le loro assegnazioni.";	
			PreDefine.STR_IP_OCCUPIED_ERROR			= "Questo indirizzo IP non è valido perché sulla rete è stato trovato un indirizzo IP doppio.";
			PreDefine.STR_IP_IS_NOT_VALID_ERROR		= "IP/Sottorete non valido/a.";
			// These three suffixes have no placeholder and begin with a space, so they only read
			// as a sentence when joined after the value they describe.
			PreDefine.STR_IP_OUT_RANGE_BOX1			= " non è valido. Inserire un valore tra 1 e 223.";
			PreDefine.STR_IP_OUT_RANGE_BOX2			= " non è valido. Inserire un valore tra 1 e 255.";
			PreDefine.STR_IP_OUT_RANGE_BOX4			= " non è valido. Inserire un valore tra 1 e 254.";
			// {0} and {1} take the start and end of the rejected IP range, in that order.
			PreDefine.STR_INVALID_IP_RANGE			= "Intervallo indirizzo IP non valido {0} - {1}.";
			// {0} is the computer name. The rule about allowed characters lives only in this text;
			// the string itself checks nothing.
			PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING	= "Il nome computer \"{0}\" contiene uno o più caratteri non standard. I caratteri standard includono le lettere (A-Z, a-z), le cifre (0-9) e i trattini (-). Non è possibile assegnare stazioni a un computer con un nome che utilizza caratteri non standard.";	
			// {0} takes the server IP address that matched the local machine.
			PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING	= "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
			// Busy and timeout messages. The busy ones reuse the name/IP/MAC layout; the timeout
			// message has no placeholder.
			PreDefine.STR_SERVICE_BUSY_WARNING		= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nOra il client è occupato. Riprovare più tardi.";
			PreDefine.STR_NETWORK_BUSY_WARNING		= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nLa rete è occupata. Riprovare più tardi.";
			PreDefine.STR_OPERATION_TIMEOUT			= "Il programma è ancora in attesa che la stazione risponda.\nControllare se l'attività richiesta è stata effettuata successivamente.\nIn caso negativo, riprovare.";
			PreDefine.STR_REMOTE_HOST_BUSY			= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nIl sistema remoto è occupato. Riprovare più tardi.";
			PreDefine.STR_LOCAL_HOST_BUSY			= "Il programma sta effettuando un'operazione. Riprovare più tardi.";
			PreDefine.STR_TABLE_NO_ITEM				= "Non ci sono elementi in questa visualizzazione";
			PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "Sono stati inseriti caratteri non validi.";
			PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR 		= "Il nome client non è valido";
			PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR 	= "Il nome località client non è valido";
			PreDefine.STR_LOCAL_HOTKEY_OCCUPIED 				= "Il tasto di scelta rapida della macchina locale è stato occupato.";
			// This template takes three arguments: {0} the kind of name, {1} the entered value in
			// quotes and {2} the offending characters.
			PreDefine.STR_NAME_IS_INVALID_WARNING				= "Il {0} \"{1}\" immesso contiene questi caratteri non validi: {2}";
			PreDefine.STR_PORT						= "porta";
			
			// USB enumeration failures, with {0} as the station's MAC address. The by-port variant
			// also takes {1}, the port to reinsert.
			PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED			= "Il sistema non riesce a riconoscere i dispositivi USB collegati alla stazione (Indirizzo MAC: {0}). Per risolvere il problema, inserire i dispositivi o riavviare la stazione.";
			PreDefine.STR_DEVICE_ENUMERATED_FAILED				= "Il sistema non riesce a riconoscere i dispositivi USB collegati alla stazione (Indirizzo MAC: {0}). Per risolvere il problema, riavviare la stazione.";
			PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED		= "Il sistema non riesce a riconoscere i dispositivi USB collegati alla stazione (Indirizzo MAC: {0}). Per risolvere il problema, reinserire \"{1}\" del dispositivo.";
			// {0} is the hotkey already held by another server.
			PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED				= "Il tasto di scelta rapida \"{0}\" è stato assegnato  un altro server. Selezionare un altro tasto di scelta rapida.";

		
			// Find dialog texts. {0} in the not-found message is the search text. The item strings
			// come in singular and plural pairs, so the caller can pick one by count.
			PreDefine.STR_TEXT_NOT_FOUND							= "Il seguente testo specificato \"{0}\" non è stato rilevato.";	
			PreDefine.STR_ITEM 										= "Elemento";
			PreDefine.STR_ITEMS 									= "Elementi";
			PreDefine.STR_MATCHING_ITEM 							= "Abbinamento elemento";
			PreDefine.STR_MATCHING_ITEMS 							= "Abbinamento elementi";	
	
			// This template uses shorter labels with a single tab each, unlike the client
			// templates above, but it still takes name, IP and MAC as {0} to {2}.
			PreDefine.STR_DEVICE_DOES_NOT_EXIST						= "Nome: \t{0}\nIP: \t{1}\nMAC: \t{2}\n\nLa stazione non esiste.";
			PreDefine.STR_FUNCTION_DOES_NOT_WORK					= "La funzione non funziona.";
			
			// Identify-client messages, with the same three arguments as the other client
			// templates.
			PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR					= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nIdentifica funzione client non riuscita.";
			PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR				= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nArresto in corso funzione client non riuscita.";
			PreDefine.STR_CANCEL_IDENTIFY_CLIENT					= "Nome client: \t{0}\nIndirizzo IP: \t{1}\nMAC: \t\t{2}\n\nIdentificazione client…";
			// The length limit appears only as text here; nothing in this method measures the PC
			// name.
			PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING				= "Il nome del PC della macchina locale è maggiore di 24 caratteri. Cliente assegnando a un host con il nome del PC che è più lungo di 24 charcaters non è permesso.";
			// Firmware prompts. Some are yes/no questions and others are plain notices; none take
			// placeholders.
			PreDefine.STR_FW_NEED_TO_BE_UPGRADE						= "Il firmware dei client selezionati devono essere aggiornati per procedere. Si desidera aggiornare il firmware ora?";
			PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE					= "Per la stabilità operazione, prima di assegnare la stazione al server host, si prega di effettuare il downgrade del firmware o aggiornare il driver corrente per la stazione appena aggiunto. Clicca \"Si\" per il downgrade del firmware per la stazione per abbinare il driver esistente. Oppure fare clic su \"No\" per annullare e installare il driver più recente prima (contattare il proprio rivenditore se non è disponibile).";
			PreDefine.STR_CONTACT_VENDOR_GET_FW						= "Per la stabilità operazione, prima di assegnare la stazione al server host, si prega di aggiornare o effettuare il downgrade del firmware per la nuova stazione appena aggiunto. Contattare il proprio rivenditore se non si dispone del firmware aggiornato.";
			PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE 			= "Il driver corrente per le stazioni di LAN non corrisponde al modello appena aggiunto stazione LAN. Si prega di disinstallare il driver esistente, quindi installare il driver appropriato per questo modello. Contattare il proprio rivenditore se non si dispone del driver.";
			PreDefine.STR_FW_UPDATE_IN_PROGRESS						= "Aggiornamento firmware in corso.  Non interrompere.";
			// Descriptions for the two failover dialogs.
			PreDefine.STR_BACKUP_HOST_DESC							= "Selezionare l'host di destinazione per il backup dall'host locale.";
			PreDefine.STR_BACKUP_STATION_DESC						= "Selezionare le stazioni a cui l'host locale funge da host di backup.";
			// The last assignment, again copied from an Italian-specific field on PreDefine rather
			// than given as a literal.
			PreDefine.TURNOFF_DISPLAY_VALUE_STR 					= PreDefine.IT_TURNOFF_DISPLAY_VALUE_STR;;	
		}
	}		
	#endregion	//it-IT 
}
