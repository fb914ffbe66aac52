// Stand-in for the recorders' backup streams: the recorded frames of a camera over a range (each saying the camera's picture size), sent on their own thread, ending in a completion frame (a failure frame where nothing is recorded).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        private readonly HashSet<uint> m_setBackup = new HashSet<uint>();

        private void Backup(RequestObj req)
        {
            MediaReq media = (MediaReq)req.m_lstData[0];
            lock (m_setBackup)
            {
                if (req.m_nCommand == REQ_TYPE.BACKUP_STOP)
                {
                    m_setBackup.Remove(media.m_nMediaID);
                    return;
                }
                m_setBackup.Add(media.m_nMediaID);
            }
            new Thread(() =>
            {
                DateTime from = media.m_lstTime[0].m_tStart.ToDateTime(), to = media.m_lstTime[0].m_tEnd.ToDateTime();
                bool bRecorded = Recorded(media.Uuid, from, to);
                int[] size = PictureSize(media.Uuid);
                // A minute of frames at a time, while the backup is not stopped.
                for (DateTime minute = from; bRecorded && minute <= to; minute = minute.AddMinutes(1))
                {
                    lock (m_setBackup)
                        if (!m_setBackup.Contains(media.m_nMediaID))
                            return;
                    Send(media, VideoFrames(media.Uuid, minute, minute.AddSeconds(59) < to ? minute.AddSeconds(59) : to).Cast<VideoFrame>()
                        .Select(f => { f.m_nWidth = (ushort)size[0]; f.m_nHeight = (ushort)size[1]; return (BaseFrame)f; }).ToList());
                }
                Send(media, new[] { Frame(bRecorded ? MEDIA_TYPE.COMMAND : MEDIA_TYPE.FAILURE, to, null) });
            }) { IsBackground = true, Name = "backup " + media.m_nMediaID }.Start();
        }
    }
}
