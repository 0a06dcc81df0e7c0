/*
 * Hotkey label tables per keyboard layout and the list of supported display languages. A hotkey
 * table has 49 entries: the labels of the keys at HID usage codes 4..29 (the 26 letter positions
 * of a US keyboard, A..Z), 58..69 (F1..F12) and 30..39 (digit row 1..9, 0), in the order of
 * MyCustomWinformControl.HOST_HOTKEY_CODES, then entry 48, the "no hotkey" entry. Each label is
 * what the layout's key at that position produces (letters in upper case).
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("VelraNia.Tests")]

namespace VelraNia
{
    partial class CtrlLanguage
    {
        /// <summary>Entry 48 of every hotkey table: no hotkey.</summary>
        internal const string HOTKEY_NONE_STR = "None";

        /// <summary>Letter labels of a US keyboard, HID usage codes 4..29.</summary>
        internal const string QWERTY_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>QWERTZ: the Y and Z keys change places.</summary>
        internal const string QWERTZ_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXZY";
        /// <summary>AZERTY: A/Q and Z/W change places, M moves right of L and its key gives ','.</summary>
        internal const string AZERTY_LETTERS = "QBCDEFGHIJKL,NOPARSTUVZXYW";
        internal const string DIGITS = "1234567890";

        public static readonly string[] HOTKEY_QWERTY_STR = BuildHotkeyTable(QWERTY_LETTERS, DIGITS);
        /// <summary>US English layout.</summary>
        public static readonly string[] EN_HOST_HOTKEY_STR = HOTKEY_QWERTY_STR;
        /// <summary>United Kingdom: its letter, F and digit keys carry the US labels.</summary>
        public static readonly string[] UK_HOST_HOTKEY_STR = HOTKEY_QWERTY_STR;
        /// <summary>German-style QWERTZ with a plain digit row.</summary>
        public static readonly string[] HOTKEY_QWERTZ_STR = BuildHotkeyTable(QWERTZ_LETTERS, DIGITS);
        /// <summary>Belgian AZERTY: the unshifted digit row gives symbols and accented letters.</summary>
        public static readonly string[] HOTKEY_AZERTY_STR = BuildHotkeyTable(AZERTY_LETTERS, "&é\"'(§è!çà");
        /// <summary>French AZERTY.</summary>
        public static readonly string[] FR_FR_HOST_HOTKEY_STR = BuildHotkeyTable(AZERTY_LETTERS, "&é\"'(-è_çà");
        /// <summary>
        /// AZWERY, a variant named by its top row A Z W E R Y: A on the Q key, Z on W, W on E, E on R,
        /// R on T; Q takes the A key and T the Z key.
        /// </summary>
        public static readonly string[] HOTKEY_AZWERY_STR = BuildHotkeyTable("QBCDWFGHIJKLMNOPAESRUVZXYT", DIGITS);
        /// <summary>Turkish F.</summary>
        public static readonly string[] HOTKEY_TURKISH_F_STR = BuildHotkeyTable("UÇVEĞAÜTNKMLSZHPFIİORCGÖDJ", DIGITS);
        /// <summary>Russian ЙЦУКЕН.</summary>
        public static readonly string[] RU_RU_HOST_HOTKEY_STR = BuildHotkeyTable("ФИСВУАПРШОЛДЬТЩЗЙКЫЕГМЦЧНЯ", DIGITS);
        /// <summary>Greek: the Q key gives ';' and the W key final sigma.</summary>
        public static readonly string[] EL_GR_HOST_HOTKEY_STR = BuildHotkeyTable("ΑΒΨΔΕΦΓΗΙΞΚΛΜΝΟΠ;ΡΣΤΘΩςΧΥΖ", DIGITS);
        /// <summary>Czech QWERTZ.</summary>
        public static readonly string[] CS_CZ_HOST_HOTKEY_STR = BuildHotkeyTable(QWERTZ_LETTERS, "+ěščřžýáíé");
        /// <summary>Slovak QWERTY.</summary>
        public static readonly string[] SK_SK_HOST_HOTKEY_STR = BuildHotkeyTable(QWERTY_LETTERS, "+ľščťžýáíé");
        /// <summary>Slovak QWERTZ.</summary>
        public static readonly string[] SK_SK_QWERTZ_HOST_HOTKEY_STR = BuildHotkeyTable(QWERTZ_LETTERS, "+ľščťžýáíé");

        /// <summary>
        /// Lower-case culture names of the display languages SetLanguage supports, in its order.
        /// </summary>
        public static readonly string[] SUPPORT_LANGUAGE_STR = new string[]
        {
            "en-us", "zh-tw", "zh-cn", "zh-hk", "ja-jp", "ko-kr", "pt-br", "es-es", "it-it",
            "fr-fr", "de-de", "ru-ru", "tr-tr", "hu-hu", "pl-pl", "pt-pt", "ar-sa", "he-il"
        };

        /// <summary>
        /// Builds a 49-entry hotkey table from the 26 letter-key labels and the 10 digit-row labels
        /// (keys 1..9, 0) of a layout.
        /// </summary>
        internal static string[] BuildHotkeyTable(string letters, string digits)
        {
            string[] table = new string[49];
            for (int i = 0; i < 26; i++)
            {
                table[i] = letters[i].ToString();
            }
            for (int i = 0; i < 12; i++)
            {
                table[26 + i] = "F" + (i + 1);
            }
            for (int i = 0; i < 10; i++)
            {
                table[38 + i] = digits[i].ToString();
            }
            table[48] = HOTKEY_NONE_STR;
            return table;
        }
    }
}
