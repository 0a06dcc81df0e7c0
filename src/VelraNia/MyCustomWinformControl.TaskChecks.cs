/*
 * Gates the task buttons, confirms that a server still appears in the device tables, classifies
 * server firmware against the host's firmware files, and handles keyboard, selection, focus and
 * mouse events of the host, scan and assignment tables. The scan table's focus handler sets
 * m_ActiveTable, and the focus, selection and cell handlers refresh the checked-row selection and
 * the task buttons through Invoke. CanBeExecuted later reads the active table's checked rows by
 * fixed cell positions to allow or refuse a BTN_TASK. IsExistNetUSBServer reads the active server
 * once, then calls DoubleConfirmIsExistNetUSBServer up to three times with sleeps between the
 * calls, and either step may stop the progress bar. IsFWAutoUpdating sets m_bAutomationFWUpdate
 * under the server-list reader lock, and while that flag is true, or while m_ProgressBarWorker is
 * busy, the scan and assignment key handlers ignore keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


using ObjectTable;
using ObjectTable.Events;
using ObjectTable.Models;
using System.Security;
namespace VelraNia
{
    public partial class MyCustomWinformControl : UserControl
    {
        #region === ++ Member ++ ===
        #endregion

        #region === ++ 按鈕動作是否可執行 ++ ===

        /// <summary>
        /// Decides whether the button task may run on the checked rows of the active table. Every
        /// refusal shows a message before returning false, so a caller only has to act on true. An
        /// empty selection on the scan table, or any table other than scan and assignment, passes
        /// with true.
        /// </summary>
        private bool CanBeExecuted(BTN_TASK DoTaskButton)
        {
            // Starts as true, and every refusal path sets it to false just before returning, so
            // any path that matches no rule returns the initial true.
            bool bCando = true;
            // The empty list is replaced at once by the checked-row indices, so its only use is to
            // make sure the variable is never null.
            List<int> lsSelections = new List<int>();
            string strINUSERNUM = string.Empty;
            string strINTERMINALNUM = string.Empty;
            string strISCROSS_SUBNET = string.Empty;
            // Holds the message text for the refusal about to be shown, and is passed straight to
            // ShowCanNotBeExecutedMessage.
            string strDetail = string.Empty;

            int nINUSERNUM = 0;
            int nINTERMINALNUM = 0;
            // The two aggregate flags start true so that ANDing one result per row leaves them
            // true only if every checked row matches.
            bool bAreNOTClientStatus = true;
            bool bAreegalSSUI = true;
            // The per-row results are recomputed for every row in the loops, and their starting
            // values here only matter before the first row is read.
            bool bAllAssignedHaveConnectNums = false;
            bool bAllAssignedNoHaveConnectNums = false;
            // Receives the number read from cell 14. A value of 0 triggers the different-segment
            // refusal, and the multi-row branches also require it to be exactly 1 before their
            // flag branches apply.
            int nDoMultiSelectAssigned = 0;

            // The checked boxes, not the highlighted row, make up the selection. Each entry is a
            // row index into whichever table is active.
            lsSelections = GetCheckBox_CheckedToSelectionsSafe();
            // The scan table has two rule sets chosen by host: one when the active host is this
            // machine and a second, broader one for any other host.
            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                // Compares the active host name with the local host name, so a host entry for this
                // machine takes the local rules.
                if (m_ActiveHostName == CommFun.GetLocalHostName())
                {
                    //若是,進行單一動作使用者介面指派
                    //ScanTable > Single, Assignment > Single
                    #region === 單選掃描表且在本機端 === 
                    if (lsSelections.Count == 1)
                    {
                        #region === 單選掃描表且在本機端，條件處理 ===
                        //藉由取得正被User所選取的Index值 並訪問此Index值去取得相關StatusNO
                        int nTableIndex = lsSelections[0];
                        // Rows of the scan table are read by fixed column position: cell 16 holds
                        // the status number, 15 the client connection count and 14 the same-subnet
                        // flag. Reordering the table's columns breaks every check in this method.
                        strINTERMINALNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                        // Convert.ToInt32 throws on a non-numeric cell. Nothing in this method
                        // catches it, so the exception reaches the caller.
                        nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);
                        // Cell 15 holds the client connection count. It is 0 for an idle device,
                        // and any other value counts as occupied in the checks below.
                        strINUSERNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                        nINUSERNUM = Convert.ToInt32(strINUSERNUM);
                        strISCROSS_SUBNET = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[14].Data.ToString();
                        // The value from cell 14 is kept in nDoMultiSelectAssigned, and the
                        // single-row check below compares it against 0 only.
                        nDoMultiSelectAssigned = Convert.ToInt32(strISCROSS_SUBNET);

                        //條件之一:網路錯誤不被執行
                        if ((nINTERMINALNUM == 10) ||
                            (nINTERMINALNUM == 12))
                        {
                            // Statuses 10 and 12 are refused before any other rule, whatever the
                            // task and connection count.
                            strDetail = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        //條件之ㄧ:在指派列表顯示有連現數則使用者不能在掃瞄表中進行Unassign的動作 
                        if ((nINTERMINALNUM == 8) ||
                            (nINTERMINALNUM == 9))
                        {
                            // Status 8 or 9 with zero connections allows only unassign. For
                            // example, a row with status 9, 0 connections and the assign task gets
                            // the assigned warning with that button's name.
                            if (nINUSERNUM == 0)
                            {
                                if (DoTaskButton == BTN_TASK.UNASSIGN)
                                {
                                    return bCando;
                                }
                                // GetTaskButtonName supplies the button name that fills the
                                // placeholder in the warning format string.
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                        }
                        //client > 8(零連線掃描) & (客戶端連線數<>0) > enable none
                        //client > 9(零連線鎖定) & (客戶端連線數<>0) > enable none
                        if ((nINTERMINALNUM == 8) || (nINTERMINALNUM == 9))
                        {
                            // Status 8 or 9 with one or more connections refuses every task,
                            // including unassign, with the occupied message.
                            if (nINUSERNUM != 0)
                            {
                                strDetail = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                        }

                        //條件之一:跨網段不被執行
                        if (nDoMultiSelectAssigned == 0)
                        {
                            // The network task still passes when cell 14 holds 0. Because the
                            // status 8/9 rules run first, a row with status 8, 0 connections and
                            // subnet 0 is refused for network by the assigned warning instead.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                return bCando;
                            }
                            strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        // Statuses 4 and 5 allow everything except unassign. A status not matched
                        // above falls through to the end of the method and returns true.
                        if ((nINTERMINALNUM == 4) ||
                            (nINTERMINALNUM == 5))
                        {
                            // Unassign on a status 4 or 5 row is refused as not assigned, and
                            // every other task returns true.
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            return bCando;
                        }
                        #endregion
                    }

                    // With several rows checked, the two flags record whether every row has status
                    // 4/5 with zero connections (bAreNOTClientStatus) or whether every row has
                    // status 6–9 with zero connections (bAreegalSSUI). Example: rows (status 4, 0
                    // users) and (status 8, 0 users) clear both flags, so only the final else
                    // branch applies.
                    if (lsSelections.Count > 1)
                    {
                        //允許執行Unassign 或 Network檢查
                        bAreNOTClientStatus = true;
                        // Reset on each entry so that a previous call's results cannot leak into
                        // this aggregation.
                        bAreegalSSUI = true;
                        bAllAssignedHaveConnectNums = false;
                        bAllAssignedNoHaveConnectNums = false;
                        // Counts rows with status 6–9 that have connections.
                        int nNumAssignedHaveConnectNums = 0;
                        // Walks the checked rows in selection order, and each row updates the two
                        // aggregate flags through the per-row results.
                        for (int i = 0; i < lsSelections.Count; i++)
                        {
                            // Each entry is a row index into the scan table's TableModel, read by
                            // the same fixed cell positions as in the single-row case.
                            int nTableIndex = lsSelections[i];
                            strINUSERNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                            nINUSERNUM = Convert.ToInt32(strINUSERNUM);

                            strINTERMINALNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                            nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);
                            strISCROSS_SUBNET = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[14].Data.ToString();
                            // After the loop this variable holds the last row read, either the row
                            // that broke out with 0 or the final checked row.
                            nDoMultiSelectAssigned = Convert.ToInt32(strISCROSS_SUBNET);

                            // Any row with subnet flag 0 stops the scan. nDoMultiSelectAssigned
                            // keeps that 0, and the check after the loop then refuses the whole
                            // selection.
                            if (nDoMultiSelectAssigned == 0)
                            {
                                strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                bAreNOTClientStatus = false;
                                bAreegalSSUI = false;
                                break;
                            }

                            // A row counts toward the not-assigned-and-idle flag only when its
                            // status is 4 or 5 and its connection count is 0.
                            if ((nINTERMINALNUM == 4) || (nINTERMINALNUM == 5))
                            {
                                if (nINUSERNUM == 0)
                                {
                                    bAllAssignedNoHaveConnectNums = true;
                                }
                                else
                                {
                                    bAllAssignedNoHaveConnectNums = false;
                                }
                            }
                            else
                            {
                                bAllAssignedNoHaveConnectNums = false;
                            }
                            //允許執行Assign檢查

                            if ((nINTERMINALNUM == 8) ||
                                (nINTERMINALNUM == 9) || 
                                (nINTERMINALNUM == 6) || 
                                (nINTERMINALNUM == 7))
                            {
                                // A row counts toward the assigned-and-idle flag only when its
                                // status is 6, 7, 8 or 9 and its connection count is 0.
                                if (nINUSERNUM == 0)
                                {
                                    bAllAssignedHaveConnectNums = true;
                                }
                                else
                                {
                                    // This count is incremented but never read. Only the flags
                                    // decide the outcome.
                                    nNumAssignedHaveConnectNums++;
                                    bAllAssignedHaveConnectNums = false;
                                }
                            }
                            else
                            {
                                bAllAssignedHaveConnectNums = false;
                            }
                            // The per-row values are ANDed into the flags, so one non-matching row
                            // clears a flag for the whole selection.
                            bAreNOTClientStatus &= bAllAssignedNoHaveConnectNums;
                            bAreegalSSUI &= bAllAssignedHaveConnectNums;
                        }

                         //跨網段不被執行
                        if (nDoMultiSelectAssigned == 0)
                        {
                            // A break on subnet flag 0 leaves the variable at 0, so the whole
                            // selection is refused here whatever the task.
                            strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        // All rows unassigned and idle allows only the network task, and refuses
                        // unassign as "not assigned".
                        if (bAreNOTClientStatus && (nDoMultiSelectAssigned == 1))
                        {
                            // Reached only when every row has status 4/5 with zero connections and
                            // the last row's subnet flag is exactly 1. A flag of any other nonzero
                            // value skips both flag branches and goes to the final else.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                return bCando;
                            }
                            else if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            // Any task other than network and unassign is refused for a multi-row
                            // selection, with the button name inserted in the message.
                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                        else if (bAreegalSSUI && (nDoMultiSelectAssigned == 1))
                        {
                            // When every row has status 6–9 with zero connections, unassign is
                            // allowed and network is refused with the assigned warning.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            else if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                return bCando;
                            }
                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                        else
                        {

                            // Mixed selections, such as one idle status 4 row and one status 8 row
                            // with connections, clear both flags and end here. Network and
                            // unassign get the assigned warning, and every other task gets the
                            // multi-task warning.
                            if (DoTaskButton == BTN_TASK.NETWORK || DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }

                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                        
                    }
                    #endregion
                }
                else
                {
                    //若否，進行多元動作使用者介面指派
                    #region === 單選掃描表且不在本機端 === 
                    if (lsSelections.Count == 1)
                    {
                        #region === 單選掃描表且不在本機端，條件處理 === 
                        //藉由取得正被User所選取的Index值 並訪問此Index值去取得相關StatusNO
                        int nTableIndex = lsSelections[0];
                        // The remote-host single-row rules read the same three cells, 16, 15 and
                        // 14, from the scan table.
                        strINTERMINALNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                        nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);
                        strINUSERNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                        nINUSERNUM = Convert.ToInt32(strINUSERNUM);
                        strISCROSS_SUBNET = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[14].Data.ToString();
                        nDoMultiSelectAssigned = Convert.ToInt32(strISCROSS_SUBNET);

                        //條件之一:網路錯誤不被執行
                        if ((nINTERMINALNUM == 10) ||
                            (nINTERMINALNUM == 12))
                        {
                            // Statuses 10 and 12 are refused first, exactly as on the local host.
                            strDetail = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        //條件之ㄧ:在指派列表顯示有連線數則使用者不能在掃瞄表中進行Unassign的動作
                        if ((nINTERMINALNUM == 8) ||
                            (nINTERMINALNUM == 9) ||
                            (nINTERMINALNUM == 6) ||
                            (nINTERMINALNUM == 7))
                        {
                            // The remote rule covers statuses 6 and 7 as well as 8 and 9. A remote
                            // row with status 6, 0 connections and the unassign task returns true,
                            // while any other task is refused with the assigned warning.
                            if (nINUSERNUM == 0)
                            {
                                if (DoTaskButton == BTN_TASK.UNASSIGN)
                                {
                                    return bCando;
                                }
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                        }
                        
                        //條件之ㄧ:在指派列表顯示有連線數則使用者不能在掃瞄表中進行Unassign的動作
                        if ((nINTERMINALNUM == 8) ||
                            (nINTERMINALNUM == 9)||
                            (nINTERMINALNUM == 6) ||
                            (nINTERMINALNUM == 7))
                        {
                            // Unlike the local branch, an occupied device on a remote host is
                            // refused with the network-error message, not the occupied one.
                            if (nINUSERNUM != 0)
                            {
                                strDetail = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                        }

                        //條件之一:跨網段不被執行
                        if (nDoMultiSelectAssigned == 0)
                        {
                            // As in the local branch, subnet flag 0 still allows the network task
                            // and refuses all others with the different-segment reminder.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                return bCando;
                            }
                            strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        // Status 4 or 5 refuses unassign and allows every other task, the same as
                        // on the local host.
                        if ((nINTERMINALNUM == 4) ||
                            (nINTERMINALNUM == 5))
                        {
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            return bCando;
                        }
                        #endregion
                    }

                    // The remote multi-row rules repeat the local multi-row aggregation and
                    // outcomes, step for step.
                    if (lsSelections.Count > 1)
                    {
                        //允許執行Unassign 或 Network檢查
                        bAreNOTClientStatus = true;
                        bAreegalSSUI = true;
                        bAllAssignedHaveConnectNums = false;
                        bAllAssignedNoHaveConnectNums = false;
                        int nNumAssignedHaveConnectNums = 0;
                        // Each checked row is read by cells 15, 16 and 14, and the flags are ANDed
                        // just as in the local loop.
                        for (int i = 0; i < lsSelections.Count; i++)
                        {
                            int nTableIndex = lsSelections[i];
                            strINUSERNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                            nINUSERNUM = Convert.ToInt32(strINUSERNUM);

                            strINTERMINALNUM = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                            nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);
                            strISCROSS_SUBNET = m_obtDeviceScanlvi.TableModel.Rows[nTableIndex].Cells[14].Data.ToString();
                            nDoMultiSelectAssigned = Convert.ToInt32(strISCROSS_SUBNET);

                            if (nDoMultiSelectAssigned == 0)
                            {
                                strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                bAreNOTClientStatus = false;
                                bAreegalSSUI = false;
                                break;
                            }

                            if ((nINTERMINALNUM == 4) || (nINTERMINALNUM == 5))
                            {
                                if (nINUSERNUM == 0)
                                {
                                    bAllAssignedNoHaveConnectNums = true;
                                }
                                else
                                {
                                    bAllAssignedNoHaveConnectNums = false;
                                }
                            }
                            else
                            {
                                bAllAssignedNoHaveConnectNums = false;
                            }
                            //允許執行Assign檢查
                            if ((nINTERMINALNUM == 8) || 
                                (nINTERMINALNUM == 9) || 
                                (nINTERMINALNUM == 6) ||
                                (nINTERMINALNUM == 7))
                            {
                                if (nINUSERNUM == 0)
                                {
                                    bAllAssignedHaveConnectNums = true;
                                }
                                else
                                {
                                    nNumAssignedHaveConnectNums++;
                                    bAllAssignedHaveConnectNums = false;
                                }
                            }
                            else
                            {
                                bAllAssignedHaveConnectNums = false;
                            }
                            bAreNOTClientStatus &= bAllAssignedNoHaveConnectNums;
                            bAreegalSSUI &= bAllAssignedHaveConnectNums;
                        }

                        //跨網段不被執行
                        if (nDoMultiSelectAssigned == 0)
                        {
                            // A different-segment row anywhere before the break refuses the whole
                            // remote selection.
                            strDetail = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }

                        // Every row with status 4/5, zero connections and a last subnet flag of 1
                        // allows network only, and refuses unassign as not assigned.
                        if (bAreNOTClientStatus && (nDoMultiSelectAssigned == 1))
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                return bCando;
                            }
                            else if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                        else if (bAreegalSSUI && (nDoMultiSelectAssigned == 1))
                        {
                            // Every row with status 6–9 and zero connections allows unassign only,
                            // and refuses network with the assigned warning.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }
                            else if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                return bCando;
                            }
                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                        else
                        {
                            // Any other mix of rows refuses every task, with the message chosen by
                            // whether the task is network/unassign or something else.
                            if (DoTaskButton == BTN_TASK.NETWORK || DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strDetail = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCando = false;
                                ShowCanNotBeExecutedMessage(strDetail);
                                return bCando;
                            }

                            strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCando = false;
                            ShowCanNotBeExecutedMessage(strDetail);
                            return bCando;
                        }
                    }
                    #endregion
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                // On the assignment table, an empty selection and the local host both allow every
                // task without any check.
                if (lsSelections.Count <= 0)
                {
                    // An empty checked list on the assignment table returns true before any row is
                    // read.
                    return bCando;
                }
                // On the local host the assignment table is never checked row by row, so every
                // task passes.
                if (m_ActiveHostName == CommFun.GetLocalHostName())
                {
                    return bCando;
                }
                // A single remote row is read from the assignment table's cells 15 and 16. Cell 14
                // is not consulted here.
                if (lsSelections.Count == 1)
                {
                    #region === 多元掃描表且不在本機端(單選) === 

                    //藉由取得正被User所選取的Index值 並訪問此Index值去取得相關StatusNO
                    int nTableIndex = lsSelections[0];
                    // Uses the same column positions as the scan table, so the two tables must
                    // keep matching layouts for these cells.
                    strINUSERNUM = m_obtDeviceAssignlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                    nINUSERNUM = Convert.ToInt32(strINUSERNUM);
                    strINTERMINALNUM = m_obtDeviceAssignlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                    nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);

                    // Only statuses 8 and 9 are checked here. Any other status on a single row
                    // falls through to the refusals at the end of the method.
                    if ((nINTERMINALNUM == 8) || (nINTERMINALNUM == 9))
                    {
                        if (nINUSERNUM == 0)
                        {
                            // Status 8 or 9 with zero connections allows every task on a single
                            // remote row.
                            return bCando;
                        }
                        // Status 8 or 9 with connections refuses every task with the occupied
                        // message, before the common refusals below are reached.
                        strDetail = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                        bCando = false;
                        ShowCanNotBeExecutedMessage(strDetail);
                        return bCando;
                    }


                    #endregion
                }
                
                    //==========多選==========
                    //AssignTable > Multi, Assignment > Multi, OtherControl
                if (lsSelections.Count > 1)
                {
                    //允許執行Unassign 或 Network檢查
                    bAreNOTClientStatus = true;
                    // Only bAreNOTClientStatus aggregates here, and it ends true only if every
                    // checked row has status 8 or 9 with zero connections.
                    bAllAssignedHaveConnectNums = false;
                    // No subnet or network-error check runs in this loop. Status and connection
                    // count are the only inputs.
                    for (int i = 0; i < lsSelections.Count; i++)
                    {
                        int nTableIndex = lsSelections[i];
                        strINUSERNUM = m_obtDeviceAssignlvi.TableModel.Rows[nTableIndex].Cells[15].Data.ToString();
                        nINUSERNUM = Convert.ToInt32(strINUSERNUM);
                        strINTERMINALNUM = m_obtDeviceAssignlvi.TableModel.Rows[nTableIndex].Cells[16].Data.ToString();
                        nINTERMINALNUM = Convert.ToInt32(strINTERMINALNUM);

                        // Every checked row must be status 8 or 9 with zero connections. Only then
                        // does the method return true before the common refusals below.
                        if ((nINTERMINALNUM == 8) || (nINTERMINALNUM == 9))
                        {
                            if (nINUSERNUM == 0)
                            {
                                bAllAssignedHaveConnectNums = true;
                            }
                            else
                            {
                                bAllAssignedHaveConnectNums = false;
                            }
                        }
                        else
                        {
                            bAllAssignedHaveConnectNums = false;
                        }
                        bAreNOTClientStatus &= bAllAssignedHaveConnectNums;
                    }

                    // For example, two rows both with status 9 and 0 connections return true here.
                    // One row with status 8 and 2 connections clears the flag and falls through to
                    // the refusals.
                    if (bAreNOTClientStatus)
                    {
                        return bCando;
                    }
                }

                // Reached by a single row that is not idle 8/9, or a multi-selection that failed
                // the all-idle check.
                if (DoTaskButton == BTN_TASK.UNASSIGN)
                {
                    // Unassign is refused with the occupied message, and every other task with the
                    // multi-task message naming the button.
                    strDetail = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                    bCando = false;
                    ShowCanNotBeExecutedMessage(strDetail);
                    return bCando;
                }
                // This refusal is also reached by a single remote row whose status is not 8 or 9.
                strDetail = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                bCando = false;
                ShowCanNotBeExecutedMessage(strDetail);
                return bCando;
            }
            // Besides the empty and other-table cases, a single scan row whose status and flags
            // match none of the rules, such as status 3 with subnet flag 1, ends here with true on
            // either host.
            return bCando;
        }
        /// <summary>
        /// Waits nSleepTime milliseconds, then checks whether the server's MAC still appears in
        /// column 9 of the scan table or the assignment table. A server that is found in neither
        /// stops a running progress bar. Exceptions are logged and the method returns false.
        /// </summary>
        private bool DoubleConfirmIsExistNetUSBServer(NetUSBServers _sNetSvr, int nSleepTime)
        {
            // Stays false unless a row match sets it, so a caught exception also reports the
            // server as missing.
            bool bDoubleConfirmIsExist = false;
            try
            {
                // Traces entry with the RUNING status; the catch block traces the same status
                // before logging the exception.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(DEBUG_TAG.HIGHLIGHT, string.Format("DoubleConfirmIsExistNetUSBServer delay = {0} >>>", nSleepTime));
                // Blocks the calling thread for the whole delay. A delay of 0 returns at once, and
                // the check then runs immediately.
                Thread.Sleep(nSleepTime);

                //Discontinuous update display value situation
                if (_sNetSvr.MAC == 0)
                {
                    // A MAC of 0 returns false before any table is scanned. Called through
                    // IsExistNetUSBServer, all three attempts fail this way, so the missing-device
                    // message follows after the full delays.
                    return false;
                }
                // Logs the scan table row count before the MAC search.
                CommFun.DebugTrace(DEBUG_TAG.METHOD, string.Format("IsExistNetUSBServer DeviceScanList Total = {0} >>>", m_obtDeviceScanlvi.TableModel.Rows.Count));
                // Searches the scan table first, and the assignment table only if no scan row
                // matched.
                foreach (Row r in m_obtDeviceScanlvi.TableModel.Rows)
                {
                    // The match is on the decimal text of the MAC, so column 9 must hold
                    // MAC.ToString() and not a formatted address.
                    if (r.Cells[9].Data.ToString() == _sNetSvr.MAC.ToString())
                    {
                        // Exist
                        bDoubleConfirmIsExist = true;
                        break;
                    }
                }
                if (!bDoubleConfirmIsExist)
                {
                    // Logs the assignment table row count before the fallback search.
                    CommFun.DebugTrace(DEBUG_TAG.METHOD, string.Format("IsExistNetUSBServer DeviceAssignList Total = {0} >>>", m_obtDeviceAssignlvi.TableModel.Rows.Count));
                    foreach (Row r in m_obtDeviceAssignlvi.TableModel.Rows)
                    {
                        if (r.Cells[9].Data.ToString() == _sNetSvr.MAC.ToString())
                        {
                            // Exist
                            bDoubleConfirmIsExist = true;
                            break;
                        }
                    }
                }
                // The progress bar is stopped only when the server is found in neither table and
                // the worker exists and is busy.
                if (!bDoubleConfirmIsExist)
                {
                    //update display immediately
                    if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                    {
                        StopProgressBar();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, leaving the result at false.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            // True means the MAC text was found in column 9 of at least one of the two tables.
            return bDoubleConfirmIsExist;
        }
        /// <summary>
        /// Confirms the active server still exists by checking up to three times with growing
        /// delays. With the extension flag set, the delays are 0, 10 s and 15 s, so up to about 25
        /// s on the calling thread; otherwise 0, 2 s and 3 s. Only after all three misses does it
        /// report false and show the missing-device message.
        /// </summary>
        private bool IsExistNetUSBServer()
        {
            // Starts as true and is set to false only after all three checks miss.
            bool bCando = true;
            // The server is read once, under the lock, before the delays. Later changes to the
            // active server are not seen by these checks.
            NetUSBServers _sNetSvr = SetReadActiveNetSvrLock();
            // Points at one of the two fixed delay arrays, chosen below by the extension flag.
            int[] nSleepDelay = null;
            // Delays in milliseconds for the three attempts: 0, 2000 and 3000, about 5 seconds in
            // total.
            int[] nSleepAssignDelay = { 0, 2000, 3000 };
            // Delays in milliseconds for the three attempts: 0, 10000 and 15000, about 25 seconds
            // in total.
            int[] nSleepCreateDelay = { 0, 10000, 15000 };

            try
            {
                // m_bExtensionOfTimeToCheckIsExistNetUSBServer selects the longer delays, and when
                // it is false the shorter ones are used.
                if (m_bExtensionOfTimeToCheckIsExistNetUSBServer)
                {
                    nSleepDelay = nSleepCreateDelay;
                }
                else
                {
                    nSleepDelay = nSleepAssignDelay;
                }

                // The first attempt uses delay 0, so a server already present returns true without
                // any sleep.
                if (!DoubleConfirmIsExistNetUSBServer(_sNetSvr, nSleepDelay[0]))
                {
                    // Each later attempt runs only after the previous one missed, so a hit on the
                    // second attempt skips the third delay.
                    if (!DoubleConfirmIsExistNetUSBServer(_sNetSvr, nSleepDelay[1]))
                    {
                        // With the short delays, a server that never appears costs 0 + 2000 + 3000
                        // = 5000 ms before this branch runs.
                        if (!DoubleConfirmIsExistNetUSBServer(_sNetSvr, nSleepDelay[2]))
                        {
                            // The active server is reset to an empty record only when no progress
                            // worker exists.
                            if (m_ProgressBarWorker == null)
                            {
                                // StopProgressBar is called here even though no worker exists, and
                                // then the active server is cleared through the write lock.
                                StopProgressBar();
                                SetWriteActiveNetSvrLock(new NetUSBServers());
                            }
                            bCando = false;
                            // The message receives the server read at the start, not the cleared
                            // record.
                            ShowDeviceDoesNotExistMessage(_sNetSvr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception escaping to here is logged and swallowed. One thrown before the
                // false assignment leaves the return value true.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            // True is returned both when the server was found and when no check reached the
            // refusal.
            return bCando;
        }
        /// <summary>
        /// Returns false when the server firmware is below the newest file for its board type, or
        /// reads as 255.255. Board types 6 and 5 have their own files; any other type compares
        /// against a default FWInfo. FWfullpath is always set, even when true is returned.
        /// </summary>
        private bool IsLastFWVer(NetUSBServers Obj, out string FWfullpath)
        {
            // Starts as true and becomes false only through the version comparison.
            bool bLastFWVer = true;
            // The firmware version string is converted to a double so that it can be compared
            // numerically with LastVer.
            double dFWVersion = CommFun.FWVersion2Double(Obj.FWVersion);
            FWInfo fwi;

            // Board type 6 uses FW_3869_LAST_VER and board type 5 uses FW_3868_LAST_VER.
            if (Obj.BoardType == 6)
            {
                fwi = BinFun.FW_3869_LAST_VER;
            }
            else if (Obj.BoardType == 5)
            {
                fwi = BinFun.FW_3868_LAST_VER;
            }
            else
            {
                // Other board types compare against a fresh FWInfo from InitializeFWInfo.
                fwi = BinFun.InitializeFWInfo();
            }

            // The version 255.255 counts as outdated, whatever the file version is.
            if ((dFWVersion == 255.255) || (dFWVersion < fwi.LastVer))
            {
                bLastFWVer = false;
            }
            // The full name of the chosen FWInfo is returned through the out parameter for the
            // caller to use.
            FWfullpath = fwi.Fullname;
            return bLastFWVer;
        }
        //2.server firmware version lower than the real FW version in current system.
        //3.server firmware version newer than the real FW version in current system.
        //4.server firmware version match the real FW version in current system.
        private FW_VERIFY_CONDITION_ENUM GetFWVerifyCondition(NetUSBServers Obj, out string FWfullpath)
        {
            // NODEFINE stays only if none of the ordered checks below assigns a condition.
            FW_VERIFY_CONDITION_ENUM bCondition = FW_VERIFY_CONDITION_ENUM.NODEFINE;
            double dFWVersion = CommFun.FWVersion2Double(Obj.FWVersion);
            // The new FWInfo is replaced in every branch below, so it only gives the variable a
            // starting value.
            FWInfo fwi = new FWInfo();
            // Assigned first so the out parameter has a value, then overwritten by the chosen
            // FWInfo's full name.
            FWfullpath = string.Empty;

            if (Obj.BoardType == 6)
            {
                fwi = BinFun.FW_3869_LAST_VER;
            }
            else if (Obj.BoardType == 5)
            {
                fwi = BinFun.FW_3868_LAST_VER;
            }
            else
            {
                fwi = BinFun.InitializeFWInfo();
            }

            // Set before the checks, so the caller receives the path even when the condition
            // reports a missing file or a board mismatch.
            FWfullpath = fwi.Fullname;

            // Missing host files take priority over any version comparison. If neither firmware
            // file exists, every board type reports HOST_FILE_NOT_EXIST.
            if (!BinFun.FW_3868_LAST_VER.IsExist && !BinFun.FW_3869_LAST_VER.IsExist)
            {
                bCondition = FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST;
            }
            else if ((Obj.BoardType == 6) && !BinFun.FW_3869_LAST_VER.IsExist)
            {
                // Board type 6 needs FW_3869_LAST_VER to exist, even when the other file does.
                bCondition = FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST;
            }
            else if ((Obj.BoardType == 5) && !BinFun.FW_3868_LAST_VER.IsExist)
            {
                // For example, board type 5 with only the 3869 file present reports
                // HOST_FILE_NOT_EXIST here.
                bCondition = FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST;
            }
            else if (string.IsNullOrEmpty(FWfullpath))
            {
                // A board type other than 5 or 6 reaches here with the FWInfo from
                // InitializeFWInfo, and a null or empty Fullname gives HOST_BOARDTYPE_NO_MATCH.
                bCondition = FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH;
            }
            else if ((dFWVersion == 255.255) || (dFWVersion < fwi.LastVer))
            {
                // For example, a converted version of 1.05 against a LastVer of 1.10 gives
                // CLIENT_OLDER_THAN_HOST. A version of exactly 255.255 gives the same result.
                bCondition = FW_VERIFY_CONDITION_ENUM.CLIENT_OLDER_THAN_HOST;
            }
            else if (dFWVersion > fwi.LastVer)
            {
                // A converted version above LastVer, such as 1.20 against 1.10, gives
                // CLIENT_NEWER_THAN_HOST.
                bCondition = FW_VERIFY_CONDITION_ENUM.CLIENT_NEWER_THAN_HOST;
            }
            else if (dFWVersion == fwi.LastVer)
            {
                // Exact equality of the two doubles gives CLIENT_MATCH_HOST.
                bCondition = FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST;
            }
            // NODEFINE comes back only if no comparison holds, for example when a version is NaN.
            return bCondition;
        }
        /// <summary>
        /// Scans the server list under the reader lock for the first server with status 6 or 7
        /// whose in_updating_fw is 1. The flag and the server are recorded, and the updating dialog
        /// is started. Checkbox and dialog changes are made only after the lock is released in
        /// finally.
        /// </summary>
        private void IsFWAutoUpdating()
        {
            try
            {
                // Cleared on every call before the scan, so when no server matches the flag ends
                // false and the finally block stops the dialog task.
                m_bAutomationFWUpdate = false;
                // Marks method entry in the trace; the END trace is written in the finally block.
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);
                // Waits with no timeout for the reader lock on the server list.
                m_rwGotNetSvrLock.AcquireReaderLock(Timeout.Infinite);
                // The break stops at the first updating server, so only one dialog is ever opened
                // from here.
                for (int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    // Only servers with status 6 or 7 are checked for an update in progress.
                    if ((m_NetUSBServers[i].Server_status == 6) ||
                        (m_NetUSBServers[i].Server_status == 7))
                    {
                        // An in_updating_fw value of 1 marks the server as updating, and any other
                        // value is ignored.
                        if (m_NetUSBServers[i].in_updating_fw == 1)
                        {
                            m_bAutomationFWUpdate = true;
                            // The matched server is kept in m_AutomationFWUpdateServer for the
                            // dialog task.
                            m_AutomationFWUpdateServer = m_NetUSBServers[i];
                            CommFun.DebugTrace(string.Format(">>> AutomationFWUpdate = {0}", CommFun.Uint2MacAddress(m_NetUSBServers[i].MAC)));
                            // The dialog task is started inside the loop while the reader lock is
                            // still held.
                            StartBackgroundTask_DisplayFWUpdateingDialog(m_AutomationFWUpdateServer); 
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception is logged; the finally block still runs and acts on whatever
                // value the flag holds.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                // ReleaseReaderLock is called in finally even if AcquireReaderLock threw. In that
                // case ReaderWriterLock throws ApplicationException from here.
                m_rwGotNetSvrLock.ReleaseReaderLock();
                CommFun.DebugTrace(string.Format(">>> m_bAutomationFWUpdate = {0}", m_bAutomationFWUpdate));                
                // 讀取底層狀態轉換表同步更新按Fw Upate
                if (m_bAutomationFWUpdate)
                {
                    // While the flag is true, the scan and assignment key handlers ignore every
                    // key.
                    SetCheckBox_ToFWAutoUpdating();
                }
                else
                {
                    // With no updating server found, the dialog task is stopped.
                    StopBackgroundTask_DisplayFWUpdateingDialog();
                }
                // Marks method exit in the trace.
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }
        #endregion
        #region === ++ Define ListView Event ++ ===
        /// <summary>
        /// Moves the single cell selection of the host table up or down by one row and keeps the
        /// focused cell and scroll bars in step. Space passes the key test but changes nothing in
        /// this table.
        /// </summary>
        private void m_obtHostPClvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Masking with KeyCode removes modifier bits, so Shift+Down is handled the same as
                // Down.
                Keys key = e.KeyData & Keys.KeyCode;
                if ((key == Keys.Up) || (key == Keys.Down) || (key == Keys.Space))
                {
                    // SelectedIndicies[0] throws when nothing is selected. The catch below then
                    // swallows that key press.
                    int nSelectedIndex = m_obtHostPClvi.TableModel.Selections.SelectedIndicies[0];
                    // Receives the target row index, computed as the selected row plus or minus
                    // one.
                    int nFirstVisibleRowIndex = 0;

                    if (key == Keys.Down)
                    {
                        // On the last row the Down target equals the row count and fails the
                        // bounds test, so nothing moves.
                        nFirstVisibleRowIndex = nSelectedIndex + 1;
                        if (nFirstVisibleRowIndex < m_obtHostPClvi.TableModel.Rows.Count)
                        {
                            // Selecting the new cell, focusing it and updating the scroll bars
                            // together keep the target row selected and visible.
                            m_obtHostPClvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtHostPClvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtHostPClvi.UpdateScrollBars();
                        }
                    }
                    else if (key == Keys.Up)
                    {
                        // On the first row the Up target is -1, and the bounds test leaves the
                        // selection in place.
                        nFirstVisibleRowIndex = nSelectedIndex - 1;
                        if (nFirstVisibleRowIndex >= 0)
                        {
                            m_obtHostPClvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtHostPClvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtHostPClvi.UpdateScrollBars();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed key press is logged and otherwise ignored.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Handles keys on the scan table: Space toggles the row's check box, and Up and Down move
        /// the selection by one row.
        /// </summary>
        private void m_obtDeviceScanlvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // update display value doesn't work, lock UI time
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                {
                    // Every key is ignored while the progress worker is busy.
                    return;
                }
                // Automation FW upgrading
                if ( m_bAutomationFWUpdate)
                {
                    // Every key is ignored while an automatic firmware update is in progress.
                    return;
                }

                // Modifier keys are stripped here as in the host table handler.
                Keys key = e.KeyData & Keys.KeyCode;
                if ((key == Keys.Up) || (key == Keys.Down) || (key == Keys.Space))
                {
                    // Only the first selected index is used. Selection changes elsewhere keep the
                    // table at one selected row in practice, but the handler itself does not check
                    // this.
                    int nSelectedIndex = m_obtDeviceScanlvi.TableModel.Selections.SelectedIndicies[0];
                    int nFirstVisibleRowIndex = 0;

                    // Space toggles the check box in column 0 of the selected row. That check
                    // state is what CanBeExecuted reads as the selection.
                    if (key == Keys.Space)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[nSelectedIndex].Cells[0].Checked = !m_obtDeviceScanlvi.TableModel.Rows[nSelectedIndex].Cells[0].Checked;
                    }
                    else if (key == Keys.Down)
                    {
                        // Down stops at the last row of the scan table.
                        nFirstVisibleRowIndex = nSelectedIndex + 1;
                        if (nFirstVisibleRowIndex < m_obtDeviceScanlvi.TableModel.Rows.Count)
                        {
                            m_obtDeviceScanlvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtDeviceScanlvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtDeviceScanlvi.UpdateScrollBars();
                        }
                    }
                    else if(key == Keys.Up)
                    {
                        // Up stops at row 0 of the scan table.
                        nFirstVisibleRowIndex = nSelectedIndex - 1;
                        if (nFirstVisibleRowIndex >= 0)
                        {
                            m_obtDeviceScanlvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtDeviceScanlvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtDeviceScanlvi.UpdateScrollBars();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Mirrors the scan table handler for the assignment table, with the same busy and
        /// firmware-update guards.
        /// </summary>
        private void m_obtDeviceAssignlvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // update display value doesn't work, lock UI time
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                {
                    return;
                }
                // Automation FW upgrading
                if (m_bAutomationFWUpdate)
                {
                    return;
                }

                Keys key = e.KeyData & Keys.KeyCode;
                if ((key == Keys.Up) || (key == Keys.Down) || (key == Keys.Space))
                {
                    int nSelectedIndex = m_obtDeviceAssignlvi.TableModel.Selections.SelectedIndicies[0];
                    int nFirstVisibleRowIndex = 0;

                    if (key == Keys.Space)
                    {
                        // Toggles the assignment row's check box, which is the selection
                        // CanBeExecuted reads on that table.
                        m_obtDeviceAssignlvi.TableModel.Rows[nSelectedIndex].Cells[0].Checked = !m_obtDeviceAssignlvi.TableModel.Rows[nSelectedIndex].Cells[0].Checked;
                    }
                    else if (key == Keys.Down)
                    {
                        // Down moves the selection one row down, up to the last row.
                        nFirstVisibleRowIndex = nSelectedIndex + 1;
                        if (nFirstVisibleRowIndex < m_obtDeviceAssignlvi.TableModel.Rows.Count)
                        {
                            m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtDeviceAssignlvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtDeviceAssignlvi.UpdateScrollBars();
                        }
                    }
                    else if (key == Keys.Up)
                    {
                        // Up moves the selection one row up, down to row 0.
                        nFirstVisibleRowIndex = nSelectedIndex - 1;
                        if (nFirstVisibleRowIndex >= 0)
                        {
                            m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(new CellPos(nFirstVisibleRowIndex, 0));
                            m_obtDeviceAssignlvi.FocusedCell = new CellPos(nFirstVisibleRowIndex, 0);
                            m_obtDeviceAssignlvi.UpdateScrollBars();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Passes the previous selection indices to SetScanSelectionSafe and then refreshes the
        /// task buttons.
        /// </summary>
        private void m_obtDeviceScanlvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                // Invoke runs on the UI thread and blocks until done. The selection is restored
                // first, so the button update sees it.
                Invoke(new InvokeSetTableModelSelectionDelegate(SetScanSelectionSafe), new object[] { e.OldSelectedIndicies });
                // Runs after the selection restore, so the button state is computed from the
                // restored selection.
                Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Same two-step restore and refresh for the assignment table, using
        /// SetAssignSelectionSafe.
        /// </summary>
        private void m_obtDeviceAssignlvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                // The old selection indices from the event are passed as the single argument.
                Invoke(new InvokeSetTableModelSelectionDelegate(SetAssignSelectionSafe), new object[] { e.OldSelectedIndicies });
                Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Marks the scan table as active, then refreshes the status bar, the checked-row
        /// selection, the buttons and the selection, in that order.
        /// </summary>
        private void m_obtDeviceScanlvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // The table that last gained focus decides which table CanBeExecuted reads.
                m_ActiveTable = TABLE_ID.SCAN;
                // Sets the assignment table's unfocused selection color to m_colUnFocusBackColor.
                m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;

                // Refreshes the status bar before the selection and button updates.
                Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                // The checked-row list returned through Invoke is discarded here.
                Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
                // A one-element array holding 0 is passed as the old selection.
                Invoke(new InvokeSetTableModelSelectionDelegate(SetScanSelectionSafe), new object[] { new int[1] });
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// On focus loss the checked-row selection is recomputed, and its return value is
        /// discarded.
        /// </summary>
        private void m_obtDeviceScanlvi_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Only the selection is refreshed here. The buttons and m_ActiveTable are left
                // unchanged.
                Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Any cell property change on the scan table recomputes the checked rows and then
        /// refreshes the task buttons.
        /// </summary>
        private void m_obtDeviceScanlvi_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                // Runs after the checked rows are recomputed, so the buttons reflect the new check
                // state.
                Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        /// <summary>
        /// Only the right mouse button is handled, and left clicks pass through unchanged.
        /// </summary>
        private void m_obtDeviceScanlvi_CellMouseDown(object sender, CellMouseEventArgs e)
        {
            try
            {
                // A right click first reduces the selection to the clicked row, so the context
                // menu acts on that row alone.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Clearing first drops any earlier selection, so only the clicked row remains
                    // selected.
                    m_obtDeviceScanlvi.TableModel.Selections.Clear();
                    m_obtDeviceScanlvi.TableModel.Selections.AddCell(e.Row, 0);
                    // The menu opens at the click coordinates carried by the event.
                    ShowTaskContextMenu(m_obtDeviceScanlvi, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }
        #endregion
    }
}
