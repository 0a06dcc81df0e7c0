/*
 * Rebuilds the right-hand task button panels of the user control from the active table and its
 * checked rows, and keeps table focus, checkbox state, row highlighting and the status bar in step
 * with them. SetTaskButtonUISafe is the hub: it empties every button host panel, gets checked row
 * indices from GetCheckBox_CheckedToSelectionsSafe (which also restyles the rows), reads numeric
 * cells of those rows and adds one fixed layout of buttons. The check-all helpers change checkbox
 * cells, and the by-active-table variant then triggers that rebuild. State is shared through
 * fields such as m_ActiveTable, m_ActiveHostName and the three table controls.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Management.Automation;
using Microsoft.WindowsServerSolutions.Administration.ObjectModel;

// #REGION_BEGIN FOR AUTOMATION
using System.Management.Automation.Runspaces;
using System.Security.Principal;
using System.Net.NetworkInformation;
// #endregion FOR AUTOMATION

#endregion

namespace VelraNia
{
    #region WorkItem Data Classes
    public partial class MyCustomWinformControl : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Picks a task layout by early return: busy states first, then the active table, then how
		/// many rows are checked and what their cells hold. The generic list at the end is reached
		/// only for a single checked scan row that matches none of the single-row cases, or for an
		/// active table value other than SCAN, ASSIGNMENT and NONE, such as ALL.
		/// </summary>
		public void SetTaskButtonUISafe()
        {
			List<int> listOfCheckIndex = new List<int>();
			
			string strWidth = string.Empty;
			string strStatus = string.Empty;
			string strStatusEx = string.Empty;
			string strStatusUpdateFWX = string.Empty;
			string strUniqueIDX = string.Empty;
			string strInfoRemind = string.Empty;
			string strC3VersionX = string.Empty;
			int nStstus = 0;
			int nStstusEx = 0;
			int nStstusUpdateFW = 0;
			// nUniqueID and dC3Version keep 5 and 0 unless a single checked scan row is read.
			// Those defaults are what the closing generic list receives when it is reached for a
			// table value such as ALL.
			int nUniqueID = 5;
			int nWidth = 0;
			double dC3Version = 0;
			bool bCondition = true, bCondition2 = true,bCondition3 = true,bCondition4 = true;
			int nIndex = 0;
			
			// Cleared first, so a reminder from an earlier rebuild only reappears if a multi-row
			// branch below sets it again.
			_ftxtRemind.Text = string.Empty;
			// Called before any early return, so row highlighting follows the checkboxes even
			// while a worker, thread or automated update keeps the panel reduced to Search.
			listOfCheckIndex = GetCheckBox_CheckedToSelectionsSafe();		
			// Every host panel is emptied before buttons are re-added. Without this, buttons from
			// the previous layout would stay next to the new ones.
			_fpanelR_Top.Controls.Clear();
			_fpanelR_Bottom.Controls.Clear();

			_fpnB_BTN_1.Controls.Clear();
			_fpnB_BTN_2.Controls.Clear();
			_fpnB_BTN_3.Controls.Clear();
			_fpnB_BTN_4.Controls.Clear();
			_fpnB_BTN_5.Controls.Clear();
			_fpnB_BTN_6.Controls.Clear();
			_fpnB_BTN_7.Controls.Clear();
			_fpnB_BTN_8.Controls.Clear();

			_fpnT_BTN_1.Controls.Clear();
			_fpnT_BTN_2.Controls.Clear();
			_fpnT_BTN_3.Controls.Clear();
			_fpnT_BTN_4.Controls.Clear();
			_fpnT_BTN_5.Controls.Clear();
			_fpnT_BTN_6.Controls.Clear();
			_fpnT_BTN_7.Controls.Clear();
			_fpnT_BTN_8.Controls.Clear();
			_fpnT_BTN_9.Controls.Clear();
			_fpnT_BTN_10.Controls.Clear();
			// The top slots get one uniform size on every rebuild, so a size set by an earlier
			// layout does not carry into this one.
			_fpnT_BTN_1.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_2.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_3.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_4.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_5.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_6.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_7.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_8.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_9.Size = new System.Drawing.Size(275, 30);
			_fpnT_BTN_10.Size = new System.Drawing.Size(275, 30);
			
			// While a background job runs, only the general label and the Search button are shown,
			// and the checked rows are not examined.
			if ( m_ProgressBarWorker!=null && m_ProgressBarWorker.IsBusy ) 
			{
				_fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
				
				AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
				return;
			}
			
			if (m_MultiTaskThread != null && m_MultiTaskThread.IsAlive)
			{
				_fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
				
				AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
				return;
			}
        
			// #REGION_BEGIN FOR AUTOMATION
			if (m_bAutomationFWUpdate == true)
			{
				// The automated firmware update flag gives the same reduced layout as the busy
				// worker and thread checks above.
				_fpanelR_Top.Controls.Add(_fpanelGeneralTaskItemLabel);
				
				AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Search);
				return;
			}
			// #REGION_END FOR AUTOMATION
			if (m_ActiveTable == TABLE_ID.SCAN)
            {
				// With nothing checked in the scan table, the generic group alone fills the top
				// panel.
				if (listOfCheckIndex.Count == 0)
				{
					AddGerericTaskGroupItem_AllEx(_fpanelR_Top);
					
					return;
				}
				
				if(listOfCheckIndex.Count > 0)
				{
					// m_ActiveHostName comes from the host table's selected row (see
					// SetHostPCSelectionSafe). Rows are read the same way for the local host and
					// for another host, but they map to slightly different layouts.
					if ( m_ActiveHostName == CommFun.GetLocalHostName() )
					{
						if (listOfCheckIndex.Count == 1)
						{										
							// Cell map used throughout: 16 is compared with OWNER values, 15 with
							// small status codes, 14 is tested against 0 and 1, 17 is passed to
							// the identify and group calls, and the text of 8 becomes a double
							// through FWVersion2Double. A cell whose Data is null or not a whole
							// number throws here.
							nIndex = listOfCheckIndex[0];							
							strStatusEx        = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[16].Data.ToString();
							nStstusEx          = System.Convert.ToInt32(strStatusEx);
							strStatus          = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[15].Data.ToString();
							nStstus            = System.Convert.ToInt32(strStatus);
							strWidth           = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[14].Data.ToString();
							nWidth             = System.Convert.ToInt32(strWidth);
							strUniqueIDX       = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[17].Data.ToString();
							nUniqueID          = System.Convert.ToInt32(strUniqueIDX);
							strC3VersionX      = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[8].Text;
							dC3Version        =  CommFun.FWVersion2Double(strC3VersionX);
							
							// Web and third-party client rows get IdentifyClient without the
							// device label. The cell 17 value and the version go to both calls.
							if (nStstusEx == (int)(VelraNiaTopLevel.OWNER.WEB_CLIENT) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.THIRD_PARTIES_CLIENT))
                            {															
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_IdentifyClient, nUniqueID, dC3Version);
								
								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3, nUniqueID);
								return;
								
							}else if (nStstusEx == 6)
                            {
								// display node						
								_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);								

								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);
								
								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
								return;
								
							}else if (nStstus == 0)
							{	
								if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE))
								{
									// display node						
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);								

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
									AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);

									AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
									return;
								}
							}
							
							// This test is not chained to the branch above, so a status-0 row with
							// another owner still reaches it and the width test after it.
							if ( nStstus == 2 && nStstusEx == 8)
							{
								// display node						
								_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);								

								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);

								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
								return;
							}
							else if (nWidth == 0)
							{ 
								// display node
								_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

								// A width value of 0 offers only Network at the top. A single row
								// that matches none of these cases leaves this block and skips the
								// multi-row block, because the count is 1, so it ends in the
								// generic list at the bottom of the method.
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Network);
								AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
								return;
							}
						}else
						{
							// The count here is above 1, so the turn-off-display button goes into
							// the bottom panel before the multi-row block below adds its own
							// items.
							if (m_bShowTaskItem_TurnOffTheDisplay)
								AddTaskButton(_fpanelR_Bottom, _fpnT_BTN_5, _fBTN_TurnOffDisplay);
						}
						
						// bCondition stays true only if every checked row has status 0 and owner
						// REMOTE_DESKTOP_CLIENT. bCondition2 stays true only if every row's owner
						// is MY_DEVICE or DEVICE. bCondition3 and bCondition4 hold the current
						// row's test and are set on each pass, so their starting false has no
						// effect.
						if (listOfCheckIndex.Count > 1)
						{
							// Has the same state						
							bCondition  = true;
							bCondition2 = true;	
							bCondition3 = false;
							bCondition4 = false;
							
							{
								// nCount counts rows with a nonzero status owned as MY_DEVICE or
								// DEVICE. After the loop it is compared with the number of checked
								// rows to pick the reminder text.
								int nCount = 0;
								for (int i = 0; i < listOfCheckIndex.Count; i++)
								{																
									nIndex = listOfCheckIndex[i];							
									
									strStatus   = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[15].Data.ToString();
									nStstus     = System.Convert.ToInt32(strStatus);	
									strStatusEx = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[16].Data.ToString();
									nStstusEx   = System.Convert.ToInt32(strStatusEx);
									strWidth    = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[14].Data.ToString();
									nWidth      = System.Convert.ToInt32(strWidth);
									
									// A width of 0 on any row stops the loop at once: both flags
									// go false and nWidth stays 0. The reminder below is then not
									// replaced, and the selection falls to the info-text layout.
									if ( 0 == nWidth)
									{
										strInfoRemind = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
										
										bCondition  = false;
										bCondition2 = false;	
										break;
									}
																
									if ( nStstus == 0 &&  nStstusEx == (int)(VelraNiaTopLevel.OWNER.REMOTE_DESKTOP_CLIENT))
									{
										bCondition3 = true;
									}else
									{
										bCondition3 = false;
									}	
									
									if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE) )
									{
										bCondition4 = true;
									}else
									{
										bCondition4 = false;
									}
									
									if ( nStstus != 0)
									{
										if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE) )
										{
											nCount++;
										}
									}
									
									// The flags are ANDed, so one row that does not match turns a
									// flag off for the rest of the loop, even if later rows match.
									bCondition  &= bCondition3;
									bCondition2 &= bCondition4;
								}
								
								// nWidth here is the value from the last row read, not a check
								// over every row. Example: two MY_DEVICE rows with status 1 and
								// one REMOTE_DESKTOP_CLIENT row with status 0, all with width 1,
								// make both flags false and nCount 2. Since 2 is not 3, the
								// assigned reminder is chosen.
								if ( !bCondition || !bCondition2)
								{
									if ( nWidth == 1 && nCount != listOfCheckIndex.Count)
									{
										strInfoRemind = PreDefine.STR_SELECTION_ASSIGNED_REMIND;
									}
									
								}
									
								// Example: three rows, each with status 0, owner
								// REMOTE_DESKTOP_CLIENT and width 1, keep bCondition true and get
								// the Assign button.
								if ( bCondition && nWidth == 1)
								{
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);

									AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
									return;
								}else if (bCondition2 && nWidth == 1)
								{
									// display node
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);

									AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
									return;
								}else
								{
									// Mixed selections get the generic group at the top, plus the
									// info text panel holding whichever reminder was set. The text
									// stays empty if neither reminder was set.
									AddGerericTaskGroupItem_AllEx(_fpanelR_Top);
									
									_ftxtRemind.Text = strInfoRemind;
									
									_fpanelR_Top.Controls.Add(_fpnB_InfoText);
									return;
								}
							}
						}
					}else
					{
						// Seen from another host, statuses 1 and 2 lead to the
						// unassign-and-identify layout for any owner except web or third-party
						// clients. The value-6 test and the status-2-with-8 test are absent here,
						// and a width of 0 also offers IdentifyClient.
						if (listOfCheckIndex.Count == 1)
						{										
							nIndex = listOfCheckIndex[0];							
							strStatusEx        = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[16].Data.ToString();
							nStstusEx          = System.Convert.ToInt32(strStatusEx);
							strStatus          = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[15].Data.ToString();
							nStstus            = System.Convert.ToInt32(strStatus);
							strWidth           = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[14].Data.ToString();
							nWidth             = System.Convert.ToInt32(strWidth);
							strUniqueIDX       = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[17].Data.ToString();
							nUniqueID          = System.Convert.ToInt32(strUniqueIDX);
							strC3VersionX      = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[8].Text;
							dC3Version        =  CommFun.FWVersion2Double(strC3VersionX);
							
							if (nStstusEx == (int)(VelraNiaTopLevel.OWNER.WEB_CLIENT) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.THIRD_PARTIES_CLIENT))
                            {															
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_IdentifyClient, nUniqueID, dC3Version);
								
								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_3, nUniqueID);
								return;
								
							}																			
							else if (nStstus == 2 || nStstus == 1)
							{
								// display node						
								_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);								

								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);

								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
								return;
							}
							else if (nStstus == 0)
							{
								if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE))
								{
									// display node						
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);								

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
									AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);

									AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
									return;
								}
							}
							
							// Reached when status is 0 with an owner other than MY_DEVICE or
							// DEVICE, or when status is any value other than 0, 1 and 2. If width
							// is not 0 either, control leaves for the generic list at the end.
							if (nWidth == 0)
							{ 
								// display node
								_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

								AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Network);
								AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nUniqueID, dC3Version);

								AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nUniqueID);
								return;
							}
						}
						
						// Same rules as the local-host multi-row block, but no turn-off-display
						// button is added on this side.
						if (listOfCheckIndex.Count > 1)
						{
							// Has the same state
							bCondition  = true;
							bCondition2 = true;	
							bCondition3 = false;	
							bCondition4 = false;	
							{
								int nCount = 0;
								for (int i = 0; i < listOfCheckIndex.Count; i++)
								{																
									nIndex = listOfCheckIndex[i];							
									
									strStatus   = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[15].Data.ToString();
									nStstus     = System.Convert.ToInt32(strStatus);	
									strStatusEx = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[16].Data.ToString();
									nStstusEx   = System.Convert.ToInt32(strStatusEx);
									strWidth    = m_obtDeviceScanlvi.TableModel.Rows[nIndex].Cells[14].Data.ToString();
									nWidth      = System.Convert.ToInt32(strWidth);
									
									if ( 0 == nWidth)
									{
										strInfoRemind = PreDefine.STR_SELECTION_DIFFSEGMENT_REMIND;
										bCondition  = false;	
										bCondition2 = false;	
										break;
									}
									
									if ( nStstus == 0 &&  nStstusEx == (int)(VelraNiaTopLevel.OWNER.REMOTE_DESKTOP_CLIENT))
									{
										bCondition3 = true;
									}else
									{
										bCondition3 = false;
									}
									
									if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE) )
									{
										bCondition4 = true;
									}else
									{
										bCondition4 = false;
									}
									
									if ( nStstus != 0)
									{
										if ( nStstusEx == (int)(VelraNiaTopLevel.OWNER.MY_DEVICE) || nStstusEx == (int)(VelraNiaTopLevel.OWNER.DEVICE) )
										{
											nCount++;
										}
									}
									
									bCondition  &= bCondition3;
									bCondition2 &= bCondition4;
								}
								
								if ( !bCondition || !bCondition2)
								{
									if ( nWidth == 1 && nCount != listOfCheckIndex.Count)
									{
										strInfoRemind = PreDefine.STR_SELECTION_ASSIGNED_REMIND;
									}
									
								}
									
								if ( bCondition && nWidth == 1)
								{
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);

									AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
									return;
								}else if (bCondition2 && nWidth == 1)
								{
									// display node
									_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);

									AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);

									AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
									return;
								}else
								{
									// display node
									AddGerericTaskGroupItem_AllEx(_fpanelR_Top);
									
									_ftxtRemind.Text = strInfoRemind;
									
									_fpanelR_Top.Controls.Add(_fpnB_InfoText);
									return;
								}
							}
						}
					}
				}
            }else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
				// Case where no rows are selected
				if (listOfCheckIndex.Count == 0)
				{
					AddGerericTaskGroupItem_AllEx(_fpanelR_Top);
					return;
				}
            	
				if(listOfCheckIndex.Count > 0)
				{
					// display operation node
					_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
					
					if(listOfCheckIndex.Count == 1)
					{
						nIndex = listOfCheckIndex[0];							
						// Only cells 17 and 8 are read in the assignment table. Cell 17 is passed
						// where the scan branches pass their identifier.
						strStatusUpdateFWX        = m_obtDeviceAssignlvi.TableModel.Rows[nIndex].Cells[17].Data.ToString();
						nStstusUpdateFW          = System.Convert.ToInt32(strStatusUpdateFWX);
						
						strC3VersionX      = m_obtDeviceAssignlvi.TableModel.Rows[nIndex].Cells[8].Text;
						dC3Version        =  CommFun.FWVersion2Double(strC3VersionX);
					
						// Any single checked assignment row gets the device label and Unassign at
						// the top, whatever its cells hold.
						AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
						if (m_bShowTaskItem_TurnOffTheDisplay)
						{
							AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nStstusUpdateFW, dC3Version);
							
							// Both branches add the same top buttons. The option only moves the
							// bottom group one slot further down, to slot 5 instead of 4.
							AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_5, nStstusUpdateFW);
							return;
						}else
						{
							AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_IdentifyClient, nStstusUpdateFW, dC3Version);

							AddGerericTaskGroupItem_All(_fpanelR_Bottom, _fpnT_BTN_4, nStstusUpdateFW);
							return;
						}
					}else
					{
						//for more item processing
						AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_UnAssign);
						// Several checked assignment rows get Unassign and the generic group,
						// without IdentifyClient.
						AddGerericTaskGroupItem_AllEx(_fpanelR_Bottom, _fpnT_BTN_3);
						return;
					}
            	    
				}
            }else if (m_ActiveTable == TABLE_ID.NONE)
			{
				// We're just starting up
				AddGerericTaskGroupItem_AllEx(_fpanelR_Top);
				// NONE returns here. Only a fall-through single scan row, or an active table
				// outside the three named values, reaches the list below.
				return;
			}

			// Tasks which are available on either Active or Inactive servers
			_fpanelR_Top.Controls.Add(_fpanelDeviceTaskItemLabel);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_1, _fBTN_Assign);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_2, _fBTN_SetLocation);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_3, _fBTN_Network);

			// Tasks only available to active servers
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_4, _fBTN_Ranme);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_5, _fBTN_Restart);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_6, _fBTN_UpdateFW);
			AddTaskButton(_fpanelR_Top, _fpnT_BTN_7, _fBTN_IdentifyClient, nUniqueID, dC3Version);
			// The password button's slot comes from GetCanBeSetBtnPanel rather than a fixed panel,
			// and the bottom group starts at slot 9.
			AddTaskButton(_fpanelR_Top, GetCanBeSetBtnPanel(_fpanelR_Top), _fBTN_PWD);
			AddGerericTaskGroupItem_Normal(_fpanelR_Bottom, _fpnT_BTN_9, nUniqueID);
        }

        /// <summary>
        /// If the host table has rows but has lost its selection, row nOldSelection[0] is selected
        /// again, so nOldSelection needs at least one entry in that case. The text in cell 0 of the
        /// first selected row then becomes m_ActiveHostName, which SetTaskButtonUISafe compares
        /// with the local host name. An empty table leaves the old name in place.
        /// </summary>
        private void SetHostPCSelectionSafe(int[] nOldSelection)
        {
            if (m_obtHostPClvi.TableModel.Selections.SelectedIndicies.Length == 0 &&
                m_obtHostPClvi.TableModel.Rows.Count > 0)
            {            
                m_obtHostPClvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }
            int[] nIndex = m_obtHostPClvi.TableModel.Selections.SelectedIndicies;
            if (nIndex.Length > 0)
            {
                m_ActiveHostName = m_obtHostPClvi.TableModel.Rows[nIndex[0]].Cells[0].Text;
                CommFun.DebugTrace(string.Format("m_ActiveHostName = {0}", m_ActiveHostName));
            }

        }

        /// <summary>
        /// Restores the scan table's selection to row nOldSelection[0] when it has become empty
        /// while rows remain. Unlike the host version, it updates no other field.
        /// </summary>
        private void SetScanSelectionSafe(int[] nOldSelection)
        {
            if (m_obtDeviceScanlvi.TableModel.Selections.SelectedIndicies.Length == 0 &&
                m_obtDeviceScanlvi.TableModel.Rows.Count > 0)
            {
                m_obtDeviceScanlvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }
        }

        /// <summary>
        /// Same restore for the assignment table, with the same need for at least one entry in
        /// nOldSelection.
        /// </summary>
        private void SetAssignSelectionSafe(int[] nOldSelection)
        {
            if (m_obtDeviceAssignlvi.TableModel.Selections.SelectedIndicies.Length == 0 &&
                m_obtDeviceAssignlvi.TableModel.Rows.Count > 0)
            {
                m_obtDeviceAssignlvi.TableModel.Selections.AddCell(nOldSelection[0], 0);
            }
        }

        /// <summary>
        /// The count shown comes from the active table, with the host table used for NONE and any
        /// other value. While no progress worker exists, every checkbox in the other table is
        /// cleared through Invoke, which runs SetCheckBox_ToCheckedAll on the control's thread and
        /// waits for it to finish.
        /// </summary>
        private void SetStatusBarSafe()
        {
		    int nSize = 0;
			
            switch (m_ActiveTable)
            {
                case TABLE_ID.SCAN:
                    nSize = m_obtDeviceScanlvi.TableModel.Rows.Count;
                    if (m_ProgressBarWorker == null)
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.ASSIGNMENT, false });
                    break;

                case TABLE_ID.ASSIGNMENT:
                    nSize = m_obtDeviceAssignlvi.TableModel.Rows.Count;
                    if (m_ProgressBarWorker == null)
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.SCAN, false });
                    break;

                // NONE and the default case clear the scan table, the same as the ASSIGNMENT case
                // does.
                case TABLE_ID.NONE:
                    nSize = m_obtHostPClvi.TableModel.Rows.Count;
                    if (m_ProgressBarWorker == null)
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.SCAN, false });
                    break;

                default:
                    nSize = m_obtHostPClvi.TableModel.Rows.Count;
                    if (m_ProgressBarWorker == null)
                        Invoke(new InvokeMethodSetSelecteAllItemByTableDelegate(SetCheckBox_ToCheckedAll), new object[] { TABLE_ID.SCAN, false });
                    break;
            }
            // Example: 1 row shows the count followed by STR_ITEM. 0 rows also take STR_ITEM,
            // because only counts above 1 use STR_ITEMS.
            _ftoolStripStatusLabel.Text = string.Format("{0}  {1}", nSize.ToString(), nSize > 1 ? PreDefine.STR_ITEMS : PreDefine.STR_ITEM);
            
        }
		
		/// <summary>
		/// Static, so m_ActiveTable, the three tables and m_dlgSearchclient are static fields
		/// shared by every instance. It sets the active table and gives keyboard focus to that
		/// grid; ALL and any other value focus the host table.
		/// </summary>
		private static void SetActiveTable(TABLE_ID table)
        {
            m_ActiveTable = table;
			switch (m_ActiveTable)
            {
                case TABLE_ID.SCAN:
                    m_obtDeviceScanlvi.Focus();
                    break;
                case TABLE_ID.ASSIGNMENT:
                    m_obtDeviceAssignlvi.Focus();
                    break;
                case TABLE_ID.NONE:
                    m_obtHostPClvi.Focus();
                    break;
                default:
                    m_obtHostPClvi.Focus();
                    break;
            }
            // When the blue sheet is displayed, the focus will turn around in 10" and 5.6". Add this code will make the TASK pannel back to normal
            if (m_dlgSearchclient != null && m_dlgSearchclient.m_Handle != IntPtr.Zero)
            {
                m_dlgSearchclient.Focus();
            }
        }
        
        /// <summary>
        /// Get Task Item's String by TASKITEM name
        /// </summary>
        /// <param name="btn">Task Item's Name</param>
        /// <returns></returns>
        private string GetTaskButtonName(BTN_TASK btn)
        {
			// Any value without a case returns the empty string set here.
			string strMSG = string.Empty;
            switch (btn)
            {
                case BTN_TASK.ASSIGN:
                    strMSG = PreDefine.TASKITEM_ASSIGN;
                    break;
                case BTN_TASK.UNASSIGN:
                    strMSG = PreDefine.TASKITEM_UNASSIGN;
                    break;
                case BTN_TASK.RENAME:
                    strMSG = PreDefine.TASKITEM_RENAME;
                    break;
                case BTN_TASK.SETLOCATION:
                    strMSG = PreDefine.TASKITEM_SETLOCATION;
                    break;
                case BTN_TASK.NETWORK:
                    strMSG = PreDefine.TASKITEM_NETWORK;
                    break;
                case BTN_TASK.RESTART:
                    strMSG = PreDefine.TASKITEM_RESTARTDEVICE;
                    break;
                case BTN_TASK.UPDATE_FW:
                    strMSG = PreDefine.TASKITEM_UPDATEFW;
                    break;
                case BTN_TASK.PWD:
                    strMSG = PreDefine.TASKITEM_CHANGEPWD;
                    break;
                case BTN_TASK.SEARCH:
                    strMSG = PreDefine.TASKITEM_SCAN;
                    break;
                case BTN_TASK.HOTKEY:
                    strMSG = PreDefine.TASKITEM_HOTKEY;
                    break;
                case BTN_TASK.SELECTALL:
                    strMSG = PreDefine.TASKITEM_SELECTALL;
                    break;
                case BTN_TASK.UNSELECTALL:
                    strMSG = PreDefine.TASKITEM_UNSELECTALL;
                    break;
                default:
                    break;
            }
            return strMSG;
        }

        /// <summary>
        /// set all Server's select_check checkbox by Table controls in non-enabled
        /// </summary>
        /// <param name="table"></param>
        /// <param name="bEnable"></param>
        private void SetCheckBox_ToEnabledAll(TABLE_ID table, bool bEnable)
        {
            // Column 0 holds each row's check cell. ALL changes both device tables, while NONE
            // changes nothing.
            if (table == TABLE_ID.ALL)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }

                for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[0].Enabled = bEnable;
                }
            }
            else if (table == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Enabled = bEnable;
                }
            }
            else if (table == TABLE_ID.ASSIGNMENT)
            {
                for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[0].Enabled = bEnable;
                }
            }
        }
		/// <summary>
		/// For every task in m_listMultiTask, checks each scan row and each assignment row whose
		/// cell 9, parsed as an unsigned 64-bit number, equals the task's MAC. Every matching row
		/// is checked, with no break after the first. This method only sets checks and never clears
		/// any. Cell 9 data that is not a whole number throws.
		/// </summary>
		private void SetCheckBox_CheckedItemToInProgressing()
		{
		    for (int i =0; i < m_listMultiTask.Count; i++)
		    {
		        for (int j = 0; j < m_obtDeviceScanlvi.TableModel.Rows.Count; j++)
				{
					string strScanMAC        = m_obtDeviceScanlvi.TableModel.Rows[j].Cells[9].Data.ToString();
					UInt64 nMAC              = System.Convert.ToUInt64(strScanMAC); //Server_MAC in Scan List
					
					if (nMAC == m_listMultiTask[i].MAC)
					{
						m_obtDeviceScanlvi.TableModel.Rows[j].Cells[0].Checked = true;
					}
				}
				for (int k = 0; k < m_obtDeviceAssignlvi.TableModel.Rows.Count; k++)
				{
					string strAssignMAC        = m_obtDeviceAssignlvi.TableModel.Rows[k].Cells[9].Data.ToString();
					UInt64 nMAC              = System.Convert.ToUInt64(strAssignMAC); //Server_MAC in Assign List
					
					if (nMAC == m_listMultiTask[i].MAC)
					{
						m_obtDeviceAssignlvi.TableModel.Rows[k].Cells[0].Checked = true;
					}
				}
			}
		}
        /// <summary>
        /// Change The CheckBox State by current table
        /// </summary>
        /// <param name="bCheckState"></param>
        /// <Remarks> Before the SetTaskButtonUISafe(), an invoke to change backcolor for selection
        /// need all the rows checkbox are selected</Remarks>
        private void SetCheckBox_ToCheckedAll_ByActiveTable(bool bCheckState)
        {
            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[0].Checked = bCheckState;
                }
            }
            else if (m_ActiveTable == TABLE_ID.ALL)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
                // after Search all, the other tab item missed selection backcolor
                m_ActiveTable = TABLE_ID.SCAN;
            }
            // The rebuild runs after the checkbox change so that it sees the new checks. After ALL
            // it runs with SCAN active; NONE changes no checkboxes but still rebuilds.
            SetTaskButtonUISafe();
        }

        /// <summary>
        /// Unlike the by-active-table variant, this neither changes m_ActiveTable nor rebuilds the
        /// panel, and ALL affects only the scan table.
        /// </summary>
        private void SetCheckBox_ToCheckedAll(TABLE_ID tabID,bool bCheckState)
        {
            if (tabID == TABLE_ID.SCAN)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
            else if (tabID == TABLE_ID.ASSIGNMENT)
            {
                for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                {
                    m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[0].Checked = bCheckState;
                }
            }
            else if (tabID == TABLE_ID.ALL)
            {
                for (int i = 0; i < m_obtDeviceScanlvi.TableModel.Rows.Count; i++)
                {
                    m_obtDeviceScanlvi.TableModel.Rows[i].Cells[0].Checked = bCheckState;
                }
            }
        }

        /// <summary>
        /// Returns the indices of checked rows in the active table in ascending order, treating ALL
        /// as the scan table. As a side effect it sets every row's style to highlighted or normal.
        /// For NONE or any other value it returns an empty list and restyles nothing.
        /// </summary>
        private List<int> GetCheckBox_CheckedToSelectionsSafe()
        {
			int nRow = 0;
			List<int> listOfCheckIndex = new List<int>();
			
            if (m_ActiveTable == TABLE_ID.SCAN)
            {
                for (nRow = 0; nRow < m_obtDeviceScanlvi.TableModel.Rows.Count; nRow++)                
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[0].Checked)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[nRow].RowStyle = m_RowHightLightStyle; 	
                        listOfCheckIndex.Add(nRow);
                    }
                    else m_obtDeviceScanlvi.TableModel.Rows[nRow].RowStyle = m_RowNormalStyle;
                }
            }
            else if (m_ActiveTable == TABLE_ID.ASSIGNMENT)
            {
                for (nRow = 0; nRow < m_obtDeviceAssignlvi.TableModel.Rows.Count; nRow++)
                {
                    if (m_obtDeviceAssignlvi.TableModel.Rows[nRow].Cells[0].Checked)
                    {
                        m_obtDeviceAssignlvi.TableModel.Rows[nRow].RowStyle = m_RowHightLightStyle;
                        listOfCheckIndex.Add(nRow);
                    }
                    else m_obtDeviceAssignlvi.TableModel.Rows[nRow].RowStyle = m_RowNormalStyle;
                }
            }
            else if (m_ActiveTable == TABLE_ID.ALL)
            {
                for (nRow = 0; nRow < m_obtDeviceScanlvi.TableModel.Rows.Count; nRow++)
                {
                    if (m_obtDeviceScanlvi.TableModel.Rows[nRow].Cells[0].Checked)
                    {
                        m_obtDeviceScanlvi.TableModel.Rows[nRow].RowStyle = m_RowHightLightStyle;
                        listOfCheckIndex.Add(nRow);
                    }
                    else m_obtDeviceScanlvi.TableModel.Rows[nRow].RowStyle = m_RowNormalStyle;
                }
            }
			return listOfCheckIndex;
        }

        /// <summary>
        /// Marks rows of devices whose firmware is being updated. For each entry in m_NetUSBServers
        /// whose status is MY_DEVICE or DEVICE and whose in_updating_fw is 1, rows in both tables
        /// with the same MAC in cell 9 get a disabled check cell and a processing text and image in
        /// column 2.
        /// </summary>
        private void SetCheckBox_ToFWAutoUpdating()
        {
            try
            {
                CommFun.TraceMethodInfo(METHOD_STATUS.BEGIN);

                // A reader lock with no timeout guards the walk over m_NetUSBServers. It is taken
                // inside try, so the finally block releases it on every exit, including when a
                // cell fails to parse.
                m_rwGotNetSvrLock.AcquireReaderLock(-1);
                for (int i = 0; i < m_NetUSBServers.Count; i++)
                {
                    for (int j = 0; j < m_obtDeviceAssignlvi.TableModel.Rows.Count; j++)
                    {
                        string strAssignMAC = m_obtDeviceAssignlvi.TableModel.Rows[j].Cells[9].Data.ToString();
                        UInt64 nMAC = Convert.ToUInt64(strAssignMAC); //Server_MAC in Assign List

                        if (nMAC == m_NetUSBServers[i].MAC)
                        {
                            // CRD position : 3958_01_01
                            // Descritpiont " If you are updating the firmware on a device and you select that device in the AssignList.
                            // The devices' status should reflect "Processing..." instead of "ON", "SP", etc..
                            // Because selecting a device not being updated the processing status is reflected."
                            if ((m_NetUSBServers[i].Server_status == (uint)VelraNiaTopLevel.STATUS.MY_DEVICE
                                || m_NetUSBServers[i].Server_status == (uint)VelraNiaTopLevel.STATUS.DEVICE)
                                && m_NetUSBServers[i].in_updating_fw == 1)
                            {
                                // Only column 0's Enabled and column 2's text and image change.
                                // Nothing here restores rows whose update has ended.
                                m_obtDeviceAssignlvi.TableModel[j, 0].Enabled = false;
                                m_obtDeviceAssignlvi.TableModel[j, 2].Text = PreDefine.STR_PROCESSING + ".";
                                m_obtDeviceAssignlvi.TableModel[j, 2].Image = VelraNiaTopLevel.PROCESSING;
                                // The break ends the search of this table at the first row marked,
                                // so a second row with the same MAC is not marked. A matching MAC
                                // whose server fails the status test does not break, and the
                                // search goes on.
                                break;
                            }
                        }
                    }

                    for (int k = 0; k < m_obtDeviceScanlvi.TableModel.Rows.Count; k++)
                    {
                        string strScanMAC = m_obtDeviceScanlvi.TableModel.Rows[k].Cells[9].Data.ToString();
                        UInt64 nMAC = Convert.ToUInt64(strScanMAC); //Server_MAC in Scan List

                        if (nMAC == m_NetUSBServers[i].MAC)
                        {
                            // CRD position : 3958_01_01
                            // Descritpiont " If you are updating the firmware on a device and you select that device in the AssignList.
                            // The devices' status should reflect "Processing..." instead of "ON", "SP", etc..
                            // Because selecting a device not being updated the processing status is reflected."
                            if ((m_NetUSBServers[i].Server_status == (uint)VelraNiaTopLevel.STATUS.MY_DEVICE
                                || m_NetUSBServers[i].Server_status == (uint)VelraNiaTopLevel.STATUS.DEVICE)
                                && m_NetUSBServers[i].in_updating_fw == 1)
                            {
                                m_obtDeviceScanlvi.TableModel[k, 0].Enabled = false;
                                m_obtDeviceScanlvi.TableModel[k, 2].Text = PreDefine.STR_PROCESSING + ".";
                                m_obtDeviceScanlvi.TableModel[k, 2].Image = VelraNiaTopLevel.PROCESSING;
                                // Same first-match rule for the scan table, which is searched even
                                // when the assignment table already had a match.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
				// Any exception, such as a cell 9 that is not a number, ends the whole pass and is
				// only traced, so servers after the failing one are not marked.
				CommFun.TraceMethodInfo(METHOD_STATUS.RUNING);
                CommFun.DebugTrace(string.Format("Exception = {0}", e));
            }
            finally
            {
                m_rwGotNetSvrLock.ReleaseReaderLock();
               CommFun.TraceMethodInfo(METHOD_STATUS.END);
            }
        }
    }
    #endregion
}
