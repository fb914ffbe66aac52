/*
 * Part of a docking search form that switches between basic, smart, POS, folder (SEC file) and
 * masking search layouts, moves the main video screen into and out of a full-screen panel, and
 * shows a progress popup for digital-signature checks. SetSearchMode and ShowProgress re-post
 * themselves through Invoke, so they can be called from non-UI threads. Mode switching relies on
 * shared state: m_nCurSearchMode, IsSECFileMode() and the screens' bSelectedScreen flags. Each
 * branch reads this state before updating it. ExcuteFullScreen saves the form's size and location,
 * and the Escape handler in SearchViewMan_KeyDown restores them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CommonCustomControlLib;
using CommonLib;
using CommonLib.IManager;
using CommonMenuControlLib;
using CommonModuleLib;
using LogLib;
using XScreenCtrl;
using DllSearchViewMan.Popup;
using CommonMessageForms;
using CommonCustomControlLib.WPFControls.ReceiptControls.View;
using CommonLib.Control;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        /// <summary>
        /// Switches the view to the layout named by mode, which is a radio-button name such as
        /// "basicRadio". An unrecognised name only clears bDirectSubSearchMode and calls
        /// EnableGotoBtn. Each branch reads the old m_nCurSearchMode to decide how to close
        /// playback and which panels to swap. It writes the new mode only after that, so moving the
        /// assignment earlier would change those decisions.
        /// </summary>
        private void SetSearchMode(string mode)
        {
            // Off the UI thread, the call is re-posted through Invoke with the same mode and
            // blocks until the UI thread has run it.
            if (this.PlayBtn.InvokeRequired)
            {
                DeleSetSearchMode d = new DeleSetSearchMode(SetSearchMode);
                this.Invoke(d, mode);
            }
            else
            {
                // The menu is updated first so its radio state matches the request, even when a
                // branch below returns early.
                SearchMenu.SetSearchMode(mode);

                // This runs whenever the current mode is smart, including when mode is
                // "smartRadio" and the smart branch later returns without switching.
                if (m_nCurSearchMode == SEARCH_MODE.SMART)
                    m_AdvSmartSearchPanel.ClearAllAdvSearchHistory();

                // In plain basic mode (no SEC file open), an active time-sync is ended and its
                // toggle reset before any switch.
                if (m_nCurSearchMode == SEARCH_MODE.BASIC && !IsSECFileMode() && TimeSyncBtn.ButtonToggled)
                {
                    xScreen.EndTimeSyncMode();
                    TimeSyncBtn.ButtonToggled = false;
                }

                if (mode == "basicRadio")
                {
                    // Plain basic mode returns here. Basic mode with SEC file mode on counts as a
                    // real switch, so this path is how the folder view is left.
                    if ((m_nCurSearchMode == SEARCH_MODE.BASIC) && !IsSECFileMode())
                        return;

                    // Leaving smart mode calls ClosePlayAll(false, false). Leaving any other mode
                    // calls ClosePlayAll(true, true).
                    if (m_nCurSearchMode == SEARCH_MODE.SMART)
                    {
                        StopAll();
                        ClosePlayAll(false, false);
                    }
                    else
                    {
                        StopAll();
                        ClosePlayAll(true, true);
                    }
                    ClearAssignChList();
                    // UnsetPOSSearchUI undoes SetPOSSearchUI before the mode changes.
                    if (m_nCurSearchMode == SEARCH_MODE.POS)
                    {
                        UnsetPOSSearchUI();
                    }

                    if (!BookmarkSearchBtn.Enabled)
                        BookmarkSearchBtn.Enabled = true;

                    // Coming from a mode other than basic or POS, such as smart or masking, the
                    // normal screen is shown again and panXScreen and the smart and masking panels
                    // are hidden.
                    if ((m_nCurSearchMode != SEARCH_MODE.BASIC) && (m_nCurSearchMode != SEARCH_MODE.POS))
                    {                        
                        m_SmartXScreen.bSelectedScreen = false;
                        m_xScreen.bSelectedScreen = true;

                        m_xScreen.Show();
                        panXScreen.Hide();
                        m_AdvSmartSearchPanel.Hide();
                        m_MaskingBackupPanel.Hide();

                        // Both paths pass false and empty tile arguments to the menu's
                        // button-state update. The off-thread path goes through SearchMenu.Invoke.
                        if (this.InvokeRequired)
                        {
                            SearchMenu.Invoke(
                                SearchMenu.Del_SearchActivateButtonControlState, false, new XScreenCtrl.TileEventArgs());
                        }
                        else
                        {
                            SearchMenu.ActivateButtonControlState(false, new XScreenCtrl.TileEventArgs());

                        }
                        m_CommonMenu.folderBtn.Enabled = true;
                    }

                    // Basic mode shows the search-mode menu on m_xScreen, while the POS, folder
                    // and masking branches set it to false.
                    m_xScreen.bShowSearchModeMenu = true;

                    m_nCurSearchMode = SEARCH_MODE.BASIC;
                    m_CommonMenu.UpdateSearchTreeView(CommonModuleLib.SEARCH_MODE.BASIC);
                    m_CommonMenu.CallAddObjectTree(CommonModuleLib.SEARCH_MODE.BASIC);
                    // Basic mode always ends with SEC file mode off, which is what ends the folder
                    // view.
                    UpdateSECFileMode(false);
                }
                else if (mode == "smartRadio")
                {
                    // Re-selecting smart mode does nothing beyond the history clear above.
                    if (m_nCurSearchMode == SEARCH_MODE.SMART)
                    {
                        return;
                    }
                    // Leaving plain basic or masking mode uses ClosePlayAll(false, false). Leaving
                    // POS, or basic with a SEC file open, uses ClosePlayAll(true, true).
                    if (((m_nCurSearchMode == SEARCH_MODE.BASIC) && !IsSECFileMode()) || m_nCurSearchMode == SEARCH_MODE.MASKING)
                    {
                        StopAll();
                        ClosePlayAll(false, false);
                    }
                    else
                    {
                        StopAll();
                        ClosePlayAll(true, true);
                    }
                    ClearAssignChList();
                    if (m_nCurSearchMode == SEARCH_MODE.POS)
                    {
                        UnsetPOSSearchUI();
                    }

                    if (!BookmarkSearchBtn.Enabled)
                        BookmarkSearchBtn.Enabled = true;

                    // These request values keep their defaults unless the current tile has both a
                    // device id and a camera id. In that case they take the tile's values, its
                    // m_nUnitCapV2 as text, and the timeline's current time.
                    Guid requestDeviceUuid = Guid.Empty;
                    Guid requestCamUuid = Guid.Empty;
                    SYSTEM_TIME requestTime = SYSTEM_TIME.Now;
                    string requestMode = "";

                    if (this.m_nCurSearchMode != SEARCH_MODE.SMART)
                    {
                        if (this.m_curTileStatus != null && this.m_curTileStatus.m_DeviceUuid != Guid.Empty &&
                           this.m_curTileStatus.m_CamUuid != Guid.Empty)
                        {
                            requestDeviceUuid = m_curTileStatus.m_CamUuid;
                            requestCamUuid = this.m_curTileStatus.m_CamUuid;

                            requestMode = this.m_curTileStatus.m_nUnitCapV2.ToString();
                            requestTime = MainTimelineCtrl.GetCurTime();
                        }

                        // The smart screen becomes the selected screen, and its handle is given to
                        // SearchMenu so menu actions reach it instead of m_xScreen.
                        m_SmartXScreen.bSelectedScreen = true;
                        SearchMenu.SetSmartXScreenHandle(m_SmartXScreen);

                        m_xScreen.bSelectedScreen = false;
                        m_xScreen.Hide();
                        panXScreen.Show();
                        m_AdvSmartSearchPanel.Show();
                        m_MaskingBackupPanel.Hide();

                        m_AdvSmartSearchPanel.Show();
                        // When bDirectSubSearchMode is set, the panel's current sub-mode is kept
                        // instead of being reset to smart search. The flag is cleared at the end
                        // of every call, so it affects only one switch.
                        if(!bDirectSubSearchMode)
                            m_AdvSmartSearchPanel.SetSearchMode(SUB_SEARCH_MODE.SMART_SEARCH);
                        m_AdvSmartSearchPanel.UILockAll(true);
                        m_CommonMenu.folderBtn.Enabled = false;
                    }

                    m_nCurSearchMode = SEARCH_MODE.SMART;
                    // The motion search panel receives the new mode as its integer value.
                    m_MotionSearchPanel.SetMotionSearchMode((int)m_nCurSearchMode);
                    UpdateSECFileMode(false);
                }
                else if (mode == "posRadio")
                {
                    // POS acts only on a real change. Unlike the other branches, it switches the
                    // tree before closing playback, always calls ClosePlayAll(true, true), and
                    // also closes every tile on the smart screen.
                    if (m_nCurSearchMode != SEARCH_MODE.POS)
                    {
                        m_CommonMenu.folderBtn.Enabled = true;

                        //  tree 관련 설정.
                        m_CommonMenu.UpdateSearchTreeView(CommonModuleLib.SEARCH_MODE.POS);
                        StopAll();
                        ClosePlayAll(true, true);
                        ClearAssignChList();
                        // receiptList may be null, so it is cleared only when it exists.
                        if(receiptList!= null)
                        {
                            receiptList.Clear();
                        }
                        

                        m_SmartXScreen.MediaClose_AllTiles(false);

                        //  화면관련 설정.
                        m_SmartXScreen.bSelectedScreen = false;
                        m_xScreen.bSelectedScreen = true;

                        m_xScreen.bShowSearchModeMenu = false;
                        m_xScreen.Show();
                        panXScreen.Hide();
                        m_AdvSmartSearchPanel.Hide();
                        m_MaskingBackupPanel.Hide();

                        // POS is recorded and SEC file mode turned off before SetPOSSearchUI runs
                        // and the POS object tree is added.
                        m_nCurSearchMode = SEARCH_MODE.POS;
                        UpdateSECFileMode(false);

                        SetPOSSearchUI();
                        m_CommonMenu.CallAddObjectTree(CommonModuleLib.SEARCH_MODE.POS);
                    }
                }
                else if (mode == "folderRadio")
                {
                    // With a SEC file already open, selecting the folder again changes nothing.
                    if (IsSECFileMode())
                        return;

                    if (m_nCurSearchMode == SEARCH_MODE.POS)
                    {
                        UnsetPOSSearchUI();
                    }

                    StopAll();
                    ClearAssignChList();

                    // Coming from smart or masking, the smart screen's tiles are closed and the
                    // normal screen is swapped back in. From basic or POS, m_xScreen is already
                    // showing.
                    if ((m_nCurSearchMode == SEARCH_MODE.SMART) || (m_nCurSearchMode == SEARCH_MODE.MASKING))
                    {
                        m_SmartXScreen.bSelectedScreen = false;
                        m_xScreen.bSelectedScreen = true;
                        
                        m_SmartXScreen.MediaClose_AllTiles(false);
                        
                        m_xScreen.Show();
                        panXScreen.Hide();
                        
                        m_AdvSmartSearchPanel.Hide();
                        m_MaskingBackupPanel.Hide();
                    }
                    
                    m_xScreen.bShowSearchModeMenu = false;   
                    
                    if (this.InvokeRequired)
                    {
                        SearchMenu.Invoke(
                            SearchMenu.Del_SearchActivateButtonControlState, false, new CommonLib.Control.TileStatus());

                    }
                    else
                    {
                        SearchMenu.ActivateButtonControlState(false, new XScreenCtrl.TileEventArgs());

                    }
                    m_CommonMenu.folderBtn.Enabled = true;

                    // The folder view is stored as BASIC in m_nCurSearchMode, with a SEC tree and
                    // UpdateSECFileMode(true). This is why the basic, smart and masking-entry code
                    // checks IsSECFileMode() to tell the two apart.
                    m_nCurSearchMode = SEARCH_MODE.BASIC;
                    m_CommonMenu.UpdateSearchTreeView(CommonModuleLib.SEARCH_MODE.SEC);
                    m_CommonMenu.CallAddObjectTree(CommonModuleLib.SEARCH_MODE.SEC);

                    // Playback is closed after the tree switches to SEC and before SEC file mode
                    // is turned on.
                    ClosePlayAll(true, true);

                    UpdateSECFileMode(true);

                    // If bookmark search is toggled on, the timeline-search click handler is run
                    // with null arguments to switch back, and then the bookmark button is disabled
                    // for the folder view.
                    if (BookmarkSearchBtn.ButtonToggled)
                        TimeLineSearchBtn_Click(null, null);

                    BookmarkSearchBtn.Enabled = false;
                }
                else if (mode == "maskingRadio")
                {
                    // Re-selecting masking mode does nothing beyond the shared steps above.
                    if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                    {
                        return;
                    }
                    // Leaving basic (with or without a SEC file) or smart mode uses
                    // ClosePlayAll(false, false). Leaving POS uses ClosePlayAll(true, true).
                    if ((m_nCurSearchMode == SEARCH_MODE.BASIC) || m_nCurSearchMode == SEARCH_MODE.SMART)
                    {
                        StopAll();
                        ClosePlayAll(false, false);
                    }
                    else
                    {
                        StopAll();
                        ClosePlayAll(true, true);
                    }
                    ClearAssignChList();
                    if (m_nCurSearchMode == SEARCH_MODE.POS)
                    {
                        UnsetPOSSearchUI();
                    }

                    if (!BookmarkSearchBtn.Enabled)
                        BookmarkSearchBtn.Enabled = true;

                    Guid requestDeviceUuid = Guid.Empty;
                    Guid requestCamUuid = Guid.Empty;
                    SYSTEM_TIME requestTime = SYSTEM_TIME.Now;
                    string requestMode = "";

                    if (this.m_nCurSearchMode != SEARCH_MODE.MASKING)
                    {
                        if (this.m_curTileStatus != null && this.m_curTileStatus.m_DeviceUuid != Guid.Empty &&
                           this.m_curTileStatus.m_CamUuid != Guid.Empty)
                        {
                            requestDeviceUuid = m_curTileStatus.m_CamUuid;
                            requestCamUuid = this.m_curTileStatus.m_CamUuid;

                            requestMode = this.m_curTileStatus.m_nUnitCapV2.ToString();
                            requestTime = MainTimelineCtrl.GetCurTime();
                        }

                        // Masking reuses the smart screen inside panXScreen but shows the masking
                        // backup panel, initialised fresh on each entry, in place of the advanced
                        // search panel.
                        m_SmartXScreen.bSelectedScreen = true;
                        SearchMenu.SetSmartXScreenHandle(m_SmartXScreen);

                        m_xScreen.bSelectedScreen = false;
                        m_xScreen.bShowSearchModeMenu = false;
                        m_xScreen.Hide();
                        panXScreen.Show();
                        m_AdvSmartSearchPanel.Hide();
                        m_MaskingBackupPanel.Show();
                        m_MaskingBackupPanel.InitPanel();
                        m_CommonMenu.folderBtn.Enabled = false;
                    }

                    m_nCurSearchMode = SEARCH_MODE.MASKING;
                    // Masking mode loads the basic tree and object tree rather than a tree of its
                    // own.
                    m_CommonMenu.UpdateSearchTreeView(CommonModuleLib.SEARCH_MODE.BASIC);
                    m_CommonMenu.CallAddObjectTree(CommonModuleLib.SEARCH_MODE.BASIC);
                    UpdateSECFileMode(false);
                    // The backup button is disabled whenever masking mode is entered.
                    BackupBtn.Enabled = false;
                }

                // Cleared after every switch, so a direct sub-search request applies to one call
                // only.
                bDirectSubSearchMode = false;
                EnableGotoBtn();
            }
        }

        /// <summary>
        /// Saves the form's bounds, moves m_xScreen into FullPanel sized to the chosen monitor, and
        /// places the form over that monitor.
        /// </summary>
        private void ExcuteFullScreen()
        {
            m_InitFormWidth = this.Width;
            m_InitFormHeight = this.Height;
            m_InitFormPoint.X = this.Location.X;
            m_InitFormPoint.Y = this.Location.Y;

            // m_nMonitorIndex is used as 1-based. With two screens, index 2 gives n = 1, while
            // index 3 exceeds the count and falls back to n = 0.
            int n = 0;
            if (Screen.AllScreens.Length < m_nMonitorIndex)
                n = 0;
            else
                n = m_nMonitorIndex - 1;

            // A maximized form is first set to Normal and its bounds are saved again, so Escape
            // restores the normal size. m_bIsMax records that it must be maximized again
            // afterwards.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                m_InitFormWidth = this.Width;
                m_InitFormHeight = this.Height;
                m_InitFormPoint.X = this.Location.X;
                m_InitFormPoint.Y = this.Location.Y;

                m_bIsMax = true;
            }
            else
                m_bIsMax = false;

            // m_xScreen may sit in either the POS split or the tree split. It is removed from
            // both, and removing a control that is not in a collection has no effect.
            spXScreenAndPOS.Panel1.Controls.Remove(m_xScreen);
            spTreeScreen.Panel2.Controls.Remove(m_xScreen);
            
            FullPanel.SetBounds(0, 0, Screen.AllScreens[n].Bounds.Width, Screen.AllScreens[n].Bounds.Height);
            m_xScreen.SetBounds(0, 0, Screen.AllScreens[n].Bounds.Width, Screen.AllScreens[n].Bounds.Height);
            FullPanel.Controls.Add(m_xScreen);

            // The form is moved to the monitor's full bounds, including its X/Y offset in
            // virtual-screen coordinates. FullPanel and m_xScreen are placed at 0,0 relative to
            // the form.
            Win32API.SetWindowPos(this.Handle, Win32API.HWND_TOP, Screen.AllScreens[n].Bounds.X, Screen.AllScreens[n].Bounds.Y, Screen.AllScreens[n].Bounds.Width, Screen.AllScreens[n].Bounds.Height, 0x0040);
            FullPanel.Show();
            FullPanel.BringToFront();
            bFullScreen = true;
        }

        /// <summary>
        /// The menu's control event always enters full screen. Leaving it is handled only by Escape
        /// in SearchViewMan_KeyDown.
        /// </summary>
        private void SearchMenu_ControlEvent(object sender, EventArgs e)
        {
            ExcuteFullScreen();

        }

        /// <summary>
        /// The window stays disabled until the popup is cancelled or ShowProgress(false) is called,
        /// both of which re-enable it.
        /// </summary>
        private void SearchMenu_StartDigitalSignatureVerify(object sender, EventArgs e)
        {
            EnableWindow(false);
            ShowProgress(true, m_Strings.strDIGITAL_SIGNATURE, 
                m_Strings.strVERIFYING_DIGITAL_SIGNATURE, m_Strings.strSTOP_VERIFYING_DIGITAL_SIGNATURE);
                m_xScreen.Request_verifySignature();
        }

        public delegate void DeleShowProgress(bool bShow, string title = null, string message = null, string cancelText = null);
        /// <summary>
        /// With bShow true, a new popup is opened at zero progress with the given texts. With
        /// false, the current popup is closed and released.
        /// </summary>
        public void ShowProgress(bool bShow, string title = null, string message = null, string cancelText = null)
        {
            if (this.InvokeRequired)
            {
                DeleShowProgress d = new DeleShowProgress(ShowProgress);
                this.Invoke(d, bShow, title, message, cancelText);
            }
            else
            {
                if (bShow)
                {
                    m_progressPopup = new ProgressPopUp(this);
                    m_progressPopup.WindowTitle = title;
                    m_progressPopup.sMessage = message;
                    m_progressPopup.iProgress = 0;
                    m_progressPopup.sCancelText = cancelText;
                    m_progressPopup.BtnStopText = m_Strings.strSTOP;
                    // Cancelling stops signature verification only when SEC file mode is on and
                    // the popup carries the digital-signature title. The window is re-enabled in
                    // every case.
                    m_progressPopup.ProgressCancel += () =>
                        {
                            if (m_bSECFileMode && m_progressPopup.WindowTitle == m_Strings.strDIGITAL_SIGNATURE)
                            {
                                m_xScreen.Cancel_verifySignature();
                            }
                            EnableWindow(true);
                        };
                    m_progressPopup.TopMost = true;
                    m_progressPopup.Show();
                }
                else
                {
                    // Hiding with no popup open does nothing. Otherwise the popup is closed,
                    // disposed and set to null, so the next ShowProgress(true) starts with a new
                    // one.
                    if (m_progressPopup != null)
                    {
                        EnableWindow(true);
                        m_progressPopup.Close(false);
                        m_progressPopup.Dispose();
                        m_progressPopup = null;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles m_bCheckLoginState and sends the matching LOGOUT or LOGIN request. Only the
        /// logout path changes controls here, resetting the button text and hiding the id label.
        /// </summary>
        private void SearchUpperMenu_ControlEvent(object sender, EventArgs e)
        {
            RequestObj req = new RequestObj();

            if (m_bCheckLoginState == true)
            {
                m_bCheckLoginState = false;
                SearchUpperMenu.LogOut.Text = "로그인";
                SearchUpperMenu.Login_ID.Visible = false;

                req.m_nCommand = REQ_TYPE.LOGOUT;
                Request(ref req);
            }
            else if (m_bCheckLoginState == false)
            {
                m_bCheckLoginState = true;

                req.m_nCommand = REQ_TYPE.LOGIN;
                Request(ref req);
            }
        }

        /// <summary>
        /// Keys are ignored while m_nStatus is PROGRESS. Escape only acts in full screen, and
        /// Delete is forwarded to the screen used by the current mode.
        /// </summary>
        private void SearchViewMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_nStatus != SERVICE_STATUS.PROGRESS)
            {
                if (e.KeyCode == Keys.Escape && bFullScreen)
                {
                    // The form size and location saved by ExcuteFullScreen are restored before
                    // FullPanel releases the screen.
                    this.Width = m_InitFormWidth;
                    this.Height = m_InitFormHeight;
                    this.Location = m_InitFormPoint;

                    FullPanel.Controls.Remove(m_xScreen);
                    FullPanel.Location = new Point(0, 0);
                    FullPanel.Size = new Size(1, 1);                              
                    
                    // For a form that was maximized, it is positioned at the saved normal bounds
                    // and then switched Normal→Maximized, so it maximizes again with those bounds
                    // as its restore size.
                    if (m_bIsMax)
                    {
                        Win32API.SetWindowPos(this.Handle, Win32API.HWND_TOP, m_InitFormPoint.X, m_InitFormPoint.Y, this.Width, this.Height, 0x0040);
                        this.WindowState = FormWindowState.Normal;
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        Win32API.SetWindowPos(this.Handle, Win32API.HWND_TOP, m_InitFormPoint.X, m_InitFormPoint.Y, m_InitFormWidth, m_InitFormHeight, 0x0040);
                    }

                    FullPanel.Hide();
                    
                    // The screen goes back to the split it came from. In the tree split it is
                    // inset 2 pixels from the left and 38 from the top, and its size is reduced by
                    // the same amounts.
                    if (IsSelectedNVRPOS)
                    {
                        m_xScreen.SetBounds(0, 0, spXScreenAndPOS.Panel1.Width, spXScreenAndPOS.Panel1.Height);
                        spXScreenAndPOS.Panel1.Controls.Add(m_xScreen);

                    }
                    else
                    {
                        m_xScreen.SetBounds(2, 38, spTreeScreen.Panel2.Width-2, spTreeScreen.Panel2.Height-38);
                        spTreeScreen.Panel2.Controls.Add(m_xScreen);
                    }

                    bFullScreen = false;

                    return;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Basic (including the folder view, which is stored as BASIC) and POS use
                    // m_xScreen. Every other mode uses m_SmartXScreen.
                    if (m_nCurSearchMode == SEARCH_MODE.BASIC || m_nCurSearchMode == SEARCH_MODE.POS)
                        m_xScreen.XScreen_DeleteKeyDown();
                    else
                        m_SmartXScreen.XScreen_DeleteKeyDown();
                }
            }
        }

        /// <summary>
        /// sender is a string naming the region to toggle: "Above", "Below" or "Side". Each IsOpen
        /// flag is true while its region is hidden, and every call flips it.
        /// </summary>
        private void HideWindow_HideEvent(object sender, EventArgs e)
        {
            if ((sender as String).Equals("Above"))
            {
                if (!IsOpenAboveMenu)
                {
                    FormUpper.Visible = false; 
                    
                    SearchUpperMenu.Controls.Remove(SearchUpperMenu.HideTopHeaderArrow);
                    SearchMenu.Controls.Add(SearchUpperMenu.HideTopHeaderArrow);
                    // Hiding the header moves the arrow into SearchMenu and grows FormBody upward
                    // by the header height. For example, with a form 1600 wide and a tree panel
                    // 300 wide, the arrow sits at 800 - 300 - 12 = 488.
                    SetSearchMode(true, 0);
                    FormBody.SetBounds(FormBody.Location.X, FormBody.Location.Y - SearchUpperMenu.Height, FormBody.Width, FormBody.Height + SearchUpperMenu.Height);
                    int centerPoint = this.Width / 2;
                    int arrowPoint = centerPoint - spTreeScreen.Panel1.Width - 12;
                    SearchUpperMenu.HideTopHeaderArrow.Location = new Point(arrowPoint, 0);
                    SearchUpperMenu.HideTopHeaderArrow.BringToFront();
                    IsOpenAboveMenu = true;
                }
                else if (IsOpenAboveMenu)
                {
                    FormUpper.Visible = true;                    
                    
                    SearchMenu.Controls.Remove(SearchUpperMenu.HideTopHeaderArrow);                    
                    SearchUpperMenu.Controls.Add(SearchUpperMenu.HideTopHeaderArrow);
                    // Showing the header reverses this: the arrow returns to the header at half
                    // the form width, and FormBody shrinks back down by the header height.
                    SetSearchMode(true, SearchUpperMenu.Height);                    
                    FormBody.SetBounds(FormBody.Location.X, FormBody.Location.Y + SearchUpperMenu.Height, FormBody.Width, FormBody.Height - SearchUpperMenu.Height);                    
                    SearchUpperMenu.HideTopHeaderArrow.Location = new Point(this.Width / 2, 0);
                    SearchUpperMenu.HideTopHeaderArrow.BringToFront();
                    IsOpenAboveMenu = false;
                }
            }
            else if ((sender as String).Equals("Below"))
            {
                // "Below" collapses or expands the second panel of the screen/timeline split.
                if (!IsOpenBelowList)
                {
                    spScreenTimeLine.Panel2Collapsed = true;
                    IsOpenBelowList = true;
                }
                else if (IsOpenBelowList)
                {
                    spScreenTimeLine.Panel2Collapsed = false;
                    IsOpenBelowList = false;
                }
            }
            else if ((sender as String).Equals("Side"))
            {
                // "Side" collapses or expands the tree panel beside the screen.
                if (!IsOpenSideMenu)
                {
                    spTreeScreen.Panel1Collapsed = true; 
                    IsOpenSideMenu = true;
                }
                else if (IsOpenSideMenu)
                {
                    spTreeScreen.Panel1Collapsed = false;
                    IsOpenSideMenu = false;
                }
            }
        }

        /// <summary>
        /// Shows a modal password dialog and returns true only for OK. strPassword is written
        /// whenever the form field is still set after the dialog closes, including on cancel, so
        /// its value means something to the caller only when true is returned.
        /// </summary>
        private bool GetSECPasswordFromUser(ref string strPassword)
        {
            m_PasswordInputForm = new PasswordInputForm(Language.GetInstance().GetText("IDS_CMS_INPUT_SEC_PWD"), Screen.FromControl(this));
            m_PasswordInputForm.TopMost = true;
            DialogResult result = m_PasswordInputForm.ShowDialog();

            if (m_PasswordInputForm != null)
            {
                strPassword = m_PasswordInputForm.Password;
                m_PasswordInputForm = null;
            }
            if(result == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
