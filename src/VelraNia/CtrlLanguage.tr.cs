/*
 * Switches the program's user-facing text to Turkish by overwriting static string fields of
 * PreDefine and storing the matching keyboard layout id in a static field of CtrlLanguage.
 * SetLanguageTo_TR is one straight-line run of assignments with no input and no branches, so
 * calling it again leaves the same state. Because every value lands in shared static fields, only
 * text read from PreDefine after the call shows these values; a control that already copied a
 * string keeps the old one. Many strings are composite-format templates whose {n} placeholders
 * must be filled by the code that shows them. Three values are copied from TR_-prefixed PreDefine
 * fields rather than written inline.
 */
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace VelraNia
{
    internal partial class CtrlLanguage
    {
        #region SetLanguageTo_TR

        /// <summary>
        /// Takes no arguments and returns nothing. Its whole effect is the ordered assignments
        /// below, and the only fields it reads are the TR_-prefixed PreDefine fields it copies
        /// from.
        /// </summary>
        private static void SetLanguageTo_TR()
        {
            // Sets the class-level keyboard layout id to the Turkish entry in the same call as the
            // strings, so the layout and the text language change together.
            m_KB_ID_ByDisplayLanguage = KEYBOARD_LAYOUT_ID.tr_TR;

            /*
             * FormMain
             */
            PreDefine.GUI_WINDOWNAME = "Ağ İstasyonları";
            PreDefine.GUI_DESCRIPTION = "Ağ istasyonlarını Yönet";
            PreDefine.GUI_ALLRIGHT_RESERVED = "Her hakkı saklıdır.";
            PreDefine.GUI_COMPANY_URL = "http://www.vendor.example";
            PreDefine.Page_Hosts = "Ana Bilgisayarlar";
            PreDefine.Page_Clients = "İstemciler";
            // The {0} placeholder has to be filled with String.Format where the text is shown;
            // used as is, the braces appear literally in the page title.
            PreDefine.Page_AssignedClients = "Atanan İstemciler: {0}";
            PreDefine.HostListColItem_Name = "Bilgisayar";
            PreDefine.HostListColItem_HotKey = "Kısa Yol";
            PreDefine.DeviceListColItem_Name = "İstemci Adı";
            PreDefine.DeviceListColItem_IP = "IP adresi";
            PreDefine.DeviceListColItem_MAC = "MAC";
            PreDefine.DeviceListColItem_Subnet = "Alt Ağ";
            PreDefine.DeviceListColItem_Assignment = "Atama";
            PreDefine.DeviceListColItem_Connection = "Durum";
            PreDefine.DeviceListColItem_Model = "Model";
            PreDefine.DeviceListColItem_FWVersion = "Bellenim Sürümü";
            PreDefine.DeviceListColItem_Location = "Yer";
            PreDefine.DeviceListColItem_Station = "istasyon";
            PreDefine.DeviceListColItem_User = "kullanıcı";

            /*
             * CtrlTaskMenu
             */ 
            PreDefine.TASK_ITEM_SELECT = "Aygıt Görev Öğesi";
            PreDefine.TASK_ITEM_GENERAL = "Genel Görev Öğesi";
            PreDefine.TASKITEM_SCAN = "Taramayı başlat";
            PreDefine.TASKITEM_SELECTALL = "Tümünü seç";
            PreDefine.TASKITEM_UNSELECTALL = "Tümünün seçimini kaldır";
            PreDefine.TASKITEM_HOTKEY = "Kısa Yol ayarı";
            PreDefine.TASKITEM_SEARCHCLIENT = "Ara";
            PreDefine.TASKITEM_ASSIGN = "Bu sunucuya ata";
            PreDefine.TASKITEM_UNASSIGN = "Atamayı temizle";
            PreDefine.TASKITEM_RENAME = "İstemciyi yeniden adlandır";
            PreDefine.TASKITEM_NETWORK = "Ağ ayarı";
            PreDefine.TASKITEM_RESTARTDEVICE = "Aygıtı yeniden başlat";
            PreDefine.TASKITEM_UPDATEFW = "Bellenimi güncelle";
            PreDefine.TASKITEM_CHANGEPWD = "Change password";
            PreDefine.TASKITEM_SETLOCATION = "Yer adını güncelle";
            PreDefine.TASKITEM_IDENTIFY_CLIENT = "İstemci tanımla";
            PreDefine.TASKITEM_BACKUP_HOST = "Ev sahibi tarafından yerine çalışma";
            PreDefine.TASKITEM_BACKUP_STATION = "Istasyonu tarafından yerine çalışma";
            PreDefine.TASKITEM_TURN_OFF_DISPLAY = "Turn off the display";
                
            /*
             * CDlgRename
             */
            PreDefine.DLG_RENAME_TXT = "İstemciyi Yeniden Adlandır";

            /*
             * CDlgNetwork
             */
            PreDefine.DLG_NETWORK_TXT = "Ağ Ayarı";

            /*
             * CDlgUpdateFW
             */
            PreDefine.DLG_UPDATEFW_TXT = "Bellenimi Güncelle";

            /*
             * CDlgPassword
             */
            PreDefine.DLG_PASSWORD_TXT = "Password Authentication";

            /*
             * CDlgChangePassword
             */
            PreDefine.DLG_CHANGEPASSWORD_TXT = "Change Password";

            /*
             * CDlgSetLocation
             */
            PreDefine.DLG_SETLOCATION_TXT = "Yer Adını Güncelle";

            /*
             * CDlgSetHotKey
             */
            PreDefine.DLG_HOTKEY_TXT = "Kısa Yol Ayarı";

            /*
             * CDlgSearchClient
             */
            PreDefine.DLG_SEARCH_CLIENT_TXT = "Ara";

            /*
             * share
             */
            PreDefine.STR_SUBMIT = "Gönder";
            PreDefine.STR_CANCEL = "İptal";
            PreDefine.STR_PREVIOUS = "Önceki";
            PreDefine.STR_NEXT = "Sonrakini Bul";
            PreDefine.STR_CLOSE = "Kapat";
            PreDefine.STR_NEW_PASSWORD = "New Password";
            PreDefine.STR_CONFIRM_PASSWORD = "Confirm New Password";
            PreDefine.STR_PASSWORD = "Password";
            PreDefine.STR_USE_DHCP = "DHCP";
            PreDefine.STR_IP = "IP Adresi";
            PreDefine.STR_SUBNET = "Alt Ağ";    // Acronym for sub network
            PreDefine.STR_CLIENT_NAME = "İstemci Adı";
            PreDefine.STR_LOCATION_NAME = "Yer Adı";
            PreDefine.STR_UPDATE_FILE = "Dosyayı Güncelle";
            PreDefine.STR_SELECT_ALL = "Tümünü seç";
            PreDefine.STR_SEARCH_COLUMN = "Sütun ara";
            PreDefine.STR_MATCH_CASE = "Büyük küçük eşleştir";
            PreDefine.STR_DIRECTION = "Yön";
            PreDefine.STR_LOOK_IN = "Bak yeri";
            PreDefine.STR_IP_RANGE = "IP Adresi Kaynağı";
            // Copies the reference that PreDefine.TR_HOST_HOTKEY_STR holds right now. If that
            // field is assigned again later, HOST_HOTKEY_STR keeps the earlier value until this
            // method runs again. If it is still null at this point, null is copied.
            PreDefine.HOST_HOTKEY_STR = PreDefine.TR_HOST_HOTKEY_STR;
            // Same rule as the line above: HOTKEY_KB_STR takes whatever TR_HOTKEY_KB_STR holds at
            // the moment of the call.
            PreDefine.HOTKEY_KB_STR = PreDefine.TR_HOTKEY_KB_STR;

            /*
             * Message Box
             */

            // caption
            PreDefine.STR_INFORMATION = "Bilgi";
            PreDefine.STR_ERROR = "Hata";
            PreDefine.STR_WARNING = "Uyarı";
            PreDefine.STR_QUESTION = "Soru";
            PreDefine.STR_PROCESSING = "İşleniyor...";

            // The two values of one connected or not-connected state. Nothing here picks between
            // them, so the code that shows the state chooses one.
            PreDefine.STR_CONNECTED = "Bağlandı";
            PreDefine.STR_NOT_CONNECTED = "Bağlanmadı";

            PreDefine.STR_SINGLE = "Tek";
            PreDefine.STR_RANGE = "Aralık";
            PreDefine.STR_TO = "Hedef";
            PreDefine.STR_UNASSIGN_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nAtama temizleme başarısız.";
            // Same three-argument layout as the line above, so a caller can pass the same name, IP
            // and MAC to either template.
            PreDefine.STR_ASSIGN_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemci atama başarısız.";


            // messasge
            PreDefine.STR_PASSWORD_ILLEGAL_ERROR = "Illegal password.";
            PreDefine.STR_PASSWORD_EMPTY_ERROR = "Please enter password.";
            PreDefine.STR_RESET_PASSWORD = "Would you like to reset password?";
            PreDefine.STR_COMPARE_PASSWORD_ERROR = "New password is not the same as confirm new password.";
            PreDefine.STR_CHANGE_PASSWORD_ERROR = "Changing password failed.";
            // Shares the name, IP and MAC layout. String.Format throws FormatException if fewer
            // than three values are passed, and it ignores any extra ones.
            PreDefine.STR_SVR_NETWORK_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nAğ ayarı başarısız.";
            PreDefine.STR_SVR_RENAME_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemciyi yeniden adlandırma başarısız.";
            PreDefine.STR_SVR_UPDATE_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nBellenim güncelleme başarısız.";
            PreDefine.STR_SVR_SETLOCATION_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nYer değiştirme başarısız.";
            // Unlike its neighbours it has no placeholders, so it can be shown directly without
            // formatting.
            PreDefine.STR_SVR_SETHOTKEY_ERROR = "Kısa Yol ayarlama başarısız.";
            PreDefine.STR_RETURN_ERROR = "Dönüş başarısız.";
            PreDefine.STR_ASSIGN = "Bu istemciyi bu sunucuya atamak istiyor musunuz?";
            // Has no placeholders. The single \n puts the closing question on its own line below
            // the explanation.
            PreDefine.STR_UNASSIGN = "Seçtiğiniz bazı istemciler şu an bağlı ve kullanımda. Bu istemciler üzerinde Atama Temizlemenin gerçekleştirilmesi bunların bağlantısını Ana Bilgisayar(lar)ından kesecek ve üzerlerinde çalışan iş oturumlarına ara verecek.\nDevam etmek istediğinizden emin misiniz?";
            PreDefine.STR_RESTART = "Bu aygıtı yeniden başlatmak istiyor musunuz?";
            PreDefine.STR_FILEPATH_ERROR = "Dosya yolu çok uzun.";
            PreDefine.STR_FILENAME_ERROR = "Geçersiz dosya adı.";
           
            PreDefine.STR_IS_DIFF_SEGMENT_WARNING = "Bu işlem farklı ağ bölütü altında gerçekleştirilemez.";
            PreDefine.STR_IS_CONNECTED_WARNING = "Bu işlem bağlı bir istemcide gerçekleştirilemez.";
            PreDefine.STR_SELECT_ITEM = "Lütfen bir öğe seçin.";
                
            PreDefine.STR_SELECTION_ASSIGNED_REMIND  = "Hem atanmış hem de atanmamış durumda birden fazla istemci seçtiniz.\n\nBunları başka bir bilgisayara atamak istiyorsanız ilk önce atanan istemcilerin atamasını temizlemelisiniz.\n\nAtamaları temizlemek istiyorsanız bu işlemi gerçekleştirmek için lütfen YALNIZ atanan istemcileri seçin.";
            PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND = "Bilgisayarınızdan farklı ağ bölütü altında IP adresi olan bir ya da daha fazla istemci seçtiniz.\n\nAtama/Atama Temizleme işlemlerini gerçekleştirmek için bu istemcilerin IP adreslerini bilgisayarınızla aynı ağ bölütüne değiştirmelisiniz.";
            PreDefine.STR_SELECTION_NOTWORK_WARNING = "Bir ya da daha fazla hatalı çalışan istemci seçtiniz.";
           
            // The quoted {0} is the only placeholder here, so one argument is enough to format it.
            PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING = "\"{0}\" görev öğesi çoklu istemcilerde gerçekleştirilemez.";
            PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING = "Atanmamış bir ya da daha fazla istemci seçtiniz.";
            PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING = "Başka sunucuların bağlantı kurduğu bir ya da daha fazla istemci seçtiniz.";
            // Uses \n\n to leave a blank line before the second sentence. That sentence repeats
            // the same single {0} in quotes.
            PreDefine.STR_SELECTION_ASSIGNED_WARNING = "Başka sunuculara atanmış bir ya da daha fazla istemci seçtiniz.\n\n\"{0}\" görevini gerçekleştirmek istiyorsanız, ilk önce onların atamasını temizlemelisiniz.";

            // Error for IP Address
            PreDefine.STR_IP_OCCUPIED_ERROR = "Ağ üzerinde çift IP adresi bulunduğundan bu IP adresi yasa dışıdır.";
            PreDefine.STR_IP_IS_NOT_VALID_ERROR = "IP/Alt ağ geçerli değil";
            // Begins with a space and has no placeholder, so text joined in front of it stays
            // separated. For example, "300" plus this suffix reads "300 geçerli değil. ...". The
            // three BOX suffixes differ only in the range they state: 1–223, 0–255 and 1–254.
            PreDefine.STR_IP_OUT_RANGE_BOX1 = " geçerli değil. Lütfen 1 ile 223 arasında bir değer girin.";
            PreDefine.STR_IP_OUT_RANGE_BOX2 = " geçerli değil. Lütfen 0 ile 255 arasında bir değer girin.";
            PreDefine.STR_IP_OUT_RANGE_BOX4 = " geçerli değil. Lütfen 1 ile 254 arasında bir değer girin.";
            PreDefine.STR_INVALID_IP_RANGE = "Geçersiz IP adres aralığı {0} - {1}.";
            // Only {0} appears, once and inside escaped quotes. The list of allowed characters is
            // fixed prose, not a placeholder.
            PreDefine.STR_PC_HOSTNAME_IN_UNDERLINE_WARNING = "Bilgisayar adı \"{0}\" bir ya da daha fazla standart dışı karakter içeriyor. Standart karakterler harfleri (A-Z, a-z), rakamları (0-9) ve tireleri (-) içerir. İstasyonları standart dışı karakterler kullanan ada sahip bir bilgisayara atamanıza izin verilmez.";
            PreDefine.STR_IP_IS_SAME_WITH_LOCAL_PC_WARNING = "The server IP address \"{0}\" is illegal because a duplicate IP address is the same with local machine.";
   
            
            // define for CtrlControlBar
            PreDefine.STR_SERVICE_BUSY_WARNING = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemci şu an meşgul. Lütfen daha sonra yeniden deneyin.";
            // Same name, IP and MAC template as the failure messages above. It differs only in the
            // last sentence, which asks the user to retry later.
            PreDefine.STR_NETWORK_BUSY_WARNING = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nAğ meşgul. Lütfen daha sonra yeniden deneyin.";
            // No placeholders. The two \n breaks split it into three lines.
            PreDefine.STR_OPERATION_TIMEOUT = "Bu program hala istasyonun yanıt vermesini bekliyor.\nİstenen görevin başarıyla gerçekleştirildiğini daha sonra kontrol edin.\nGerçekleştirilmemişse lütfen yeniden deneyin.";
            PreDefine.STR_REMOTE_HOST_BUSY = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nUzak sistem meşgul. Lütfen daha sonra yeniden deneyin.";
            PreDefine.STR_LOCAL_HOST_BUSY = "Bu program bir işlem yürütüyor. Lütfen daha sonra yeniden deneyin.";
            PreDefine.STR_TABLE_NO_ITEM = "Bu görünümde hiçbir öğe yok";
        
            /*
             * CtrlNetworkSetting
             */
            PreDefine.STR_ENTER_INVALID_CHARACTERS_WARNING = "karakterler geçersiz";
            PreDefine.STR_CLIENT_NAME_IS_NOT_VALID_ERROR = "İstemci adı geçerli değil";
            PreDefine.STR_CLIENT_LOCATION_NAME_IS_NOT_VALID_ERROR = "İstemci yer adı geçerli değil";

            /*
             * CtrlSetKHotKeySetting
             */
            PreDefine.STR_LOCAL_HOTKEY_OCCUPIED = "Yerel makinenin Kısa Yolu kullanılıyor.";
           
            /*
             * CtrlSearchClient
             */
            PreDefine.STR_NAME_IS_INVALID_WARNING = "Girdiğiniz {0} \"{1}\" aşağıdaki yasadışı karakterleri içeriyor: {2}";
            PreDefine.STR_PORT = "bağlantı noktası";

            // event porcess
            PreDefine.STR_DEVICE_OLD_ENUMERATED_FAILED = "Sistem, istasyona bağlı USB aygıt(lar)ını tanıyamıyor (MAC adresi: {0}). Bu sorunu çözmek için lütfen aygıt(lar)ın fişini çıkarın ya da istasyonunuzu yeniden başlatın.";
            // Like the template above, it takes only the MAC address as {0}. It differs only in
            // the suggested remedy.
            PreDefine.STR_DEVICE_ENUMERATED_FAILED = "Sistem, istasyona bağlı USB aygıt(lar)ını tanıyamıyor (MAC adresi: {0}). Bu sorunu çözmek için lütfen istasyonunuzu yeniden başlatın.";
            // Needs two arguments, the MAC address as {0} and a quoted component name as {1}.
            // Formatting it with the MAC alone throws FormatException.
            PreDefine.STR_DEVICE_ENUMERATED_BY_PORT_FAILED = "Sistem, istasyona bağlı USB aygıt(lar)ını tanıyamıyor (MAC adresi: {0}). Bu sorunu çözmek için lütfen aygıtın \"{1}\" bileşeninin fişini çıkarın.";

            // The single {0} sits inside escaped quotes, so the formatted text shows quote marks
            // around the inserted value.
            PreDefine.STR_HOTKEY_HAS_BEEN_OCCUPIED = "Seçilen \"{0}\" kısa yolu başka bir sunucuya atanmış. Lütfen başka bir kısa yol seçin.";
            
            // Search client
            PreDefine.STR_TEXT_NOT_FOUND = "Aşağıda belirtilen metin \"{0}\" bulunamadı.";
            // Singular and plural words are separate fields here and in the matching-item pair
            // below. Nothing in this method ties them to a count, so that choice is left to where
            // they are used.
            PreDefine.STR_ITEM = "Öğe";
            PreDefine.STR_ITEMS = "Öğeler";
            PreDefine.STR_MATCHING_ITEM = "Eşleşen öğe";
            PreDefine.STR_MATCHING_ITEMS = "Eşleşen öğeler";

            /*
            * Job task results
            */
            PreDefine.STR_DEVICE_DOES_NOT_EXIST = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstasyon mevcut değil.";
            // Unlike the templates around it, this has no placeholders.
            PreDefine.STR_FUNCTION_DOES_NOT_WORK = "Bu İşlev çalışmıyor.";
            PreDefine.STR_SVR_ENABLE_IDENTIFY_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemci tanımla İşlevi yapılamadı.";
            PreDefine.STR_SVR_DISABLE_IDENTIFY_ERROR = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemci tanımla işlevi durdurulamadı.";
            // Takes the same three arguments and ends in a single ellipsis character rather than a
            // failure sentence.
            PreDefine.STR_CANCEL_IDENTIFY_CLIENT = "İstemci Adı: \t{0}\nIP adresi: \t{1}\nMAC: \t\t{2}\n\nİstemci tanımlanıyor…";
            // 24 char PC name limit
            PreDefine.STR_PC_HOSTNAME_OVER_SIZE_WARNING = "Yerel makinenin PC adı 24 karakterden daha büyüktür. 24 charcaters daha uzun bir Host PC adı ile atama istemci izin verilmez.";

            /*
             * For update fw
             */
            PreDefine.STR_FW_NEED_TO_BE_UPGRADE = "Seçilen istemcilerdeki bellenimin ilerlemek için güncellenmesi gerekiyor. Bellenimi şimdi güncellemek ister misiniz?";
            // The escaped quotes around the Yes and No words become literal quote marks in the
            // shown text. The string has no placeholders.
            PreDefine.STR_FW_NEED_TO_BE_DOWNGRADE = "Operasyon istikrar için, ana sunucu istasyonu atamadan önce, downgrade firmware lütfen veya yeni eklenen bir istasyon için geçerli sürücü yükseltme. \"Evet\" Mevcut sürücü maç istasyonu için firmware downgrade. Veya tıklayın \"Hayır\", ilk olarak yeni bir sürücü (mevcut değilse satıcınıza başvurun) iptal ve yüklemek için.";
            PreDefine.STR_CONTACT_VENDOR_GET_FW = "";
            PreDefine.STR_CONTACT_VENDOR_GET_SW_PACKAGE = "LAN istasyonları için geçerli sürücü, yeni eklenen LAN istasyonu modeli eşleşmiyor. Lütfen, mevcut sürücüyü kaldırmak ve daha sonra bu model için uygun sürücüyü yükleyin. Eğer sürücü yoksa satıcınıza başvurun.";
            PreDefine.STR_FW_UPDATE_IN_PROGRESS = "Bellenim güncellemesi sürüyor.  Lütfen, kesmeyin.";

            // Backup Feature
            PreDefine.STR_BACKUP_HOST_DESC = "Yerel ev sahibi tarafından yedeklenmesi hedef ana seçin.";
            // Backup descriptions carry no placeholders. After them the method ends by copying the
            // turn-off-display value from its TR_ field, with the same snapshot rule as the hotkey
            // strings above.
            PreDefine.STR_BACKUP_STATION_DESC = "Yerel ana yedekleme ev sahibi olarak hizmet için istasyon seçin.";

            //Turn off display 
            PreDefine.TURNOFF_DISPLAY_VALUE_STR = PreDefine.TR_TURNOFF_DISPLAY_VALUE_STR;
        }
        #endregion
    }

}
