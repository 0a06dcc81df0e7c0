/*
 * Names the virtual keys that a culture's default keyboard layout puts on the hotkey key
 * positions, in English (the names of a US keyboard), as a table shaped like
 * PreDefine.HOST_HOTKEY_STR.
 */
using System.Globalization;

namespace VelraNia
{
    public static class KeyboardKeyMapper
    {
        /// <summary>
        /// Returns, for each hotkey position (letter keys at HID usage codes 4..29, F1..F12, digit
        /// row 1..9, 0), the English name of the virtual key that the default layout of the culture
        /// puts there: QWERTZ layouts swap Y and Z, AZERTY layouts swap A/Q and Z/W and have the
        /// comma key where a US keyboard has M; every other layout, Cyrillic and Greek included,
        /// keeps the US names. With bWithNoneEntry the "no hotkey" entry follows as entry 48.
        /// </summary>
        public static string[] GetEnglishVirtualCode(bool bWithNoneEntry, CultureInfo cultureInfo)
        {
            string letters = CtrlLanguage.QWERTY_LETTERS;

            // The layout id's low 10 bits are the language, the rest the region or variant.
            int nLayoutId = cultureInfo.KeyboardLayoutId;
            switch (nLayoutId & 0x3FF)
            {
                case 0x05:                                  // Czech.
                case 0x07:                                  // German.
                case 0x0E:                                  // Hungarian.
                case 0x17:                                  // Romansh (Swiss German layout).
                case 0x1A:                                  // Croatian, Serbian (Latin).
                case 0x1B:                                  // Slovak.
                case 0x1C:                                  // Albanian.
                case 0x24:                                  // Slovenian.
                    letters = CtrlLanguage.QWERTZ_LETTERS;
                    break;
                case 0x0C:                                  // French.
                    if (nLayoutId == 0x100C)                // Switzerland: QWERTZ.
                        letters = CtrlLanguage.QWERTZ_LETTERS;
                    else if (nLayoutId != 0x0C0C)           // Canada keeps QWERTY.
                        letters = CtrlLanguage.AZERTY_LETTERS;
                    break;
                case 0x13:                                  // Dutch: Belgium uses AZERTY.
                    if (nLayoutId == 0x0813)
                        letters = CtrlLanguage.AZERTY_LETTERS;
                    break;
                case 0x7E:                                  // Breton.
                case 0x82:                                  // Occitan.
                case 0x83:                                  // Corsican.
                case 0x84:                                  // Alsatian.
                    letters = CtrlLanguage.AZERTY_LETTERS;
                    break;
            }

            string[] table = CtrlLanguage.BuildHotkeyTable(letters, CtrlLanguage.DIGITS);
            if (!bWithNoneEntry)
            {
                System.Array.Resize(ref table, 48);
            }
            return table;
        }
    }
}
