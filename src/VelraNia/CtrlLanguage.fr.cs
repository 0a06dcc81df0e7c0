/*
 * Switches the application's visible text to French. It writes French captions, column headers,
 * menu items, dialog titles and message templates into the static fields of PreDefine, and sets
 * the class field that records the keyboard layout for the display language. Because the values
 * live in shared static fields, whatever reads PreDefine after this method runs sees the French
 * text until something assigns those fields again. Many templates hold composite-format
 * placeholders such as {0}, {1} and {2}, so callers must supply the matching number of arguments
 * when formatting them.
 */
namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        /// <summary>
        /// Private and static, so only code inside CtrlLanguage can call it, and the partial
        /// keyword lets that code sit in other files. It returns nothing and reads no input: its
        /// whole effect is the series of static assignments below, and the last value assigned to
        /// each field wins.
        /// </summary>
        private static void SetLanguageTo_FR()
        {
            // Records the French keyboard layout as the one tied to the display language, in a
            // field shared by every part of CtrlLanguage.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.fr_FR;

            // Application-level captions for the main window title, its description line and the
            // rights notice.
            PreDefine.GUI_WINDOWNAME = "Stations du réseau";
            PreDefine.GUI_DESCRIPTION = "Gérer les stations du réseau";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Tous droits réservés.";
            PreDefine.GUI_COMPANY_URL = "http://www.stations-vendor.example";

            // Labels for the two pages. The assigned-clients label takes one placeholder: passed
            // to string.Format with 3, it reads "Clients affectés : 3".
            PreDefine.Page_Hosts = "Hôtes";
            PreDefine.Page_Clients = "Clients";
            PreDefine.Page_AssignedClients = "Clients affectés : {0}";

            // Column headers for the host list.
            PreDefine.HostListColItem_Name = "Ordinateur";
            PreDefine.HostListColItem_HotKey = "Touche de raccourci";

            // Column headers for the client device list, one per column from name through user.
            PreDefine.DeviceListColItem_Name = "Nom du client";
            PreDefine.DeviceListColItem_IP = "Adresse IP";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Sous-réseau";
            PreDefine.DeviceListColItem_Assignment = "Affectation";
            PreDefine.DeviceListColItem_Connection = "État";
            PreDefine.DeviceListColItem_Model = "Modèle";
            PreDefine.DeviceListColItem_FWVersion = "Version du firmware";
            PreDefine.DeviceListColItem_Location = "Emplacement";
            PreDefine.DeviceListColItem_Station = "gare";
            PreDefine.DeviceListColItem_User = "utilisateur";

            // Menu or task-pane entries. The first two head the device-specific and general
            // groups, and the rest name individual actions.
            PreDefine.TASK_ITEM_SELECT = "Élément de tâche du périphérique";
            PreDefine.TASK_ITEM_GENERAL = "Élément de tâche générale";
            PreDefine.TASKITEM_SCAN = "Démarrer l'analyse";
            PreDefine.TASKITEM_SELECTALL = "Sélectionner tout";
            PreDefine.TASKITEM_UNSELECTALL = "Désélectionner tout";
            PreDefine.TASKITEM_HOTKEY = "Réglage touche de raccourci";
            PreDefine.TASKITEM_SEARCHCLIENT = "Rechercher";
            PreDefine.TASKITEM_ASSIGN = "Affecter à ce serveur";
            PreDefine.TASKITEM_UNASSIGN = "Effacer l'affectation";
            PreDefine.TASKITEM_RENAME = "Renommer le client";
            PreDefine.TASKITEM_NETWORK = "Réglage du réseau";
            PreDefine.TASKITEM_RESTARTDEVICE = "Redémarrer le périphérique";
            PreDefine.TASKITEM_UPDATEFW = "Mettre à jour le firmware";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Modifier le nom de l'emplacement";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "Identifier client";
            PreDefine.TASKITEM_BACKUP_HOST = "Basculement par l'hôte";
            PreDefine.TASKITEM_BACKUP_STATION = "Basculement de la station";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";

            // Dialog window titles. Several repeat the matching task-item text, so each dialog's
            // title matches the entry that opens it.
            PreDefine.DLG_RENAME_TXT = "Renommer le client";
            PreDefine.DLG_NETWORK_TXT = "Réglage du réseau";
            PreDefine.DLG_UPDATEFW_TXT = "Mettre à jour le firmware";
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT = "Modifier le nom de l'emplacement";
            PreDefine.DLG_HOTKEY_TXT = "Réglage touche de raccourci";
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Rechercher";

            // Shared button captions and field labels reused across dialogs.
            PreDefine.STR_SUBMIT = "Soumettre";
            PreDefine.STR_CANCEL = "Annuler";
            PreDefine.STR_PREVIOUS = "Précédent";
            PreDefine.STR_NEXT = "Trouver suivant";
            PreDefine.STR_CLOSE = "Fermer";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "Adresse IP";
            PreDefine.STR_SUBNET = "Sous-réseau";
            PreDefine.STR_CLIENT_NAME = "Nom du client";
            PreDefine.STR_LOCATION_NAME = "Nom de l'emplacement";
            PreDefine.STR_UPDATE_FILE = "Mettre à jour le fichier";
            PreDefine.STR_SELECT_ALL = "Sélectionner tout";
            PreDefine.STR_SEARCH_COLUMN = "Colonne de recherche";
            PreDefine.STR_MATCH_CASE = "Respecter la casse";
            PreDefine.STR_DIRECTION = "Sens";
            PreDefine.STR_LOOK_IN = "Rechercher dans";
            PreDefine.STR_IP_RANGE = "Adresse IP de";

            // Copied from PreDefine's own French-prefixed fields instead of literals, so these get
            // whatever those fields hold when this method runs.
            PreDefine.HOST_HOTKEY_STR = PreDefine.FR_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR = PreDefine.FR_HOTKEY_KB_STR;

            // Captions for the message box kinds and the progress notice.
            PreDefine.STR_INFORMATION = "Informations";
            PreDefine.STR_ERROR = "Erreur";
            PreDefine.STR_WARNING = "Attention";
            PreDefine.STR_QUESTION = "Question";
            PreDefine.STR_PROCESSING = "Traitement en cours ...";

            // Connection-state words for the device list, and the single/range choice used when
            // entering an IP address or a range.
            PreDefine.STR_CONNECTED       = "Connecté";
            PreDefine.STR_NOT_CONNECTED   = "Non connecté";
            PreDefine.STR_SINGLE          = "Unique";
            PreDefine.STR_RANGE           = "Plage";
            PreDefine.STR_TO              = "À";


            // Per-client error template used by the lines that follow: {0} is the client name, {1}
            // the IP address and {2} the MAC, each on its own line. The MAC label gets two tabs
            // because it is shorter than the other labels, which lines its value up with the
            // values above it.
            PreDefine.STR_UNASSIGN_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nL'effacement de l'affectation n'a pas réussi.";
            PreDefine.STR_ASSIGN_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nL'affectation de client n'a pas réussi.";
            // Password-dialog messages with no placeholders.
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            // The same three-line client header as the assign messages, followed by the name of
            // the task that failed.
            PreDefine.STR_SVR_NETWORK_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLe réglage du réseau n'a pas réussi.";
            PreDefine.STR_SVR_RENAME_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLe renommage de client n'a pas réussi.";
            PreDefine.STR_SVR_UPDATE_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLa mise à jour du firmware n'a pas réussi.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLa modification de l'emplacement n'a pas réussi.";
            // Messages that refer to the local program or to no single client, so they have no
            // placeholders.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Le réglage de la touche de raccourci n'a pas réussi.";
            PreDefine.STR_RETURN_ERROR = "Échec du retour.";
            PreDefine.STR_ASSIGN = "Souhaitez-vous affecter ce client à ce serveur ?";
            // The embedded \n puts the confirmation question on its own line below the
            // explanation.
            PreDefine.STR_UNASSIGN = "Certains des clients que vous avez sélectionnés sont actuellement connectés et en cours d'utilisation. Effectuer une attribution claire sur ces clients va les déconnecter de leur(s) hôte(s) et rompre les sessions de travail qui tournent dessus.\nÊtes-vous sûr de vouloir continuer ?";
            PreDefine.STR_RESTART = "Voulez-vous redémarrer ce périphérique ?";
            PreDefine.STR_FILEPATH_ERROR = "Le chemin du fichier est trop long.";
            PreDefine.STR_FILENAME_ERROR = "Nom de fichier non valide.";
            // Warnings shown for an invalid selection before a task runs.
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Cette opération ne peut pas être réalisée sous des segments de réseau différents.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Cette opération ne peut pas être réalisée sur un client connecté.";
            PreDefine.STR_SELECT_ITEM = "Veuillez sélectionner un élément.";
            PreDefine.STR_SELECTION_ASSIGNED_REMIND = "Vous avez sélectionné plusieurs clients avec des états affectés et non affectés.\n\nSi vous souhaitez les affecter à un autre PC, vous devez d'abord effacer les affectations des clients affectés.\n\nSi vous souhaitez effacer les affectations, veuilllez sélectionner SEULEMENT les clients affectés pour effectuer cette opération.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Vous avez sélectionné un ou plusieurs clients avec une adresse IP sous des segments de réseau différents de votre PC.\n\nVous devez modifier l'adresse IP de ces clients pour le même segment réseau que votre PC afin d'effectuer des opérations d'affectation / d'effacement d'affectation.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Vous avez sélectionné un ou plusieurs clients présentant un dysfonctionnement.";
            // {0} takes the task's display name, and the escaped quotes put it in quotation marks
            // in the message.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "L'élément de tâche \"{0}\" ne peut être effectué sur plusieurs clients.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Vous avez sélectionné un ou plusieurs clients non encore affectés.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Vous avez sélectionné un ou plusieurs clients qui ont été connectés par d'autres serveurs.";
            // Two \n sequences leave a blank line between the warning and the advice, and {0}
            // takes the task name.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Vous avez sélectionné un ou plusieurs clients qui ont été affectés à d'autres serveurs.\n\nSi vous souhaitez effectuer la tâche \"{0}\", vous devez effacer leurs premières affectations.";
            // Messages about IP address input.
            PreDefine.STR_IP_OCCUPIED_ERROR = "Cette adresse IP est illégale, car une adresse IP en doublon a été détectée sur le réseau.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP / sous-réseau n'est pas valide";
            // These texts start with a space and have no placeholder, so they read as the tail of
            // a sentence whose beginning is put in front of them. The three variants state the
            // ranges 1–223, 0–255 and 1–254.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " n'est pas valide. Veuillez saisir une valeur comprise entre 1 et 223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " n'est pas valide. Veuillez saisir une valeur comprise entre 0 et 255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " n'est pas valide. Veuillez saisir une valeur comprise entre 1 et 254.";
            // {0} and {1} take the first and last addresses of the rejected range.
            PreDefine.STR_INVALID_IP_RANGE = "Plage d'adresses IP non valide {0} - {1}.";
            // {0} takes the computer name, shown in quotes.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "Le nom de l'ordinateur \"{0}\" contient un ou plusieurs caractères non standard. Les caractères standard comprennent les lettres (A-Z, a-z), les chiffres (0-9), et les tirets (-). Vous n'êtes pas autorisé à affecter des stations à un ordinateur dont le nom utilise des caractères non standard.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // Busy and timeout notices. The ones starting with the client header use the same
            // three placeholders as the error templates above.
            PreDefine.STR_SERVICE_BUSY_WARNING = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLe client est occupé pour l'instant. Veuillez essayer de nouveau plus tard.";
            PreDefine.STR_NETWORK_BUSY_WARNING = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLe réseau est occupé. Veuillez essayer de nouveau plus tard.";
            PreDefine.STR_OPERATION_TIMEOUT = "Le programme est toujours en attente de la réponse de la station.\nVérifiez si la tâche demandée a été exécutée avec succès ultérieurement.\nSi ce n'est pas le cas, veuillez essayer de nouveau.";
            PreDefine.STR_REMOTE_HOST_BUSY = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLe système distant est occupé. Veuillez essayer de nouveau plus tard.";
            PreDefine.STR_LOCAL_HOST_BUSY = "Le programme est en train de traiter une opération. Veuillez essayer de nouveau plus tard.";
            // Messages for an empty view and for invalid names or characters.
            PreDefine.STR_TABLE_NO_ITEM = "Il n'y a aucun élément dans cette vue";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "le caractère est non valide";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "Le nom du client n'est pas valide";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "Le nom de l'emplacement du client n'est pas valide";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "La touche de raccourci de la machine locale a été occupée.";
            // Three placeholders: {0} is the kind of name, {1} the entered value in quotes and {2}
            // the rejected characters. There is no space between {0} and the opening quote.
            PreDefine.STR_NAME_IS_INVALID_WARNING = "Le {0}\"{1}\" que vous avez saisi contient ces caractères illégaux : {2}";

            PreDefine.STR_PORT = "port";
            // USB enumeration failures. {0} is the station's MAC address, and the by-port variant
            // adds {1} for the port to be reconnected.
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "Le système ne reconnaît pas le(s) périphérique(s) USB connecté(s) à la station (adresse MAC : {0}). Pour résoudre le problème, veuillez rebrancher l'appareil(s) ou redémarrer votre station.";
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "Le système ne reconnaît pas le(s) périphérique(s) USB connecté(s) à la station (adresse MAC : {0}). Pour résoudre le problème, veuillez redémarrer votre station.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "Le système ne reconnaît pas le(s) périphérique(s) USB connecté(s) à la station (adresse MAC : {0}). Pour résoudre le problème, veuillez rebrancher \"{1}\" du périphérique.";

            // {0} takes the hot key that is already in use.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "La touche de raccourci \"{0}\" sélectionnée a été attribuée à un autre serveur. Veuillez sélectionner une autre touche de raccourci.";

            // {0} takes the search text that was not found.
            PreDefine.STR_TEXT_NOT_FOUND = "Le texte suivant spécifié \"{0}\" est introuvable.";

            // Singular and plural nouns given as separate strings, so the caller chooses one based
            // on the count.
            PreDefine.STR_ITEM = "Élément";
            PreDefine.STR_ITEMS = "Éléments";

            // Singular and plural nouns for matching results, chosen the same way as the pair
            // above.
            PreDefine.STR_MATCHING_ITEM = "Élément correspondant";
            PreDefine.STR_MATCHING_ITEMS = "Éléments correspondants";

            // More per-client templates that reuse the name, IP and MAC header.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLa station n'existe pas.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "La fonction ne marche pas.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nLa fonction d'identification de client n'a pas réussie.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nL'arrêt de la fonction d'identification de client n'a pas réussie.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "Nom du client: \t{0}\nAdresse IP: \t{1}\nMAC: \t\t{2}\n\nIdentification du client...";
            // The 24-character limit exists here only as text in the message.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "Le nom du PC sur la machine locale est supérieure à 24 caractères. Affectation du client à un hôte avec le nom de PC qui est plus de 24 charcaters n'est pas autorisée.";

            // Firmware and driver version prompts. The downgrade text tells the user that "Oui"
            // and "Non" choose between downgrading and cancelling.
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "Le firmware du client(s) sélectionné(s) doit être mis à jour avant de continuer. Voulez-vous mettre à jour le firmware maintenant ?";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Pour une stabilité opération, avant d'assigner la station vers le serveur hôte, s'il vous plaît downgrade du firmware ou mettre à niveau le pilote actuel de la station nouvellement ajouté. Cliquez sur \"Oui\" pour rétrograder le micrologiciel de la station pour correspondre le pilote existant. Ou, cliquez sur \"Non\" pour annuler et installer la nouvelle premier pilote (contactez votre revendeur si elle n'est pas disponible).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "Le pilote actuel pour les stations LAN ne correspond pas au modèle de la station nouvellement ajouté LAN. S'il vous plaît désinstaller le pilote existant, puis installer le pilote approprié pour ce modèle. Contactez votre revendeur si vous n'avez pas le conducteur.";
            // Progress text and descriptions shown for the two failover tasks.
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Mise à jour du firmware en cours.  Ne pas interrompre.";
            PreDefine.STR_BACKUP_HOST_DESC = "Sélectionnez l'hôte cible à être soutenue par l'hôte local.";
            PreDefine.STR_BACKUP_STATION_DESC = "Sélectionner les stations à laquelle l'hôte local sert de l'ordinateur de sauvegarde.";
            // Like the hot-key strings, this is copied from a French-prefixed PreDefine field
            // rather than written as a literal.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.FR_TURNOFF_DISPLAY_VALUE_STR;
        }
    }
}
