/*
 * Keyboard layouts the hotkey labels can follow. KEYBOARD_LAYOUT_ID is stored in the registry as
 * a DWORD (CtrlLanguage.SetReg_KeyboardID) and read back by unboxing, so its underlying type stays
 * int. HotkeyKeyboardIDComboxIndex is the position of a layout in the keyboard combo box of the
 * hotkey dialog, which is filled from PreDefine.HOTKEY_KB_STR in the same order.
 */
namespace VelraNia
{
    /// <summary>
    /// Keyboard layout ids. Where the code comments give a Windows layout id, that id is the value;
    /// the others take the Windows locale id of the layout's language, or a Windows variant layout
    /// id (0x1xxxx) where that locale id is already taken.
    /// </summary>
    public enum KEYBOARD_LAYOUT_ID
    {
        af = 0x0436,
        ar = 0x0401,
        cs_CZ = 0xB2604,
        da_DK = 0x0406,
        de_DE = 0x0407,
        el_GR = 0x0408,
        en = 0x0009,
        en_GB = 0x10809,
        en_IE = 0x1809,
        en_IN = 0x4009,
        en_US = 0x0409,
        es_AR = 0x2C0A,
        es_ES = 0x0C0A,
        fi_FI = 0x040B,
        fr_CA = 0x0C0C,
        fr_FR = 0x040C,
        he_IL = 0x020D,
        hr_HR = 0x001A,
        hu_HU = 0x20405,
        it_IT = 0x0410,
        ja_JP = 0x0411,
        ko = 0x0412,
        nb_NO = 0x0414,
        nl_BE = 0x0813,
        nl_NL = 0x0413,
        nl_QWERTY = 0x0520,
        pl_PL = 0x0415,
        pt_BR = 0x10416,
        pt_BR_ABNT2 = 0x0416,
        pt_PT = 0x0816,
        rm_CH = 0x0487,
        ru_RU = 0x0419,
        sk_SK = 0x105105,
        sk_SK_QWERTZ = 0x041B,
        sv_SE = 0x041D,
        th_TH = 0x041E,
        tr_TR = 0x041F,
        tr_TR_TURKISH_F = 0xB41F,
        uk = 0x0809,
        zh_CN = 0x0804,
        zh_HK = 0x0C04,
        zh_SG = 0x1004,
        zh_TW = 0x0404
    }

    /// <summary>
    /// Index of each layout in the hotkey dialog's keyboard combo box; PreDefine.HOTKEY_KB_STR
    /// holds the layout names in this order.
    /// </summary>
    public enum HotkeyKeyboardIDComboxIndex
    {
        uk = 0,
        af,
        ko,
        zh_TW,
        zh_CN,
        zh_SG,
        zh_HK,
        el_GR,
        tr_TR,
        tr_TR_TURKISH_F,
        pt_PT,
        en_US,
        en_IE,
        fr_CA,
        de_DE,
        es_ES,
        fr_FR,
        nl_NL,
        ja_JP,
        es_AR,
        nb_NO,
        sv_SE,
        he_IL,
        en_GB,
        ar,
        fi_FI,
        da_DK,
        it_IT,
        nl_BE,
        pt_BR,
        ru_RU,
        en_IN,
        cs_CZ,
        hu_HU,
        pl_PL,
        th_TH,
        hr_HR,
        sk_SK,
        sk_SK_QWERTZ,
        en,
        rm_CH
    }
}
