/*
 * Drives the POS search tab of the search view. It swaps the tab's controls between POS mode and
 * the basic timeline, list and bookmark modes. It moves the shared m_xScreen between spTreeScreen
 * and the spXScreenAndPOS split, depending on whether DVR or NVR POS is selected. The start
 * handler builds a PosSearchQuery from the checked device tree, the calendar and the time pickers,
 * and sends it. Results come back on any thread and are marshalled to the UI, then appended to
 * ListSearchCtrl only while their sequence id equals m_nPOSSearchSeqID. The value -1 means no
 * search is running. Stop, tab exit, and device removal or reassignment all reset that id, so late
 * results are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using System.IO.Ports;
using System.Timers;
using Timer = System.Timers.Timer;
using CommonLib;
using CommonLib.Control;
using CommonLib.Channels;

using CommonCustomControlLib;
using CommonMessageForms;
using LogLib;
using System.Collections.Concurrent;
using System.Windows.Input;
using CommonCustomControlLib.WPFControls.ReceiptControls.View;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
    {
        /// <summary>
        /// Setting true moves m_xScreen into spTreeScreen.Panel2 and hides and collapses the
        /// spXScreenAndPOS split. Setting false only stores the flag and leaves the layout as it
        /// is.
        /// </summary>
        public bool IsSelectedDVRPOS
        {
            get
            {
                return isSelectedDVRPOS;
            }
            set
            {
                isSelectedDVRPOS = value;

                if (isSelectedDVRPOS)
                {
                    // The screen sits at (2, 38) inside the panel and is shrunk by those offsets.
                    // For example, an 800x600 panel gives a 798x562 screen. A WinForms control has
                    // one parent, so adding it here also removes it from its previous panel.
                    m_xScreen.SetBounds(2, 38, spTreeScreen.Panel2.Width - 2, spTreeScreen.Panel2.Height - 38);
                    spTreeScreen.Panel2.Controls.Add(m_xScreen);

                    spXScreenAndPOS.Visible = false;
                    spXScreenAndPOS.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// Setting true fills spXScreenAndPOS.Panel1 with the screen and shows the split with both
        /// panels. Setting false hides and collapses the split but leaves the screen inside Panel1.
        /// It stays hidden with the split until this setter, the DVR setter or UnsetPOSSearchUI
        /// places it again.
        /// </summary>
        public bool IsSelectedNVRPOS
        {
            get
            {
                return isSelectedNVRPOS;
            }
            set
            {
                isSelectedNVRPOS = value;

                if (isSelectedNVRPOS)
                {
                    m_xScreen.SetBounds(0, 0, spXScreenAndPOS.Panel1.Width, spXScreenAndPOS.Panel1.Height);
                    spXScreenAndPOS.Panel1.Controls.Add(m_xScreen);

                    spXScreenAndPOS.Visible = true;
                    spXScreenAndPOS.Panel2Collapsed = false;
                }
                else
                {
                    spXScreenAndPOS.Visible = false;
                    spXScreenAndPOS.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// Hides every basic-search control and shows the POS time range, keyword and match
        /// options. It switches the shared ListSearchCtrl to POS columns and uses it as the result
        /// grid. Start and export begin enabled and stop disabled; the start handler flips them
        /// while a search runs.
        /// </summary>
        private void SetPOSSearchUI() //POS 탭 선택시 처리
        {

            // The calendar may not exist yet, so its day highlighting is only reset to today when
            // it does.
            if (m_calendar != null)
            {
                m_calendar.Clear_AllLabelColor();
                m_calendar.SetTodayLabel();
            }

            TimeLineSearchBtn.Hide();
            ListSearchBtn.Hide();
            BookmarkSearchBtn.Hide();
            GotoLabel.Hide();
            GotoBtn.Hide();
            GoToTimePickerCtrl.Hide();
            startCalendar.Hide();
            startLogDatePickerCtrl.Hide();
            startLogTimePickerCtrl.Hide();
            endCalendar.Hide();
            endLogDatePickerCtrl.Hide();
            endLogTimePickerCtrl.Hide();
            BackupBtn.Hide();
            TimeLineListZoomInBtn.Hide();
            TimeLineListZoomOutBtn.Hide();

            // A single DateTime.Now snapshot feeds both pickers. The start becomes midnight of
            // that day and the end becomes that moment, so opening the tab at 14:25:10 gives
            // 00:00:00 to 14:25:10.
            DateTime endTime = DateTime.Now;

            POSTimeLabel.Show();
            POSStartTime.Enabled = true;
            POSStartTime.SetTime(new DateTime(endTime.Year, endTime.Month, endTime.Day));
            POSStartTime.Show();

            POSEndTime.Enabled = true;
            POSEndTime.SetTime(endTime);
            POSEndTime.Show();

            POSKeywordLabel.Show();
            m_txtPOSKeyword.Enabled = true;
            m_txtPOSKeyword.Show();

            m_cbPOSMatchWholeWord.Enabled = true;
            m_cbPOSMatchWholeWord.Show();

            m_cbPOSMatchCase.Enabled = true;
            m_cbPOSMatchCase.Show();

            POSSearchStartBtn.Show();
            POSSearchStopBtn.Show();
            POSResultExportBtn.Show();

            lbWaveForTimePicker.Show();
            // The wave label moves to a fixed POS position and is anchored top-left.
            // UnsetPOSSearchUI restores a top-right anchor but not the location.
            lbWaveForTimePicker.Location = LOCATION_OF_POSWAVE;
            lbWaveForTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            POSSearchStartBtn.Enabled = true;
            POSSearchStopBtn.Enabled = false;
            POSResultExportBtn.Enabled = true;

            // Reconfigures the columns of the same grid the list search uses. Export later writes
            // whatever header text these columns give.
            SetTimeListColumn(SEARCH_MODE.POS);

            if (m_ltTimeSearch != null)
            {
                m_ltTimeSearch.Hide();
            }

            if (BookmarkSearchCtrl != null)
            {
                BookmarkSearchCtrl.Hide();
            }

            ListSearchCtrl.Show();

            // Repaints the tab background after so many controls changed visibility.
            TabBackground.Invalidate();
        }

        /// <summary>
        /// Reverses SetPOSSearchUI. It restores the basic controls and columns and shows the view
        /// that matches the toggled search button. It stops any running POS search and returns the
        /// screen to spTreeScreen.Panel2.
        /// </summary>
        private void UnsetPOSSearchUI() // POS 탭을 종료 시킬 때
        {

            if (m_calendar != null)
            {
                m_calendar.Clear_AllLabelColor();
                m_calendar.SetTodayLabel();
            }

            TimeLineSearchBtn.Show();
            ListSearchBtn.Show();
            BookmarkSearchBtn.Show();


            BackupBtn.Show();
            TimeLineListZoomInBtn.Show();
            TimeLineListZoomOutBtn.Show();
            lbWaveForTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EnableGotoBtn();
            GotoBtn.Show();
            POSTimeLabel.Hide();
            POSStartTime.Enabled = false;
            POSStartTime.Hide();

            POSEndTime.Enabled = false;
            POSEndTime.Hide();

            POSKeywordLabel.Hide();
            m_txtPOSKeyword.Enabled = false;
            m_txtPOSKeyword.Hide();

            m_cbPOSMatchWholeWord.Enabled = false;
            m_cbPOSMatchWholeWord.Hide();

            m_cbPOSMatchCase.Enabled = false;
            m_cbPOSMatchCase.Hide();

            POSSearchStartBtn.Hide();
            POSSearchStopBtn.Hide();
            POSResultExportBtn.Hide();

            // Zoom-out is shown above but left disabled on leaving POS mode.
            TimeLineListZoomOutBtn.Enabled = false;

            SetTimeListColumn(SEARCH_MODE.BASIC);
            SetBookmarkListColumn();

            // If none of the three buttons is toggled, none of these branches runs and
            // ListSearchCtrl keeps its POS-mode visibility.
            if (TimeLineSearchBtn.ButtonToggled)
            {
                GotoLabel.Show();
                GoToTimePickerCtrl.Enabled = true;
                GoToTimePickerCtrl.Show();
                lbWaveForTimePicker.Hide();

                if (m_ltTimeSearch != null)
                {
                    m_ltTimeSearch.Show();
                }

                BookmarkSearchCtrl.Hide();
                ListSearchCtrl.Hide();
            }
            else if (ListSearchBtn.ButtonToggled)
            {
                if (m_ltTimeSearch != null)
                {
                    m_ltTimeSearch.Hide();
                }

                BookmarkSearchCtrl.Hide();
                ListSearchCtrl.Show();
            }
            else if (BookmarkSearchBtn.ButtonToggled)
            {
                if (m_ltTimeSearch != null)
                {
                    m_ltTimeSearch.Hide();
                }

                ListSearchCtrl.Hide();
                BookmarkSearchCtrl.Show();
            }

            TabBackground.Invalidate();

            // A non-negative id means a search is in flight. The id is cleared before the stop
            // handler runs, so results that arrive meanwhile fail the check in
            // ReceivePOSSearchResult. The stop handler also sends the stop request for
            // m_nPOSSearchingDeviceUID.
            if (m_nPOSSearchSeqID >= 0)
            {
                m_nPOSSearchSeqID = -1;
                POSSearchStopBtn_Click(null, null);

                m_CommonMenu.m_bIsPosSearching = false;
            }

            // Same placement as the IsSelectedDVRPOS setter, which takes the screen back out of
            // the NVR split.
            m_xScreen.SetBounds(2, 38, spTreeScreen.Panel2.Width - 2, spTreeScreen.Panel2.Height - 38);
            spTreeScreen.Panel2.Controls.Add(m_xScreen);

            spXScreenAndPOS.Visible = false;
            spXScreenAndPOS.Panel2Collapsed = true;
        }

        /// <summary>
        /// Warns and returns when the grid is empty. Otherwise it asks for a path and writes a
        /// header row, then one CSV row per grid row, with the export button disabled and a loading
        /// overlay shown meanwhile. An IOException is reported in a message box, and afterwards the
        /// button is re-enabled and the overlay hidden.
        /// </summary>
        private void POSResultExportBtn_Click(object sender, EventArgs e)
        {
            if (ListSearchCtrl.RowCount == 0)
            {

                ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                    Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_NO_POS_RESULT"));
                return;
            }

            string sFilePath = string.Empty;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Select a location to export POS Search results.";
            saveFileDialog.Filter = "CSV|*.csv";
            // Because AddExtension defaults to true, the dialog appends .csv from the filter when
            // the user types a name without an extension.
            saveFileDialog.FileName = "POS_Search_Result";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                sFilePath = saveFileDialog.FileName;
            }
            else
            {
                return;
            }

            LogManager.OutputDebugString(LogManager.LOG_TYPE.DBG_CMS, this, "Exporting POS Search Result...", SUB_LOG_TYPE.FUNCTION_HISTORY_LOG);
            // The round overlay is laid over the result list, computed from the form, tab and list
            // positions.
            ShowLoadingImage(LOADING_STYLE.ROUND_STYLE, new Size(ListSearchCtrl.Size.Width, ListSearchCtrl.Size.Height - 18), new Point(Location.X + TabBackground.Location.X + 15, this.Bottom - ListSearchCtrl.Size.Height + 5), IS_IN_WORK_SPACE);
            POSResultExportBtn.Enabled = false;
            try
            {
                // The using block disposes the writer even when a write throws, so the file is
                // closed before the catch shows its message.
                using (CsvWriter csvFile = new CsvWriter(sFilePath))
                {
                    CsvRow headerRow = new CsvRow();

                    // The header comes from the grid's own column headers, so the CSV columns
                    // always follow the current SetTimeListColumn layout.
                    List<string> headerColumnText = ListSearchCtrl.GetHeaderText();
                    for (int i = 0; i < headerColumnText.Count; i++)
                    {
                        headerRow.Add(headerColumnText[i]);
                    }

                    // WriteRow returning -1 is treated as failure. A failed header skips every
                    // data row and leaves a file without rows.
                    if (csvFile.WriteRow(headerRow) != -1)
                    {
                        for (int rowIndex = 0; rowIndex < ListSearchCtrl.RowCount; rowIndex++)
                        {
                            // The header row object is reused as the row buffer. It must be
                            // cleared before each row, or cells from earlier rows would pile up.
                            headerRow.Clear();
                            DataGridViewRow gridRow = ListSearchCtrl.GetRowByIndex(rowIndex);
                            for (int cellIndex = 0; cellIndex < ListSearchCtrl.GetColumnCount(); cellIndex++)
                            {
                                // Convert.ToString returns an empty string for a null cell value.
                                // A DateTime cell is written in the current culture's format.
                                headerRow.Add(Convert.ToString(gridRow.Cells[cellIndex].Value));
                            }

                            // Stops at the first row that fails. Rows already written stay in the
                            // file.
                            if (csvFile.WriteRow(headerRow) == -1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (IOException exIO)
            {
                // From WinError.h
                const long ERROR_HANDLE_DISK_FULL = 112;
                const long ERROR_DISK_FULL = 39;

                // Get the system-defined error code.
                long nNativeErrorCode = Marshal.GetHRForException(exIO) & ((1 << 16) - 1);
                // Either disk-full code gives the localized not-enough-storage warning. Any other
                // IO error shows the raw exception text.
                if ((nNativeErrorCode == ERROR_HANDLE_DISK_FULL) || (nNativeErrorCode == ERROR_DISK_FULL))
                {
                    ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                    Language.GetInstance().GetText("IDS_CMS_NOTENOUGH_STORAGE"));
                }
                else
                {
                    ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                    exIO.Message);
                }
            }

            // This log line is written after both a finished export and a handled IOException.
            LogManager.OutputDebugString(LogManager.LOG_TYPE.DBG_CMS, this, "excel data save ... !! ", SUB_LOG_TYPE.FUNCTION_HISTORY_LOG);

            POSResultExportBtn.Enabled = true;
            HideLoadingImage();

        }

        /// <summary>
        /// The argument means a search is starting or running, so Start is enabled only when it is
        /// false. Off the UI thread the call re-enters through the form's Invoke, which blocks
        /// until the UI thread has run it.
        /// </summary>
        private void EnablePOSSearchButton(bool isSearchStart)
        {
            if (POSSearchStartBtn.InvokeRequired)
            {
                DeleEnablePOSSearchButton dele = new DeleEnablePOSSearchButton(EnablePOSSearchButton);
                this.Invoke(dele, isSearchStart);
            }
            else
            {
                POSSearchStartBtn.Enabled = (!isSearchStart);
            }
        }
        /// <summary>
        /// Opposite polarity to the start button: Stop is enabled exactly while a search runs.
        /// </summary>
        private void EnablePOSSearchStopButton(bool isSearchStart)
        {
            if (POSSearchStopBtn.InvokeRequired)
            {
                DeleEnablePOSSearchStopButton dele = new DeleEnablePOSSearchStopButton(EnablePOSSearchStopButton);
                this.Invoke(dele, isSearchStart);
            }
            else
            {
                POSSearchStopBtn.Enabled = (isSearchStart);
            }
        }

        /// <summary>
        /// Same polarity as the start button: export is disabled while a search runs. Passing false
        /// to all three helpers restores the idle state, with start and export on and stop off.
        /// </summary>
        private void EnablePOSResultExportButton(bool isSearchStart)
        {
            if (POSResultExportBtn.InvokeRequired)
            {
                DeleEnablePOSResultExportButton dele = new DeleEnablePOSResultExportButton(EnablePOSResultExportButton);
                this.Invoke(dele, isSearchStart);
            }
            else
            {
                POSResultExportBtn.Enabled = (!isSearchStart);
            }
        }

        /// <summary>
        /// Marshals to the UI thread, then drops any batch whose seqID differs from the current
        /// search, covering results from an earlier or stopped search. Each PosInfo becomes one
        /// row. Its first cell is the row count at insertion, so rows number 0, 1, 2 and so on
        /// across batches.
        /// </summary>
        private void ReceivePOSSearchResult(int seqID, PosSearchResult posResult)
        {
            if (ListSearchCtrl.InvokeRequired)
            {
                DeleReceivePOSSearchResult dele = new DeleReceivePOSSearchResult(ReceivePOSSearchResult);
                this.Invoke(dele, seqID, posResult);
            }
            else
            {
                if (m_nPOSSearchSeqID != seqID) { return; }

                if (IsSelectedDVRPOS)
                {
                    for (int infoIndex = 0; infoIndex < posResult.m_lstPosInfo.Count; infoIndex++)
                    {
                        PosSearchResult.PosInfo tmpInfo = posResult.m_lstPosInfo[infoIndex];
                        string strCamName = string.Empty;
                        // Camera names are joined with ", ", so cameras A and B give "A, B". An
                        // entry with no cameras gets an empty camera cell.
                        foreach (Guid CamUuid in tmpInfo.m_lstCamUuid)
                        {
                            if (strCamName.Equals(string.Empty))
                            {
                                strCamName = GetCameraNameWithoutExt(Convert.ToString(CamUuid));
                            }
                            else
                            {
                                strCamName = String.Format("{0}, {1}", strCamName, GetCameraNameWithoutExt(Convert.ToString(CamUuid)));
                            }
                        }
                        DateTime eventTime = tmpInfo.m_tEventTime.ToDateTime(); ;
                        // The last Insert argument is true only for the batch's final entry, so
                        // three entries pass false, false, true. tmpInfo travels with the cells,
                        // and the click handler later casts ListSearchCtrl.SelectedTag back to
                        // PosInfo.
                        ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount, strCamName, eventTime, tmpInfo.m_strText }, tmpInfo, infoIndex + 1 >= posResult.m_lstPosInfo.Count);
                    }
                }
                else if (IsSelectedNVRPOS)
                {
                    for (int infoIndex = 0; infoIndex < posResult.m_lstPosInfo.Count; infoIndex++)
                    {
                        PosSearchResult.PosInfo tmpInfo = posResult.m_lstPosInfo[infoIndex];
                        // Find with searchAllChildren true matches node keys anywhere in the
                        // device tree. Only the first match decides, and only entries whose node
                        // is checked are listed.
                        TreeNode[] foundedNodes = m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Find(tmpInfo.m_nEposUuid.ToString(), true);

                        if (foundedNodes != null && foundedNodes.Length > 0 && foundedNodes[0].Checked == true)
                        {
                            StringBuilder strbuldr = new StringBuilder();
                            foreach (var CamUuid in tmpInfo.m_lstCamUuid)
                            {
                                if (strbuldr.Length == 0)
                                {
                                    strbuldr.Append(GetCameraNameWithoutExt(Convert.ToString(CamUuid)));
                                }
                                else
                                {
                                    strbuldr.Append(",");
                                    strbuldr.Append(GetCameraNameWithoutExt(Convert.ToString(CamUuid)));
                                }
                            }

                            DateTime eventTime = tmpInfo.m_tEventTime.ToDateTime();
                            // The second cell names the POS device itself, and the camera names
                            // move into the text. For example, text SALE with cameras A and B
                            // shows as "SALE(A,B)".
                            ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount, GetCameraName(tmpInfo.m_nEposUuid.ToString()), eventTime, String.Format("{0}({1})", tmpInfo.m_strText, strbuldr.ToString()) }, tmpInfo, infoIndex + 1 >= posResult.m_lstPosInfo.Count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while a search runs and the removed or disconnected units include the device
        /// being searched. It clears the id so later results are dropped, and resets the buttons to
        /// idle. Unlike the stop handler, it sends no stop request.
        /// </summary>
        private void StopPOSSearchForDeleteObjectOrDisconnect(List<BaseObj> lstUnit)
        {
            if (m_nPOSSearchSeqID >= 0 && lstUnit.Exists(u => u.Uuid == m_nPOSSearchingDeviceUID) == true)
            {
                m_nPOSSearchSeqID = -1;
                m_CommonMenu.m_bIsPosSearching = false;
                EnablePOSSearchButton(false);
                EnablePOSSearchStopButton(false);
                EnablePOSResultExportButton(false);
            }
        }

        /// <summary>
        /// Acts only when the assigned site table holds the searching device. The search state is
        /// reset only if a search is active. The result grid, timeline, search-time list and
        /// receipt list are cleared in either case.
        /// </summary>
        private void CheckPOSSearchingDeviceAssign(SiteTableInfo siteTableInfo)
        {
            SiteTable siteTable = m_DataCenter.GetSiteTable(siteTableInfo.Uuid);
            if (siteTable.GetNode(m_nPOSSearchingDeviceUID) != null &&
                siteTableInfo.Operation == SiteTableInfo.OPERATION.ASSIGN)
            {
                if (m_nPOSSearchSeqID >= 0)
                {
                    m_nPOSSearchSeqID = -1;
                    m_CommonMenu.m_bIsPosSearching = false;
                    EnablePOSSearchButton(false);
                    EnablePOSSearchStopButton(false);
                    EnablePOSResultExportButton(false);
                }
                ListSearchCtrl.Clear();
                m_ltTimeSearch.ClearTimeLineList();
                m_lstSearchTime.Clear();
                receiptList.Clear();
            }
        }

        //POS수정
        private void POSSearchStartBtn_Click(object sender, EventArgs e)
        {
            // Clearing the id first drops results of any previous search from here on. If
            // validation returns early, the id stays -1, so no search counts as active.
            m_nPOSSearchSeqID = -1;

            PosSearchQuery posSearch = new PosSearchQuery();

            DateTime selecteddt = m_calendar.m_calendarCtrl.GetSelectDate();
            DateTime startTm = POSStartTime.GetTime();
            DateTime endTm = POSEndTime.GetTime();

            Recorder curRec = null;

            List<BaseUnit> lstRec = m_DataCenter.GetChannelList(CHANNEL_TYPE.RECORDER);

            // Recorders are scanned in channel-list order, and the first match wins. After the
            // loop curRec is the matched recorder, or the last one listed if none matched. It is
            // used later for the time zone.
            for (int lst = 0; lst < lstRec.Count; lst++)
            {
                curRec = lstRec[lst] as Recorder;

                TreeNode[] foundedNodes = m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Find(curRec.Uuid.ToString(), true);

                if (foundedNodes.Length != 0)
                {
                	if (foundedNodes[0].Checked == true)
					{
						// Capability is a bit set. A checked recorder needs at least one of the
						// two POS bits, so one with only SUPPORT_POS_SEARCH passes and one with
						// neither aborts the start.
						if (((curRec.Capability & CAPABILITY.SUPPORT_POS_KEYBOARD_EVENT) != CAPABILITY.SUPPORT_POS_KEYBOARD_EVENT) &&
							 ((curRec.Capability & CAPABILITY.SUPPORT_POS_SEARCH) != CAPABILITY.SUPPORT_POS_SEARCH))
						{
							ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this,
								Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_NO_POS_AUTHORITY"));
							return;
						}

						posSearch.Uuid = curRec.Uuid;
						break;
					}
					else
                    {
						// An unchecked recorder is still chosen when any direct child node is
						// checked. This path does not check capabilities.
						foreach (TreeNode tmpChild in foundedNodes[0].Nodes)
						{
							if (tmpChild.Checked == true)
							{
								posSearch.Uuid = curRec.Uuid;
								break;
							}
						}
					}
                   

                    // Guid.Empty means nothing has been chosen yet. Once a Uuid is set, the outer
                    // scan ends.
                    if (!posSearch.Uuid.Equals(Guid.Empty))
                    {
                        break;
                    }
                }
            }

			// The checks run in order: a recording exists on the selected day, search times are
			// loaded, and the keyword has at most 127 characters. The first two show the same
			// no-recording message.
			if (!m_calendar.m_calendarCtrl.IsRecDayForAllDev((uint)selecteddt.Day))
			{
				ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this,
					Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_NO_REC_DATA"));
				return;
			}

			else if (m_lstSearchTime.Count == 0)
            {
                ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                    Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_NO_REC_DATA"));
                return;
            }

            else if (m_txtPOSKeyword.Text.Length > 127)
            {
                ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                    Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_KEYWORD_OUT_OF_LENGTH"));
                return;
            }
            else
            {
                // Both ends take the calendar's date and only the pickers' time of day, with
                // milliseconds zero. Pickers at 09:00:00 and 17:30:00 therefore search that one
                // day between those times.
                var systemTm_start = new SYSTEM_TIME(selecteddt.Year, selecteddt.Month, selecteddt.Day, startTm.Hour, startTm.Minute, startTm.Second, 0);
                var systemTm_end = new SYSTEM_TIME(selecteddt.Year, selecteddt.Month, selecteddt.Day, endTm.Hour, endTm.Minute, endTm.Second, 0);

                if (curRec != null)
                {
                    // Each DST flag comes from the recorder's own time zone at that local time.
                    // This is skipped only when there are no recorders.
                    systemTm_start.bDST = curRec.m_TimeZone.IsDaylightSavingTime(systemTm_start.ToDateTime()) ? Convert.ToByte(1) : Convert.ToByte(0);
                    systemTm_end.bDST = curRec.m_TimeZone.IsDaylightSavingTime(systemTm_end.ToDateTime()) ? Convert.ToByte(1) : Convert.ToByte(0);
                }

                // The window runs from one hour before the DST end to one second before it. A DST
                // end of 03:00:00 gives 02:00:00 to 02:59:59, the hour that clocks repeat when
                // they fall back. A start inside it is flagged DST and an end inside it is flagged
                // non-DST.
                SYSTEM_TIME lDaylightSavingEndTime = CommUtil.GetDaylightSavingEndTime(posSearch.Uuid, systemTm_start.wYear);
                SYSTEM_TIME lDaylightSavingEndTimeOneHourBefore = lDaylightSavingEndTime.AddSeconds(-3600);
                SYSTEM_TIME lDaylightSavingEndTimeOneSecondBefore = lDaylightSavingEndTimeOneHourBefore.AddSeconds(3599);

                if ((lDaylightSavingEndTimeOneHourBefore.ToDateTime() <= systemTm_start.ToDateTime()) && (systemTm_start.ToDateTime() <= lDaylightSavingEndTimeOneSecondBefore.ToDateTime()))
                {
                    systemTm_start.bDST = 1;
                }

                if ((lDaylightSavingEndTimeOneHourBefore.ToDateTime() <= systemTm_end.ToDateTime()) && (systemTm_end.ToDateTime() <= lDaylightSavingEndTimeOneSecondBefore.ToDateTime()))
                {
                    systemTm_end.bDST = 0;
                }

                posSearch.m_tStartTime = systemTm_start;
                posSearch.m_tEndTime = systemTm_end;

                // Rejects a reversed range, such as 18:00:00 to 09:00:00, after the DST flags are
                // set.
                if (posSearch.m_tStartTime.ToDateTime() > posSearch.m_tEndTime.ToDateTime())
                {
                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this,
                        Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_INVALID_TIME_RANGE"));
                    return;
                }
                string selectedItem = string.Empty;
                // An empty overlap selection means no track can be chosen. Otherwise the selected
                // text is parsed as an index into m_lstTrackID, so "2" picks m_lstTrackID[2].
                if ((selectedItem = m_calendar.combo_Overlap.GetSelectedItemText()).Equals(string.Empty))
                {
                    Screen _scrn = Screen.FromControl(this);
                    OneBtnForm popupMessage = new OneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, _scrn) { MessageText = m_Strings.strNO_TRACK_ID};
                    popupMessage.ShowDialog();
                    return;
                }
                posSearch.m_nTrackID = m_lstTrackID[Convert.ToInt32(selectedItem)];
                posSearch.m_strText = m_txtPOSKeyword.Text;
                posSearch.m_bAllMatch = m_cbPOSMatchWholeWord.Checked;
                posSearch.m_bCaseSensitive = m_cbPOSMatchCase.Checked;

                RequestObj reqSearch = new RequestObj(REQ_TYPE.REQ_POS_SEARCH);
                reqSearch.m_lstData.Add(posSearch);

                // Request fills the sequence id through the ref argument. Results must carry this
                // id to be shown, and the device id is kept for stop requests and the removal and
                // assign checks.
                Request(ref reqSearch);
                m_nPOSSearchSeqID = (int)(reqSearch.m_nSeqID);
                m_nPOSSearchingDeviceUID = posSearch.Uuid;

                m_CommonMenu.m_bIsPosSearching = true;

                // Passing true to all three turns start and export off and stop on for the running
                // search.
                EnablePOSSearchButton(true);
                EnablePOSSearchStopButton(true);
                EnablePOSResultExportButton(true);
            }
        }

        /// <summary>
        /// Clears the id before sending REQ_POS_SEARCH_STOP for the last started device, so results
        /// still in flight are dropped. Only the stop button changes here; start and export keep
        /// their state. UnsetPOSSearchUI also calls this with null arguments.
        /// </summary>
        private void POSSearchStopBtn_Click(object sender, EventArgs e)
        {
            m_nPOSSearchSeqID = -1;

            PosSearchQuery posSearch = new PosSearchQuery();
            posSearch.Uuid = m_nPOSSearchingDeviceUID;
            RequestObj reqStopSearch = new RequestObj(REQ_TYPE.REQ_POS_SEARCH_STOP);
            reqStopSearch.m_lstData.Add(posSearch);

            Request(ref reqStopSearch);

            m_CommonMenu.m_bIsPosSearching = false;

            EnablePOSSearchStopButton(false);
        }

        /// <summary>
        /// Clicks are ignored outside POS mode. Each click restarts a 300 ms timer, so a burst of
        /// clicks fires only once, 300 ms after the last. Removing the handler before adding it
        /// keeps exactly one subscription however many clicks arrive.
        /// </summary>
        private void ListSearchCtrl_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (m_nCurSearchMode != SEARCH_MODE.POS)
            {
                return;
            }

            if (m_nCurSearchMode == SEARCH_MODE.POS)
            {
                m_ListOneClickTimer.Stop();
                m_ListOneClickTimer.Elapsed -= ShowThumbnailForPOSResultOneClick;
                m_ListOneClickTimer.Elapsed += ShowThumbnailForPOSResultOneClick;
                m_ListOneClickTimer.Interval = 300;
                m_ListOneClickTimer.Start();
            }
        }

        /// <summary>
        /// Runs on a timer thread. Stopping the timer first makes it fire once; the call made
        /// through Invoke stops it again with no further effect. On the UI thread it clears
        /// playback and switches to a 1x1 layout. It then opens the selected result's camera as a
        /// paused event stream at the event time.
        /// </summary>
        private void ShowThumbnailForPOSResultOneClick(object o, ElapsedEventArgs e)
        {
            m_ListOneClickTimer.Stop();

            if (ListSearchCtrl.InvokeRequired)
            {
                DeleShowThumbnailForPOSResultOneClick dele = new DeleShowThumbnailForPOSResultOneClick(ShowThumbnailForPOSResultOneClick);
                this.Invoke(dele, o, e);
            }
            else
            {
                // No selection, or the "Empty_Cells" placeholder tag, leaves playback untouched.
                if (ListSearchCtrl.SelectedTag == null || ListSearchCtrl.SelectedTag.Equals("Empty_Cells"))
                {
                    return;
                }

                PosSearchResult.PosInfo info = (PosSearchResult.PosInfo)ListSearchCtrl.SelectedTag;

                StopAll();

                ClearAssignChList();
                CloseAllMedia(false);
                ChangeScreenMode(LAYOUT_PATTERN.TYPE_1_1);

                List<MediaReq> reqMedList = new List<MediaReq>();

                // Only the first camera is opened, so an entry with cameras A and B plays A.
                Guid uuid = info.m_lstCamUuid[0];

                MediaReq MedObj = new CommonLib.Control.MediaReq();

                MedObj.m_nStreamType = CommonLib.STREAM_TYPE.EVENT_STREAM;
                MedObj.Uuid = uuid;
                MedObj.ParentUuid = Guid.Empty;

                MediaReq.TimeInfo timeInfo = new MediaReq.TimeInfo();
                timeInfo.m_tStart = info.m_tEventTime;
                MedObj.m_lstTime = new List<MediaReq.TimeInfo>() { timeInfo };

                // The track comes from the search-time entry whose first camera is this one. With
                // no such entry, MedObj keeps its default track.
                SearchTime time = m_lstSearchTime.Find(st => st.m_lstCamUuid[0] == MedObj.Uuid);

                if (time != null)
                {
                    MedObj.m_nTrackID = time.m_nTrackID;
                }

                // The media opens paused at m_tStart, which is the POS event's time.
                MedObj.m_bPause = true;

                reqMedList.Add(MedObj);
                m_xScreen.MediaOpen_FromEmptyTile(ref reqMedList, false, false);

                // The double-click flag is cleared after a single-click open. The hexagon overlay
                // uses the screen area, whereas export used the workspace.
                m_bIsPOSDoubleClick = false;
                ShowLoadingImage(LOADING_STYLE.HEXAGON_STYLE,
                    new Size(ListSearchCtrl.Size.Width, ListSearchCtrl.Size.Height - 18), new Point(Location.X + TabBackground.Location.X + 15, this.Bottom - ListSearchCtrl.Size.Height + 5), IS_IN_XSCREEN);
            }
        }

        /// <summary>
        /// Gives read-only access to the receipt list control. CheckPOSSearchingDeviceAssign clears
        /// its contents when the searched device is reassigned.
        /// </summary>
        public ReceiptListControl ReceiptList
        {
            get
            {
                return receiptList;
            }
        }

    }
}
