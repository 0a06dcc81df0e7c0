/*
 * Switches the application's user-interface text to Arabic. A single static method writes every
 * display string into static fields of PreDefine and records the matching keyboard-layout
 * identifier on CtrlLanguage. The method takes no input and returns nothing, so its whole effect
 * is this shared static state: any code that reads these PreDefine fields afterwards gets the
 * Arabic text. Most values are literals, but three are copied from other PreDefine fields. Those
 * source fields must already hold their values when the method runs.
 */
using System;


using System.Windows.Forms;

using System.Management;
using System.IO.Ports;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


using System.Net.NetworkInformation;




namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        #region AR lanaguage setting Function

        /// <summary>
        /// Assigns fixed values only and reads no parameters, so calling it again leaves the same
        /// state. It is private, so only code inside CtrlLanguage can trigger the switch. Each
        /// assignment stands alone, so their order matters only for the three copies taken from
        /// other PreDefine fields.
        /// </summary>
        private static void SetLanguageTo_AR()
        {
            // Stores the Arabic keyboard-layout value next to the strings, so the layout chosen by
            // display language and the visible text change together in one call.
            CtrlLanguage.m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.ar;
            //String Define

                PreDefine.GUI_WINDOWNAME = "محطات الشبكة";
                // Window name, description and rights line are set together here, the text for the
                // program's title and about information.
                PreDefine.GUI_DESCRIPTION = "إدارة محطات الشبكة";
                PreDefine.GUI_ALLRIGHT_RESERVED = "جميع الحقوق محفوظة.";
                PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";


            // Page_Hosts
                PreDefine.Page_Hosts = "الأجهزة المضيفة";

            // Page_Clients
                PreDefine.Page_Clients = "الأجهزة العميلة";
                // Composite format string with one placeholder. A caller formatting it must supply
                // one argument, for example a count such as 3, which appears in place of {0}.
                PreDefine.Page_AssignedClients = "الأجهزة العميلة المعيّنة: {0}";



            // HostListColItem
                PreDefine.HostListColItem_Name = "الكمبيوتر";
                // Column headers for the host list; the device-list headers below follow the same
                // pattern, one field per column.
                PreDefine.HostListColItem_HotKey = "مفتاح الوصول السريع";

            // DeviceListColItem
                PreDefine.DeviceListColItem_Name = "اسم الجهاز العميل";
                PreDefine.DeviceListColItem_IP = "عنوان IP";
                PreDefine.DeviceListColItem_MAC = "MAC";
                PreDefine.DeviceListColItem_Subnet = "الشبكة الفرعية";
                PreDefine.DeviceListColItem_Assignment = "التعيين";
                PreDefine.DeviceListColItem_Connection = "الحالة";
                PreDefine.DeviceListColItem_Model = "الموديل";
                PreDefine.DeviceListColItem_FWVersion = "إصدار البرنامج الثابت";
                PreDefine.DeviceListColItem_Location = "الموقع";
                

                PreDefine.DeviceListColItem_Station = "محطة";
                PreDefine.DeviceListColItem_User = "المستخدم";

            // Context Menu Item String
                PreDefine.TASK_ITEM_SELECT = "عنصر مهمة الجهاز";
                // The two group captions come before the individual menu entries that sit under
                // them.
                PreDefine.TASK_ITEM_GENERAL = "عنصر المهمة العامة";

                PreDefine.TASKITEM_SCAN = "بدء المسح";
                PreDefine.TASKITEM_SELECTALL = "تحديد الكل";
                PreDefine.TASKITEM_UNSELECTALL = "إلغاء تحديد الكل";




                // Each TASKITEM field is the caption of one context-menu action, and the DLG
                // fields further down title the dialogs those actions open.
                PreDefine.TASKITEM_HOTKEY = "ضبط مفتاح الوصول السريع";
                PreDefine.TASKITEM_SEARCHCLIENT = "بحث";
                PreDefine.TASKITEM_ASSIGN = "تعيين إلى هذا الخادم";
                PreDefine.TASKITEM_UNASSIGN = "مسح التعيين";
                PreDefine.TASKITEM_RENAME = "إعادة تسمية اسم الجهاز العميل";
                PreDefine.TASKITEM_NETWORK = "ضبط الشبكة";
                PreDefine.TASKITEM_RESTARTDEVICE = "إعادة تشغيل الجهاز";
                PreDefine.TASKITEM_UPDATEFW = "تحديث البرنامج الثابت";
                PreDefine.TASKITEM_CHANGEPWD = "Change password";
                PreDefine.TASKITEM_SETLOCATION = "تغيير اسم الموقع";
                PreDefine.TASKITEM_IDENTIFY_CLIENT = "تعريف العميل";
                PreDefine.TASKITEM_BACKUP_HOST = "الفشل من قبل المضيف";
                PreDefine.TASKITEM_BACKUP_STATION = "الفشل من قبل محطة";
                PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";


            // Dialog Title and Controls String
                PreDefine.DLG_RENAME_TXT = "إعادة تسمية اسم الجهاز العميل";
                PreDefine.DLG_NETWORK_TXT = "ضبط الشبكة";
                PreDefine.DLG_UPDATEFW_TXT = "تحديث البرنامج الثابت";
                PreDefine.DLG_PASSWORD_TXT = "Password Authentication";
                PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";
                PreDefine.DLG_SETLOCATION_TXT = "تغيير اسم الموقع";
                PreDefine.DLG_HOTKEY_TXT = "ضبط مفتاح الوصول السريع";

                PreDefine.DLG_SEARCH_CLIENT_TXT = "بحث";




                // Generic button and field labels that several dialogs can share, rather than one
                // per dialog.
                PreDefine.STR_SUBMIT = "إرسال";
                PreDefine.STR_CANCEL = "إلغاء";
                PreDefine.STR_PREVIOUS = "السابق";
                PreDefine.STR_NEXT = "بحث عن التالي";
                PreDefine.STR_CLOSE = "إغلاق";
                PreDefine.STR_NEW_PASSWORD = "New Password";
                PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
                PreDefine.STR_PASSWORD = "Password";
                PreDefine.STR_USE_DHCP = "DHCP";
                PreDefine.STR_IP = "عنوان IP";
                PreDefine.STR_SUBNET = "الشبكة الفرعية";

                PreDefine.STR_CLIENT_NAME = "اسم الجهاز العميل";
                PreDefine.STR_LOCATION_NAME = "اسم الموقع";

                PreDefine.STR_UPDATE_FILE = "تحديث الملف";
                PreDefine.STR_SELECT_ALL = "تحديد الكل";
                PreDefine.STR_SEARCH_COLUMN = "بحث في العمود";

                PreDefine.STR_MATCH_CASE = "مطابقة الحالة";
                PreDefine.STR_DIRECTION = "الاتجاه";
                PreDefine.STR_LOOK_IN = "بحث في";

                PreDefine.STR_IP_RANGE = "عنوان IP من";

                // Copied from the Arabic-specific hotkey string already on PreDefine instead of
                // being written as a literal here, so that field must be set before this runs.
                PreDefine.HOST_HOTKEY_STR = PreDefine.AR_HOST_HOTKEY_STR;
                // Same copy pattern for the keyboard hotkey text.
                PreDefine.HOTKEY_KB_STR = PreDefine.AR_HOTKEY_KB_STR;


            // String
                PreDefine.STR_INFORMATION = "معلومات";
                PreDefine.STR_ERROR = "خطأ";
                PreDefine.STR_WARNING = "تحذير";
                PreDefine.STR_QUESTION = "سؤال";
                PreDefine.STR_PROCESSING = "تتم الآن المعالجة...";
                PreDefine.STR_CONNECTED = "متصل";
                PreDefine.STR_NOT_CONNECTED = "غير متصل";
                PreDefine.STR_SINGLE = "أحادي";
                PreDefine.STR_RANGE = "النطاق";
                PreDefine.STR_TO = "إلى";

                PreDefine.STR_UNASSIGN_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم ينجح مسح التعيين.";
                PreDefine.STR_ASSIGN_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم ينجح تعيين الجهاز العميل.";

                PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
                PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
                PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
                PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
                PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
                // Reuses the same three-placeholder header as the assign and unassign errors; only
                // the closing sentence differs.
                PreDefine.STR_SVR_NETWORK_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم ينجح ضبط الشبكة.";
                PreDefine.STR_SVR_RENAME_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم تنجح إعادة تسمية الجهاز العميل.";
                PreDefine.STR_SVR_UPDATE_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم ينجح تحديث البرنامج الثابت.";
                PreDefine.STR_SVR_SETLOCATION_ERROR = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nلم ينجح تغيير الموقع.";
                // Unlike its neighbours, this message has no placeholders, so it takes no
                // formatting arguments.
                PreDefine.STR_SVR_SETHOTKEY_ERROR = "لم ينجح ضبط مفتاح الوصول السريع.";



                PreDefine.STR_RETURN_ERROR = "فشل العودة.";
                PreDefine.STR_ASSIGN = "هل تريد تعيين هذا الجهاز العميل إلى هذا الخادم؟";
                // Plain confirmation text with an embedded newline; it has no placeholders.
                PreDefine.STR_UNASSIGN = "بعض الأجهزة العميلة المحددة متصلة ومستخدمة حاليًا. سيؤدي مسح التعيين على هذه الأجهزة العميلة إلى قطع اتصالها عن جهازها المضيف (أجهزتها المضيفة) ومقاطعة جلسات العمل التي تجري عليها.\nهل تريد بالتأكيد المتابعة?";
                PreDefine.STR_RESTART = "هل تريد إعادة تشغيل هذا الجهاز؟";
                PreDefine.STR_FILEPATH_ERROR = "مسار الملف طويل للغاية.";
                PreDefine.STR_FILENAME_ERROR = "اسم الملف غير صالح.";
                PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "لا يمكن إجراء هذه العميلة في جزء شبكة مختلف.";
                PreDefine.STR_IS_CONNECTED_WARNING = "لا يمكن إجراء هذه العملية على جهاز عميل متصل.";
                PreDefine.STR_SELECT_ITEM = "يرجى تحديد عنصر.";

                PreDefine.STR_SELECTION_ASSIGNED_REMIND = "لقد حددت العديد من الأجهزة العميلة بحالتي التعيين وعدم التعيين.\n\nإذا كنت ترغب في تعيينها إلى كمبيوتر آخر، فإنك تحتاج إلى مسح تعيينات الأجهزة العميلة المعيّنة.\n\nإذا كنت ترغب في مسح التعيينات، فيرجى تحديد الأجهزة المعيّنة فقط لإجراء هذه العملية.";
                PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "لقد حددت جهاز عميل واحدًا أو أكثر بعنوان IP ضمن جزء شبكة مختلف عن الكمبيوتر خاصتك.\n\nتحتاج إلى تغيير عنوان IP لهذه الأجهزة العميلة إلى نفس جزء الشبكة للكمبيوتر خاصتك لإجراء عمليات التعيين/مسح التعيين.";
                PreDefine.STR_SELECTION_NOTWORK_WARNING = "لقد حددت جهاز عميل واحدًا أو أكثر معطلاً.";
                // The escaped quotes put quotation marks around {0}, the task-item name inserted
                // by the caller.
                PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "لا يمكن إجراء عنصر المهمة \"{0}\" على عدة أجهزة عميلة.";

                PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "لقد حددت جهاز عميل واحدًا أو أكثر غير معيّن.";
                PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "لقد حددت جهاز عميل واحدًا أو أكثر متصلاً بخوادم أخرى.";
                PreDefine.STR_SELECTION_ASSIGNED_WARNING = "لقد حددت جهاز عميل واحدًا أو أكثر معيّنًا بخوادم أخرى.\n\nإذا كنت ترغب في إجراء المهمة \"{0}\"، فإنك تحتاج إلى مسح تعييناتها أولاً.";
                PreDefine.STR_IP_OCCUPIED_ERROR = "عنوان IP هذا غير صالح نظرًا لوجود عنوان IP مطابق على الشبكة.";
                PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/الشبكة الفرعية غير صالحة";
                // Each range message begins with a space, so text placed in front of it needs no
                // separator. The ranges in the text are 1 to 223, 0 to 255 and 1 to 254 for the
                // different address boxes.
                PreDefine.STR_IP_OUT_RANGE_BOX1 = " غير صالح. يرجى إدخال قيمة بين 1 و223.";
                PreDefine.STR_IP_OUT_RANGE_BOX2 = " غير صالح. يرجى إدخال قيمة بين 0 و255.";
                PreDefine.STR_IP_OUT_RANGE_BOX4 = " غير صالح. يرجى إدخال قيمة بين 1 و254.";
                // Two placeholders, {0} for the start and {1} for the end of the rejected address
                // range.
                PreDefine.STR_INVALID_IP_RANGE = "نطاق عنوان IP غير صالح {0} - {1}.";

                PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "يتضمن اسم الكمبيوتر \"{0}\" رمزًا غير قياسي واحدًا أو أكثر. تتضمن الرموز القياسية الأحرف (A-Z، \u200Fa-z) والأرقام (0-9) والشرطات (-). لا يُسمح لك بتعيين محطات إلى كمبيوتر اسمه يستخدم رموزًا غير قياسية.";
                PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";

                // Busy and timeout messages: most reuse the three-field client header, while the
                // timeout and local-busy texts take no arguments.
                PreDefine.STR_SERVICE_BUSY_WARNING = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nالجهاز العميل مشغول الآن. يرجى إعادة المحاولة لاحقًا.";
                PreDefine.STR_NETWORK_BUSY_WARNING = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nالشبكة مشغولة. يرجى إعادة المحاولة لاحقًا.";
                PreDefine.STR_OPERATION_TIMEOUT = "لا يزال البرنامج في انتظار استجابة المحطة.\nتحقق لاحقًا مما إذا تم إجراء المهمة المطلوبة.\nإذا لم يتم الإجراء، فيرجى إعادة المحاولة.";
                PreDefine.STR_REMOTE_HOST_BUSY = "اسم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nالنظام البعيد مشغول. يرجى إعادة المحاولة لاحقًا.";
                PreDefine.STR_LOCAL_HOST_BUSY = "يقوم البرنامج بمعالجة عملية. يرجى إعادة المحاولة لاحقًا.";

                PreDefine.STR_TABLE_NO_ITEM = "لا توجد عناصر في هذا العرض";
                PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "الرمز غير صالح";
                PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "اسم العميل غير صالح";
                PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "اسم موقع العميل غير صالح";

                PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "تم شغل مفتاح الوصول السريع للجهاز المحلي.";
                // Three placeholders: {0} the kind of name, {1} the entered value in quotes, {2}
                // the characters that were rejected.
                PreDefine.STR_NAME_IS_INVALID_WARNING = "يتضمن {0} \"{1}\" الذي أدخلته هذه الرموز غير الصالحة: {2}";
                PreDefine.STR_PORT = "منفذ";

                PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "فشل تعرف النظام على جهاز (أجهزة) USB المتصل بالمحطة (عنوان MAC: {0}). لحل المشكلة، يرجى إعادة توصيل الجهاز (الأجهزة) لإعادة تشغيل المحطة.";
                PreDefine.STR_DEVICE_ENUMERATED_FAILED = "فشل تعرف النظام على جهاز (أجهزة) USB المتصل بالمحطة (عنوان MAC: {0}). لحل المشكلة، يرجى إعادة توصيل الجهاز (الأجهزة) لإعادة تشغيل المحطة.";
                // Like the two messages above it, but with a second placeholder {1} for the port
                // label that the user should reconnect.
                PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "فشل تعرف النظام على جهاز (أجهزة) USB المتصل بالمحطة (عنوان MAC: {0}). لحل المشكلة، يرجى إعادة توصيل \"{1}\" للجهاز.";
                PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "تم تعيين مفتاح الوصول السريع \"{0}\" المحدد إلى خادم آخر. يرجى تحديد مفتاح وصول سريع آخر.";

                PreDefine.STR_TEXT_NOT_FOUND = "لم يتم العثور على النص التالي المحدد \"{0}\".";
                // Singular and plural forms are separate fields, so the caller chooses the form
                // from the count, for example 1 item versus 5 items.
                PreDefine.STR_ITEM = "عنصر";
                PreDefine.STR_ITEMS = "عناصر";
                PreDefine.STR_MATCHING_ITEM = "عنصر مطابق";
                PreDefine.STR_MATCHING_ITEMS = "عناصر مطابقة";
                // Same three-field header again, ending with the device-not-found sentence.
                PreDefine.STR_DEVICE_DOES_NOT_EXIST = "سم الجهاز العميل: \t{0}\nعنوان IP: \t\t{1}\nMAC: \t\t{2}\n\nالمحطة غير موجودة.";
                PreDefine.STR_FUNCTION_DOES_NOT_WORK = "الوظيفة لا تعمل.";
                // These identify messages use a shorter client-name label, but keep the same {0},
                // {1}, {2} order as the other headers.
                PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "اسم العميل: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n لم تنجح وظيفة تعريف العميل..";
                PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "اسم العميل: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n لم ينجح إيقاف وظيفة تعريف العميل.";
                PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "اسم العميل: \t{0}\nIP: \t\t{1}\nMAC: \t\t{2}\n\n جار تعريف العميل…";

                // The 24-character limit appears only in the message text; no length check is made
                // in this method.
                PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "اسم الجهاز من الكمبيوتر المحلي هو أكبر من 24 حرفا. لا يجوز تعيين العميل إلى المضيف مع اسم الكمبيوتر أطول من 24 charcaters.";

                PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "البرنامج الثابت في العميل (العملاء) المحدد يلزم تحديثه للمتابعة. هل ترغب في تحديث البرنامج الثابت الآن؟";
                // The escaped quotes mark the two button captions the user is told to choose
                // between.
                PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "لاستقرار العملية ، قبل تعيين المحطة إلى الخادم المضيف، يرجى التقليل من البرامج الثابتة أو ترقية برنامج التشغيل الحالي لمحطة المضافة حديثا. فوق \"نعم \" لخفض البرامج الثابتة للمحطة، لتتناسب مع برنامج التشغيل الموجود. أو، انقر فوق \"لا \" لإلغاء وتثبيت برنامج تشغيل أحدث الأول (الاتصال بالموزع إذا لم يكن متوفرا";
                PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
                PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "برنامج التشغيل الحالي لمحطات LAN لا يتطابق مع محطة LAN المضافة حديثا النموذج. يرجى إلغاء تثبيت برنامج التشغيل الموجود، ثم تثبيت برنامج التشغيل المناسب لهذا النموذج. اتصل بالموزع إذا لم يكن لديك برنامج التشغيل.";
                PreDefine.STR_FW_UPDATE_IN_PROGRESS = "تحديث البرنامج الثابت قيد التقدم.  يرجى عدم المقاطعة.";

                PreDefine.STR_BACKUP_HOST_DESC = "حدد هدف المضيف ليكون احتياطيا من قبل المضيف المحلي.";
                PreDefine.STR_BACKUP_STATION_DESC = "تحديد المحطات التي تخدم المضيف المحلي بوصفها البلد المضيف النسخ الاحتياطي.";
                // Display-off value text is copied from the Arabic-specific PreDefine field, like
                // the hotkey strings above, so that field must already be set.
                PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.AR_TURNOFF_DISPLAY_VALUE_STR;
        }
        #endregion 
    }
}
