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
    /// Display power saving: minutes until the display turns off, 0 = never. Sent to the
    /// station as one byte.
    /// </summary>
    public enum POWERSAVING_VALUE
    {
        NEVER = 0,
        MIN_1 = 1,
        MIN_2 = 2,
        MIN_3 = 3,
        MIN_5 = 5,
        MIN_10 = 10,
        MIN_15 = 15,
        MIN_20 = 20,
        MIN_25 = 25,
        MIN_30 = 30,
        MIN_45 = 45,
        HR_1 = 60,
        HR_2 = 120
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
