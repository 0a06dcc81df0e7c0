/*
 * Checks that CtrlLanguage, when given a culture, language name or keyboard layout, fills static
 * fields of CtrlLanguage and PreDefine, which each test then reads. Because this state is shared,
 * each test makes the call that sets what it asserts just before asserting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace VelraNia.Tests
{
    public class LanguageTests
    {
        [Theory]
        [InlineData("de-DE", "Netzwerkstationen", KEYBOARD_LAYOUT_ID.de_DE)]   // by the first two letters
        [InlineData("zh-HK", "網際站台", KEYBOARD_LAYOUT_ID.zh_HK)]              // full name before the "zh" prefix
        [InlineData("pt-BR", "Estações de Rede", KEYBOARD_LAYOUT_ID.pt_BR)]     // full name before the "pt" prefix
        [InlineData("sv-SE", "VelraNia", KEYBOARD_LAYOUT_ID.en)]               // unsupported: English
        public void SetMultiLanguage_PicksTheLanguageOfTheCulture(string culture, string windowName, KEYBOARD_LAYOUT_ID kbId)
        {
            CtrlLanguage.SetMultiLanguage(new CultureInfo(culture));

            // The stored language name is the culture name lowercased, so "de-DE" is expected as
            // "de-de".
            Assert.Equal(culture.ToLower(), CtrlLanguage.m_sosLanguageName);
            Assert.Equal(windowName, PreDefine.GUI_WINDOWNAME);
            Assert.Equal(kbId, CtrlLanguage.m_KB_ID_ByDisplayLanguage);
        }

        [Fact]
        public void GetGUIWindowName_FollowsTheDisplayLanguage()
        {
            // The UI culture is saved and restored in finally so the zh-CN setting does not leak
            // into later tests on this thread.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");

                Assert.Equal("网络站", CtrlLanguage.GetGUIWindowName());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void EverySupportedLanguage_SetsTablesOfTheIndexedLengths()
        {
            int nLayouts = Enum.GetValues(typeof(HotkeyKeyboardIDComboxIndex)).Length;
            // The keyboard label table must hold one entry per combo index, which is 41 entries.
            Assert.Equal(41, nLayouts);
            foreach (string name in CtrlLanguage.SUPPORT_LANGUAGE_STR)
            {
                CtrlLanguage.SetLanguage(name);

                Assert.Equal(49, PreDefine.HOST_HOTKEY_STR.Length);
                // The hotkey table has 49 entries, and the last one (index 48) must be the "none"
                // label whatever language is set.
                Assert.Equal(CtrlLanguage.HOTKEY_NONE_STR, PreDefine.HOST_HOTKEY_STR[48]);
                Assert.Equal(nLayouts, PreDefine.HOTKEY_KB_STR.Length);
                Assert.Equal(14, PreDefine.TURNOFF_DISPLAY_VALUE_STR.Length);
            }
        }

        [Fact]
        public void EveryKeyboardLayout_GivesDistinctLabelsWithNoneLast()
        {
            foreach (KEYBOARD_LAYOUT_ID id in Enum.GetValues(typeof(KEYBOARD_LAYOUT_ID)))
            {
                CtrlLanguage.SetSupportKeyboardIDList(id);

                // A distinct count of 49 means no two hotkey entries share a label under any
                // layout, so every key stays distinguishable.
                Assert.Equal(49, PreDefine.HOST_HOTKEY_STR.Distinct().Count());
                Assert.Equal(CtrlLanguage.HOTKEY_NONE_STR, PreDefine.HOST_HOTKEY_STR[48]);
            }
        }

        [Theory]
        [InlineData(KEYBOARD_LAYOUT_ID.de_DE, 24, "Z")]    // QWERTZ: the Y key gives Z
        [InlineData(KEYBOARD_LAYOUT_ID.fr_FR, 0, "Q")]     // AZERTY: the A key gives Q
        [InlineData(KEYBOARD_LAYOUT_ID.ru_RU, 0, "Ф")]
        public void KeyboardLayout_LabelsWhatItsKeyGives(KEYBOARD_LAYOUT_ID id, int index, string label)
        {
            CtrlLanguage.SetSupportKeyboardIDList(id);

            // Letter keys start at index 0, so A is 0 and Y is 24, as in the cases above.
            Assert.Equal(label, PreDefine.HOST_HOTKEY_STR[index]);
        }

        [Fact]
        public void KeyboardKeyMapper_NamesTheVirtualKeysInEnglish()
        {
            string[] german = KeyboardKeyMapper.GetEnglishVirtualCode(true, new CultureInfo("de-DE"));
            string[] russian = KeyboardKeyMapper.GetEnglishVirtualCode(true, new CultureInfo("ru-RU"));

            Assert.Equal(49, german.Length);
            Assert.Equal("Z", german[24]);
            // For ru-RU the whole result equals the English table, while de-DE changes index 24.
            Assert.Equal(CtrlLanguage.EN_HOST_HOTKEY_STR, russian);
        }
    }
}
