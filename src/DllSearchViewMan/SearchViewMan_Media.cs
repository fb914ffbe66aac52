/*
 * Receives media objects from the data manager during a backup and writes each frame to a SEC or
 * AVI writer, chosen by m_nBackupType. Progress and stop calls go to the masking backup panel or
 * the backup form, chosen by m_nCurSearchMode. OnMedia records the media ID and the first and last
 * video frame times, and CompleteBackup sends them in its REQ_DISCONNECT_STREAM request before
 * closing the writer and reporting the result. The rest handles the UI: start and end calendar
 * popups write the picked date into the log date pickers and tear themselves down. Three tab
 * buttons switch the timeline, list and bookmark views, and each starts a thread running
 * SearchMainTabSelectedIndexChanged. Small helpers request mask info, write locked log lines and
 * map AAC sampling codes to hertz.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Text;

using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib;

using CommonMessageForms;

using LogLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        #region 데이터 매니저 Notify Event 메시지 핸들러
        #region 수정중
        /// <summary>
        /// Walks MedObj.m_lstFrame in order and dispatches on each frame's nMediaType. The loop
        /// ends early at the first failed write, after a completion command is handled, or when an
        /// audio frame has no buffer. Every path returns 0, so write errors reach the caller only
        /// through logs, the warning dialog and the stop calls. If m_nBackupType is neither
        /// SEC_TYPE nor AVI_TYPE, the frames are ignored.
        /// </summary>
        public override int OnMedia(MediaObj MedObj)
        {
            // The backup checker is restarted on every delivery, before any frame is handled;
            // CompleteBackup stops it with STOP.
            RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.RESTART);
            // Kept so that CompleteBackup and the FAILURE branches can put this media ID into
            // their disconnect requests.
            m_nCurBakcupMediaID = MedObj.m_nMediaID;

            if (m_nBackupType == BACKUP_TYPE.SEC_TYPE)
            {
                for (int i = 0; i < MedObj.m_lstFrame.Count; i++)
                {
                    if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.VIDEO)
                    {
                        VideoFrame videoFrame = (VideoFrame)MedObj.m_lstFrame[i];

                        int nSECWriteVF_Res = 0;
                        // With no SEC writer the result stays 0 and the frame is treated as
                        // written, so progress still advances. The lock is the same one
                        // CompleteBackup takes before Close.
                        if (m_SecWriter != null)
                        {
                            lock (m_SecWriter)
                            {
                                nSECWriteVF_Res = m_SecWriter.WriteVideoFrame(videoFrame);
                            }
                        }
                        // While m_bGetFrameForBackup is false, the next video frame sets the start
                        // time; every video frame moves the end time. Frames recorded at 10:00:00,
                        // 10:00:01 and 10:00:02 give first 10:00:00 and last 10:00:02. Both are
                        // set before the error check, so a frame whose write failed still counts
                        // toward the range.
                        if (m_bGetFrameForBackup == false)
                        {
                            m_stFirstFrameTime = videoFrame.m_tRecTime;
                            m_bGetFrameForBackup = true;
                        }
                        m_stLastFrameTime = videoFrame.m_tRecTime;

                        // Any nonzero code is logged and ends the frame loop. Only the two codes
                        // 1060 and 1084 also show the disk warning and stop the backup.
                        if (nSECWriteVF_Res != 0)
                        {
                            LogManager.OutputDebugString(LOG_TYPE.LOG_TYPE_APP_LOG, this, "Write SECVideoFrame Error code : " + nSECWriteVF_Res, SUB_LOG_TYPE.SUB_LOG_TYPE_WRITE);
                            if ((nSECWriteVF_Res == 1060) || (nSECWriteVF_Res == 1084))
                            {
                                // The flag lets the warning dialog appear once while it stays set,
                                // even if many later frames fail the same way.
                                if (m_bSkipBackupErrorMSG == false)
                                {
                                    m_bSkipBackupErrorMSG = true;
                                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MESSAGE_WARNING, this, this, m_Strings.strDISK_ERROR_WHILE_BACKUP);

                                }
                                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                                {
                                    m_MaskingBackupPanel.DoStopBackup();
                                }
                                else
                                {
                                    m_BackupForm.BackupStop(false);
                                }
                            }
                            // Leaving the loop drops the rest of the frames in this media object;
                            // the method then returns 0.
                            break;
                        }

                        // If the panel or form has already been disposed, the update throws
                        // ObjectDisposedException. That exception is logged, and the loop goes on
                        // to the next frame.
                        try
                        {
                            if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                            {
                                m_MaskingBackupPanel.UpdateProgressStatus(videoFrame.m_tRecTime);
                                m_MaskingBackupPanel.CheckCurFreeSpace();
                            }
                            else
                            {
                                m_BackupForm.UpdateProgressStatus(videoFrame.m_tRecTime, true);
                                m_BackupForm.CheckCurFreeSpace();
                            }
                        }
                        catch (ObjectDisposedException e3)
                        {
                            LogManager.OutputDebugString(LOG_TYPE.LOG_TYPE_APP_LOG, this, e3.ObjectName + " Closed", SUB_LOG_TYPE.SUB_LOG_TYPE_ERROR);
                        }
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.AUDIO)
                    {
                        AudioFrame audioFrame = (AudioFrame)MedObj.m_lstFrame[i];
                        // A frame without a buffer returns from the whole method, not only from
                        // this frame, so any later frames in the list are not processed.
                        if (audioFrame.m_btFrame == null)
                        {
                            return 0;
                        }

                        int nSECWriteAF_Res = 0;
                        if (m_SecWriter != null)
                        {
                            lock (m_SecWriter)
                            {
                                nSECWriteAF_Res = m_SecWriter.WriteAudioFrame(audioFrame);
                            }
                        }
                        if (nSECWriteAF_Res != 0)
                        {
                            LogManager.OutputDebugString(LOG_TYPE.LOG_TYPE_APP_LOG, this, "WriteSECAudioFrame Error code : " + nSECWriteAF_Res, SUB_LOG_TYPE.SUB_LOG_TYPE_WRITE);
                            if ((nSECWriteAF_Res == 1060) || (nSECWriteAF_Res == 1084))
                            {
                                if (m_bSkipBackupErrorMSG == false)
                                {
                                    m_bSkipBackupErrorMSG = true;
                                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MESSAGE_WARNING, this, this, m_Strings.strDISK_ERROR_WHILE_BACKUP);

                                }
                                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                                {
                                    m_MaskingBackupPanel.DoStopBackup();
                                }
                                else
                                {
                                    m_BackupForm.BackupStop(false);
                                }
                            }
                            break;
                        }
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.META)
                    {
                        MetaFrame metaFrame = (MetaFrame)MedObj.m_lstFrame[i];
                        // With no writer the result is 0 and the meta frame counts as written.
                        int nSECWriteMF_Res = (m_SecWriter != null) ? m_SecWriter.WriteMetaFrame(metaFrame) : 0;
                        if (nSECWriteMF_Res != 0)
                        {
                            Trace.WriteLine("[DEBUG] Write SECMetaFrame Error code : " + nSECWriteMF_Res);
                            if ((nSECWriteMF_Res == 1060) || (nSECWriteMF_Res == 1084))
                            {
                                if (m_bSkipBackupErrorMSG == false)
                                {
                                    m_bSkipBackupErrorMSG = true;
                                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MESSAGE_WARNING, this, this, m_Strings.strDISK_ERROR_WHILE_BACKUP);

                                }
                                m_BackupForm.BackupStop(false);
                            }
                            break;
                        }

                        #region 메타프레임의 발생시간으로 백업 진행정도 표시 요청 코드 추가 : for SEC
                        // Reads the text between <datetime> and </datetime> as seconds since the
                        // 1970 UTC epoch and uses it as the progress time. For example, "12.5"
                        // gives 12500 ms, which is added to the epoch and converted with
                        // ToLocalTime. The bytes are decoded with Encoding.Default.
                        try
                        {
                            string strMetaFrame = System.Text.Encoding.Default.GetString(metaFrame.m_btFrame);
                            string strDateTimeStart = "<datetime>";
                            int lIdxDateTimeStart = strMetaFrame.IndexOf(strDateTimeStart);

                            string strDateTimeEnd = "</datetime>";
                            int lIdxDateTimeEnd = strMetaFrame.IndexOf(strDateTimeEnd);
                            // "<datetime>" is 10 characters long. If the start tag is missing, or
                            // the end tag is missing or sits before the content, the frame is
                            // skipped with no progress update. A start tag at 0 with an end tag at
                            // 14 passes and yields a substring of length 4 from index 10.
                            if (lIdxDateTimeStart < 0 || lIdxDateTimeEnd < lIdxDateTimeStart + strDateTimeStart.Length)
                                continue;

                            string strCurDateTime = strMetaFrame.Substring(lIdxDateTimeStart + strDateTimeStart.Length, lIdxDateTimeEnd - lIdxDateTimeStart - strDateTimeStart.Length);
                            double curDateTimeMsec = (double)(Double.Parse(strCurDateTime) * 1000);

                            DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            DateTime curDateTime = baseTime.AddMilliseconds(curDateTimeMsec).ToLocalTime();
                            // The result is wrapped as a SYSTEM_TIME with 0 milliseconds so it
                            // matches the type the video frames pass to UpdateProgressStatus.
                            SYSTEM_TIME stCurSystemTime = new SYSTEM_TIME(curDateTime, 0);

                            m_BackupForm.UpdateProgressStatus(stCurSystemTime, false);
                            m_BackupForm.CheckCurFreeSpace();
                        }
                        catch (ObjectDisposedException e3)
                        {
                            Console.WriteLine("[DEBUG] SearchViewMan: " + e3.ObjectName + " Closed");
                        }
                        #endregion
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.COMMAND)
                    {
                        // The completion call on the panel or form returns a bool. When it is
                        // false the command is ignored and the loop moves on. When it is true the
                        // backup is completed as SEC and successful, and the loop stops.
                        bool bIsExists = false; ;
                        if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            bIsExists = m_MaskingBackupPanel.SetBackupItemAsCompletedIfNot(MedObj.m_Uuid);
                        }
                        else
                        {
                            bIsExists = m_BackupForm.SetBackupItemAsCompletedIfNot(MedObj.m_Uuid);
                        }

                        if (!bIsExists)
                            continue; ;

                        WriteLog(string.Format("Receive Backup_End Message: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                        CompleteBackup(true, true);
                        WriteLog(string.Format("Complete Backup_End Message: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                        break;
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.FAILURE)
                    {
                        // The current backup UID is read before the item is marked, and that UID
                        // goes into the disconnect request. No time range is attached, unlike in
                        // CompleteBackup. In masking mode the backup is stopped; otherwise the
                        // current row is skipped. The log line is written whether or not the item
                        // was marked, and the loop continues afterwards.
                        Guid uid;
                        bool bIsExists = false;
                        if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            uid = m_MaskingBackupPanel.GetCurBackupUID();
                            bIsExists = m_MaskingBackupPanel.SetBackupItemAsCompletedIfNot(MedObj.m_Uuid);
                        }
                        else
                        {
                            uid = m_BackupForm.GetCurBackupUID();
                            bIsExists = m_BackupForm.SetBackupItemAsCompletedIfNot(MedObj.m_Uuid);
                        }

                        if (bIsExists)
                        {
                            RequestObj ro = new RequestObj(REQ_TYPE.REQ_DISCONNECT_STREAM);
                            MediaReq mr = new MediaReq();
                            mr.Uuid = uid;
                            mr.m_nMediaID = m_nCurBakcupMediaID;
                            mr.m_nStreamType = STREAM_TYPE.STREAM_FILE;
                            ro.m_lstData.Add(mr);
                            Request(ref ro);

                            if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                            {
                                m_MaskingBackupPanel.DoStopBackup();
                            }
                            else
                            {
                                SkipCurrentBackupRow();
                            }
                        }

                        WriteLog(string.Format("failure message called from here: {0}, {1}, Time({2})", GetCameraName(uid.ToString()), "Backup Failed Message Receive", DateTime.Now));
                    }
                    else
                    {
                        // Frame types not handled above are only logged; processing continues with
                        // the next frame.
                        WriteLog(string.Format("Unknown Message Received: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                    }
                }
            }
            else if (m_nBackupType == BACKUP_TYPE.AVI_TYPE)
            {
                for (int i = 0; i < MedObj.m_lstFrame.Count; i++)
                {
                    if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.VIDEO)
                    {
                        VideoFrame videoFrame = (VideoFrame)MedObj.m_lstFrame[i];

                        // Each camera UUID is tested once, on its first video frame, for a
                        // resolution of at least 3,000,000 pixels or exactly 1600x1200. 2048x1536
                        // (3,145,728) is added, 1920x1080 (2,073,600) is not, and 1600x1200
                        // (1,920,000) is added by the explicit case. Later frames from the same
                        // camera skip the test because the UUID is already in the checked list.
                        if (m_lstAlreadyCheckedCamUIDForOberThreeMegaPixel.Exists(uid => uid == MedObj.m_Uuid) == false)
                        {
                            m_lstAlreadyCheckedCamUIDForOberThreeMegaPixel.Add(MedObj.m_Uuid);

                            if (((videoFrame.m_nWidth * videoFrame.m_nHeight) >= 3000000) == true || 
                                (videoFrame.m_nWidth == 1600 && videoFrame.m_nHeight == 1200) == true)
                            {
                                // The Exists check keeps the list free of duplicate UUIDs.
                                if (m_lstCamUIDOverThreeMegaPixel.Exists(uid => uid == MedObj.m_Uuid) == false)
                                {
                                    m_lstCamUIDOverThreeMegaPixel.Add(MedObj.m_Uuid);
                                }
                            }
                        }

                        // As in the SEC path, a missing writer leaves the result at 0 and progress
                        // still updates. The lock is the one CompleteBackup holds around Close.
                        int nAVIWriteVF_Res = 0;
                        if (m_AVIWriter != null)
                        {
                            lock (m_AVIWriter)
                            {
                                nAVIWriteVF_Res = m_AVIWriter.WriteVideoFrame(videoFrame);
                            }
                        }
                        // Any nonzero code ends the loop. The two codes 1060 and 1084 also raise
                        // the one-time disk warning and stop the backup form.
                        if (nAVIWriteVF_Res != 0)
                        {
                            LogManager.OutputDebugString(LOG_TYPE.LOG_TYPE_APP_LOG, this, "Write AVIVideoFrame Error code : " + nAVIWriteVF_Res, SUB_LOG_TYPE.SUB_LOG_TYPE_WRITE);
                            if ((nAVIWriteVF_Res == 1060) || (nAVIWriteVF_Res == 1084)) // AVI 생성 실패 시
                            {
                                if (m_bSkipBackupErrorMSG == false)
                                {
                                    m_bSkipBackupErrorMSG = true;
                                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MESSAGE_WARNING, this, this, m_Strings.strDISK_ERROR_WHILE_BACKUP);

                                }
                                m_BackupForm.BackupStop(false);
                            }
                            break;
                        }
                        
                        {
                            m_BackupForm.UpdateProgressStatus(videoFrame.m_tRecTime, true);
                            m_BackupForm.CheckCurFreeSpace();
                        }
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.AUDIO)
                    {
                        // Audio goes through WriteAVIAudioFrame, whose nonzero result gets the
                        // same handling as a video write error.
                        int writeAVIAudioFrameResult = WriteAVIAudioFrame((AudioFrame)MedObj.m_lstFrame[i]);

                        if (writeAVIAudioFrameResult != 0)
                        {
                            LogManager.OutputDebugString(LOG_TYPE.LOG_TYPE_APP_LOG, this, "[DEBUG] WriteAVIAudioFrame Error code : " + writeAVIAudioFrameResult, SUB_LOG_TYPE.SUB_LOG_TYPE_WRITE);
                            if ((writeAVIAudioFrameResult == 1060) || (writeAVIAudioFrameResult == 1084))
                            {
                                if (m_bSkipBackupErrorMSG == false)
                                {
                                    m_bSkipBackupErrorMSG = true;
                                    ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MESSAGE_WARNING, this, this, m_Strings.strDISK_ERROR_WHILE_BACKUP);

                                }
                                m_BackupForm.BackupStop(false);
                            }
                            break;
                        }
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.COMMAND)
                    {
                        // In the AVI path the command completes the backup directly, with no prior
                        // item check. CompleteBackup(false, true) releases the audio codec handles
                        // and closes the AVI writer.
                        WriteLog(string.Format("Receive Backup_End Message: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                        WriteLog(string.Format("Last Received Frame Recording Time: {0}, Time({1})", m_stLastFrameTime.ToString(), DateTime.Now));
                        CompleteBackup(false, true);
                        WriteLog(string.Format("Complete Backup_End Message: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                        break;
                    }
                    else if (MedObj.m_lstFrame[i].nMediaType == MEDIA_TYPE.FAILURE)
                    {
                        // The same current-backup UID is used both to mark the item and to build
                        // the disconnect request. The loop keeps going after the row is skipped.
                        Guid uid = m_BackupForm.GetCurBackupUID();
                        bool bIsExists = m_BackupForm.SetBackupItemAsCompletedIfNot(uid);
                        if (bIsExists)
                        {
                            RequestObj ro = new RequestObj(REQ_TYPE.REQ_DISCONNECT_STREAM);
                            MediaReq mr = new MediaReq();
                            mr.Uuid = uid;
                            mr.m_nMediaID = m_nCurBakcupMediaID;
                            mr.m_nStreamType = STREAM_TYPE.STREAM_FILE;
                            ro.m_lstData.Add(mr);
                            Request(ref ro);

                            SkipCurrentBackupRow();
                        }
                        WriteLog(string.Format("failure message called from here: {0}, {1}, Time({2})", GetCameraName(uid.ToString()), "Backup Failed Message Receive", DateTime.Now));
                    }
                    else
                    {
                        WriteLog(string.Format("Unknown Message Received: {0}, {1}, Time({2})", GetCameraName(MedObj.m_Uuid.ToString()), MedObj.m_Uuid.ToString(), DateTime.Now));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Ends the current backup. It takes the UID from the panel or form for the current mode,
        /// stops the checker, and asks to disconnect the file stream with the recorded frame-time
        /// range. It then closes the writer for the chosen format and reports the result. Both
        /// callers in OnMedia pass isSuccess as true.
        /// </summary>
        void CompleteBackup(bool isSEC, bool isSuccess)
        {
            Guid curBackupUID;
            if (m_nCurSearchMode == SEARCH_MODE.MASKING)
            {
                curBackupUID = m_MaskingBackupPanel.GetCurBackupUID();
            }
            else
            {
                curBackupUID = m_BackupForm.GetCurBackupUID();
            }

			LogManager.OutputDebugString(4, this, string.Format("{0} backup complete call", curBackupUID), SUB_LOG_TYPE.SUB_LOG_TYPE_MESSAGE_RESULT);

            // This pairs with the RESTART at the top of OnMedia, which restarts the checker again
            // if more media arrives.
            RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.STOP);
            RequestObj ro = new RequestObj(REQ_TYPE.REQ_DISCONNECT_STREAM);
            MediaReq mr = new MediaReq();
            mr.Uuid = curBackupUID;
            mr.m_nMediaID = m_nCurBakcupMediaID;
            mr.m_nStreamType = STREAM_TYPE.STREAM_FILE;
            // The range sent is m_stFirstFrameTime to m_stLastFrameTime as OnMedia last left them.
            MediaReq.TimeInfo ti = new MediaReq.TimeInfo();
            ti.m_tStart = m_stFirstFrameTime;
            ti.m_tEnd = m_stLastFrameTime;
            mr.m_lstTime.Add(ti);
            ro.m_lstData.Add(mr);
            Request(ref ro);

            if (isSEC)
            {
                if (m_SecWriter != null)
                {
                    // Close takes the same lock as the video and audio writes in OnMedia, so it
                    // waits for a write on that object that is in progress.
                    lock (m_SecWriter)
                    {
                        m_SecWriter.Close();
                    }
                }
            }
            else
            {
                // Both handles are freed with DEC_Release and set to IntPtr.Zero, so a second
                // CompleteBackup call skips the release.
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

                // Dropping the scratch buffers leaves them to the garbage collector.
                if (m_btTmpDecFrame != null)
                {
                    m_btTmpDecFrame = null;
                }

                if (m_btTmpEncFrame != null)
                {
                    m_btTmpEncFrame = null;
                }

                // Closed under the same lock that the AVI video write in OnMedia takes.
                if (m_AVIWriter != null)
                {
                    lock (m_AVIWriter)
                    {
                        m_AVIWriter.Close();
                    }
                }
            }
            
            // On success the panel or form shows "100%"; otherwise it shows the localized
            // IDS_CMS_FAILURE text.
            if (isSuccess)
            {
                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    m_MaskingBackupPanel.BackupComplete("100%");
                }
                else
                {
                    m_BackupForm.BackupComplete("100%");
                }
            }
            else
            {
                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    m_MaskingBackupPanel.BackupComplete(Language.GetInstance().GetText("IDS_CMS_FAILURE"));
                }
                else
                {
                    m_BackupForm.BackupComplete(Language.GetInstance().GetText("IDS_CMS_FAILURE"));
                }
            }
        }
        #endregion
        #endregion

        #region 기타 메서드
        /// <summary>
        /// Builds a CameraMask for the camera and its parent UUID from m_DataCenter, and sends it
        /// as a REQ_GET_CAMERA_MASK request through Request.
        /// </summary>
        public void RequestMaskInfo(Guid uid)
        {
            CameraMask Mask = new CameraMask();
            Mask.Uuid = uid;
            Mask.ParentUuid = m_DataCenter.GetParentUuid(uid);
            RequestObj RO = new RequestObj(REQ_TYPE.REQ_GET_CAMERA_MASK);
            RO.m_lstData.Add(Mask);
            Request(ref RO);
        }
        #endregion

        #region 디버그를 위한 로그 출력
        /// <summary>
        /// OnMedia and other callers can run on different threads, so the lock on m_WriteLogLocker
        /// keeps log calls from overlapping.
        /// </summary>
        public void WriteLog(string msg)
        {
            lock (m_WriteLogLocker)
            {
                LogManager.OutputDebugString(4, this, msg, SUB_LOG_TYPE.SUB_LOG_TYPE_NORMAL);
            }
        }
        #endregion

        /// <summary>
        /// Maps the frame's FSAAC_SAMPLING_FREQ code to hertz; for example, FREQ_SAMPLING_44100
        /// returns 44100. Any code not listed returns 0, which callers must handle as an unknown
        /// rate.
        /// </summary>
        public int Get_AAC_SampleFrequency(AudioFrame frame)
        {
            switch (frame.m_nSampling)
            {
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_96000: return 96000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_88200: return 88200;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_64000: return 64000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_48000: return 48000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_44100: return 44100;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_32000: return 32000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_24000: return 24000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_22050: return 22050;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_16000: return 16000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_12000: return 12000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_11025: return 11025;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_8000: return 8000;
                case (int)FSAAC_SAMPLING_FREQ.FREQ_SAMPLING_7350: return 7350;
                default: return 0;
            }
        }

        #region startLogTimePickerCtrl

        /// <summary>
        /// Writes the start time text into StartTimeLabel and makes the label visible.
        /// </summary>
        public void SetStartTimeLabel(string strStartTime)
        {
            StartTimeLabel.Text = strStartTime;
            StartTimeLabel.Show();
        }

        /// <summary>
        /// The end of day is shown as 24 instead of 23:59, so a full-day range reads 00:00 to
        /// 24:00. "23:59:59" becomes "24:00:00" and "23:59" becomes "24:00"; any other text, such
        /// as "12:30", is shown unchanged.
        /// </summary>
        public void SetEndTimeLabel(string strEndTime)
        {
            if(strEndTime == "23:59:59")
            {
                strEndTime = "24:00:00";
            }
            else if(strEndTime == "23:59")
            {
                strEndTime = "24:00";
            }
            EndTimeLabel.Text = strEndTime;
            EndTimeLabel.Show();
        }

        #endregion

        #region endLogDatePickerCtrl
        /// <summary>
        /// Runs when the end calendar panel is disposed. It copies the selected date as yyyy-MM-dd
        /// into endLogDatePickerCtrl, then disposes and clears both the panel and its CalendarCtrl,
        /// so the next click on endCalendar builds new ones. If the field is already null, nothing
        /// is written.
        /// </summary>
        void m_endDateCalPanel_Disposed(object sender, EventArgs e)
        {
            if (m_endDateCalPanel == null) return;

            string strSelectedDate = "";
            strSelectedDate = m_endDateCalPanel.GetSelDate().ToString("yyyy-MM-dd");
            endLogDatePickerCtrl.SetCalendarText(strSelectedDate);

            m_endDateCalPanel.Dispose();
            m_endDateCalPanel = null;
            if (m_endDateCalCtrl != null)
            {
                m_endDateCalCtrl.Dispose();
                m_endDateCalCtrl = null;
            }

        }

        /// <summary>
        /// Same teardown for the start popup. The difference is that the start date picker always
        /// receives a date: DateTime.Now formatted as yyyy-MM-dd when the panel field is already
        /// null.
        /// </summary>
        void m_startDateCalPanel_Disposed(object sender, EventArgs e)
        {
            String cur_date = "";
            DateTime curDateTime = DateTime.Now;
            if (m_startDateCalPanel != null)
            {
                curDateTime = m_startDateCalPanel.GetSelDate();
            }
            cur_date = curDateTime.ToString("yyyy-MM-dd");
            startLogDatePickerCtrl.SetCalendarText(cur_date);

            if (m_startDateCalPanel != null)
            {
                m_startDateCalPanel.Dispose();
                m_startDateCalPanel = null;
            }

            if (m_startDateCalCtrl != null)
            {
                m_startDateCalCtrl.Dispose();
                m_startDateCalCtrl = null;
            }
        }
        #endregion

        /// <summary>
        /// Toggles the start calendar popup. If both the panel and the control exist, the click
        /// commits the selected date and closes the popup. Otherwise a new popup is created, placed
        /// to the right of the button and 70 px above it (a button at X=100, width 24, Y=300 gives
        /// 124, 230), and sized 250x234. It is added to spScreenTimeLine.Panel2 and brought in
        /// front of the other controls.
        /// </summary>
        void startCalendar_Click(object sender, EventArgs e)
        {
            if (m_startDateCalPanel != null && m_startDateCalCtrl != null)
            {
                string strSelectedDate = "";
                strSelectedDate = m_startDateCalPanel.GetSelDate().ToString("yyyy-MM-dd");
                startLogDatePickerCtrl.SetCalendarText(strSelectedDate);

                if (m_startDateCalPanel != null)
                {
                    m_startDateCalPanel.Dispose();
                    m_startDateCalPanel = null;
                }
                if (m_startDateCalCtrl != null)
                {
                    m_startDateCalCtrl.Dispose();
                    m_startDateCalCtrl = null;
                }
                return;
            }

            m_startDateCalCtrl = new CalendarCtrl();
            m_startDateCalPanel = new CalendarPanel(m_startDateCalCtrl, true, this);
            // Hooking Disposed means that closing the panel any other way still writes the date
            // back and clears both fields.
            m_startDateCalPanel.Disposed += new EventHandler(m_startDateCalPanel_Disposed);

            m_startDateCalPanel.Location = new System.Drawing.Point(startCalendar.Location.X + startCalendar.Width, startCalendar.Location.Y - 70);
            m_startDateCalPanel.Size = new System.Drawing.Size(250, 234);
            spScreenTimeLine.Panel2.Controls.Add(m_startDateCalPanel);
            m_startDateCalPanel.BringToFront();
        }

        /// <summary>
        /// Toggles the end calendar popup the same way as startCalendar_Click, using the end fields
        /// and endLogDatePickerCtrl.
        /// </summary>
        void endCalendar_Click(object sender, EventArgs e)
        {
            if (m_endDateCalPanel != null && m_endDateCalCtrl != null)
            {
                string strSelectedDate = "";
                strSelectedDate = m_endDateCalPanel.GetSelDate().ToString("yyyy-MM-dd");
                endLogDatePickerCtrl.SetCalendarText(strSelectedDate);

                if (m_endDateCalPanel != null)
                {
                    m_endDateCalPanel.Dispose();
                    m_endDateCalPanel = null;
                }
                if (m_endDateCalCtrl != null)
                {
                    m_endDateCalCtrl.Dispose();
                    m_endDateCalCtrl = null;
                }
                return;
            }

            m_endDateCalCtrl = new CalendarCtrl();
            m_endDateCalPanel = new CalendarPanel(m_endDateCalCtrl, true, this);

            m_endDateCalPanel.Disposed += new EventHandler(m_endDateCalPanel_Disposed);

            m_endDateCalPanel.Location = new System.Drawing.Point(endCalendar.Location.X + endCalendar.Width, endCalendar.Location.Y - 70);
            m_endDateCalPanel.Size = new System.Drawing.Size(250, 234);
            spScreenTimeLine.Panel2.Controls.Add(m_endDateCalPanel);
            m_endDateCalPanel.BringToFront();
        }

        /// <summary>
        /// Switches to the timeline tab (index 0): sets the toggle and check states, shows
        /// m_ltTimeSearch and hides the list and bookmark controls. It then resets the list time
        /// pickers to the whole m_curDate day, 00:00:00 to 23:59:59. The last argument is true only
        /// when not in SEC file mode and the search mode is POS.
        /// </summary>
        private void TimeLineSearchBtn_Click(object sender, EventArgs e)
        {
            TimeLineSearchBtn.ButtonToggled = true;
            ListSearchBtn.ButtonToggled = false;
            BookmarkSearchBtn.ButtonToggled = false;

            m_nSelectTabIndex = 0;

            BookmarkSearchBtn.SetCheck(false);
            ListSearchBtn.SetCheck(false);
            TimeLineSearchBtn.SetCheck(true);
            m_ltTimeSearch.Show();
            ListSearchCtrl.Hide();
            BookmarkSearchCtrl.Hide();

            // The thread is started and not waited on, so SearchMainTabSelectedIndexChanged runs
            // alongside the rest of this handler.
            Thread t = new Thread(SearchMainTabSelectedIndexChanged);
            t.Start();

            if (m_bSECFileMode == true)
            {
                SetListSearchTimePicker(new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 0, 0, 0),
                                        new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 23, 59, 59), m_bSECFileMode, false);
            }
            else
            {
                if (m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    SetListSearchTimePicker(new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 0, 0, 0),
                        new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 23, 59, 59), m_bSECFileMode, true);
                }
                else
                {
                   SetListSearchTimePicker(new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 0, 0, 0),
                        new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 23, 59, 59), m_bSECFileMode, false);
                }
            }

            EnableGotoBtn();
            TabBackground.Invalidate();
        }

        /// <summary>
        /// Switches to the list tab (index 1) and resets the pickers to the whole m_curDate day.
        /// Outside SEC file mode, it refills the list when the grid's row count differs from the
        /// total number of records in m_lstSearchTime. For example, entries holding 3 and 4 records
        /// total 7, so a grid showing 5 rows is rebuilt.
        /// </summary>
        private void ListSearchBtn_Click(object sender, EventArgs e)
        {
            TimeLineSearchBtn.ButtonToggled = false;
            ListSearchBtn.ButtonToggled = true;
            BookmarkSearchBtn.ButtonToggled = false;

            m_nSelectTabIndex = 1;

            BookmarkSearchBtn.SetCheck(false);
            ListSearchBtn.SetCheck(true);
            TimeLineSearchBtn.SetCheck(false);
            m_ltTimeSearch.Hide();
            ListSearchCtrl.Show();
            BookmarkSearchCtrl.Hide();

            Thread t = new Thread(SearchMainTabSelectedIndexChanged);
            t.Start();

            SetListSearchTimePicker(new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 0, 0, 0),
                                        new DateTime(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 23, 59, 59), m_bSECFileMode, false);

            if (m_bSECFileMode == false)
            {
                int nRecDataCount = 0;
                foreach (SearchTime rData in m_lstSearchTime)
                    nRecDataCount += rData.m_lstRecData.Count;

                if (nRecDataCount != ListSearchCtrl.RowCount)
                {
                    {
                        // The range is read back from the log time pickers after they were reset
                        // above, and copied into SYSTEM_TIME values with 0 milliseconds.
                        DateTime dtStartDataTime = startLogTimePickerCtrl.GetTime();
                        DateTime dtEndDataTime = endLogTimePickerCtrl.GetTime();

                        SYSTEM_TIME stStartDataTime = new SYSTEM_TIME(dtStartDataTime.Year, dtStartDataTime.Month, dtStartDataTime.Day,
                                                        dtStartDataTime.Hour, dtStartDataTime.Minute, dtStartDataTime.Second, 0);
                        SYSTEM_TIME stEndDataTime = new SYSTEM_TIME(dtEndDataTime.Year, dtEndDataTime.Month, dtEndDataTime.Day,
                                                        dtEndDataTime.Hour, dtEndDataTime.Minute, dtEndDataTime.Second, 0);
                        SetListSearchInfo(stStartDataTime, stEndDataTime);
                    }
                }
            }
            EnableGotoBtn();
            TabBackground.Invalidate();
        }

        /// <summary>
        /// Switches to the bookmark tab (index 2) and shows only BookmarkSearchCtrl. Unlike the
        /// other two tabs, it leaves the time pickers as they are.
        /// </summary>
        private void BookmarkSearchBtn_Click(object sender, EventArgs e)
        {
            TimeLineSearchBtn.ButtonToggled = false;
            ListSearchBtn.ButtonToggled = false;
            BookmarkSearchBtn.ButtonToggled = true;
            m_nSelectTabIndex = 2;

            BookmarkSearchBtn.SetCheck(true);
            ListSearchBtn.SetCheck(false);
            TimeLineSearchBtn.SetCheck(false);
            m_ltTimeSearch.Hide();
            ListSearchCtrl.Hide();
            BookmarkSearchCtrl.Show();

            Thread t = new Thread(SearchMainTabSelectedIndexChanged);
            t.Start();
            EnableGotoBtn();
            TabBackground.Invalidate();
        }

    }
}
