/*
 * Shared types for the tool. WindowWrapper lets a raw window handle act as a dialog owner.
 * MessageBoxEx traces each message and brackets it with calls to
 * MyCustomWinformControl.SetCorrectTopMostDialog. The remaining enums and structs cover tracing,
 * firmware files, board types, failed enumerations, zero-client operations and keyboard scan
 * codes.
 */
using System;
using System.Windows.Forms;

namespace VelraNia
{
    /// <summary>
    /// To make MessageBox as Window Form child
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Stores the handle as given, without checking it, so that a dialog shown with this
        /// wrapper as owner is tied to that window.
        /// </summary>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }

    public class MessageBoxEx
    {
        /// <summary>
        /// Every overload follows the same order. It first calls SetCorrectTopMostDialog(true),
        /// then writes a trace line tagged MESSAGEBOXEX with newlines replaced by spaces so the
        /// trace stays on one line. It then shows the modal MessageBox.Show and calls
        /// SetCorrectTopMostDialog(false) before returning the user's choice. For example,
        /// "Saved\nRestart?" is traced as " Saved Restart?".
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MyCustomWinformControl.SetCorrectTopMostDialog(true);
            CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX,
                                               string.Format(" {0}", text.Replace("\n", " ")));
            DialogResult dr = MessageBox.Show(text, caption, buttons, icon);
            MyCustomWinformControl.SetCorrectTopMostDialog(false);
            return dr;
        }

        /// <summary>
        /// Owner overloads pass owner to MessageBox.Show; a WindowWrapper serves when only a handle
        /// is available. A zero handle (the desktop; Process.MainWindowHandle is always 0 under Mono,
        /// whose MessageBox fails on an owner it does not know) shows the box without an owner.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MyCustomWinformControl.SetCorrectTopMostDialog(true);

            CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX,
                                   string.Format(" {0}", text.Replace("\n", " ")));
            DialogResult dr = MessageBox.Show(owner.Handle == IntPtr.Zero ? null : owner, text, caption, buttons, icon);

            MyCustomWinformControl.SetCorrectTopMostDialog(false);
            return dr;
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            MyCustomWinformControl.SetCorrectTopMostDialog(true);

            CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX,
                                   string.Format(" {0}", text.Replace("\n", " ")));
            DialogResult dr = MessageBox.Show(owner.Handle == IntPtr.Zero ? null : owner, text, caption, buttons);

            MyCustomWinformControl.SetCorrectTopMostDialog(false);
            return dr;
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            MyCustomWinformControl.SetCorrectTopMostDialog(true);

            CommFun.DebugTrace(DEBUG_TAG.MESSAGEBOXEX,
                                   string.Format(" {0}", text.Replace("\n", " ")));
            DialogResult dr = MessageBox.Show(owner.Handle == IntPtr.Zero ? null : owner, text, caption);

            MyCustomWinformControl.SetCorrectTopMostDialog(false);
            return dr;
        }
    }

    /// <summary>
    /// Status given to CommFun.TraceMethodInfo; the catch blocks in CommPowerShell pass RUNING.
    /// </summary>
    public enum METHOD_STATUS
    {
        BEGIN,
        END,
        RUNING
    }

    /// <summary>
    /// Tags for CommFun.DebugTrace; MessageBoxEx uses MESSAGEBOXEX.
    /// </summary>
    public enum DEBUG_TAG
    {
        NONE,
        METHOD,
        THREAD,
        RECEIVEEVENT,
        MULITTASK,
        BACKGROUND,
        PROGRESSBG,
        MESSAGEBOXEX,
        HIGHLIGHT,
    }

    /// <summary>
    /// Pairs a cell's MAC text with an index; as a value type, each copy is independent.
    /// </summary>
    public struct FindCellItem
    {
        public string CellMAC;
        public int Index;
    }

    /// <summary>
    /// Four address parts kept as text; nothing here checks that they are numbers or within range.
    /// </summary>
    public struct IPAddressBox
    {
        public string IPBox1;
        public string IPBox2;
        public string IPBox3;
        public string IPBox4;
    }

    public struct FWInfo
    {
        public bool IsExist; // if the file is not exist, this would be false.
        public string Fullname;
        public string Name;
        /// <summary>
        /// LastVer is a double, so versions compare numerically and 1.10 equals 1.1.
        /// </summary>
        public double LastVer;

        public EST_BOARD_TYPE_ENUM FWType;
    }

    /// <summary>
    /// EST_NOT_DEFINE is 0 and the rest number on implicitly, so EST_SOLVIDOR_M220_3868 is 1 and
    /// EST_3869 is 6. Inserting a member shifts every later value.
    /// </summary>
    public enum EST_BOARD_TYPE_ENUM
    {
        EST_NOT_DEFINE = 0,
        EST_SOLVIDOR_M220_3868,
        EST_SOLVIDOR_M220_3869,
        EST_SOLVIDOR_M230_3869,
        EST_SOLVIDOR_MD100_3869,
        EST_3868,
        EST_3869
    }

    public enum IP_SearchType
    {
        Single,
        Range
    }

    /// <summary>
    /// NODEFINE is 0, which is also the default for an unset field; the rest follow from 1, ending
    /// with HOST_FILE_NOT_EXIST at 5.
    /// </summary>
    public enum FW_VERIFY_CONDITION_ENUM
    {
        NODEFINE = 0,
        CLIENT_MATCH_HOST,
        CLIENT_OLDER_THAN_HOST,
        CLIENT_NEWER_THAN_HOST,
        HOST_BOARDTYPE_NO_MATCH,
        HOST_FILE_NOT_EXIST
    }

    /// <summary>
    /// OLD is 0, DEVICE 1 and DEVICE_BYPORT 2, so a new ENUMERATED_FAILED_SERVER starts with
    /// FailedType OLD and null strings.
    /// </summary>
    public enum ENUMERATED_FAILED_TYPE
    {
        OLD = 0,
        DEVICE, DEVICE_BYPORT
    }

    public struct ENUMERATED_FAILED_SERVER
    {
        public string MAC;
        public string FailedPort;
        public ENUMERATED_FAILED_TYPE FailedType;
    }

    /// <summary>
    /// The values are distinct codes, not separate bits. CHANGE_NETWORK 0x3 equals UNASSIGN 0x1
    /// combined with ASSIGN 0x2, and ENABLE_IDENTIFY 0x50 contains CHANGE_FIRMWARE's 0x10, so test
    /// them by equality rather than by bit masks.
    /// </summary>
    public enum EST_OPERATION : uint
    {
        NODEFINE = 0x00000000,//current default is un-assigned
        UNASSIGN = 0x00000001,//current the zero client is un-assigned
        ASSIGN = 0x00000002,//current the zero client is assigned
        CHANGE_NETWORK = 0x00000003,//current the zero client uses a static ip
        CHANGE_HOKEY = 0x00000004,//current the zero client uses a local HOTKEY setting
        CHANGE_BACKUPHOST = 0x00000005,//current the zero client uses a back-up host setting
        CHANGE_FIRMWARE = 0x00000010,//current the zero client uses a firmware
        RESET_SERVER = 0x00000020,//the zero client should reset
        ENABLE_IDENTIFY = 0x00000050,//the identify for this terminal would be turned on
        DISABLE_IDENTIFY = 0x00000060,//the identify for this terminal would be turned off
        //reserved some settings
        CHANGE_SERVERNAME = 0x00100000,//the name should be change through ICA protocol
        CHANGE_PASSWORD = 0x01000000,
        CHANGE_LOCATION = 0x10000000
    };

    /// <summary>
    /// EN_SCANCODE_ENUM 枚舉列表
    /// USB 鍵盤 a~z 的掃描碼
    /// </summary>
    public enum EN_SCANCODE_ENUM : uint
    {
        /// <summary>
        /// Codes are not in letter order (KEY_A is 0x1e, KEY_B is 0x30), so each key must be looked
        /// up here rather than computed from another.
        /// </summary>
        KEY_A = 0x1e,
        KEY_B = 0x30,
        KEY_C = 0x2e,
        KEY_D = 0x20,
        KEY_E = 0x12,
        KEY_F = 0x21,
        KEY_G = 0x22,
        KEY_H = 0x23,
        KEY_I = 0x17,
        KEY_J = 0x24,
        KEY_K = 0x25,
        KEY_L = 0x26,
        KEY_M = 0x32,
        KEY_N = 0x31,
        KEY_O = 0x18,
        KEY_P = 0x19,
        KEY_Q = 0x10,
        KEY_R = 0x13,
        KEY_S = 0x1f,
        KEY_T = 0x14,
        KEY_U = 0x16,
        KEY_V = 0x2f,
        KEY_W = 0x11,
        KEY_X = 0x2d,
        KEY_Y = 0x15,
        KEY_Z = 0x2c
    }

    /// <summary>
    /// Members number in declaration order, from ERROR at 0 to NONE at 4.
    /// </summary>
    public enum MSGBOX_STATUS
    {
        /// <summary>
        /// 通常是 OK 而已
        /// </summary>
        ERROR,
        WARNING,
        INFO,
        /// <summary>
        /// Yes / No
        /// </summary>
        QUESTION,
        NONE
    }
}
