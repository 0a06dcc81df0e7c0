/*
 * Declares private delegate types whose signatures match methods that take a table ID, flags, a
 * row index, a value or a count. Declaring them lets those methods be passed as Delegate values,
 * for instance to Control.Invoke, where the argument list must match the signature exactly.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;
using ObjectTable.Models;

namespace VelraNia
{
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
        #region Delegate

        private delegate void InvokeMethodDelegate();

        #region Task
        private delegate System.Collections.Generic.List<int> GetCheckedToSelectionsDelegate();
        #endregion Task

        #region Progress
        private delegate void InvokeShowProgressingDelegate(bool bInProcessing);
        private delegate void InvokeMethodShowProgressBar(TABLE_ID tabID, bool bShow);
        /// <summary>
        /// Takes the table, the row index within it and the new bar value as separate arguments.
        /// </summary>
        private delegate void InvokeMethodSetProgressBarValue(TABLE_ID tabID, int nRowID, int nValue);
        #endregion Progress

        #region BTN
        private delegate void InvokeMethodSetEnableAllCheckBoxDelegate(TABLE_ID table, bool bEnable);
        #endregion BTN

        #region CheckAll
        private delegate void InvokeMethodSetSelecteAllItemByTableDelegate(TABLE_ID table, bool bCheck);
        private delegate void InvokeMethodSetSelecteAllItemDelegate(bool bCheck);
        #endregion CheckAll

        #region Tablemode
        /// <summary>
        /// Carries the previous selection as an int array, so a whole set of selected rows can be
        /// handed back in one call.
        /// </summary>
        private delegate void InvokeSetTableModelSelectionDelegate(int[] nOldSel);
        #endregion Tablemode

        #region UpdateFinish
        private delegate void InvokeMethodBoolDelegate(bool bResult);
        #endregion UpdateFinish

        #region StatusBar
        /// <summary>
        /// Takes only a count and no table ID.
        /// </summary>
        private delegate void InvokeMethodSetStatusBarDelegate(int nCount);
        #endregion StatusBar
        #endregion Delegate
    }
}
