/*
 * Enums shared by the tables, the search dialog, the display power saving and the association
 * recovery.
 */
using System;

namespace VelraNia
{
    /// <summary>
    /// Which station table a call is about. NONE (0) is the start value of an unset field.
    /// </summary>
    public enum TABLE_ID
    {
        NONE = 0,
        SCAN,
        ASSIGNMENT,
        ALL,
        EMPTY
    }

    /// <summary>
    /// Display power saving: the byte a station keeps for the time until its display turns
    /// off, 0 = never. The values are the ones Dlg_TurnOffAllTheDisplay reads back into its
    /// combo entries (2 = 1 minute ... 240 = 2 hours).
    /// </summary>
    public enum POWERSAVING_VALUE
    {
        NEVER = 0,
        MIN_1 = 2,
        MIN_2 = 4,
        MIN_3 = 6,
        MIN_5 = 10,
        MIN_10 = 20,
        MIN_15 = 30,
        MIN_20 = 40,
        MIN_25 = 50,
        MIN_30 = 60,
        MIN_45 = 80,
        HR_1 = 120,
        HR_2 = 240
    }

    /// <summary>
    /// States of the search dialog's buttons and status text.
    /// </summary>
    public enum UIStyle
    {
        Default,
        DefaultNoMatchCase,
        InitFindNextNoMatchCase,
        FindNextBehavior,
        FindPreviousBehavior,
        FindBothBehavior,
        MatchNoItem,
        MatchMoreThanOneItem,
        MatchSelectAll
    }

    /// <summary>
    /// The input control the search dialog shows for the chosen column.
    /// </summary>
    public enum UIControl
    {
        TextBox,
        ComboBox,
        IPAddressBox
    }

    /// <summary>
    /// Colouring of the tables while searching.
    /// </summary>
    public enum TableStyle
    {
        AllToDefault,
        ScanToDefault,
        AssignToDefault,
        ActiveTableToDefault,
        ScanToFindStyle,
        AssignToFindStyle,
        ActiveTableToFindStyle
    }

    public static class ODR10DLL
    {
        /// <summary>
        /// Device status of a station (NetUSBServers.Device_status). 1 and 2 both show as
        /// connected; WAIT_REMOTE is the one held by a remote session, on which tasks are refused.
        /// </summary>
        public enum STATUS : uint
        {
            WAIT_REMOTE = 2
        }
    }

    /// <summary>
    /// Association-failure recovery; any other value read from the registry turns it on.
    /// </summary>
    public enum EM_ASSOCIATION_FAIL_MODE
    {
        MODE_DISABLE = 0
    }
}
