/*
 * Decides whether a task button may run for the checked rows of the scan or assignment table,
 * checks whether the active network server is still listed, compares a device's firmware version
 * with the host's firmware files, and watches for automatic firmware updates. CanBeExecuted reads
 * m_ActiveTable and m_ActiveHostName. The focus handlers set those fields, and the checkbox and
 * selection handlers keep the checked rows and button states current. IsFWAutoUpdating scans
 * m_NetUSBServers under a reader lock and sets m_bAutomationFWUpdate. The keyboard and
 * double-click handlers read that flag, together with m_ProgressBarWorker, to ignore user input
 * while an update or a background task is running. Nearly every handler runs its UI refresh
 * through Invoke and logs exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using ObjectTable;
using ObjectTable.Models;
using ObjectTable.Events;
using System.ComponentModel;
using Ini;
using System.Drawing;
using System.Management;

namespace VelraNia
{
    /// <summary>
    /// Custom Winform Control
    /// </summary>
    public partial class MyCustomWinformControl : UserControl
    { 
        /// <summary>
        /// Initialize the task state before entering the task
        /// </summary>
        /// <returns>Whether initialization preparation is required</returns> 
        private bool CanBeExecuted(BTN_TASK DoTaskButton)
        {
            // Returns true when the task may go ahead, and false only after
            // ShowCanNotBeExecutedMessage has already shown the reason, so a caller only needs to
            // check the result. The decision depends on m_ActiveTable, on whether m_ActiveHostName
            // is the local host, on how many rows are checked, and on each row's board type code,
            // assign type and segment ID. Any path that finds no objection ends at the final
            // return true. That includes an empty selection and a table other than SCAN or
            // ASSIGNMENT.
            bool bCanBeExecuted = true; //Default can be executed
            List<int> iArrayIndex = new List<int>();
            string strMessage = string.Empty;
            
            string strAssignTypeTemp = string.Empty;
            string strAssignType = string.Empty;
            string strSegmentsIDTemp = string.Empty;
            string strSegmentIDStr = string.Empty;
            string strBoardTypeCodeTemp = string.Empty;
            string strBoardTypeCode = string.Empty;
            string strAssignedOccupiedPara = string.Empty;
            string strWarning = string.Empty;            
            int AssignTypeTemp = 0;
            int AssignType = 0;
            int iSegmentsID = 0;
            int iBoardTypeCode = 0;
            bool bSegment = true;
            bool bAssginNoOccupied = true;
            bool bScanNotAssgin = false;
            bool bScanAssigned = false;
            int iCount = 0;
            // These are the row indices of the checked rows. Later code uses them to index
            // m_obtDeviceScanlvi when m_ActiveTable is SCAN and m_obtDeviceAssignlvi when it is
            // ASSIGNMENT.
            iArrayIndex = GetCheckBox_CheckedToSelectionsSafe();

            if (m_ActiveTable == TABLE_ID.SCAN)//Scanning form
            {
                // Local-host branch. The remote branch below has the same structure, but its
                // single-row rules cover more board codes and it uses a different message for
                // assigned rows.
                if (m_ActiveHostName == CommFun.GetLocalHostName())//Current device is server
                {
                    if (iArrayIndex.Count == 1)
                    {
                        // Each cell is read as text with Data.ToString() and then parsed with
                        // Convert.ToInt32. A cell that is not a whole number throws
                        // FormatException, and this method does not catch it, so the exception
                        // reaches the caller.
                        int iIndex = iArrayIndex[0];
                        strBoardTypeCodeTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_BOARDTYPECODE].Data.ToString();
                        iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);

                        strAssignTypeTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_ASSIGN_TYPE].Data.ToString();
                        AssignTypeTemp = Convert.ToInt32(strAssignTypeTemp);

                        strSegmentsIDTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_SEGMENTID].Data.ToString();
                        iSegmentsID = Convert.ToInt32(strSegmentsIDTemp);

                        // Convert.ToInt32 on an enum member gives its underlying number, so the
                        // cell value is compared with the constant's number. A single row with
                        // board code _13720 or _13725 refuses every task, whatever the button.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13720) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13725))
                        {
                            strMessage = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
						}

                        // For a single row with code _13740 or _13760 and assign type 0, only
                        // UNASSIGN passes. Any other button gets STR_SELECTION_ASSIGNED_WARNING
                        // with the button name formatted in. For example, NETWORK on an unassigned
                        // _13740 row shows that warning and returns false.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760))
                        {
                            if (AssignTypeTemp == 0)//Unassigned
                            {
                                if (DoTaskButton == BTN_TASK.UNASSIGN)
                                    return bCanBeExecuted;

                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                        }
                        
                        // This is reached for these two codes only when the assign type is
                        // nonzero, because the zero case has already returned. An assigned _13740
                        // or _13760 row therefore refuses every task with the occupied warning. On
                        // this local branch, _13745 and _13765 are not listed, so those rows go on
                        // to the segment check.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760))
                        {                  
                            if (AssignTypeTemp != 0)//Assigned
                            {
                                strMessage = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                        }

                        // Segment ID 0 allows only NETWORK. This rule applies to any row whose
                        // board code did not return above, including _3868, _3869, _13745 and
                        // _13765.
                        if (iSegmentsID == 0)//Different network segment
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK)
                                return bCanBeExecuted;

                            strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }

                        // A _3868 or _3869 row in a nonzero segment allows every task except
                        // UNASSIGN. A row whose code matches none of these rules, with a nonzero
                        // segment, leaves this block, fails the Count > 1 test and returns true at
                        // the end of the method.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3868) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3869))
                        {
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }

                            return bCanBeExecuted;
                        }
                    }

                    // With several checked rows, two flags summarise the whole selection before
                    // the button is considered. The choice between the segment, unassigned-pair,
                    // unassigned-network-storage and mixed outcomes is made only after the loop.
                    if (iArrayIndex.Count > 1) //More than one line selected
                    {
                        // bSegment and bAssginNoOccupied start true and are ANDed with one per-row
                        // result on each pass, so each stays true only if every checked row
                        // qualifies. Resetting them here keeps a previous call from leaking in,
                        // although they are locals.
                        bSegment = true;
                        bAssginNoOccupied = true;
                        bScanNotAssgin = false;
                        bScanAssigned = false;
                        iCount = 0;

                        for (int index = 0; index < iArrayIndex.Count; index++)
                        {
                            int iDeviceSelectedIndex = iArrayIndex[index];
                            strAssignTypeTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_ASSIGN_TYPE].Data.ToString();
                            AssignTypeTemp = Convert.ToInt32(strAssignTypeTemp);

                            strBoardTypeCodeTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_BOARDTYPECODE].Data.ToString();
                            iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);

                            strSegmentsIDTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_SEGMENTID].Data.ToString();
                            iSegmentsID = Convert.ToInt32(strSegmentsIDTemp);

                            // The first row with segment 0 stops the loop with both flags cleared.
                            // iSegmentsID is still 0 afterwards, so the different-segment warning
                            // after the loop is always shown in that case.
                            if (iSegmentsID == 0)
                            {
                                strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                bSegment = false;
                                bAssginNoOccupied = false;
                                break;
                            }

                            //1	Enter the scan interface with more than one network storage selected, and unassigned "Unassigned"
                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3868) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3869))
                            {
                                // bScanNotAssgin is true only for a _3868 or _3869 row whose
                                // assign type is 0. For any other row it is false, and the AND at
                                // the end of the loop clears bSegment.
                                if (AssignTypeTemp == 0)
                                {
                                    bScanNotAssgin = true;//No network storage was selected for unassigned operation
                                }
                                else
                                {
                                    bScanNotAssgin = false;
                                }
                            }
                            else
                            {
                                bScanNotAssgin = false;
                            }
                            
                            //2	Enter the scan interface with more than one network storage selected, and unassigned "Unassigned"
                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                            {
                                // bScanAssigned is true only for an unassigned row with one of the
                                // four codes _13740, _13760, _13745 or _13765. Any other row
                                // clears bAssginNoOccupied at the end of the loop.
                                if (AssignTypeTemp == 0)
                                {
                                    bScanAssigned = true;//Unassigned network storage
                                }
                                else
                                {
                                    bScanAssigned = false;
                                }
                            }
                            else
                            {
                                bScanAssigned = false;
                            }

                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                            {
                                if (AssignTypeTemp != 0)
                                {
                                    iCount ++;//Assigned network storage
                                }
                            }

                            // Worked example: rows A and B are unassigned _3868 and row C is an
                            // unassigned _13740, all in segment 1. Row C makes bSegment false and
                            // row A makes bAssginNoOccupied false, so the selection is handled as
                            // mixed.
                            bSegment &= bScanNotAssgin;
                            bAssginNoOccupied &= bScanAssigned;
                        }

                        // After the loop, iSegmentsID holds the value from the last row read. It
                        // is 0 only if the loop broke. Otherwise the next two branches also
                        // require it to be exactly 1, so a last row with segment 2 falls into the
                        // mixed branch even when a flag is still true.
                        if (iSegmentsID == 0)//Different network segment
                        {
                            strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else if (bSegment == true && iSegmentsID == 1)//Same network segment, unassigned
                        {
                            // Every row is an unassigned _3868 or _3869. NETWORK passes, UNASSIGN
                            // gets the not-assigned warning, and any other button gets the
                            // multi-task warning with the button name.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                                return bCanBeExecuted;
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }

                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING ,GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else if (bAssginNoOccupied == true && iSegmentsID == 1)//Same network segment, assigned
                        {
                            // Every row is an unassigned network storage with one of the four
                            // 137xx codes. UNASSIGN passes, NETWORK gets the assigned warning, and
                            // any other button gets the multi-task warning.
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                                return bCanBeExecuted;
                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else//Mixed selection
                        {
                            // A mixed selection never passes. NETWORK and UNASSIGN get the
                            // assigned warning, and every other button gets the multi-task
                            // warning.
                            if (DoTaskButton == BTN_TASK.NETWORK || DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted =false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                    }
                }
                else //Remote device is the server
                {
					// The remote-host single-row rules run in the same order as the local ones.
					// The differences are that _13745 and _13765 are grouped with _13740 and
					// _13760, and that an assigned row gets STR_SELECTION_NOTWORK_WARNING instead
					// of the occupied warning.
					if (iArrayIndex.Count == 1)
                    {
                        int iIndex = iArrayIndex[0];
                        strBoardTypeCodeTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_BOARDTYPECODE].Data.ToString();
                        iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);

                        strAssignTypeTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_ASSIGN_TYPE].Data.ToString();
                        AssignTypeTemp = Convert.ToInt32(strAssignTypeTemp);

                        strSegmentsIDTemp = m_obtDeviceScanlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_SEGMENTID].Data.ToString();
                        iSegmentsID = Convert.ToInt32(strSegmentsIDTemp);

                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13720) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13725))
                        {
                            strMessage = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }

                        // For example, an unassigned _13765 row with UNASSIGN returns true here.
                        // On the local branch the same row would skip these rules and be judged by
                        // its segment ID.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                        {
                            if (AssignTypeTemp == 0)//Unassigned
                            {
                                if (DoTaskButton == BTN_TASK.UNASSIGN)
                                    return bCanBeExecuted;

                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                        }

                        // Only rows with a nonzero assign type reach this point, because the zero
                        // case returned just above. Each of them refuses every task.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                        {
                            if (AssignTypeTemp != 0)//Assigned
                            {
                                strMessage = PreDefine.STR_SELECTION_NOTWORK_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                        }

                        // Segment 0 allows only NETWORK. After the board rules above, this applies
                        // to _3868, _3869 and any board code not listed.
                        if (iSegmentsID == 0)//Different network segment
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK)
                                return bCanBeExecuted;

                            strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }

                        // A _3868 or _3869 row in a nonzero segment refuses only UNASSIGN. Any
                        // other code falls through to the final return true.
                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3868) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3869))
                        {
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }

                            return bCanBeExecuted;
                        }
                    }

                    // The multi-row rules for a remote host are the same as the local ones: the
                    // same flag accumulation, the same break on segment 0, and the same outcomes
                    // per button.
                    if (iArrayIndex.Count > 1) //More than one line selected
                    {
                        bSegment = true;
                        bAssginNoOccupied = true;
                        bScanNotAssgin = false;
                        bScanAssigned = false;
                        iCount = 0;

                        for (int index = 0; index < iArrayIndex.Count; index++)
                        {
                            int iDeviceSelectedIndex = iArrayIndex[index];
                            strAssignTypeTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_ASSIGN_TYPE].Data.ToString();
                            AssignTypeTemp = Convert.ToInt32(strAssignTypeTemp);

                            strBoardTypeCodeTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_BOARDTYPECODE].Data.ToString();
                            iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);

                            strSegmentsIDTemp = m_obtDeviceScanlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyScanSort.SCAN_SORT_SEGMENTID].Data.ToString();
                            iSegmentsID = Convert.ToInt32(strSegmentsIDTemp);

                            // Stops at the first row with segment 0 and clears both flags. The
                            // check after the loop then sees iSegmentsID == 0 and shows the
                            // different-segment warning.
                            if (iSegmentsID == 0)
                            {
                                strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                                bSegment = false;
                                bAssginNoOccupied = false;
                                break;
                            }

                            //1	Enter the scan interface with more than one network storage selected, and unassigned "Unassigned"
                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3868) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._3869))
                            {
                                if (AssignTypeTemp == 0)
                                {
                                    bScanNotAssgin = true;//No network storage was selected for unassigned operation
                                }
                                else
                                {
                                    bScanNotAssgin = false;
                                }
                            }
                            else
                            {
                                bScanNotAssgin = false;
                            }

                            //2	Enter the scan interface with more than one network storage selected, and unassigned "Unassigned"
                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                            {
                                if (AssignTypeTemp == 0)
                                {
                                    bScanAssigned = true;//Unassigned network storage
                                }
                                else
                                {
                                    bScanAssigned = false;
                                }
                            }
                            else
                            {
                                bScanAssigned = false;
                            }

                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13745) || 
                                 iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13765))
                            {
                                if (AssignTypeTemp != 0)
                                {
                                    iCount++;//Assigned network storage
                                }
                            }

                            // If any row fails its test, the matching flag stays false for the
                            // rest of the loop.
                            bSegment &= bScanNotAssgin;
                            bAssginNoOccupied &= bScanAssigned;
                        }

                        // Same exit conditions as the local branch. Segment 0 shows its warning,
                        // and the two summary branches need the last row's segment ID to be
                        // exactly 1.
                        if (iSegmentsID == 0)//Different network segment
                        {
                            strMessage = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else if (bSegment == true && iSegmentsID == 1)//Same network segment, unassigned
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK)
                                return bCanBeExecuted;
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = PreDefine.STR_SELECTION_NOT_ASSIGNED_WARNING;
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }

                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else if (bAssginNoOccupied == true && iSegmentsID == 1)//Same network segment, assigned
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK)
                            {
                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                            if (DoTaskButton == BTN_TASK.UNASSIGN)
                                return bCanBeExecuted;
                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                        else//Mixed selection
                        {
                            if (DoTaskButton == BTN_TASK.NETWORK || DoTaskButton == BTN_TASK.UNASSIGN)
                            {
                                strMessage = string.Format(PreDefine.STR_SELECTION_ASSIGNED_WARNING, GetTaskButtonName(DoTaskButton));
                                bCanBeExecuted = false;
                                ShowCanNotBeExecutedMessage(strMessage);
                                return bCanBeExecuted;
                            }
                            strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;
                        }
                    }
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT  && iArrayIndex.Count > 0)//Assignment form
            {
                // For the assignment table on the local host, every non-empty checked selection is
                // allowed without reading any cell. An empty selection skips this whole branch and
                // also returns true.
                if (m_ActiveHostName == CommFun.GetLocalHostName())//Current device is server
                {
                    return bCanBeExecuted;
                }
                else //Remote device is the server
                {
                    // In this table the assigned-occupied column plays the role that the assign
                    // type plays in the scan table.
                    if (iArrayIndex.Count == 1)//Only one network storage is selected
                    {
                        int iIndex = iArrayIndex[0];
                        strAssignedOccupiedPara = m_obtDeviceAssignlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyAssignedLviSort.SCAN_SORT_DEVICE_ASSIGNED_OCCUPIED].Data.ToString();
                        AssignType = Convert.ToInt32(strAssignedOccupiedPara);

                        strBoardTypeCodeTemp = m_obtDeviceAssignlvi.TableModel.Rows[iIndex].Cells[(int)MySort.MyAssignedLviSort.SCAN_SORT_DEVICE_BOARDTYPECODE].Data.ToString();
                        iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);                          

                        if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760))
                        {
                            // A single _13740 or _13760 row passes for any button when its
                            // occupied value is 0, and is refused with the occupied warning
                            // otherwise. A single row with any other code skips this block and
                            // reaches the shared refusal below.
                            if (AssignType == 0)
                            {
                                return bCanBeExecuted;
                            }
                            //Assigned, occupied network storage
                            strMessage = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                            bCanBeExecuted = false;
                            ShowCanNotBeExecutedMessage(strMessage);
                            return bCanBeExecuted;      
                        }
                    }

                    if (iArrayIndex.Count > 1)
                    {
                        // bAssginNoOccupied stays true only if every checked row is a _13740 or
                        // _13760 with occupied value 0. For example, one _3868 row among them
                        // makes it false.
                        bAssginNoOccupied = true;
                        bScanAssigned = false;
                        for (int index = 0; index < iArrayIndex.Count; index++)
                        {
                            int iDeviceSelectedIndex = iArrayIndex[index];
                            strAssignedOccupiedPara = m_obtDeviceAssignlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyAssignedLviSort.SCAN_SORT_DEVICE_ASSIGNED_OCCUPIED].Data.ToString();
                            AssignType = Convert.ToInt32(strAssignedOccupiedPara);

                            strBoardTypeCodeTemp = m_obtDeviceAssignlvi.TableModel.Rows[iDeviceSelectedIndex].Cells[(int)MySort.MyAssignedLviSort.SCAN_SORT_DEVICE_BOARDTYPECODE].Data.ToString();
                            iBoardTypeCode = Convert.ToInt32(strBoardTypeCodeTemp);                           

                            if (iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13740) || iBoardTypeCode == Convert.ToInt32(BOARD_TYPECODE_ENUM._13760))
                            {
                                if (AssignType == 0)
                                {
                                    bScanAssigned = true;
                                }
                                else
                                {
                                    bScanAssigned = false;
                                }
                            }
                            else
                            {
                                bScanAssigned = false;
                            }

                            bAssginNoOccupied &= bScanAssigned;
                        }

                        // A fully qualifying multi-row selection returns true for any button.
                        // Otherwise control falls through to the shared refusal.
                        if (bAssginNoOccupied == true)
                        {
                            return bCanBeExecuted;
                        }
                    }

                    // This shared refusal is reached by a single row with a code other than _13740
                    // or _13760, or by a multi-row selection with at least one failing row.
                    // UNASSIGN gets the occupied warning and every other button gets the
                    // multi-task warning.
                    if (DoTaskButton == BTN_TASK.UNASSIGN)//Unassigned network storage
                    {
                        strMessage = PreDefine.STR_SELECTION_ASSIGNED_OCCUPIED_WARNING;
                        bCanBeExecuted = false;
                        ShowCanNotBeExecutedMessage(strMessage);
                        return bCanBeExecuted; 
                    }

                    strMessage = string.Format(PreDefine.STR_SELECTION_NO_DO_MULTI_TASK_WARNING, GetTaskButtonName(DoTaskButton));
                    bCanBeExecuted = false;
                    ShowCanNotBeExecutedMessage(strMessage);
                    return bCanBeExecuted; 
                }
            }

            // Reached for an empty selection, for a scan selection that matched no refusing rule,
            // and for a table ID other than SCAN or ASSIGNMENT.
            return bCanBeExecuted;           
        }

        /// <summary>
        /// Check whether the device is online from the client
        /// </summary>
        /// <returns></returns>
        private bool IsExistNetUSBServer()
        {
            // Returns true when the active server's MAC appears in either device table. When it is
            // missing, this method also updates the progress state and shows a message before
            // returning false.
            bool bExists = false;
            string strIPAddress = string.Empty;

            NetUSBServers m_SendNetSvrInfo = new NetUSBServers();
            // SetReadActiveNetSvrLock supplies the active server record. A MAC of 0 returns false
            // at once, with no message and no state change.
            m_SendNetSvrInfo = SetReadActiveNetSvrLock();
            if (m_SendNetSvrInfo.MAC == 0)
            {
                return false;
            }

            // The MAC column's text must match MAC.ToString() exactly, so the cell has to hold the
            // same numeric text form. The assignment table is searched only when the scan table
            // has no match.
            foreach (Row row in m_obtDeviceScanlvi.TableModel.Rows)
            {
                if (row.Cells[(int)MySort.MyScanSort.SCAN_SORT_MAC_ADDRESS].Data.ToString() == m_SendNetSvrInfo.MAC.ToString())
                {
                    bExists = true;
                    break;
                }
            }

            if (!bExists)
            {
                foreach (Row row in m_obtDeviceAssignlvi.TableModel.Rows)
                {
                    if (row.Cells[(int)MySort.MyAssignedLviSort.SCAN_SORT_DEVICE_MACADDRESS].Data.ToString() == m_SendNetSvrInfo.MAC.ToString())
                    {
                        bExists = true;
                        break;
                    }
                }
            }

            // When the server is missing: if the progress worker exists and is busy, it is
            // stopped. If the worker is null, the active server is replaced with a new
            // NetUSBServers. An idle worker triggers neither. The does-not-exist message is shown
            // in all three cases.
            if (!bExists)
            {
                if (m_ProgressBarWorker != null)
                {
                    if (m_ProgressBarWorker.IsBusy)//the thread is working
                    {
                        StopProgressBar();
                    }
                }
                else//Editor status
                {
                    SetWriteActiveNetSvrLock(new NetUSBServers());  
                }

                ShowDeviceDoesNotExistMessage(m_SendNetSvrInfo);
            }

            return bExists;
        }

        /// <summary>
        /// Passes to the firmware version of the network storage, and determines whether the version is the current latest version.
        /// </summary>
        /// <param name="Obj">SVR_INFO</param>
        /// <param name="FWfullpath">FWfullpath</param>
        /// <returns></returns>
        private bool IsLastFWVer(NetUSBServers Obj, out string FWfullpath)
        {
            // Returns false when the device firmware is older than the host's latest file for its
            // board type. FWfullpath always receives the path of that file.
            bool bFWVerLast = true;
            double doubleInputFWVer = CommFun.FWVersion2Double(Obj.FWVersion);
            FWInfo fw_info = new FWInfo();  

            // BoardType is compared with the enum's underlying value converted to uint. Only _3869
            // and _3868 have their own latest-version records.
            if (Obj.BoardType == Convert.ToUInt32(BOARD_TYPECODE_ENUM._3869))
            {
                fw_info = BinFun.FW_3869_LAST_VER;
            }
            else if (Obj.BoardType == Convert.ToUInt32(BOARD_TYPECODE_ENUM._3868))
            {
                fw_info = BinFun.FW_3868_LAST_VER;
            }
            else 
            {
                // Every other board type uses whatever LastVer and Fullname InitializeFWInfo
                // returns.
                fw_info = BinFun.InitializeFWInfo();
            }

            // The converted value 255.255 counts as not latest, whatever LastVer is. Otherwise
            // only a strictly lower value is outdated. For example, with LastVer 1.3, a device at
            // 1.2 gives false and a device at 1.3 or 1.4 gives true.
            if (doubleInputFWVer == 255.255 || doubleInputFWVer < fw_info.LastVer)
            {
                bFWVerLast = false;
            }
       
            // Assigned on every path, so the caller gets the host file path even when the result
            // is true.
            FWfullpath = fw_info.Fullname;
            return bFWVerLast;
        }

        /// <summary>
        /// Passes to the firmware version of the network storage, and determines whether the version is the current latest version.
        /// </summary>
        /// <param name="Obj">SVR_INFO</param>
        /// <param name="FWfullpath">FWfullpath</param>
        /// <returns></returns>
        private FW_VERIFY_CONDITION_ENUM GetFWVerifyCondition(NetUSBServers Obj, out string FWfullpath)
        {
            // Sorts a device's firmware into one of the FW_VERIFY_CONDITION_ENUM cases by
            // comparing it with the host's latest file for its board type. The checks are ordered
            // so that problems with the host files take precedence over the version comparison.
            FW_VERIFY_CONDITION_ENUM FVCenum = FW_VERIFY_CONDITION_ENUM.NODEFINE;
            double doubleInputFWVer = CommFun.FWVersion2Double(Obj.FWVersion);
            FWInfo fw_info = new FWInfo();
            // The out parameter is set before any branch so that it is always assigned. The line
            // after the board-type lookup overwrites it.
            FWfullpath = string.Empty;

            if (Obj.BoardType == Convert.ToUInt32(BOARD_TYPECODE_ENUM._3869))
            {
                fw_info = BinFun.FW_3869_LAST_VER;
            }
            else if (Obj.BoardType == Convert.ToUInt32(BOARD_TYPECODE_ENUM._3868))
            {
                fw_info = BinFun.FW_3868_LAST_VER;
            }
            else
            {
                fw_info = BinFun.InitializeFWInfo();
            }

            FWfullpath = fw_info.Fullname;
            // This test runs first. When neither host firmware file exists, the result is
            // HOST_FILE_NOT_EXIST, even for a board type that would otherwise have a path.
            if (BinFun.FW_3868_LAST_VER.IsExist == false && BinFun.FW_3869_LAST_VER.IsExist == false)
            {
                FVCenum = FW_VERIFY_CONDITION_ENUM.HOST_FILE_NOT_EXIST;
            }
            else if (string.IsNullOrEmpty(FWfullpath))
            {
                // An empty Fullname means no host file was found for this board type, for example
                // when InitializeFWInfo was used for an unlisted board.
                FVCenum = FW_VERIFY_CONDITION_ENUM.HOST_BOARDTYPE_NO_MATCH;
            }
            else if (doubleInputFWVer == 255.255 || doubleInputFWVer < fw_info.LastVer)
            {
                // As in IsLastFWVer, 255.255 counts as older. For example, with LastVer 1.2, a
                // device at 1.1 gives CLIENT_OLDER_THAN_HOST, 1.3 gives CLIENT_NEWER_THAN_HOST and
                // exactly 1.2 gives CLIENT_MATCH_HOST.
                FVCenum = FW_VERIFY_CONDITION_ENUM.CLIENT_OLDER_THAN_HOST;
            }
            else if (doubleInputFWVer > fw_info.LastVer)
            {
                FVCenum = FW_VERIFY_CONDITION_ENUM.CLIENT_NEWER_THAN_HOST;
            }
            else if (doubleInputFWVer == fw_info.LastVer)
            {
                FVCenum = FW_VERIFY_CONDITION_ENUM.CLIENT_MATCH_HOST;
            }

            // NODEFINE is returned only when none of the comparisons holds. For ordinary double
            // values one of <, > or == always holds, so this happens only when the converted
            // version is NaN.
            return FVCenum;
        }

        /// <summary>
        /// Update the device while judging the synchronization between the device and the client
        /// </summary>
        private void IsFWAutoUpdating()
        {
            // Finds the first server that reports an automatic firmware update in progress, opens
            // the updating dialog for it and locks the checkboxes. When no such server is found,
            // it stops the dialog.
            try
            {
                // Cleared first, so the flag reflects only this scan of m_NetUSBServers. The key
                // and double-click handlers read it to ignore user input.
                m_bAutomationFWUpdate = false;
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);                
                // A timeout of -1 waits without limit. The reader lock lets other readers run
                // while keeping out a writer that replaces m_NetUSBServers.
                m_rwGotNetSvrLock.AcquireReaderLock(-1);              

                for (int index = 0; index < m_NetUSBServers.Count; index++)
                {
                    // Both conditions are required: the status must be UPDATE_FW or ALL_UPDATE,
                    // and in_updating_fw must be 1. The break keeps only the first match, so at
                    // most one dialog is started.
                    if (m_NetUSBServers[index].Server_status == (uint)NOTIE_TYPE_ENUM.UPDATE_FW || m_NetUSBServers[index].Server_status == (uint)NOTIE_TYPE_ENUM.ALL_UPDATE)
                    {
                        if ((int)m_NetUSBServers[index].in_updating_fw == 1)
                        {
                            m_bAutomationFWUpdate = true;
                            m_AutomationFWUpdateServer = m_NetUSBServers[index];
                            CommFun.DebugTrace(string.Format(">>> AutomationFWUpdate = {0}", CommFun.Uint2MacAddress(m_NetUSBServers[index].MAC)));
                            // The dialog task is started while the reader lock is still held. The
                            // lock is released in finally.
                            StartBackgroundTask_DisplayFWUpdateingDialog(m_AutomationFWUpdateServer);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced. The finally block still releases the lock and
                // applies whichever UI state the flag ended with.
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();
                CommFun.DebugTrace(string.Format(">>> m_bAutomationFWUpdate = {0}", m_bAutomationFWUpdate));

                // The UI action follows the flag's final value. If an exception happened before a
                // match was found, the flag is false and the dialog is stopped.
                if (m_bAutomationFWUpdate)//In the middle of the machine is to update the state
                {
                    SetCheckBox_ToFWAutoUpdating();        
                }
                else
                {
                    StopBackgroundTask_DisplayFWUpdateingDialog();
                }
                CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }            
        }

        /// <summary>
        /// Key press, move the current row selection
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">KeyEventArgs</param>
        private void m_obtHostPClvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Masking with Keys.KeyCode removes modifier bits, so Shift+Down or Ctrl+Up act
                // like plain Down or Up.
                Keys keyTemp = e.KeyData & Keys.KeyCode;
                if (keyTemp != Keys.Up && keyTemp != Keys.Down && keyTemp != Keys.Space)
                    return;
                // Uses the first selected row as the current position. When nothing is selected,
                // this indexing throws, and the catch below logs it, so the key does nothing.
                int iCurrentIndex = m_obtHostPClvi.TableModel.Selections.SelectedIndicies[0];
                int NextIndex = 0;

                // Space passes the filter above but has no action in the host table. Only Up and
                // Down move the selection here.
                if (keyTemp == Keys.Down)
                {      
                    NextIndex = iCurrentIndex + 1;
                    // At the last row, Down does nothing and does not wrap. Otherwise column 0 of
                    // the next row is selected and focused, and the scroll bars are refreshed so
                    // the row comes into view.
                    if (NextIndex < m_obtHostPClvi.TableModel.Rows.Count)
                    {
                        m_obtHostPClvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtHostPClvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtHostPClvi.UpdateScrollBars();//Refresh scrollbar
                    }
                }             
                else if (keyTemp == Keys.Up)
                {
                    NextIndex = iCurrentIndex - 1;
                    // At row 0, Up does nothing. Otherwise the previous row is selected and
                    // focused in the same way as for Down.
                    if (NextIndex >= 0)
                    {
                        m_obtHostPClvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtHostPClvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtHostPClvi.UpdateScrollBars();//Refresh scrollbar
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
        /// Key press, move the current row selection or toggle its checkbox, trigger CellPropertyChanged event
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">KeyEventArgs</param>
        private void m_obtDeviceScanlvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // While the progress worker is busy or an automatic firmware update is running,
                // keys are ignored, so the checked rows cannot change in the middle of a task.
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)//the thread is working
                    return;
                if (m_bAutomationFWUpdate)//In process of updating the device
                    return;

                Keys keyTemp = e.KeyData & Keys.KeyCode;
                if (keyTemp != Keys.Up && keyTemp != Keys.Down && keyTemp != Keys.Space)
                    return;
                int iCurrentIndex = m_obtDeviceScanlvi.TableModel.Selections.SelectedIndicies[0];
                int NextIndex = 0;

                if (keyTemp == Keys.Space)
                {
                    // Space flips the checkbox in column 0 of the current row. The resulting cell
                    // property change runs m_obtDeviceScanlvi_CellPropertyChanged, which
                    // recomputes the checked rows and the buttons.
                    m_obtDeviceScanlvi.TableModel.Rows[iCurrentIndex].Cells[0].Checked = !m_obtDeviceScanlvi.TableModel.Rows[iCurrentIndex].Cells[0].Checked;
                }
                else if (keyTemp == Keys.Down)
                {                    
                    NextIndex = iCurrentIndex + 1;
                    // Down stops at the last row and Up stops at row 0. Selection and focus always
                    // move to column 0 of the new row.
                    if (NextIndex < m_obtDeviceScanlvi.TableModel.Rows.Count)
                    {
                        m_obtDeviceScanlvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtDeviceScanlvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtDeviceScanlvi.UpdateScrollBars();//Refresh scrollbar
                    }
                }
                else if (keyTemp == Keys.Up)
                {
                    NextIndex = iCurrentIndex - 1;
                    if (NextIndex >= 0)
                    {
                        m_obtDeviceScanlvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtDeviceScanlvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtDeviceScanlvi.UpdateScrollBars();//Refresh scrollbar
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
        /// Key press, move the current row selection or toggle its checkbox, trigger CellPropertyChanged event
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">KeyEventArgs</param>
        private void m_obtDeviceAssignlvi_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same guard as for the scan table, so the assignment table also ignores keys
                // while a task or an automatic update is running.
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)
                    return;
                if (m_bAutomationFWUpdate)
                    return;

                Keys keyTemp = e.KeyData & Keys.KeyCode;
                if (keyTemp != Keys.Up && keyTemp != Keys.Down && keyTemp != Keys.Space)
                    return;
                int iCurrentIndex = m_obtDeviceAssignlvi.TableModel.Selections.SelectedIndicies[0];
                int NextIndex = 0;

                if (keyTemp == Keys.Space)
                {
                    // Toggles the assignment row's checkbox in column 0, exactly as Space does in
                    // the scan table.
                    m_obtDeviceAssignlvi.TableModel.Rows[iCurrentIndex].Cells[0].Checked = !m_obtDeviceAssignlvi.TableModel.Rows[iCurrentIndex].Cells[0].Checked;
                }
                else if (keyTemp == Keys.Down)
                {
                    NextIndex = iCurrentIndex + 1;
                    // Row movement is bounded by Rows.Count and 0 in the same way as in the other
                    // tables.
                    if (NextIndex < m_obtDeviceAssignlvi.TableModel.Rows.Count)
                    {
						m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtDeviceAssignlvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtDeviceAssignlvi.UpdateScrollBars();//Refresh scrollbar
                    }
                }
                else if (keyTemp == Keys.Up)
                {
                    NextIndex = iCurrentIndex - 1;
                    if (NextIndex >= 0)
                    {
						m_obtDeviceAssignlvi.TableModel.Selections.SelectCell(new CellPos(NextIndex, 0));
                        m_obtDeviceAssignlvi.FocusedCell = new CellPos(NextIndex, 0);
                        m_obtDeviceAssignlvi.UpdateScrollBars();//Refresh scrollbar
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
        /// Selection changed, update the current row selection state
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">SelectionEventArgs</param>
        private void m_obtDeviceScanlvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                //Multiple selection events on different tables cause synchronization problems
                //Use Invoke method again, real-time use
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetScanSelectionSafe), e.OldSelectedIndicies);
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Selection changed, update the current row selection state
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">SelectionEventArgs</param>
        private void m_obtDeviceAssignlvi_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                //Multiple selection events on different tables cause synchronization problems
                //Use Invoke method again, real-time use
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetAssignSelectionSafe), e.OldSelectedIndicies);
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Focus acquisition, update table information, select the current selection row status, which menu to set buttons activated state
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">EventArgs</param>
        private void m_obtDeviceScanlvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Set first, because CanBeExecuted chooses its rules from m_ActiveTable. The
                // refresh calls below must see the scan table as active.
                m_ActiveTable = TABLE_ID.SCAN;

                // Gives the table that just lost focus the unfocused selection colour.
                m_obtDeviceAssignlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;

                this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                // The list returned by GetCheckBox_CheckedToSelectionsSafe is discarded here. The
                // task buttons are refreshed after this call.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));     
                //After the execution of the focus proxy method, trigger the invoke table state reset.
                //Invoke method can not loop
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetScanSelectionSafe), new int[1]);                
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Lost focus, before clearing the menu button state, update the focus player in the form
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">EventArgs</param>
        private void m_obtDeviceScanlvi_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Only the checked rows are refreshed. m_ActiveTable stays SCAN until the
                // assignment table's GotFocus changes it.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Table content change,Changes to checkbox properties are made in this function
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">CellEventArgs</param>
        private void m_obtDeviceScanlvi_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                // Every checkbox change, whether from Space, a double-click or a click, arrives
                // here. The checked rows are refreshed and then the buttons are recomputed from
                // them.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// right click menu
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">CellMouseEventArgs</param>
        private void m_obtDeviceScanlvi_CellMouseDown(object sender, CellMouseEventArgs e)
        {
            try
            {
                // Only the right button is handled. The selection is cleared and then only column
                // 0 of the clicked row is added, so the context menu applies to the row under the
                // pointer. Other buttons are left to the table.
                if (e.Button == MouseButtons.Right)
                { 
                    m_obtDeviceScanlvi.TableModel.Selections.Clear();
                    m_obtDeviceScanlvi.TableModel.Selections.AddCell(e.Row, 0);
                    // The click coordinates are passed together with the scan table, which
                    // ShowTaskContextMenu uses to place the menu.
                    ShowTaskContextMenu(m_obtDeviceScanlvi, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Mouse double-click to select the current row of checkbox status
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">CellMouseEventArgs</param>
        private void m_obtDeviceScanlvi_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                // Uses the same guards as the key handler, so a double-click cannot change the
                // checked rows while a task or an automatic update is running.
                if (m_ProgressBarWorker != null && m_ProgressBarWorker.IsBusy)//the thread is working
                    return;
                if (m_bAutomationFWUpdate)//In process of updating the device
                    return;

                // Flips the checkbox of the double-clicked row. The change then goes through
                // m_obtDeviceScanlvi_CellPropertyChanged to refresh the buttons.
                m_obtDeviceScanlvi.TableModel.Rows[e.Row].Cells[0].Checked = !m_obtDeviceScanlvi.TableModel.Rows[e.Row].Cells[0].Checked;
            }
            catch (Exception ex)
            { 
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

        /// <summary>
        /// Mouse over
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">CellMouseEventArgs</param>
        private void m_obtDeviceScanlvi_CellMouseHover(object sender, CellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Focus acquisition, update table information, select the current selection row status, which menu to set buttons activated state
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">EventArgs</param>
        private void m_obtDeviceAssignlvi_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the scan table's focus handler and adds a trace line.
                CommFun.DebugTrace("m_obtDeviceAssignlvi GotFocus...");
                // Switches CanBeExecuted to the assignment-table rules before the buttons are
                // refreshed below.
                m_ActiveTable = TABLE_ID.ASSIGNMENT;

                // The scan table, which has just lost focus, gets the unfocused selection colour.
                m_obtDeviceScanlvi.UnfocusedSelectionBackColor = m_colUnFocusBackColor;

                this.Invoke(new InvokeMethodDelegate(SetStatusBarSafe));
                // Again the returned list is discarded. The order is status bar, then checked
                // rows, then buttons, then the selection reset.
                this.Invoke(new GetCheckedToSelectionsDelegate(GetCheckBox_CheckedToSelectionsSafe));
                this.Invoke(new InvokeMethodDelegate(SetTaskButtonUISafe));
                //After the execution of the focus proxy method, trigger the invoke table state reset.
                //Invoke method can not loop
                this.Invoke(new InvokeSetTableModelSelectionDelegate(SetAssignSelectionSafe), new int[1]);
            }
            catch (Exception ex)
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", ex));
            }
        }

    }
}
