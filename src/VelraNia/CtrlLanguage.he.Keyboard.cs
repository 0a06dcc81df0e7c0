/*
 * Sets up the Hebrew display text and picks the hotkey key set that matches the keyboard layout in
 * use. SetLanguageTo_HE fills the shared PreDefine text fields and records he_IL as the layout
 * tied to the display language. SetInputLanguage then reads the current input language and asks
 * GetReg_KeyboardID for a layout ID stored under HKLM, falling back to that recorded ID. It passes
 * the result to the enum overload of SetSupportKeyboardIDList, which writes
 * PreDefine.HOST_HOTKEY_STR. SetLanguageTo_HE has to run before SetInputLanguage for the fallback
 * to be he_IL. SetReg_KeyboardID stores or removes the registry value that GetReg_KeyboardID
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VelraNia
{
    internal partial class CtrlLanguage
    {

        // 依GUI語系設定系統定義常數.
        private static void SetLanguageTo_HE()
        {
            // Records Hebrew as the layout that goes with the display language. GetReg_KeyboardID
            // returns this value whenever no layout ID is stored in the registry or reading it
            // fails.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.he_IL;

            // Each assignment overwrites a shared static text field on PreDefine, so the language
            // setup that runs last decides what the GUI shows. Fields not assigned here keep
            // whatever value they already held.
            PreDefine.GUI_WINDOWNAME            = "תחנות רשת";
            PreDefine.GUI_DESCRIPTION           = "נהל תחנות רשת";
            PreDefine.GUI_ALLRIGHT_RESERVED     = "כל הזכויות שמורות";            
            PreDefine.GUI_COMPANY_URL           = "http://www.vendor.example";

            PreDefine.Page_Hosts                = "מארחים";
            PreDefine.Page_Clients              = "לקוחות";
            // {0} is filled by a later format call. The trailing U+200F right-to-left mark gives
            // the end of the string a right-to-left direction, so the inserted value stays on the
            // Hebrew side of the text.
            PreDefine.Page_AssignedClients      = "לקוחות מוקצים: {0}\u200F";
            PreDefine.HostListColItem_Name      = "מחשב";            
            PreDefine.HostListColItem_HotKey    = "מקש ישיר";

            PreDefine.DeviceListColItem_Name        = "שם הלקוח";
            PreDefine.DeviceListColItem_IP          = "כתובת IP";
            // MAC is Latin text in a right-to-left table. The appended right-to-left mark makes
            // the cell end in right-to-left direction, like the Hebrew headers around it.
            PreDefine.DeviceListColItem_MAC         = "MAC\u200F";
            PreDefine.DeviceListColItem_Subnet      = "רשת משנה";
            PreDefine.DeviceListColItem_Assignment  = "הקצאה";
            PreDefine.DeviceListColItem_Connection  = "מצב";
            PreDefine.DeviceListColItem_Model       = "דגם";
            PreDefine.DeviceListColItem_FWVersion   = "גרסת קושחה";
            PreDefine.DeviceListColItem_Location    = "מיקום";
            PreDefine.DeviceListColItem_Station     = "תחנה";
            PreDefine.DeviceListColItem_User        = "משתמש";    // WMS 3.0.

            PreDefine.TASK_ITEM_SELECT          = "פריט משימת התקן";            
            PreDefine.TASK_ITEM_GENERAL         = "פריט משימה כללית";
            PreDefine.TASKITEM_SCAN             = "התחל סריקה";
            PreDefine.TASKITEM_SELECTALL        = "בחר הכל";            
            PreDefine.TASKITEM_UNSELECTALL      = "בטל בחירת הכל";          
            PreDefine.TASKITEM_HOTKEY           = "הגדרת מקש ישיר";            
            PreDefine.TASKITEM_SEARCHCLIENT     = "חיפוש";            
            PreDefine.TASKITEM_ASSIGN           = "הקצה לשרת זה";
            PreDefine.TASKITEM_UNASSIGN         = "נקה הקצאה";
            PreDefine.TASKITEM_RENAME           = "שנה את שם הלקוח";
            PreDefine.TASKITEM_NETWORK          = "הגדרת רשת";
            PreDefine.TASKITEM_RESTARTDEVICE    = "הפעל מחדש את ההתקן";
            PreDefine.TASKITEM_UPDATEFW         = "עדכן קושחה";
            PreDefine.TASKITEM_CHANGEPWD        = "Change password";
            PreDefine.TASKITEM_SETLOCATION      = "שנה שם מיקום";
            PreDefine.TASKITEM_IDENTIFY_CLIENT  = "זיהוי לקוח";
            PreDefine.TASKITEM_BACKUP_HOST      = "כשל על ידי מארח";        // WMS 3.0.
            PreDefine.TASKITEM_BACKUP_STATION   = "כשל בתחנה";      // WMS 3.0.
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";      // WMS 3.0.

            PreDefine.DLG_RENAME_TXT            = "שנה את שם הלקוח";
            PreDefine.DLG_NETWORK_TXT           = "הגדרת רשת";
            PreDefine.DLG_UPDATEFW_TXT          = "עדכן קושחה";
            PreDefine.DLG_PASSWORD_TXT          = "Password Authentication";
            PreDefine.DLG_CHANGEPASSWORD_TXT    = "Change Password";
            PreDefine.DLG_SETLOCATION_TXT       = "שנה שם מיקום";
            PreDefine.DLG_HOTKEY_TXT            = "הגדרת מקש ישיר";
            PreDefine.DLG_SEARCH_CLIENT_TXT     = "חיפוש";
            PreDefine.STR_SUBMIT                = "שלח";
            PreDefine.STR_CANCEL                = "ביטול";
            PreDefine.STR_PREVIOUS              = "הקודם";
            PreDefine.STR_NEXT                  = "חפש את הבא";
            PreDefine.STR_CLOSE                 = "סגור";
            PreDefine.STR_NEW_PASSWORD          = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD      = "Confirm New Password";
            PreDefine.STR_PASSWORD              = "Password";
            // Same right-to-left mark as the MAC header, for a label that is otherwise only Latin
            // letters.
            PreDefine.STR_USE_DHCP              = "DHCP\u200F";
            PreDefine.STR_IP                    = "כתובת IP";
            PreDefine.STR_SUBNET                = "רשת משנה";
            PreDefine.STR_CLIENT_NAME           = "שם הלקוח";
            PreDefine.STR_LOCATION_NAME         = "שם מיקום";
            PreDefine.STR_UPDATE_FILE           = "עדכן קובץ";
            PreDefine.STR_SELECT_ALL            = "בחר הכל";
            PreDefine.STR_SEARCH_COLUMN         = "חפש בעמודה";
            PreDefine.STR_MATCH_CASE            = "התאם רישיות";
            PreDefine.STR_DIRECTION             = "כיוון";
            PreDefine.STR_LOOK_IN               = "חפש ב";
            PreDefine.STR_IP_RANGE              = "כתובת IP מאת";
            // Sets the Hebrew default hotkey key set. Any later SetSupportKeyboardIDList call
            // replaces HOST_HOTKEY_STR with the set for the resolved layout, so this value only
            // holds until then.
            PreDefine.HOST_HOTKEY_STR           = PreDefine.HE_HOST_HOTKEY_STR;
            PreDefine.HOTKEY_KB_STR             = PreDefine.HE_HOTKEY_KB_STR;

            // Message Box
            PreDefine.STR_INFORMATION           = "מידע";
            PreDefine.STR_ERROR                 = "שגיאה";
            PreDefine.STR_WARNING               = "אזהרה";
            PreDefine.STR_QUESTION              = "שאלה";
            PreDefine.STR_PROCESSING            = "מעבד...";
            PreDefine.STR_CONNECTED             = "מחובר";
            PreDefine.STR_NOT_CONNECTED         = "לא מחובר";
            PreDefine.STR_SINGLE                = "יחיד";
            PreDefine.STR_RANGE                 = "טווח";
            PreDefine.STR_TO                    = "אל";


            // Error Message.
            PreDefine.STR_UNASSIGN_ERROR        = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nניקוי ההקצאה נכשל.";
            PreDefine.STR_ASSIGN_ERROR          = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nהקצאת הלקוח נכשלה.";
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR= "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR  = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD        = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR= "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            PreDefine.STR_SVR_NETWORK_ERROR     = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nהגדרת הרשת נכשלה.";
            PreDefine.STR_SVR_RENAME_ERROR      = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nשינוי שם הלקוח נכשל.";
            PreDefine.STR_SVR_UPDATE_ERROR      = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nעדכון קושחה נכשל.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nשינוי מיקום נכשל.";
            PreDefine.STR_SVR_SETHOTKEY_ERROR   = "הגדרת מקש ישיר נכשלה.";
            PreDefine.STR_RETURN_ERROR          = "חזרה נכשלה.";
            PreDefine.STR_ASSIGN                = "האם ברצונך להקצות לקוח זה לשרת זה?";
            // Has no placeholders. Its two paragraphs are split by a single newline.
            PreDefine.STR_UNASSIGN              = "חלק מהלקוחות שבחרת מחוברים כעת ונמצאים בשימוש. ביצוע 'נקה הקצאה' על לקוחות אלו ינתק אותם מהמארח(ים) ויפסיק הפעלות עבודה הפועלות בהם.\nהאם אתה בטוח שברצונך להמשיך?";
            PreDefine.STR_RESTART               = "האם ברצונך להפעיל מחדש את ההתקן?";
            
            PreDefine.STR_FILEPATH_ERROR        = "נתיב הקובץ ארוך מדי.";
            PreDefine.STR_FILENAME_ERROR        = "שם קובץ לא חוקי.";

            
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "לא ניתן לבצע פעולה זו במקטע רשת אחר.";
            PreDefine.STR_IS_CONNECTED_WARNING  = "לא ניתן לבצע פעולה זו על לקוח מחובר.";
            PreDefine.STR_SELECT_ITEM           = "בחר פריט.";


            // 多重選擇提示.
            PreDefine.STR_SELECTION_ASSIGNED_REMIND =   "בחרת לקוחות מרובים במצב מוקצה ולא מוקצה.\n\nאם ברצונך להקצות אותם למחשב אחר, עליך לנקות ראשית את ההקצאות של הלקוחות המוקצים.\n\nאם ברצונך לנקות את ההקצאות, בחר רק בלקוחות המוקצים כדי לבצע את הפעולה. ";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "בחרת לקוח אחד או יותר שכתובת ה-IP שלהם שייכת למקטע רשת שונה מזה של המחשב שלך\n\nעליך לשנות את כתובת ה-IP של לקוחות אלו למקטע הרשת שבו נמצא המחשב שלך כדי לבצע פעולות 'הקצאה/ניקוי הקצאה'."; 
            PreDefine.STR_SELECTION_NOTWORK_WARNING =   "בחרת לקוח בלתי מתפקד אחד או יותר.";
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "לא ניתן לבצע את פריט המשימה \"{0}\" על לקוחות מרובים. ";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "בחרת לקוח אחד או יותר שלא הוקצו.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "בחרת לקוח אחד או יותר שחוברו באמצעות שרתים אחרים.";
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "בחרת לקוח אחד או יותר שהוקצו לשרתים אחרים.\n\nאם ברצונך לבצע את משימה \"{0}\", עליך לנקות ראשית את ההקצאות שלהם.";
            PreDefine.STR_IP_OCCUPIED_ERROR =           "כתובת ה-IP אינה חוקית מכיוון שנמצאה כתובות IP כפולה ברשת.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR =       "IP/רשת משנה אינם חוקיים";
            // These three strings begin with a space and have no placeholder. They read as the
            // tail of a sentence whose subject is placed in front of them. The allowed ranges
            // differ per box: 1 to 223 for the first, 0 to 255 for the second, and 1 to 254 for
            // the fourth.
            PreDefine.STR_IP_OUT_RANGE_BOX1     =       " אינו חוקי. הזן ערך בין 1 ו-223.";
            PreDefine.STR_IP_OUT_RANGE_BOX2     =       " אינו חוקי. הזן ערך בין 0 ו-255.";
            PreDefine.STR_IP_OUT_RANGE_BOX4     =       " אינו חוקי. הזן ערך בין 1 ו-254.";
            // The right-to-left mark before {0} sets the direction at the start of the two-address
            // range, so both addresses and the dash sit inside the Hebrew sentence.
            PreDefine.STR_INVALID_IP_RANGE      =       "טווח כתובת IP \u200F{0} - {1} אינו חוקי.";
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "שם המחשב \"{0}\" מכיל תו בלתי תקני אחד או יותר. התווים התקניים הם אותיות (A-Z, \u200Fa-z), ספרות (9-0) ומקפים (-). אינך מורשה להקצות תחנות למחשב ששמו כולל תווים בלתי תקניים.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
            // Busy and timeout texts follow the same name, IP and MAC layout as the error
            // templates, except the timeout and local-busy messages, which take no arguments.
            PreDefine.STR_SERVICE_BUSY_WARNING =        "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nהלקוח עסוק כעת. נסה שוב מאוחר יותר.";
            PreDefine.STR_NETWORK_BUSY_WARNING =        "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nהרשת עמוסה כעת. נסה שוב מאוחר יותר.";
            PreDefine.STR_OPERATION_TIMEOUT =           "התכנית ממתינה עדיין לתגובה מהתחנה.\nבדוק מאוחר יותר אם המשימה שהתבקשה בוצעה בהצלחה.\nאם לא, נסה שוב.";
            PreDefine.STR_REMOTE_HOST_BUSY =            "שם הלקוח: \t{0}\nכתובת IP: \t{1}\nMAC: \t\t{2}\n\nהמערכת המרוחקת עמוסה. נסה שוב מאוחר יותר.";
            PreDefine.STR_LOCAL_HOST_BUSY =             "התכנית מעבדת פעולה. נסה שוב מאוחר יותר.";
            PreDefine.STR_TABLE_NO_ITEM =               "אין פריטים בתצוגה";
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "התו אינו חוקי";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "שם הלקוח אינו חוקי";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "שם מיקום הלקוח אינו חוקי";
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED =       "המקש הישיר של המחשב המקומי תפוס.";
            PreDefine.STR_NAME_IS_INVALID_WARNING =     "ה-{0} \"{1}\" שהזנת מכיל את התווים הבלתי חוקיים הבאים: {2}";
            PreDefine.STR_PORT =                        "יציאה";
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED= "המערכת לא הצליחה לזהות התקן USB המחובר לתחנה (כתובת MAC: \u200F{0}). כדי לפתור בעיה זו, חבר שוב את ההתקן או הפעל מחדש את התחנה."; 
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "המערכת לא הצליחה לזהות התקן USB המחובר לתחנה (כתובת MAC: \u200F{0}). כדי לפתור את הבעיה, הפעל שוב את התחנה.";
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "המערכת לא הצליחה לזהות התקן USB המחובר לתחנה (כתובת MAC: \u200F{0}). כדי לפתור את הבעיה, חבר שוב את \"{1}\" של ההתקן.";
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "המקש הישיר שנבחר \"{0}\" הוקצה לשרת אחר. בחר מקש ישיר אחר.";
            PreDefine.STR_TEXT_NOT_FOUND =              "הטקסט הבא שצוין \"{0}\" לא נמצא.";
            PreDefine.STR_ITEM =                        "פריט";
            PreDefine.STR_ITEMS =                       "פריטים";
            PreDefine.STR_MATCHING_ITEM =               "פריט תואם";
            PreDefine.STR_MATCHING_ITEMS =              "פריטים תואמים";
            // Uses single tabs and short labels, unlike the client-name templates above, but still
            // takes name, IP and MAC as {0}, {1} and {2}.
            PreDefine.STR_DEVICE_DOES_NOT_EXIST =       "שם: \u200F\t{0}\nIP: \u200F\t{1}\nMAC: \t{2}\n\nהתחנה לא קיימת.";
            PreDefine.STR_FUNCTION_DOES_NOT_WORK =      "פונקציה זו לא פועלת.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR =   "שם לקוח: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\nזיהוי הלקוח נכשל.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR =  "שם לקוח: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\nהפסקת פעולת זיהוי הלקוח נכשלה.";
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT =      "שם לקוח: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\nמזהה לקוח…";
            // The 24-character limit appears only in this text; nothing in this file checks the
            // host name length.
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "שם המחשב של המכונה המקומית עולה 24 תווים. לקוח הקצאת לארח עם שם המחשב זה יותר 24 charcaters אינו מותר.";
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE         = "להמשך, יש לעדכן את הקושחה בלקוח/ות הנבחר/ים. האם לעדכן את הקושחה כעת?";
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE       = "עבור יציבות המבצע, לפני הקצאת תחנת לשרת המארח, בבקשה להוריד בדרגה את הקושחה או לשדרג את מנהל ההתקן העדכני עבור תחנת החדשות שנוספו. לחץ \"כן \" כדי להוריד בדרגה את הקושחה עבור התחנה כדי להתאים את מנהל ההתקן הקיים. לחלופין, לחץ על \"לא \" כדי לבטל להתקין את מנהל ההתקן החדשים הראשון (קשר עם הסוכן שלך אם זה לא זמין).";
            PreDefine.STR_CONTACT_VENDOR_GET_FW         = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "הנהג הנוכחי תחנות LAN אינו תואם את המודל שנוספו LAN התחנה. נא להסיר את מנהל ההתקן הקיים, ולאחר מכן להתקין את מנהל ההתקן המתאים עבור דגם זה. פנה ליבואן שלך אם אין לך את הנהג.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS         = "עדכון הקושחה מתבצע.  נא לא להפסיק את הפעולה.";

            PreDefine.STR_BACKUP_HOST_DESC              = "בחר מארח היעד להיות מגובה על ידי המארח המקומי.";           // WMS 3.0
            PreDefine.STR_BACKUP_STATION_DESC           = "בחר את התחנות שלמארח המקומי משמש כמארח הגיבוי.";        // WMS 3.0.
            // Like the hotkey strings, this takes its value from a prebuilt Hebrew constant on
            // PreDefine rather than from a literal.
            PreDefine.TURNOFF_DISPLAY_VALUE_STR         = PreDefine.HE_TURNOFF_DISPLAY_VALUE_STR;                   // WMS 3.0.
            
        }

        // 偵測客戶端系統輸入語言格式.
        private static void SetInputLanguage()
        {
            // Only the current input language is used below. Its culture is stored in
            // m_osDefaultInputLanguage as it stands at the moment this runs.
            System.Windows.Forms.InputLanguage oDefaultInputLanguage = System.Windows.Forms.InputLanguage.DefaultInputLanguage;
            System.Windows.Forms.InputLanguage oCurrentInputLanguage = System.Windows.Forms.InputLanguage.CurrentInputLanguage;
            m_osDefaultInputLanguage = oCurrentInputLanguage.Culture;
            // Logs the current input language's English name, its layout name and its keyboard
            // layout ID as four uppercase hex digits. For ID 1037, the X4 format gives 040D.
            CommFun.DebugTrace ( string.Format("Current input language is: {0} | {1} | 0x{2}", oCurrentInputLanguage.Culture.EnglishName, oCurrentInputLanguage.LayoutName, oCurrentInputLanguage.Culture.KeyboardLayoutId.ToString("X4")));

            // The hotkey set follows the layout ID from the registry or the display-language
            // fallback, not the input language read above. The CultureInfo overload is not called
            // on this path.
            m_KB_ID = GetReg_KeyboardID();
            SetSupportKeyboardIDList ( m_KB_ID );
        }

        /// <summary>
        /// Chooses HOST_HOTKEY_STR from a culture's KeyboardLayoutId number. Most listed IDs build
        /// the string with KeyboardKeyMapper.GetEnglishVirtualCode, passing true and the same
        /// culture. ID 1032 takes the Greek constant, while 1096 and any ID not listed take
        /// EN_HOST_HOTKEY_STR. For example, 1037 matches a grouped case and goes to the mapper,
        /// while an unlisted ID such as 1025 falls to default.
        /// </summary>
        static void SetSupportKeyboardIDList( CultureInfo cultureinfo )
        {
            // Several separate blocks have identical bodies, so moving an ID from one mapper block
            // to another changes nothing. Only the Greek, Odia and default branches give a
            // different result.
            switch (cultureinfo.KeyboardLayoutId)
            {
                case 1028:                              // LCID=1028. Taiwan (Chinese Traditional).
                case 1029:                              // LCID=1029. Czech Republic (Czech).
                case 1030:                              // LCID=1030. Denmark (Danish).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1031:                              // LCID=1031. Germany (German).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1032:                              // LCID=1032. Greece.
                    // Greek uses the fixed Greek constant rather than the mapper output, so its
                    // hotkey text does not depend on the culture passed in.
                    PreDefine.HOST_HOTKEY_STR = EL_GR_HOST_HOTKEY_STR;
                    break;
                case 1033:                              // LCID=1033. United States (English).
                case 1035:                              // LCID=1035. Finland (Finnish).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1036:                              // LCID=1036. France (French).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1037:                              // LCID=1037. Israel (Hebrew).
                case 1038:                              // LCID=1038. Hungary (Hungarian).
                case 1040:                              // LCID=1040. Italy, Italian.
                case 1041:                              // LCID=1041. Japan (Japanese).
                case 1042:                              // LCID=1042. Korea (Korean).
                case 1043:                              // LCID=1043. Netherlands (Dutch).
                case 1044:                              // LCID=1044. Norway (Norwegian, Bokmal).
                case 1045:                              // LCID=1045. Poland (Polish).
                case 1046:                              // LCID=1046. Brazil (Portuguese).
                case 1047:                              // LCID=1047. Switzerland (Romansh).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1049:                              // LCID=1049. Russia (Russian).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1051:                              // LCID=1051. Slovakia (Slovak).
                case 1053:                              // LCID=1053. Sweden (Swedish).
                case 1054:                              // LCID=1054. Thailand (Thai).
                case 1055:                              // LCID=1055. Turkey (Turkish).
                case 1058:                              // LCID=1058. Ukraine (Ukrainian).
                case 1081:                              // LCID=1081. India (Hindi).
                case 1092:                              // LCID=1092. Russia (Tatar).
                case 1094:                              // LCID=1094. India (Punjabi).
                case 1095:                              // LCID=1095. India (Gujarati).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                case 1096:                              // LCID=1096. India (Odia).
                    // Odia is listed but gets the same English constant as the default branch.
                    PreDefine.HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
                    break;
                case 1097:                              // LCID=1097. India (Tamil).
                case 1098:                              // LCID=1098. India (Telugu).
                case 1099:                              // LCID=1099. India (Kannada).
                case 1100:                              // LCID=1100. India (Malayalam).
                case 1101:                              // LCID=1101. India (Assamese).
                case 1102:                              // LCID=1102. India (Marathi).
                case 1103:                              // LCID=1103. India (Sanskrit).
                case 1111:                              // LCID=1111. India (Konkani).
                case 1122:                              // LCID=1122. Netherlands (Frisian).
                case 1133:                              // LCID=1133. Russia (Bashkir).
                case 1150:                              // LCID=1150. France (Breton).
                case 1154:                              // LCID=1154. France (Occitan).
                case 1155:                              // LCID=1155. France (Corsican).
                case 1156:                              // LCID=1156. France (Alsatian).
                case 1157:                              // LCID=1157. Russia (Yakut).
                case 1169:                              // LCID=1169. United Kingdom (Scottish Gaelic).
                case 2052:                              // LCID=2052. PRC (Chinese Simplified).
                case 2057:                              // LCID=2057. United Kingdom (English).
                case 2060:                              // LCID=2060. Belgium (French).
                case 2067:                              // LCID=2067. Belgium (Dutch).
                case 2068:                              // LCID=2068. Norway (Norwegian, Nynorsk).
                case 2070:                              // LCID=2070. Portugal (Portuguese).
                case 2077:                              // LCID=2077. Finland (Swedish).
                case 2107:                              // LCID=2107. Sweden (Sami, Northern).
                case 3076:                              // LCID=3076. Hong Kong (Chinese).
                case 3082:                              // LCID=3082. Spain (Spanish).
                case 3084:                              // LCID=3084. Canada (French).
                case 3131:                              // LCID=3131. Finland (Sami, Northern).
                case 4100:                              // LCID=4100. Singapore (Chinese).
                case 4155:                              // LCID=4155. Norway (Sami, Lule).
                case 6203:                              // LCID=6203. Norway (Sami, Southern).
                case 7227:                              // LCID=7227. Sweden (Sami, Southern).
                case 8251:                              // LCID=8251. Finland (Sami, Skolt).
                case 9275:                              // LCID=9275. Finland (Sami, Inari).
                case 11274:                             // LCID=11274. Argentina (Spanish).
                case 16393:                             // LCID=16393. India (English).
                case 18441:                             // LCID=18441. Singapore (English).
                case 21514:                             // LCID=21514. United States (Spanish).
                    PreDefine.HOST_HOTKEY_STR = KeyboardKeyMapper.GetEnglishVirtualCode(true, cultureinfo);
                    break;
                default:
                    PreDefine.HOST_HOTKEY_STR = EN_HOST_HOTKEY_STR;
                    break;
            }
        }

        /// <summary>
        /// Set VK code by enum code.
        /// 設定鍵盤代碼.
        /// </summary>
        public static void SetSupportKeyboardIDList(KEYBOARD_LAYOUT_ID kbID)
        {
            // Keyboard Layout IDs List:
            // http://www.microsoft.com/resources/msdn/goglobal/keyboards/kbd_layoutid.htm

            switch (kbID)
            {
                // Maps a stored layout enum to one of the fixed hotkey key-set constants. The
                // default label shares the QWERTY branch with the English, QWERTY Dutch and
                // Portuguese labels, so any layout not named here also gets HOTKEY_QWERTY_STR.
                // Case order inside a C# switch does not affect which label matches.
                case KEYBOARD_LAYOUT_ID.en_US:
                case KEYBOARD_LAYOUT_ID.en:
                case KEYBOARD_LAYOUT_ID.en_GB:
                case KEYBOARD_LAYOUT_ID.nl_QWERTY:       // 0x520-0xE10B Dutch (Netherlands, QWERTY)
                case KEYBOARD_LAYOUT_ID.pt_BR_ABNT2:     // 0x416-0x0416 Portuguese (Brazil).
                case KEYBOARD_LAYOUT_ID.pt_PT:       // 0x816-0x0444 Portuguese (Portugal).
                default:
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_QWERTY_STR;
                    break;
                // The UK layout has its own constant, separate from en_GB, which takes the QWERTY
                // branch above.
                case KEYBOARD_LAYOUT_ID.uk:              // 0x809 United Kingdom.
                    PreDefine.HOST_HOTKEY_STR = UK_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.ru_RU:           // 0x419 Russian.
                    PreDefine.HOST_HOTKEY_STR = RU_RU_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.el_GR:           // 0x408 Greek.
                    PreDefine.HOST_HOTKEY_STR = EL_GR_HOST_HOTKEY_STR;
                    break;

                // Belgian Dutch uses the shared AZERTY set, while French uses its own FR_FR
                // constant, so the two do not produce the same string.
                case KEYBOARD_LAYOUT_ID.nl_BE:           // 0x813-0x0813 Dutch (Belgium). (French Belgium ^aZERTY like)
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_AZERTY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.cs_CZ:           // 0xB2604 Czech.
                    PreDefine.HOST_HOTKEY_STR = CS_CZ_HOST_HOTKEY_STR; 
                    break;
                case KEYBOARD_LAYOUT_ID.fr_FR:           // 0x40C France. (AZERTY like)
                    PreDefine.HOST_HOTKEY_STR = FR_FR_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.sk_SK_QWERTZ:     // QWERTZ
                    PreDefine.HOST_HOTKEY_STR = SK_SK_QWERTZ_HOST_HOTKEY_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.af:              // 0x436-0xD06BD Afrikaans.
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_AZWERY_STR;
                    break;  
                case KEYBOARD_LAYOUT_ID.de_DE:           // German.
                case KEYBOARD_LAYOUT_ID.hu_HU:           // 0x20405-0x40042-0xB1005Hungarian.
                case KEYBOARD_LAYOUT_ID.hr_HR:           // 0x1A-0x0001A Croatian.
                
                case KEYBOARD_LAYOUT_ID.rm_CH:           // 0x0487-0x10807 Rhaeto-Romanic (Switzerland).
                case KEYBOARD_LAYOUT_ID.pl_PL:           // 0x415-0x00415 Polish.
                    // German, Hungarian, Croatian, Romansh and Polish share the QWERTZ set. Slovak
                    // QWERTZ and Czech have their own constants above.
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_QWERTZ_STR;
                    break;
                case KEYBOARD_LAYOUT_ID.da_DK:           // 0x406-0x40406 Danish (Demark).
                case KEYBOARD_LAYOUT_ID.he_IL:           // 0x20D-0x0208D Hebrew (Israel).
                    // Danish and Hebrew get the QWERTY set explicitly, which is the same result
                    // the default label would give.
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_QWERTY_STR;
                    break;
                
                // ========== Added default HOTKEY =========== //
                case KEYBOARD_LAYOUT_ID.tr_TR_TURKISH_F:  // 0xB41F Turkish (Turkey).
                    // Add as specified method.
                    PreDefine.HOST_HOTKEY_STR = HOTKEY_TURKISH_F_STR;
                    break;        
                // Plain Slovak has a constant separate from the Slovak QWERTZ layout handled
                // above.
                case KEYBOARD_LAYOUT_ID.sk_SK:            // 0x00105105-0x10041-0x0101B Slovak (Slovakia).
                    PreDefine.HOST_HOTKEY_STR = SK_SK_HOST_HOTKEY_STR;
                    break;
            }

        }


        // 讀寫 鍵盤ID 於登錄檔.
        public static void SetReg_KeyboardID(KEYBOARD_LAYOUT_ID kbID, bool bFlag)
        {
            // Writes the chosen layout ID to the machine-wide registry when bFlag is true, or
            // removes it when bFlag is false, so that GetReg_KeyboardID falls back to the
            // display-language layout afterwards. Only the write path updates m_KB_ID. Removal
            // leaves the in-memory ID unchanged until something reads the registry again and
            // assigns it, as SetInputLanguage does.
            try
            {
                // The key path and value name must match those in GetReg_KeyboardID, since that
                // method reads what this one writes.
                const String registryStr = @"SOFTWARE\Generic\WMS Zero Client Service";
                const String valueName = "HOTKEY_KB_ID";
                Microsoft.Win32.RegistryKey subkey;
                if (bFlag)
                {
                    subkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(registryStr);
                    // Stored as a DWORD by casting the enum to int, which is the form
                    // GetReg_KeyboardID unboxes on read.
                    subkey.SetValue(valueName, (int)kbID, Microsoft.Win32.RegistryValueKind.DWord);
                    // m_KB_ID changes only after the write succeeds. If CreateSubKey or SetValue
                    // throws, the catch runs and m_KB_ID keeps its old value.
                    m_KB_ID = kbID;
                }
                else
                {
                    // CreateSubKey opens the key for writing and creates it if it is missing. An
                    // absent key therefore becomes an empty key, and the null check below returns.
                    subkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(registryStr);
                    // Returns early when the value is absent, avoiding the exception that
                    // DeleteValue raises for a missing value name.
                    if (subkey.GetValue(valueName) == null)
                        return;

                    subkey.DeleteValue(valueName);
                }
            }
            catch (Exception excep)
            {
                // Failures here, including lack of write access to HKLM, are logged and then
                // swallowed. Callers get no signal that the write or delete did not happen.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", excep));
            }

        }

        /// <summary>
        /// Reads the stored layout ID. It returns m_KB_ID_ByDisplayLanguage when the key or the
        /// value is missing, or when reading fails; with the Hebrew setup, that fallback is he_IL.
        /// </summary>
        public static KEYBOARD_LAYOUT_ID GetReg_KeyboardID()
        {
            const String registryStr = @"SOFTWARE\Generic\WMS Zero Client Service";
            const String valueName = "HOTKEY_KB_ID";
            Microsoft.Win32.RegistryKey subkey;
            KEYBOARD_LAYOUT_ID kbID = m_KB_ID_ByDisplayLanguage;
            try
            {
                // OpenSubKey without a writable flag opens the key read-only and returns null when
                // the key does not exist. So a read never creates the key, unlike
                // SetReg_KeyboardID.
                subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryStr);
                if (subkey == null)
                    return kbID;

                if (subkey.GetValue(valueName) == null)
                    return kbID;

                // GetValue returns a boxed object, and the cast unboxes it to the enum. If the
                // stored data cannot be unboxed to KEYBOARD_LAYOUT_ID, the cast throws and the
                // catch returns the fallback still held in kbID. A number with no named enum
                // member is not rejected here; SetSupportKeyboardIDList then sends it to its
                // default QWERTY branch.
                kbID = (KEYBOARD_LAYOUT_ID)subkey.GetValue(valueName);
            }
            catch (Exception excep)
            {
                // Errors are only logged. kbID still holds the fallback because the assignment
                // above did not complete.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception= {0}", excep));
            }

            return kbID;
        }



    }

}
