/*
 * Loads translated text for the search window and restores the window's saved placement.
 * Init_Language first resolves resource IDs into the fields of m_Strings through one Language
 * instance, and then copies some of those fields onto labels, buttons and tooltips. The copies
 * read the fields filled earlier in the same method, so the lookups must run first.
 * SetFormPosition reads the saved origin, size, maximize and fullscreen values from a fixed subkey
 * under HKEY_LOCAL_MACHINE. It applies them to the form only after bounds checks pass, and the
 * window keeps its current placement when the key is absent or the saved values fail those checks.
 */
namespace DllSearchViewMan
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonCustomControlLib;
    using CommonLib;

    public partial class SearchViewMan : DockingCustomForm
    {
        /// <summary>
        /// Fills m_Strings with one translated string per resource ID, then sets control texts and
        /// tooltips from those fields. After this returns, m_Strings still holds every translated
        /// text, including the many that no control here displays. Calling it again repeats all
        /// lookups and overwrites each field and control text with the current result of GetText.
        /// </summary>
        public void Init_Language()
        {
            // The instance is stored in the m_searchLanguage field and reused for every lookup
            // below, so all texts in one call come from the same Language object.
            m_searchLanguage = Language.GetInstance();
            this.CloseButton.ToolTipText = m_searchLanguage.GetText("IDS_CMS_CLOSE");
            this.MinimizeButton.ToolTipText = m_searchLanguage.GetText("IDS_CMS_MINIMIZE");
            this.MaximizeButton.ToolTipText = m_searchLanguage.GetText("IDS_CMS_MAXIMIZE");
            this.RestoreButton.ToolTipText = m_searchLanguage.GetText("IDS_CMS_MAXIMIZE");

            // Field names and resource IDs do not always match (strCALENDAR comes from
            // IDS_CMS_TIME, strNumber from IDS_CMS_NO). When tracing where a displayed string
            // comes from, search by the ID and not by the field name.
            m_Strings.strDEVICE = m_searchLanguage.GetText("IDS_CMS_DEVICE");
            m_Strings.strCALENDAR = m_searchLanguage.GetText("IDS_CMS_TIME");
            m_Strings.strCATEGORY = m_searchLanguage.GetText("IDS_CMS_CATEGORY");
            m_Strings.strTYPE = m_searchLanguage.GetText("IDS_CMS_TYPE");
            m_Strings.strSENSOR = m_searchLanguage.GetText("IDS_CMS_SENSOR");
            m_Strings.strPASSING = m_searchLanguage.GetText("IDS_CMS_PASSING");
            m_Strings.strENTERING = m_searchLanguage.GetText("IDS_CMS_ENTERING");
            m_Strings.strEXTING = m_searchLanguage.GetText("IDS_CMS_EXTING");
            m_Strings.strAPPEARING = m_searchLanguage.GetText("IDS_CMS_APPEARING");
            m_Strings.strDISAPPEARING = m_searchLanguage.GetText("IDS_CMS_DISAPPEARING");
            m_Strings.strMANUAL = m_searchLanguage.GetText("IDS_CMS_MANUAL");
            m_Strings.strTIMELINE = m_searchLanguage.GetText("IDS_CMS_TIMELINE");
            m_Strings.strLIST = m_searchLanguage.GetText("IDS_CMS_LIST");
            m_Strings.strGOTO = m_searchLanguage.GetText("IDS_CMS_GOTO_GOTOPLAY");
            m_Strings.strZOOMIN = m_searchLanguage.GetText("IDS_CMS_ZOOMIN");
            m_Strings.strZOOMOUT = m_searchLanguage.GetText("IDS_CMS_ZOOMOUT");
            m_Strings.strBACKUP = m_searchLanguage.GetText("IDS_CMS_BACKUP");
            m_Strings.strREFRESH = m_searchLanguage.GetText("IDS_CMS_REFRESH");
            m_Strings.strTODAY = m_searchLanguage.GetText("IDS_CMS_TODAY");
            m_Strings.strLOAD = m_searchLanguage.GetText("IDS_CMS_LOAD");
            m_Strings.strSTART_TIME = m_searchLanguage.GetText("IDS_CMS_START_TIME");
            m_Strings.strEND_TIME = m_searchLanguage.GetText("IDS_CMS_END_TIME");
            m_Strings.strFOLDER = m_searchLanguage.GetText("IDS_CMS_FOLDER");
            m_Strings.strPLAY = m_searchLanguage.GetText("IDS_CMS_PLAY");
            m_Strings.strSTOP = m_searchLanguage.GetText("IDS_CMS_STOP");
            m_Strings.strPAUSE = m_searchLanguage.GetText("IDS_CMS_PAUSE");
            m_Strings.strSLOW_BACKWARD = m_searchLanguage.GetText("IDS_CMS_SLOW_BACKWARD");
            m_Strings.strSLOW_FORWARD = m_searchLanguage.GetText("IDS_CMS_SLOW_FORWARD");
            m_Strings.strPREVIOUS_FRAME = m_searchLanguage.GetText("IDS_CMS_PREVIOUS_FRAME");
            m_Strings.strNEXT_FRAME = m_searchLanguage.GetText("IDS_CMS_NEXT_FRAME");
            m_Strings.strGOTO_FIRST = m_searchLanguage.GetText("IDS_CMS_GOTO_FIRST");
            // The field name and its ID both use the END_FIRST spelling, so a rename has to keep
            // the key string exactly as the language data spells it.
            m_Strings.strEND_FIRST = m_searchLanguage.GetText("IDS_CMS_END_FIRST");
            m_Strings.strFAST_BACKWARD = m_searchLanguage.GetText("IDS_CMS_FAST_BACKWARD");
            // The key keeps the FORWORD spelling, and the field mirrors it. Changing either one
            // alone breaks the match with the language data or with code that reads
            // strFAST_FORWORD.
            m_Strings.strFAST_FORWORD = m_searchLanguage.GetText("IDS_CMS_FAST_FORWORD");
            m_Strings.strTIMELINE_LEFT = m_searchLanguage.GetText("IDS_CMS_TIMELINE_LEFT");
            m_Strings.strTIMELINE_RIGHT = m_searchLanguage.GetText("IDS_CMS_TIMELINE_RIGHT");

            m_Strings.strFILE_BACKUP = m_searchLanguage.GetText("IDS_CMS_FILE_BACKUP");
            m_Strings.strCAMERA = m_searchLanguage.GetText("IDS_CMS_CAMERA");
            m_Strings.strSTORAGE = m_searchLanguage.GetText("IDS_CMS_STORAGE");
            m_Strings.strREMOTE = m_searchLanguage.GetText("IDS_CMS_REMOTE");
            m_Strings.strWAITING = m_searchLanguage.GetText("IDS_CMS_WAITING");
            m_Strings.strFILE_FORMAT = m_searchLanguage.GetText("IDS_CMS_FILE_FORMAT");

            // strTIME reads the same ID as strCALENDAR above, so both fields hold identical text.
            m_Strings.strTIME = m_searchLanguage.GetText("IDS_CMS_TIME");
            m_Strings.strCHECK = m_searchLanguage.GetText("IDS_CMS_CHECK");
            m_Strings.strBACKUP_STOP_MSG = m_searchLanguage.GetText("IDS_CMS_BACKUP_STOP_MSG");
            m_Strings.strNumber = m_searchLanguage.GetText("IDS_CMS_NO");

            // The seven weekday fields are filled Sunday through Saturday. The Tuesday ID is
            // spelled IDS_CMS_TUES, unlike the three-letter pattern of the other six.
            m_Strings.strSUN = m_searchLanguage.GetText("IDS_CMS_SUN");
            m_Strings.strMON = m_searchLanguage.GetText("IDS_CMS_MON");
            m_Strings.strTUE = m_searchLanguage.GetText("IDS_CMS_TUES");
            m_Strings.strWED = m_searchLanguage.GetText("IDS_CMS_WED");
            m_Strings.strTHU = m_searchLanguage.GetText("IDS_CMS_THU");
            m_Strings.strFRI = m_searchLanguage.GetText("IDS_CMS_FRI");
            m_Strings.strSAT = m_searchLanguage.GetText("IDS_CMS_SAT");

            m_Strings.strSTATUS = m_searchLanguage.GetText("IDS_CMS_STATUS");
            m_Strings.strPATH = m_searchLanguage.GetText("IDS_CMS_PATH");
            // strFILEFORMAT and strFILE_FORMAT read the same IDS_CMS_FILE_FORMAT key, so the two
            // fields always carry equal text.
            m_Strings.strFILEFORMAT = m_searchLanguage.GetText("IDS_CMS_FILE_FORMAT");

            // The same IDS_CMS_CLOSE key also supplies the close button tooltip at the top of this
            // method.
            m_Strings.strCLOSE = m_searchLanguage.GetText("IDS_CMS_CLOSE");

            m_Strings.strMOTION_SEARCH = m_searchLanguage.GetText("IDS_CMS_MOTION_SEARCH");
            m_Strings.strSHOW_MOTION_AREA = m_searchLanguage.GetText("IDS_CMS_SHOW_MOTION_AREA");

            m_Strings.strINTERVAL = m_searchLanguage.GetText("IDS_CMS_INTERVAL");
            m_Strings.strMAX_MIN = m_searchLanguage.GetText("IDS_CMS_MAX_MIN");

            //POS Search
            m_Strings.strKEYWORD = m_searchLanguage.GetText("IDS_CMS_KEYWORD");
            m_Strings.strAND = m_searchLanguage.GetText("IDS_CMS_AND");
            m_Strings.strOR = m_searchLanguage.GetText("IDS_CMS_OR");
            m_Strings.strSAVE_AS = m_searchLanguage.GetText("IDS_CMS_SAVE_AS");
            m_Strings.strDESCRIPTION = m_searchLanguage.GetText("IDS_CMS_DESCRIPTION");

            //Smart Search
            m_Strings.strSEARCH = m_searchLanguage.GetText("IDS_CMS_SEARCH");
            m_Strings.strSELECT_ALL = m_searchLanguage.GetText("IDS_CMS_SELECT_ALL");
            m_Strings.strDESELECT_ALL = m_searchLanguage.GetText("IDS_CMS_DESELECT_ALL");
            m_Strings.strTEXT = m_searchLanguage.GetText("IDS_CMS_TEXT");

            /* MATCHWHOLEWORD */
            m_Strings.strMATCHWHOLEWORD = m_searchLanguage.GetText("IDS_CMS_SEARCH_MATCH_WHOLE_WORD");

            //TimeLine Search
            m_Strings.strPREV_RECORDING = m_searchLanguage.GetText("IDS_CMS_PREV_REC");
            m_Strings.strNEXT_RECORDING = m_searchLanguage.GetText("IDS_CMS_NEXT_REC");

            /* MATCHCASE */
            m_Strings.strMATCHCASE = m_searchLanguage.GetText("IDS_CMS_SEARCH_MATCH_CASE");
            m_Strings.strEXPORT = m_searchLanguage.GetText("IDS_CMS_EXPORT");

            m_Strings.strTimeOfDay = m_searchLanguage.GetText("IDS_CMS_TIME_OF_DAY");
            m_Strings.strOverlapTrack = m_searchLanguage.GetText("IDS_CMS_OVERLAPPED_TRACK");

            // Backup Message
            m_Strings.strWARNING = m_searchLanguage.GetText("IDS_CMS_WARNING");
            m_Strings.strDISK_ERROR_WHILE_BACKUP = m_searchLanguage.GetText("IDS_CMS_BACKUP_DISK_ERROR");
            m_Strings.strLACK_OF_FREESPACE_FOR_BACKUP = m_searchLanguage.GetText("IDS_CMS_MSG_BACKUP_FREESPACE_LACK");
            m_Strings.strDevice_DISCONNECT_WHILE_BACKUP = m_searchLanguage.GetText("IDS_CMS_MSG_DEVICE_DISCONNECT_WHILE_BACKUP");
            m_Strings.strBACKUP_FORCE_STOP = m_searchLanguage.GetText("IDS_CMS_BACKUP_FORCE_STOP2");
            m_Strings.strBACKUP_FORCE_STOP2 = m_searchLanguage.GetText("IDS_CMS_BACKUP_FORCE_STOP");
            m_Strings.strSMART_OVER_ONE_HOUR = m_searchLanguage.GetText("IDS_CMS_SEARCH_OVER_ONE_HOUR");
            m_Strings.strINVALID_TIME_RANGE = m_searchLanguage.GetText("IDS_CMS_MSG_BACKUP_TIME_CHECK");
            m_Strings.strOVER_THREE_MEGA_PIXEL_CAM = m_searchLanguage.GetText("IDS_CMS_OVER_THREE_MEGA_PIXEL_FOR_AVI_BACKUP");
            m_Strings.strOVERWRITE_DECODING = m_searchLanguage.GetText("IDS_CMS_OVERWRITE_DECODING");

            // The three password-related texts are only stored in m_Strings here; no control in
            // this method displays them.
            m_Strings.strUSE_SEC_PASSWORD = m_searchLanguage.GetText("IDS_CMS_USE_SEC_PASSWORD");	//security password
            m_Strings.strNEW_PASSWORD = m_searchLanguage.GetText("IDS_CMS_NEW_PWD");
            m_Strings.strCONFIRM_PASSWORD = m_searchLanguage.GetText("IDS_CMS_PWD_CHECK");

            // Motion Search
            m_Strings.strDENSITY_CHECK = m_searchLanguage.GetText("IDS_CMS_DENSITY_CHECK");
            m_Strings.strDENSITY = m_searchLanguage.GetText("IDS_CMS_DENSITY");

            // Export Search
            m_Strings.strDELETE = m_searchLanguage.GetText("IDS_CMS_DELETE");
            m_Strings.strFILE_NAME = m_searchLanguage.GetText("IDS_CMS_FILE_NAME");

            // Motion Search
            m_Strings.strAREA = m_searchLanguage.GetText("IDS_CMS_AREA");
            m_Strings.strALL = m_searchLanguage.GetText("IDS_CMS_ALL");
            m_Strings.strHUMAN = m_searchLanguage.GetText("IDS_CMS_HUMAN");
            m_Strings.strAUTOMOBILE = m_searchLanguage.GetText("IDS_CMS_AUTOMOBILE");
            m_Strings.strMOTION_DETECTION = m_searchLanguage.GetText("IDS_CMS_MOTION_DETECT");
            m_Strings.strSHOW_AREA = m_searchLanguage.GetText("IDS_CMS_SHOW_AREA");

            m_Strings.strEVENT = m_searchLanguage.GetText("IDS_CMS_EVENT");
            m_Strings.strOK = m_searchLanguage.GetText("IDS_CMS_OK");
            m_Strings.strCANCEL = m_searchLanguage.GetText("IDS_CMS_CANCEL");
            m_Strings.strVIDEO_SUMMARY = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY");
            m_Strings.strVIDEO_SUMMARY_PROGRESS = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY_PROGRESS");
            m_Strings.strVIDEO_SUMMARY_CANCEL = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY_CANCEL");

            // IDs in this method come from several prefixes (IDS_CMS_, IDS_, STRING_). Each key
            // must be copied exactly, because GetText receives the literal string.
            m_Strings.strHEATMAP_SEARCH = m_searchLanguage.GetText("IDS_HEATMAP");
            m_Strings.strHEATMAP_SEARCH_CANCEL = m_searchLanguage.GetText("IDS_CMS_HEATMAP_SEARCH_CANCEL");
            m_Strings.strHEATMAP_SEARCH_PROGRESS = m_searchLanguage.GetText("IDS_CMS_HEATMAP_SEARCH_PROGRESS");
            m_Strings.strHEATMAP_SEARCH_NORESULT = m_searchLanguage.GetText("IDS_CMS_HEATMAP_SEARCH_NORESULT");

            m_Strings.strPASSWORD = m_searchLanguage.GetText("IDS_CMS_PASSWORD");
            m_Strings.strUSE = m_searchLanguage.GetText("IDS_CMS_USE");
            m_Strings.strNOT_USE = m_searchLanguage.GetText("IDS_CMS_NOT_USE");
            m_Strings.strCONFIRM_DELETE = m_searchLanguage.GetText("IDS_CMS_MSG_CONFIRM_DELETE");

            m_Strings.strBACKUP_PROGRESS = m_searchLanguage.GetText("IDS_CMS_BACKUP_PROGRESS");
            // This field reads a STRING_ prefixed key rather than an IDS_CMS_ one, like
            // strHARDDISK_ONLY, strNO_VIDEO_AT_TIME and strDEVICE_IN_USE below.
            m_Strings.strNO_FILE_PATH = m_searchLanguage.GetText("STRING_ERROR_FILE_PATH");

            m_Strings.strVIDEO_SUMMARY_INITIALIZED_WHEN_CHANGE_PATH = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY_REMOVED_WHEN_PATH_CHANGED");
            m_Strings.strDELETE_VIDEO_SUMMARY_HISTORY = m_searchLanguage.GetText("IDS_CMS_DELETE_VIDEO_SUMMARY_HISTORY");
            m_Strings.strVIDEO_SUMMARY_LACK_OF_FREE_SPACE = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY_LACK_OF_FREE_SPACE");
            m_Strings.strVIDEO_SUMMARY_DISK_ERROR = m_searchLanguage.GetText("IDS_CMS_VIDEO_SUMMARY_DISK_ERROR");
            m_Strings.strADVANCED_SEARCH = m_searchLanguage.GetText("IDS_CMS_ADVANCED_SEARCH");
            m_Strings.strFORENSIC_SEARCH = m_searchLanguage.GetText("IDS_CMS_FORENSIC_SEARCH");
            m_Strings.strMASKING_BACKUP = m_searchLanguage.GetText("IDS_MASKING_BACKUP");
            m_Strings.strBASIC_SEARCH = m_searchLanguage.GetText("IDS_BASIC_SEARCH");
            m_Strings.strFOLDER_SEARCH = m_searchLanguage.GetText("IDS_FOLDER_SEARCH");
            m_Strings.strPOS_SEARCH = m_searchLanguage.GetText("IDS_TEXT_SEARCH");
            m_Strings.strSMART_SEARCH = m_searchLanguage.GetText("IDS_SMART_SEARCH");
            m_Strings.strNO_SEARCH_RESULT = m_searchLanguage.GetText("IDS_CMS_ NO_SEARCH_RESULT");
            m_Strings.strSTOP_SEARCH = m_searchLanguage.GetText("IDS_CMS_STOP_SEARCH");
            m_Strings.strSMART_SEARCHING = m_searchLanguage.GetText("IDS_CMS_SMART_SEARCHING");
            m_Strings.strMOTION_SEARCHING = m_searchLanguage.GetText("IDS_CMS_MOTION_SEARCHING");
            m_Strings.strVIEW_HEATMAP = m_searchLanguage.GetText("IDS_CMS_VIEW_HEATMAP");
            m_Strings.strNO_SYNC_PLAY_CAM_EXIST = m_searchLanguage.GetText("IDS_CMS_NO_SYNC_PLAY_CAM_EXIST");
            m_Strings.strBOOKMARK = m_searchLanguage.GetText("IDS_CMS_BOOKMARK");
            m_Strings.strBOOKMARK_EXIST_ALREADY = m_searchLanguage.GetText("IDS_CMS_BOOKMARK_ALREADY_EXIST");
            m_Strings.strSYNCHRONIZED_PLAYBACK = m_searchLanguage.GetText("IDS_CMS_SYNCHRONIZED_PLAYBACK");
            m_Strings.strNAME = m_searchLanguage.GetText("IDS_CMS_NAME");
            m_Strings.strMODIFY = m_searchLanguage.GetText("IDS_CMS_MODIFY");
            m_Strings.strHARDDISK_ONLY = m_searchLanguage.GetText("STRING_HARDDISK_ONLY");
            m_Strings.strDIGITAL_SIGNATURE = m_searchLanguage.GetText("IDS_CMS_DIGITAL_SIGNATURE");
            m_Strings.strVERIFYING_DIGITAL_SIGNATURE = m_searchLanguage.GetText("IDS_CMS_VERIFYING_DIGITAL_SIGNATURE");
            m_Strings.strSTOP_VERIFYING_DIGITAL_SIGNATURE = m_searchLanguage.GetText("IDS_CMS_STOP_VERIFYING_DIGITAL_SIGNATURE");
            m_Strings.strDOWNLOAD_METADATA = m_searchLanguage.GetText("IDS_CMS_DOWNLOAD_METADATA");
            m_Strings.strANALYZE_METADATA = m_searchLanguage.GetText("IDS_CMS_ANALYZE_METADATA");
            m_Strings.strDOWNLOAD_VIDEO = m_searchLanguage.GetText("IDS_CMS_DOWNLOADING_VIDEO");
            m_Strings.strCREATE_SUMMARIZED_VIDEO = m_searchLanguage.GetText("IDS_CMS_CREATE_SUMMARIZE_VIDEO");
            m_Strings.strEXPORT_IN_PROGRESS = m_searchLanguage.GetText("IDS_CMS_EXPORT_IN_PROGRESS");
            m_Strings.strDELETE_IN_PROGRESS = m_searchLanguage.GetText("IDS_CMS_DELETE_IN_PROGRESS");
            m_Strings.strPOST_FILTER = m_searchLanguage.GetText("IDS_CMS_POST_FILTER");
            m_Strings.strNO_VIDEO_AT_TIME = m_searchLanguage.GetText("STRING_NO_RECORDING_AT_TIME");
            m_Strings.strNO_TRACK_ID = m_searchLanguage.GetText("IDS_CMS_MSG_SEARCH_NO_TRACK_ID");
            m_Strings.strDEVICE_IN_USE = m_searchLanguage.GetText("STRING_ERROR_DEVICE_CONFLICT");
            m_Strings.strDISK_WRITE_FAIL = m_searchLanguage.GetText("IDS_CMS_LOG_DISKFAIL");

            // The three backup texts are the last lookups. strONETIME_SCHEDULEBACKUP_STATUS is
            // later reused as the tooltip of ExecuteOTSBackupStatusBtn.
            m_Strings.strONETIME_SCHEDULEBACKUP = m_searchLanguage.GetText("IDS_CMS_ONETIME_SCHEDULEBACKUP");
            m_Strings.strMULTI_CH_BACKUP = m_searchLanguage.GetText("IDS_CMS_MULTI_CH_BACKUP");
            m_Strings.strONETIME_SCHEDULEBACKUP_STATUS = m_searchLanguage.GetText("IDS_CMS_ONETIME_SCHEDULEBACKUP_STATUS");

            // Change Text
            this.Device.Text = m_Strings.strDEVICE;
            this.No.Text = m_Strings.strNumber;
            this.Type.Text = m_Strings.strTYPE;
            // Each time-column header joins two looked-up texts with parentheses and no space. For
            // example, start text "Start Time" and device text "Device" give "Start Time(Device)".
            // The end column is built the same way.
            this.StartDatetime.Text = m_Strings.strSTART_TIME + "(" + m_Strings.strDEVICE + ")";
            this.EndDatetime.Text = m_Strings.strEND_TIME + "(" + m_Strings.strDEVICE + ")";

            // TimeLine Control Text
            this.TimeLineSearchBtn.Text = m_Strings.strTIMELINE;
            this.ListSearchBtn.Text = m_Strings.strLIST;
            this.BookmarkSearchBtn.Text = m_Strings.strBOOKMARK;
            this.GotoLabel.Text = m_Strings.strGOTO;

            // GotoBtn's tooltip reuses strGOTO, the same text shown on GotoLabel just above.
            this.GotoBtn.ToolTipText = m_Strings.strGOTO;
            // EndRecordingBtn shows the next-recording text and StartRecordingBtn shows the
            // previous-recording text. Each button's tooltip comes from the TimeLine Search pair
            // loaded earlier.
            this.EndRecordingBtn.ToolTipText = m_Strings.strNEXT_RECORDING;
            this.PreviousFrameBtn.ToolTipText = m_Strings.strPREVIOUS_FRAME;
            this.NextFrameBtn.ToolTipText = m_Strings.strNEXT_FRAME;
            this.StartRecordingBtn.ToolTipText = m_Strings.strPREV_RECORDING;
            this.FastBackwardBtn.ToolTipText = m_Strings.strFAST_BACKWARD;
            this.FastForwardBtn.ToolTipText = m_Strings.strFAST_FORWORD;
            this.StopBtn.ToolTipText = m_Strings.strSTOP;
            this.PlayBtn.ToolTipText = m_Strings.strPLAY;
            this.BookmarkBtn.ToolTipText = m_Strings.strBOOKMARK;
            // TimeSyncBtn's tooltip is the synchronized-playback text, separate from the "no sync
            // play camera" message stored earlier.
            this.TimeSyncBtn.ToolTipText = m_Strings.strSYNCHRONIZED_PLAYBACK;
            this.TimeLineLeftMoveBtn.ToolTipText = m_Strings.strTIMELINE_LEFT;
            this.TimeLineRightMoveBtn.ToolTipText = m_Strings.strTIMELINE_RIGHT;
            this.TimeLineRefreshBtn.ToolTipText = m_Strings.strREFRESH;
            this.TimeLineZoomOutBtn.ToolTipText = m_Strings.strZOOMOUT;
            this.TimeLineZoomInBtn.ToolTipText = m_Strings.strZOOMIN;
            
            //POS Search
            this.POSTimeLabel.Text = m_Strings.strTimeOfDay;

            this.POSKeywordLabel.Text = m_Strings.strKEYWORD;

            /* MATCHWHOLEWORD */
            this.m_cbPOSMatchWholeWord.Text = m_Strings.strMATCHWHOLEWORD;

            /* MATCHCASE */
            this.m_cbPOSMatchCase.Text = m_Strings.strMATCHCASE;
            // BackupBtn's tooltip carries the generic backup text; the one-time schedule status
            // button next to it gets its own status text.
            this.BackupBtn.ToolTipText = m_Strings.strBACKUP;
            this.ExecuteOTSBackupStatusBtn.ToolTipText = m_Strings.strONETIME_SCHEDULEBACKUP_STATUS;

            // The list view's zoom buttons reuse the same zoom-in and zoom-out texts as the
            // timeline zoom buttons, so one translation covers both.
            this.TimeLineListZoomInBtn.ToolTipText = m_Strings.strZOOMIN;
            this.TimeLineListZoomOutBtn.ToolTipText = m_Strings.strZOOMOUT;

            // The POS start, stop and export tooltips reuse the generic search, stop and export
            // texts rather than POS-specific keys.
            this.POSSearchStartBtn.ToolTipText = m_Strings.strSEARCH;
            this.POSSearchStopBtn.ToolTipText = m_Strings.strSTOP;
            this.POSResultExportBtn.ToolTipText = m_Strings.strEXPORT;
        }

        /// <summary>
        /// Every saved value starts at 0, so a value missing from the registry keeps 0. A missing
        /// width or height therefore fails the size-greater-than-zero check below, and the form
        /// keeps its current placement. The method returns early without touching the form when the
        /// key cannot be opened.
        /// </summary>
        private void SetFormPosition()
        {
            int nTopPosX = 0;
            int nTopPosY = 0;
            int nWidth = 0;
            int nHeight = 0;
            int nMaximize = 0;
            int nFullScreen = 0;

            // The false argument opens the key read-only. OpenSubKey returns null when the subkey
            // does not exist, which the check below turns into an early return.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Quavilor\\Velnelor\\iPOLiS viewer\\Common\\Search", false);
            if (regKey != null)
            {
                // Value names are matched with ==, which is ordinal and case-sensitive, so a value
                // named "X" or "Width" is ignored. Any name other than the six listed is skipped.
                foreach (string subValue in regKey.GetValueNames())
                {
                    if (subValue == "x")
                    {
                        // Each value is converted through ToString and int.Parse, so a DWORD or a
                        // numeric string both work. A value that is not an integer string makes
                        // int.Parse throw, and the exception leaves this method.
                        nTopPosX = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                    else if (subValue == "y")
                    {
                        nTopPosY = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                    else if (subValue == "width")
                    {
                        nWidth = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                    else if (subValue == "height")
                    {
                        nHeight = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                    else if (subValue == "maximize")
                    {
                        nMaximize = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                    else if (subValue == "fullscreen")
                    {
                        nFullScreen = int.Parse(regKey.GetValue(subValue).ToString());
                    }
                }
            }
            else
            {
                // Nothing needs disposing on this path because no key was opened.
                return;
            }

            // result becomes true only for a non-negative origin and a positive size. For example,
            // x = -8, which can occur for a window on a monitor left of the primary one, fails
            // here, and no saved setting is applied.
            bool result = false;

            if (nTopPosX >= 0 && nTopPosY >= 0 && nWidth > 0 && nHeight > 0)
            {
                result = true;
            }

            //정상조건
            if (result)
            {
                // VirtualScreen spans all attached monitors. Only the saved top-left corner is
                // compared with its Width and Height. For a 3840 by 1080 virtual screen, x = 2000
                // and y = 100 pass, while x = 4000 fails.
                Rectangle rect = SystemInformation.VirtualScreen;
                if (nTopPosX < rect.Width && nTopPosY < rect.Height)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            if (result)
            {
                // Location is set before any state change. Fullscreen (value 1) takes precedence
                // over maximize (value 1), which takes precedence over an explicit size. Any other
                // flag value counts as off.
                this.Location = new Point(nTopPosX, nTopPosY);

                if (nFullScreen == 1)
                {
                    ExcuteFullScreen();
                }
                else if (nMaximize == 1)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else if (nWidth >= 1024
                    && nHeight >= 768)
                {
                    // The saved size is applied only when it is at least 1024 by 768. A saved 800
                    // by 600 keeps the form's current size while the saved location still applies.
                    this.Size = new Size(nWidth, nHeight);
                }
            }

            // The key handle is released here. The early return above is taken only when no key
            // was opened, so every opened key is released on this path.
            regKey.Dispose();
        }
    }
}
