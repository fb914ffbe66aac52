/*
 * Runs the file-backup side of the search view. Before a backup the code checks playback,
 * permission and per-device access, then fills and shows the backup form. StartBackup opens a SEC
 * or AVI writer and sends BACKUP_START, and it arms a one-minute timer. If that timer fires,
 * CompleteBackupInForce marks the current item done and sends BACKUP_STOP. StopBackup stops the
 * request, the timer and the writer. Scheduled (OTS) backups take a separate path: channels are
 * grouped by device, serialized to XML and sent as ADD_OTSBACKUP. State shared across these
 * methods includes the media-id fields written by StartBackup, the timer guarded by
 * m_BackupCheckTimerLocker, and the authority lists that ReqReleaseAuthority clears.
 */
namespace DllSearchViewMan
{
    using CommonCustomControlLib;
    using CommonLib;
    using CommonLib.Backup;
    using CommonLib.Channels;
    using CommonLib.Control;
    using CommonMessageForms;
    using CommonModuleLib;
    using DllSearchViewMan.Popup;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class SearchViewMan : DockingCustomForm
    {
        /// <summary>
        /// Returns true when backup may go ahead. If any channel in the list for the current mode
        /// is playing, the user is asked first. On OK, all playback is stopped and the method
        /// returns true; any other dialog result returns false so the caller aborts.
        /// </summary>
        public bool CheckPlayingChannelForBackup()
        {
            bool bResult = false;
            int i;

            // EVENT and POS modes use m_ltChannelInfo and read it under its lock; every other mode
            // reads m_ltSmartChannelInfo without a lock.
            if(m_nCurSearchMode == SEARCH_MODE.EVENT || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                lock(m_ltChannelInfo)
                {
                    for(i = 0; i < m_ltChannelInfo.Count; i++)
                    {
                        ASSIGN_CH_INFO chInfo = m_ltChannelInfo[i];
                        // One playing channel is enough, so the scan stops at the first one found.
                        if(chInfo.TimeLineConfig.bPlaying)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                for(i = 0; i < m_ltSmartChannelInfo.Count; i++)
                {
                    ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo[i];
                    if(chInfo.TimeLineConfig.bPlaying)
                    {
                        bResult = true;
                        break;
                    }
                }
            }

            // When nothing is playing, no dialog appears and the method falls through to return
            // true.
            if (bResult)
            {
                Screen screen = Screen.FromControl(this);
                DialogResult dr = (new TwoBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.WARN, MSG_FORM_TYPE.CANCEL, screen, this) { MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_CHECK") }).ShowDialog();
                if (dr == DialogResult.OK)
                {
                    StopAll();

                    SetPlayControlBtn(false, false, true);    // Stop, pause disable
                }
                else
                {
                    // Cancel, or closing the dialog, leaves playback untouched and tells
                    // BackupBtn_Click to stop.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only ever sets the flags to true and never resets them, so callers must pass them in as
        /// false. The loop does not break early, so both flags can end up set. The IP-camera check
        /// uses each channel's parent uuid.
        /// </summary>
        public void CheckSmartChannelInfo(ref bool isplaying, ref bool isipcam)
        {
            for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
            {
                ASSIGN_CH_INFO chinfo = m_ltSmartChannelInfo[i];
                if (chinfo.TimeLineConfig.bPlaying)
                {
                    isplaying = true;
                }

                bool bIP = IsIPCam(chinfo.nParentUuid);
                if (bIP)
                {
                    isipcam = true;
                }
            }
        }

        /// <summary>
        /// Elapsed handler of the backup check timer, so it runs on a thread-pool thread rather
        /// than the UI thread. The current backup UID comes from the masking panel in MASKING mode
        /// and from m_BackupForm otherwise.
        /// </summary>
        private void CompleteBackupInForce(object o, ElapsedEventArgs e)
        {
            Guid uid;
            bool bResult = false;

            if (m_nCurSearchMode == SEARCH_MODE.MASKING)
            {
                uid = m_MaskingBackupPanel.GetCurBackupUID();
                bResult = m_MaskingBackupPanel.SetBackupItemAsCompletedIfNot(uid);
            }
            else
            {
                uid = m_BackupForm.GetCurBackupUID();
                bResult = m_BackupForm.SetBackupItemAsCompletedIfNot(uid);
            }

            // The stop request and the advance to the next item happen only when the panel's
            // completion call returns true.
            if (bResult)
            {
                RequestObj req_obj = new RequestObj(REQ_TYPE.BACKUP_STOP);
                MediaReq medreq = new MediaReq();
                medreq.Uuid = uid;
                // Uses m_nCurBakcupMediaID, whereas StopBackup uses m_curBackupMediaID.
                // StartBackup assigns both fields the same value.
                medreq.m_nMediaID = m_nCurBakcupMediaID;
                medreq.m_nStreamType = STREAM_TYPE.MAIN_STREAM;

                req_obj.m_lstData.Add(medreq);
                this.Request(ref req_obj);

                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    m_MaskingBackupPanel.DoStopBackup();
                }
                else
                {
                    // o-> next item, x-> all items are stopped (same behavior as _this.doStopBackup())
                    SkipCurrentBackupRow();
                }
            }

            // The log line is written on every timer tick, whether or not a stop was sent.
            WriteLog(string.Format("failure message called from here: {0}, {1}, Time({2})", GetCameraName(uid.ToString()), "CompleteBackupInForce", DateTime.Now));
        }

        /// <summary>
        /// Manages the backup check timer. All three operations run under m_BackupCheckTimerLocker
        /// so that START, STOP and RESTART from different threads cannot interleave.
        /// </summary>
        private void RunBackupCheckerThread(BACKUP_CHECKER_OPERATION op)
        {
            lock (m_BackupCheckTimerLocker)
            {
                if (op == BACKUP_CHECKER_OPERATION.START)
                {
                    // The recursive STOP re-enters the same lock, which Monitor allows for the
                    // owning thread. This guarantees at most one live timer with the handler
                    // attached.
                    RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.STOP);
                    m_BackupCheckTimer = new System.Timers.Timer();
                    m_BackupCheckTimer.Elapsed += new ElapsedEventHandler(this.CompleteBackupInForce);
                    // AutoReset is left at its default of true, so CompleteBackupInForce fires
                    // every 60 000 ms until STOP, unless RESTART pushes the next tick back.
                    m_BackupCheckTimer.Interval = 60000; // 1Min
                    m_BackupCheckTimer.Start();
                }
                else if (op == BACKUP_CHECKER_OPERATION.STOP)
                {
                    if (m_BackupCheckTimer != null)
                    {
                        m_BackupCheckTimer.Stop();
                        // Unsubscribing with a new delegate instance works because delegate
                        // equality compares target and method.
                        m_BackupCheckTimer.Elapsed -= new ElapsedEventHandler(this.CompleteBackupInForce);
                        m_BackupCheckTimer.Dispose();
                        m_BackupCheckTimer = null;
                    }
                }
                else if (op == BACKUP_CHECKER_OPERATION.RESTART)
                {
                    // Stopping and starting again begins a fresh 60-second countdown. When no
                    // timer exists, RESTART does nothing.
                    if (m_BackupCheckTimer != null)
                    {
                        m_BackupCheckTimer.Stop();
                        m_BackupCheckTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Builds an OTSB_Info tree grouped by device and hands it to Req_AddScheduleBackup. For
        /// example, channels A and B on device D1 plus channel C on D2 produce two devices: D1
        /// holding A and B, and D2 holding C. Each device's channels are found by rescanning the
        /// whole input list.
        /// </summary>
        public int Req_OTSBackup(List<OTSBChannel> ltNewOtsbackupChannel)
        {
            OTSB_Info ltOTSBackup = new OTSB_Info();

            // Construct Device
            List<Guid> tmpdevids = new List<Guid>();
            for (int i = 0; i < ltNewOtsbackupChannel.Count; i++)
            {
                // CHANNEL_UID is round-tripped through its string form. Guid.Parse throws
                // FormatException if that string is not a GUID.
                tmpdevids.Add(m_DataCenter.GetParentUuid(Guid.Parse(ltNewOtsbackupChannel[i].CHANNEL_UID.ToString())));
            }

            // Distinct keeps the first occurrence of each device, so devices stay in the order
            // their first channel appears.
            List<Guid> devids = tmpdevids.Distinct().ToList();

            User user_info = m_DataCenter.GetConfig(m_DataCenter.UserUuid) as User;
            // If the logged-in user's config is not found, channels carry an empty user password.
            string user_pw = "";
            if (user_info != null)
            {
                user_pw = user_info.m_strPassword;
            }

            // A single list instance is shared by every channel. Nothing in this method adds
            // entries to it.
            List<SecWriter.PrivacyMasking> maskList = new List<SecWriter.PrivacyMasking>();

            for (int i = 0; i < devids.Count; i++)
            {
                OTSBDevice dev = new OTSBDevice();
                dev.DEVICE_UuID = devids[i];

                // Construct Channel
                for (int j = 0; j < ltNewOtsbackupChannel.Count; j++)
                {
                    if (dev.DEVICE_UuID == m_DataCenter.GetParentChannel(ltNewOtsbackupChannel[j].CHANNEL_UID).Uuid)
                    {
                        OTSBChannel chInfo = new OTSBChannel();
                        // Devices info config
                        chInfo.CHANNEL_UID = ltNewOtsbackupChannel[j].CHANNEL_UID;
                        chInfo.BACKUP_TYPE = ltNewOtsbackupChannel[j].BACKUP_TYPE;
                        chInfo.BACKUP_PATH = ltNewOtsbackupChannel[j].BACKUP_PATH;
                        chInfo.REC_STARTTIME = ltNewOtsbackupChannel[j].REC_STARTTIME;
                        chInfo.REC_ENDTIME = ltNewOtsbackupChannel[j].REC_ENDTIME;
                        chInfo.BACKUP_STARTTIME = ltNewOtsbackupChannel[j].BACKUP_STARTTIME;
                        chInfo.BACKUP_UNC_PATH = ltNewOtsbackupChannel[j].BACKUP_UNC_PATH;
                        chInfo.SEC_PWD = ltNewOtsbackupChannel[j].SEC_PWD;
                        chInfo.USER_PWD = user_pw;

                        string model_name = GetModelNamebyCamUID(chInfo.CHANNEL_UID.ToString());
                        string camera_name = GetCameraName(chInfo.CHANNEL_UID.ToString());
                        // For example, model "M1", camera "Cam2" and AVI_TYPE give "M1_Cam2.avi".
                        // Every other backup type gets the ".sec" extension.
                        string tmpFileName = model_name + "_" + camera_name;
                        if (chInfo.BACKUP_TYPE == OTSB_BACKUP_TYPE.AVI_TYPE)
                        {
                            tmpFileName += ".avi";
                        }
                        else
                        {
                            tmpFileName += ".sec";
                        }
                        chInfo.BACKUP_FILENAME = tmpFileName;

                        chInfo.MODEL_NAME = model_name;
                        chInfo.CAMERA_NAME = camera_name;

                        int track_id = -1;
                        // Each SearchTime is matched on its first camera uuid only, so every entry
                        // needs at least one uuid or the indexer throws. With no match, the track
                        // id stays -1.
                        SearchTime sTime = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == chInfo.CHANNEL_UID);
                        if (sTime != null)
                        {
                            track_id = sTime.m_nTrackID;
                        }

                        int overlap_id = -1;
                        // The overlap id is the combo box's selected index and is the same for
                        // every channel. It stays -1 when nothing is selected.
                        if (m_calendar.combo_Overlap.SelectedIndex >= 0)
                        {
                            overlap_id = m_calendar.combo_Overlap.SelectedIndex;
                        }
                        chInfo.MEDIA_TRACK_ID = track_id;
                        chInfo.OVERLAB_ID = overlap_id;

                        Camera tmpCam = m_DataCenter.GetChannel(chInfo.CHANNEL_UID) as Camera;
                        // Channels that are not Camera objects get sub-type 0.
                        uint nSubType = 0;
                        if (tmpCam != null)
                        {
                            nSubType = (uint)tmpCam.ChannelSubType;
                        }
                        chInfo.FISHEYE_LENS_TYPE = nSubType;

                        chInfo.IS_DIGITALSIGNATURE = m_DataCenter.SysInfo.m_bUseDigitSignature;
                        // With signatures on but no signature file loaded yet, the path is left
                        // unset rather than cleared.
                        if (chInfo.IS_DIGITALSIGNATURE)
                        {
                            if(m_digitalSignitureFile!=null)
                            {
                                chInfo.DIGITALSIGNATURE_FILE_PATH = System.IO.Path.Combine(m_digitalSignitureFile.m_strFilePath, m_digitalSignitureFile.m_strFileName);
                            }
                        }
                        else
                        {
                            chInfo.DIGITALSIGNATURE_FILE_PATH = "";                            
                        }

                        chInfo.PRIVACY_MASK = maskList;

                        // Adds all the Channels which are contained by each Device
                        dev.BACKUP_CHANNEL.Add(chInfo);
                    }
                }
                ltOTSBackup.BACKUP_DEVICE.Add(dev);
            }

            LogInInfo li = new LogInInfo();
            string DBFilePath = CommUtil.GetDBFilePathRegValue();
            XMLManager xml = new XMLManager(DBFilePath);
            li = xml.GetLogInInfo();

            // The return value is whatever Req_AddScheduleBackup gives back, which is 0.
            return Req_AddScheduleBackup(ltOTSBackup);
        }

        /// <summary>
        /// XmlSerializer writes into a StringWriter, whose encoding is UTF-16, so the XML
        /// declaration names utf-16. The string is sent through ApplyScheduleBackup, and the
        /// Request result is not inspected.
        /// </summary>
        public int Req_AddScheduleBackup(OTSB_Info backupInfo)
        {
            string strXmlData = "";
            XmlSerializer serializer = new XmlSerializer(typeof(OTSB_Info));

            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, backupInfo);
                strXmlData = textWriter.ToString();
            }

            ApplyScheduleBackup(strXmlData);
            // if no error, returns 0

            return 0;
        }

        /// <summary>
        /// Wraps the XML in an OTSBRequest and sends it as a single ADD_OTSBACKUP request.
        /// </summary>
        public void ApplyScheduleBackup(string strXML)
        {
            OTSBRequest req = new OTSBRequest();
            req.m_strDataXml = strXML;

            RequestObj oReqObj = new RequestObj();
            oReqObj.m_lstData.Add(req);
            oReqObj.m_nCommand = REQ_TYPE.ADD_OTSBACKUP;

            this.Request(ref oReqObj);
        }

        /// <summary>
        /// Each step below can abort: two-person confirmation, an empty timeline, SEC file mode,
        /// and the playback and IP-camera checks. Only after all of them pass is a fresh backup
        /// form built, filled and shown modelessly.
        /// </summary>
        private void BackupBtn_Click(object sender, EventArgs e)
        {
            UserGroup user = m_DataCenter.GetConfig(m_DataCenter.UserGroupUuid) as UserGroup;
            // When the top bit (int.MinValue) of the group permission is set and the licence
            // supports the rule, a second person must confirm. Anything but OK cancels the backup.
            if (user != null && (((int)user.m_nPermission & int.MinValue) == int.MinValue) && LicenseHandler.CheckActivation(LICENSE_CAP.IsSupport2ManRule))  // Administrator exception
            {
                TwoManRulePopup popup = new TwoManRulePopup(this);
                if (popup.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Both caches start empty on every click, so ReqGetAuthority queries the server again
            // for each device.
            lstReqSearchAuthority.Clear();
            lstDevAuthority.Clear();

            // A null timeline and a timeline with zero items both end here with a warning.
            if (m_ltTimeSearch == null || m_ltTimeSearch.GetContentTotalCnt() == 0)
            {
                ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.WARN, this, this, Language.GetInstance().GetText("IDS_CMS_NO_BACKUP_TIMELINE"));
                return;
            }

            if (m_bSECFileMode) // deactivated to prevent memory leak in sec file mode
            {
                return;
            }

            // attention for playing channel before backup
            if (CheckPlayingChannelForBackup() == false)
            {
                return;
            }

            if (CheckPlayingIPCamChannelForBackup() == false)
            {
                return;
            }

            // backup popup to designate the backup path
            if (m_BackupForm != null)
            {
                m_BackupForm.Dispose();
            }

            m_BackupForm = new FileBackupForm();
            m_BackupForm.SetParent(this);
            m_BackupForm.SetDateFormat(this.m_nDateFormat);
            // The current search date becomes the form's reference date. DateTime throws if any of
            // its fields are out of range.
            m_BackupForm.SetCurDate(new DateTime((int)this.m_curDate.wYear, (int)this.m_curDate.wMonth, (int)this.m_curDate.wDay, (int)this.m_curDate.wHour, (int)this.m_curDate.wMinute, (int)this.m_curDate.wSecond));
            // restore last space for backup path
            if (this.m_BackupPath != null) m_BackupForm.SetBackupPath(m_BackupPath);

            if (m_ltTimeSearch != null)
            {
                int nCnt = m_ltTimeSearch.GetContentTotalCnt();
                string strCamNameTemp = "";
                string strModelNameTemp = "";
                string strRecTime = "";
                Guid nUidTemp = Guid.Empty;
                bool isAccessDenied = false;

                m_BackupForm.ClearBackupList();
                for (int i = 0; i < nCnt; i++)
                {
                    m_ltTimeSearch.GetItemInfo(i, ref strCamNameTemp, ref strModelNameTemp, ref strRecTime, ref nUidTemp);

                    // permission for BACKUP
                    if(!m_DataCenter.CheckUserPermission(m_DataCenter.UserGroupUuid, USER_CAP.CAP_BACKUP))
                    {
                        isAccessDenied = true;
                    }
                    // Get permission of site access before making of SecWriter
                    else if(!ReqGetAuthority(m_DataCenter.GetParentUuid(nUidTemp)))
                    {
                        isAccessDenied = true;
                    }
                    else
                    {
                        TimeLineControl tl = m_ltTimeSearch.getTimeLineControl(i);
                        SYSTEM_TIME tmpStart2 = SYSTEM_TIME.Now, tmpEnd2 = SYSTEM_TIME.Now;
                        tl.GetRecTimeRange(ref tmpStart2, ref tmpEnd2);

                        // device unit for multisensor
                        var isDeviceUnit = CheckDeviceUnitCap(ENTITY_CAPABILITY.CAP_DEVICE_UNIT, nUidTemp);

                        // The device-unit capability is passed inverted as the last argument.
                        m_BackupForm.SetData(strCamNameTemp, strModelNameTemp, tmpStart2, strRecTime, tmpEnd2, nUidTemp, !isDeviceUnit);

                        // retrieval of privacy mask info
                        RequestMaskInfo(nUidTemp);
                    }
                }

                // The search view is disabled before the warning and the backup form appear.
                EnableWindow(false);

                // access-denied popup to be raised just once
                if (isAccessDenied)
                {
                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.WARN, this, this, Language.GetInstance().GetText("IDS_CMS_BACKUP_NOT_ALLOWED_CAMERA_NOT_ADDED"));
                }

                // When signatures are enabled, a Q_SYS_INFO request asks for the digital signature
                // file. This method does not read the result.
                if (m_DataCenter.SysInfo.m_bUseDigitSignature)
                {
                    RequestObj reqObj = new RequestObj(REQ_TYPE.Q_SYS_INFO);
                    FileManageCtrl fileMngmtCtrl = new FileManageCtrl();
                    FileManageCtrl.FileItem digitalSignitureFileItem = new FileManageCtrl.FileItem();
                    digitalSignitureFileItem.m_nFileType = FILE_TYPE.DIGITAL_SIGNITURE;
                    fileMngmtCtrl.m_lstFile.Add(digitalSignitureFileItem);
                    reqObj.m_lstData.Add(fileMngmtCtrl);
                    this.Request(ref reqObj);
                }

                // Shown modelessly with this view as owner, so the method returns immediately.
                m_BackupForm.Show(this);
            }
        }

        /// <summary>
        /// GetAuthority가 적합한지 판단
        /// </summary>
        /// <param name="devUuid">장치 UUID</param>
        /// <returns>접근 권한 여부</returns>
        private bool ReqGetAuthority(Guid devUuid)
        {
            // Get permission of site access before making of SecWriter
            // to check for multiple requests of camera of an equal device

            // cache
            foreach (DevAuthority authItem in lstDevAuthority)
            {
                // Returns the cached answer for the device, including a cached false. A denied
                // device is therefore not asked again until the lists are cleared.
                if (authItem.devUuid == devUuid) return authItem.bAuthority;
            }

            // Searches the whole device tree by node key. If the device is not in the tree,
            // siteUid stays Guid.Empty.
            TreeNode[] nodesArray = m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Find(devUuid.ToString(), true);
            Guid siteUid = Guid.Empty;
            if (nodesArray.Length > 0)
            {
                siteUid = m_CommonMenu.GetParentSiteNodeUID(nodesArray[0]);
            }

            // server request itself
            RequestObj reqAuth = new RequestObj();
            SearchAuthority authInfo = new SearchAuthority();
            authInfo.Uuid = devUuid;
            authInfo.ParentUuid = siteUid;
            authInfo.m_nStreamType = STREAM_TYPE.MAIN_STREAM;
            reqAuth.m_lstData.Add(authInfo);
            // The request is recorded before it is sent, so ReqReleaseAuthority also releases it
            // when it was refused.
            lstReqSearchAuthority.Add(authInfo);
            reqAuth.m_nCommand = REQ_TYPE.REQ_AUTHORITY;
            reqAuth.m_nSubCommand = SUB_REQ_TYPE.SONG_REQ_SEARCH;

            // Request fills m_nResCode on the RequestObj passed by ref, and the result is read
            // from that field.
            this.Request(ref reqAuth);
            DevAuthority authCache = new DevAuthority();
            authCache.devUuid = devUuid;
            // SUCCESS and REQ_AUTH_OUT_OF_SCHEDULE both count as granted. Any other code is cached
            // as false.
            authCache.bAuthority = (reqAuth.m_nResCode == RES_CODE.SUCCESS || reqAuth.m_nResCode == RES_CODE.REQ_AUTH_OUT_OF_SCHEDULE);
            lstDevAuthority.Add(authCache);

            // authority acquisition success or out-of-schedule
            // notion for account granted
            if (reqAuth.m_nResCode == RES_CODE.SUCCESS || reqAuth.m_nResCode == RES_CODE.REQ_AUTH_OUT_OF_SCHEDULE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends one SONG_REQ_STOP per recorded authority request, each in its own RequestObj. It
        /// then clears both lists so the next check asks the server again.
        /// </summary>
        public void ReqReleaseAuthority()
        {
            // relinquishment of the requested authorities
            foreach (SearchAuthority authItem in lstReqSearchAuthority)
            {
                RequestObj reqRelease = new RequestObj();
                reqRelease.m_nCommand = REQ_TYPE.REQ_AUTHORITY;
                reqRelease.m_nSubCommand = SUB_REQ_TYPE.SONG_REQ_STOP;
                reqRelease.m_lstData.Add(authItem);
                this.Request(ref reqRelease);
            }
            lstReqSearchAuthority.Clear();
            lstDevAuthority.Clear();
        }

        /// <summary>
        /// Asks the host, through ACTIVATE_VIEWER, to show the OTS status viewer.
        /// </summary>
        private void ExecuteOTSBackupStatusBtn_Click(object sender, EventArgs e)
        {
            ShowViewer oParam = new ShowViewer();
            oParam.m_nManType = MAN_TYPE.OTS_STATUSVIEWMAN;
            oParam.m_bShow = true;
            RequestObj oReqObj = new RequestObj();
            oReqObj.m_lstData.Add(oParam);
            oReqObj.m_nCommand = REQ_TYPE.ACTIVATE_VIEWER;
            this.Request(ref oReqObj);
        }

        // for Security Encryption
        public void GetSecListInfo()
        {
            // Stores the writer's list in secLstInfo. TerminateSecList later passes that same
            // value back, so this call must come first. Does nothing when no SecWriter exists.
            if (m_SecWriter != null)
            {
                secLstInfo = m_SecWriter.GetSecListInfo();
            }
        }

        public void TerminateSecList()
        {
            if (m_SecWriter != null)
            {
                m_SecWriter.TerminateSecList(secLstInfo);
            }
        }

        /// <summary>
        /// Builds a BACKUP_START MediaReq with one start/end range on the main stream and opens a
        /// writer matching nBackupType. It sends the request and records the media id the request
        /// carries back. maskList must not be null, because its Length is read for SEC backups.
        /// </summary>
        public void StartBackup(Guid nUID, SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime, BACKUP_TYPE nBackupType, string strPath, string strFile, string strPassword, SecWriter.PrivacyMasking[] maskList, SecWriter.MULTI_BACKUP_TYPE multiType=SecWriter.MULTI_BACKUP_TYPE.NONE)
        {
            m_bGetFrameForBackup = false;
            RequestObj reqObj = new RequestObj(REQ_TYPE.BACKUP_START);
            MediaReq medreq = new MediaReq();
            medreq.Uuid = nUID;

            // for overlap backup channel setting
            int nOverlapID = -1;
            // When no SearchTime matches, the track id keeps the MediaReq default.
            SearchTime sTime = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == medreq.Uuid);
            if (sTime != null)
            {
                medreq.m_nTrackID = sTime.m_nTrackID;
            }
            // The overlap index goes to the writer, not to the media request.
            if (m_calendar.combo_Overlap.SelectedIndex >= 0)
            {
                nOverlapID = m_calendar.combo_Overlap.SelectedIndex;
            }

            MediaReq.TimeInfo timeInfo = new MediaReq.TimeInfo();
            timeInfo.m_tStart = startRecTime;
            timeInfo.m_tEnd = endRecTime;
            medreq.m_lstTime = new List<MediaReq.TimeInfo>(new MediaReq.TimeInfo[]{timeInfo});
            medreq.m_nStreamType = STREAM_TYPE.MAIN_STREAM;
            reqObj.m_lstData.Add(medreq);

            // m_nBackupType is kept so that StopBackup closes the matching writer.
            m_nBackupType = nBackupType;

            // For example, path "D:\\Backup" and file "cam.sec" give "D:\\Backup\\cam.sec".
            m_strBackupPath = strPath + "\\" + strFile;

            if (m_nBackupType == BACKUP_TYPE.SEC_TYPE)
            {
                Camera Retrievedcamera = m_DataCenter.GetChannel(nUID) as Camera;
                bool isFishEyeCam = false;

                // Fisheye cameras use the writer constructor that takes lens type, install type
                // and single-view mode. Other cameras use the shorter constructor.
                if (Retrievedcamera != null && Retrievedcamera.ChannelSubType == CommonLib.Channels.CHANNEL_SUB_TYPE.FISHEYE)
                {
                    isFishEyeCam = true;
                }

                if (isFishEyeCam)
                {
                    // with digital signiture the constructor taking the signiture settings is used
                    if (m_DataCenter.SysInfo.m_bUseDigitSignature && (m_digitalSignitureFile != null))
                    {
                        User user_info = m_DataCenter.GetConfig(m_DataCenter.UserUuid) as User;
                        if (user_info != null)
                        {
                            m_SecWriter = new SecWriter(strPath, strFile, GetModelNamebyCamUID(nUID.ToString()), GetCameraName(nUID.ToString()), strPassword,
                            nOverlapID, (FISHEYE_LENS_TYPE)Retrievedcamera.m_nLensType, Retrievedcamera.m_nInstType, FISHEYE_VIEWMODE_TYPE_SEC.SINGLE, 0,
                            null, maskList.Length, maskList, m_DataCenter.SysInfo.m_bUseDigitSignature, user_info.m_strPassword,
                            System.IO.Path.Combine(m_digitalSignitureFile.m_strFilePath, m_digitalSignitureFile.m_strFileName), string.Empty, true, multiType);
                        }

                    }
                    else
                    {
                        m_SecWriter = new SecWriter(strPath, strFile, GetModelNamebyCamUID(nUID.ToString()), GetCameraName(nUID.ToString()), strPassword,
                            nOverlapID, (FISHEYE_LENS_TYPE)Retrievedcamera.m_nLensType, Retrievedcamera.m_nInstType, FISHEYE_VIEWMODE_TYPE_SEC.SINGLE, 0,
                            null, maskList.Length, maskList, false, "", "", "", true, multiType);
                    }
                }
                else
                {
                    if (m_DataCenter.SysInfo.m_bUseDigitSignature && (m_digitalSignitureFile != null))
                    {
                        User user_info = m_DataCenter.GetConfig(m_DataCenter.UserUuid) as User;
                        if (user_info != null)
                        {
                            m_SecWriter = new SecWriter(strPath, strFile, GetModelNamebyCamUID(nUID.ToString()), GetCameraName(nUID.ToString()), strPassword,
                            nOverlapID, maskList.Length, maskList, m_DataCenter.SysInfo.m_bUseDigitSignature, user_info.m_strPassword, System.IO.Path.Combine(m_digitalSignitureFile.m_strFilePath, m_digitalSignitureFile.m_strFileName),
                            string.Empty, true, multiType);
                        }
                    }
                    else
                    {
                        m_SecWriter = new SecWriter(strPath, strFile, GetModelNamebyCamUID(nUID.ToString()), GetCameraName(nUID.ToString()), strPassword,
                            nOverlapID, maskList.Length, maskList, false, "", "", "", true, multiType);
                    }
                }
                
                // Only multi-device backups fetch the SEC list info right away.
                if(multiType == SecWriter.MULTI_BACKUP_TYPE.MULTI_DEVICE)
                {
                    GetSecListInfo();
                }
            }
            else if (m_nBackupType == BACKUP_TYPE.AVI_TYPE)
            {
                // The AVI writer receives only the folder, file name and overlap index.
                m_AVIWriter = new AviWriter(strPath, strFile, nOverlapID);
            }

            // The watchdog timer starts only when Request does not return -1.
            if (this.Request(ref reqObj) != -1)
            {
                RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.START);
            }

            // The media id is read back from the sent MediaReq and stored in both fields. This
            // happens even when the request failed.
            m_nCurBakcupMediaID = m_curBackupMediaID = ((MediaReq)reqObj.m_lstData[0]).m_nMediaID;
        }

        /// <summary>
        /// Sends BACKUP_STOP for m_curBackupMediaID and stops the timer only if that request is
        /// accepted. It then closes the writer chosen by m_nBackupType, locking on the writer
        /// object itself so the close serializes with other code locking it.
        /// </summary>
        public void StopBackup(Guid nUuid)
        {
            RequestObj reqObj = new RequestObj(REQ_TYPE.BACKUP_STOP);
            MediaReq medreq = new MediaReq();
            medreq.Uuid = nUuid;
            medreq.m_nMediaID = m_curBackupMediaID;
            medreq.m_nStreamType = STREAM_TYPE.MAIN_STREAM;
            reqObj.m_lstData.Add(medreq);
            if (this.Request(ref reqObj) != -1)
            {
                RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.STOP);
            }

            if (m_nBackupType == BACKUP_TYPE.SEC_TYPE)
            {
                if (m_SecWriter != null)
                {
                    lock (m_SecWriter)
                    {
                        m_SecWriter.Close();
                    }
                }
            }
            else if (m_nBackupType == BACKUP_TYPE.AVI_TYPE)
            {
                // Both codec handles are released and zeroed, so a repeated stop does not release
                // them twice.
                if (m_pADecID != IntPtr.Zero)
                {
                    DEC_Release(m_pADecID);
                    m_pADecID = IntPtr.Zero;
                }

                if (m_pAEncID != IntPtr.Zero)
                {
                    DEC_Release(m_pAEncID);
                    m_pAEncID = IntPtr.Zero;
                }

                // The temporary frame buffers are dropped so their memory can be reclaimed.
                if (m_btTmpDecFrame != null)
                {
                    m_btTmpDecFrame = null;
                }
                if (m_btTmpEncFrame != null)
                {
                    m_btTmpEncFrame = null;
                }

                if (m_AVIWriter != null)
                {
                    lock (m_AVIWriter)
                    {
                        m_AVIWriter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a notice with the header line and then one CRLF-separated camera name per entry.
        /// For example, two cameras give the header plus two lines; an empty list gives the header
        /// alone.
        /// </summary>
        public void ShowNotificationForOverThreeMegaPixelAVIBackup()
        {
            string strMsg = string.Empty;
            strMsg += m_Strings.strOVER_THREE_MEGA_PIXEL_CAM;
            foreach (Guid uuid in m_lstCamUIDOverThreeMegaPixel)
            {
                strMsg += "\r\n" + GetCameraName(uuid.ToString());
            }
            ShowOneBtnForm("File Backup", MSG_IMAGE_TYPE.NOTICE, this, this, strMsg);
        }
    }
}
