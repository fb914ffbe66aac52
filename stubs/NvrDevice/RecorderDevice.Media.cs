// Stand-in for the recorders' media: video profiles, streams opened (an error where the data holds no recording; the answer carries the stream's recordings), controlled (speed, direction, frame step, seek) and closed; frames with their times at the stream's speed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        private const int TICK_MS = 200;

        // An open stream: its request and its clock (recording time; speed negative backward, 0 paused).
        private class Stream
        {
            public MediaReq Req;
            public DateTime Time;
            public int Speed = 1;
        }

        private readonly Dictionary<uint, Stream> m_dicStream = new Dictionary<uint, Stream>();
        private System.Threading.Timer m_Pump;

        // A camera's picture size: size="width x height" (1920x1080 when not given).
        private int[] PictureSize(Guid camUuid)
        {
            return ((string)m_dicUnit[camUuid].Attribute("size") ?? "1920x1080").Split('x').Select(int.Parse).ToArray();
        }

        private bool Recorded(Guid camUuid, DateTime from, DateTime to)
        {
            return Records(camUuid).Any(r => r.m_tStart.ToDateTime() <= to && r.m_tEnd.ToDateTime() >= from);
        }

        private void GetVideoProfile(RequestObj req)
        {
            VideoProfile profile = (VideoProfile)req.m_lstData[0];
            foreach (Guid camUuid in profile.m_lstUuid.Where(m_dicUnit.ContainsKey))
            {
                VideoProfileInfo info = new VideoProfileInfo { ParentUuid = camUuid, m_nProfile = 1 };
                CodecInfo codec = new CodecInfo { m_nResolutionValue = 1, m_nSensorResolutionWidth = PictureSize(camUuid)[0], m_nSensorResolutionHeight = PictureSize(camUuid)[1] };
                codec.m_lstResolutionInfo.Add(new CameraResolution());
                info.m_VideoGetInfo.m_nCurrentCodecID = 1;
                info.m_VideoGetInfo.m_lstCodecInfo.Add(codec);
                profile.m_lstProfile.Add(info);
            }
            Reply(req, REQ_TYPE.RES_VIDEO_PROFILE, profile.m_lstProfile.Count > 0, profile);
        }

        private void Media(RequestObj req)
        {
            MediaReq media = req.m_lstData[0] as MediaReq;
            switch (req.m_nCommand)
            {
                case REQ_TYPE.MEDIA_OPEN:
                    DateTime start = media.m_lstTime.Count > 0 ? media.m_lstTime[0].m_tStart.ToDateTime() : DateTime.Now, end = media.m_lstTime.Count > 0 ? media.m_lstTime[0].m_tEnd.ToDateTime() : start;
                    end = end > start ? end : start.Date.AddDays(1);
                    bool bFound = m_dicUnit.ContainsKey(media.Uuid) && Recorded(media.Uuid, start.Date, end);
                    // The answer carries the stream's recordings (the camera's on its track, from the start's day to the end or that day's end):
                    // the stream goes from one to the next and ends after the last.
                    Reply(req, REQ_TYPE.RES_MEDIA_OPEN, bFound, media, new SearchTime { Uuid = media.Uuid, m_lstRecData = Records(media.Uuid)
                        .Where(r => r.m_nTrackID == Math.Max(media.m_nTrackID, 0) && r.m_tEnd.ToDateTime() >= start.Date && r.m_tStart.ToDateTime() <= end).ToList() });
                    if (bFound && media.D_OnMedia != null)
                        Open(media, start);
                    break;
                case REQ_TYPE.MEDIA_CONTROL:
                    MediaCtrl ctrl = (MediaCtrl)req.m_lstData[0];
                    foreach (Stream stream in m_dicStream.Values.Where(s => s.Req.Uuid == ctrl.Uuid))
                        Control(stream, ctrl);
                    break;
                default:
                    m_dicStream.Remove(media.m_nMediaID);
                    // A download (metadata, backup stream) has ended on the recorder's side: its close is not answered.
                    if (req.m_nCommand == REQ_TYPE.MEDIA_CLOSE && media.m_nStreamType != STREAM_TYPE.STREAM_TCPMETA && media.m_nStreamType != STREAM_TYPE.STREAM_TCPBACKUP)
                        Reply(req, REQ_TYPE.RES_MEDIA_CLOSE, true, media);
                    break;
            }
        }

        // Downloads (metadata, backup stream) send all their frames at once; the others play from their clock.
        private void Open(MediaReq media, DateTime start)
        {
            if (media.m_nStreamType == STREAM_TYPE.STREAM_TCPMETA)
                Send(media, Items(media.Uuid, "Forensic").Where(t => media.m_lstTime.Exists(ti => Within(At(t.Item2, "time"), ti.m_tStart, ti.m_tEnd)))
                    .Select((t, i) => Frame(MEDIA_TYPE.METADATA, At(t.Item2, "time"), Encoding.UTF8.GetBytes(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "<Object Time=\"{0:yyyy-MM-dd HH:mm:ss}\" Id=\"{1}\" X=\"{2:0.00}\" Y=\"{3:0.00}\"/>\n", At(t.Item2, "time"), i, ((float)t.Item2.Attribute("x") + 1) / 2, (1 - (float)t.Item2.Attribute("y")) / 2)), new MetaFrame()))
                    .Concat(new[] { Frame(MEDIA_TYPE.METADATA_EVENT, start, null, new MetaFrame()) }));
            else if (media.m_nStreamType == STREAM_TYPE.STREAM_TCPBACKUP)
                Send(media, media.m_lstTime.SelectMany(ti => VideoFrames(media.Uuid, ti.m_tStart.ToDateTime(), ti.m_tEnd.ToDateTime()).Concat(new[] { Frame(MEDIA_TYPE.BACKUP_CHUNK_FINISH, ti.m_tEnd.ToDateTime(), null, new VideoFrame()) }))
                    .Concat(new[] { Frame(MEDIA_TYPE.BACKUP_CHUNK_SLICE_END, start, null, new VideoFrame()), Frame(MEDIA_TYPE.MEDIA_EOF, start, null, new VideoFrame()) }));
            else
            {
                m_dicStream[media.m_nMediaID] = new Stream { Req = media, Time = start, Speed = media.m_bPause ? 0 : 1 };
                if (m_Pump == null)
                    m_Pump = new System.Threading.Timer(o => m_queWork.Add(Pump), null, TICK_MS, TICK_MS);
            }
        }

        private static void Control(Stream stream, MediaCtrl ctrl)
        {
            if (ctrl.m_tStart.wYear > 1970)
                stream.Time = ctrl.m_tStart.ToDateTime();
            switch (ctrl.m_nControl)
            {
                case MEDIA_CONTROL.STOP: case MEDIA_CONTROL.PAUSE: stream.Speed = 0; break;
                case MEDIA_CONTROL.PREV_FRAME: stream.Time = stream.Time.AddSeconds(-1); stream.Speed = 0; break;
                case MEDIA_CONTROL.BACKWARD: case MEDIA_CONTROL.REWIND: case MEDIA_CONTROL.FBSTART: case MEDIA_CONTROL.PLAY_IFRAME_BACKWARD: stream.Speed = -Math.Abs(ctrl.m_nSpeed); break;
                default: stream.Speed = ctrl.m_nSpeed; break;
            }
        }

        // Each playing stream moves by its speed and sends the frame of its time.
        private void Pump()
        {
            foreach (Stream stream in m_dicStream.Values.Where(s => s.Speed != 0).ToList())
            {
                stream.Time = stream.Time.AddMilliseconds(stream.Speed * TICK_MS);
                Send(stream.Req, VideoFrames(stream.Req.Uuid, stream.Time, stream.Time));
            }
        }

        private void Send(MediaReq media, IEnumerable<BaseFrame> frames)
        {
            MediaObj obj = new MediaObj { m_nMediaID = media.m_nMediaID, m_Uuid = media.Uuid };
            obj.m_lstFrame.AddRange(frames);
            if (media.D_OnMedia != null)
                media.D_OnMedia(obj);
            else
                m_Input.OnMedia(obj);
        }

        // A frame of the kind the stream's reader takes (metadata frames, or the marks of a backup stream among its video frames).
        private BaseFrame Frame(MEDIA_TYPE nType, DateTime time, byte[] btFrame, BaseFrame frame = null)
        {
            frame = frame ?? new BaseFrame();
            frame.nMediaType = nType;
            frame.m_tRecTime = new SYSTEM_TIME(time, 0);
            frame.m_btFrame = btFrame;
            return frame;
        }

        // One frame a second of the recorded time in the range: a small JPEG picture with the camera's name and the time.
        private IEnumerable<BaseFrame> VideoFrames(Guid camUuid, DateTime from, DateTime to)
        {
            List<SearchTime.Record> lstRec = Records(camUuid).ToList();
            for (DateTime time = from.AddTicks(-(from.Ticks % TimeSpan.TicksPerSecond)); time <= to; time = time.AddSeconds(1))
                if (lstRec.Exists(r => r.m_tStart.ToDateTime() <= time && time <= r.m_tEnd.ToDateTime()))
                    using (Bitmap bmp = new Bitmap(160, 90))
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (MemoryStream stream = new MemoryStream())
                    {
                        g.Clear(Color.DimGray);
                        g.DrawString(m_lstChannel.Find(u => u.Uuid == camUuid).Name + "\n" + time.ToString("yyyy-MM-dd HH:mm:ss"), SystemFonts.DefaultFont, Brushes.White, 4, 4);
                        bmp.Save(stream, ImageFormat.Jpeg);
                        yield return new VideoFrame { m_nFrameType = FRAME_TYPE.I_FRAME, m_nCodecType = CODEC_TYPE.CODEC_MJPG, m_nWidth = 160, m_nHeight = 90,
                            m_nTimeStamp = (uint)(time - from).TotalMilliseconds, m_tRecTime = Time(camUuid, time), m_btFrame = stream.ToArray() };
                    }
        }
    }
}
