// Stand-in for CommonLib.Control (the maker's common library): the search, media and playback-control objects that requests and answers carry.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CommonLib.Control
{
    // A time search (calendar days or one day's recordings) for cameras, and its answer.
    public class SearchTime : BaseObj
    {
        public class Record
        {
            public Guid m_CamUuid;
            public SYSTEM_TIME m_tStart;
            public SYSTEM_TIME m_tEnd;
            public RECORD_TYPE m_nRecType;
            public IV_EVENT_TYPE m_nIVEvtType;
            public int m_nTrackID;
        }

        public List<Guid> m_lstCamUuid = new List<Guid>();
        public List<Record> m_lstRecData = new List<Record>();
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public RECORD_TYPE m_nRecType;
        public IV_EVENT_TYPE m_nIVEvtType;
        // Calendar answer: 1 for each day of the month (index 0 = day 1) that has recordings.
        public byte[] m_aCalendar = new byte[31];
        public int m_nTrackID;
        public STREAM_TYPE m_nStreamType;
    }

    // Opens a camera's (or a file's) stream over the given times.
    public class MediaReq : BaseObj
    {
        public class TimeInfo
        {
            public SYSTEM_TIME m_tStart;
            public SYSTEM_TIME m_tEnd;
        }

        public uint m_nMediaID;
        public uint m_nScreenID;
        public uint m_nTileID;
        public int m_nTrackID;
        public STREAM_TYPE m_nStreamType;
        public METADATA_TYPE m_nMetadataType;
        public List<TimeInfo> m_lstTime = new List<TimeInfo>();
        public string m_strFileName;
        public string m_strPassword;
        public bool m_bEncrypted;
        public bool m_bPause;
        // Where the stream's frames go (else to the asking man's OnMedia).
        public Func<MediaObj, int> D_OnMedia;
    }

    public class MediaCtrl : BaseObj
    {
        public MEDIA_CONTROL m_nControl;
        public int m_nSpeed;
        public SYSTEM_TIME m_tStart;
    }

    public class Bookmark : BaseObj
    {
        public int m_nBookmarkID;
        public string m_strDescription;
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public int m_nTrackID;
        public bool m_bLockFlag;
        public STREAM_TYPE m_nStreamType;
    }

    public class CameraMask : BaseObj
    {
    }

    // What a video tile shows and can do.
    public class TileStatus
    {
        public bool m_bMediaOpen;
        public bool m_bPTZautho;
        public Guid m_CamUuid;
        public Guid m_DeviceUuid;
        public int m_nImgWidth;
        public int m_nImgHeight;
        public uint m_nPlayCapV2;
        public ENTITY_CAPABILITY m_nUnitCapV2;
        public long m_nChannelSubType;
        public float m_fDzRatio;
        public PLAYBACK_SPEED_CAP m_nPlaySpeedCapV2;
        public PLAYBACK_SPEED_CAP m_nPlaySpeedSlowCapV2;
        public MEDIA_CONTROL m_nPbCtrl;
        public int m_nPbSpeed;
    }

    // The colour the client shows for each kind of event.
    public class EventInfo
    {
        public SMART_EVENT_TYPE m_nLogType;
        public Color m_Color;
    }

    public class EventTable
    {
        private readonly List<EventInfo> m_lstEventInfo = new List<EventInfo>
        {
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_IN_ALARM_ON, m_Color = Color.Red },
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_MD_ON, m_Color = Color.Gold },
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_CAMERA_LOSS_ON, m_Color = Color.Gray },
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_IV_ON, m_Color = Color.MediumPurple },
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_AUDIO_DETECTION_ON, m_Color = Color.LimeGreen },
            new EventInfo { m_nLogType = SMART_EVENT_TYPE.SMART_EVENT_CDC_ON, m_Color = Color.DeepSkyBlue }
        };

        public List<EventInfo> GetList()
        {
            return m_lstEventInfo;
        }
    }
}
