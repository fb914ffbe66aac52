// Stand-in for CommonLib.Control's search objects (the maker's common library): the queries for POS, motion, heatmap, forensic (smart), overlap-track, bookmark and video-profile searches, which the recorder answers in the same objects.
using System;
using System.Collections.Generic;

namespace CommonLib.Control
{
    public class PosSearchQuery : BaseObj
    {
        public SYSTEM_TIME m_tStartTime;
        public SYSTEM_TIME m_tEndTime;
        public int m_nTrackID;
        public string m_strText;
        public bool m_bAllMatch;
        public bool m_bCaseSensitive;
    }

    public class PosSearchResult : BaseObj
    {
        // One POS receipt line that matched, with the cameras linked to its POS device.
        public class PosInfo
        {
            public Guid m_nEposUuid;
            public List<Guid> m_lstCamUuid = new List<Guid>();
            public SYSTEM_TIME m_tEventTime;
            public SYSTEM_TIME m_tPlayTime;
            public string m_strText;
        }

        public List<PosInfo> m_lstPosInfo = new List<PosInfo>();
    }

    // Motion search in the cells of a grid drawn over the picture; the answer lists the times motion was found.
    public class SearchMotion : BaseObj
    {
        public class Record
        {
            public SYSTEM_TIME m_tStart;
        }

        public int m_nGridColumn;
        public int m_nGridRow;
        public byte[,] m_ucGrid;
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public List<Record> m_lstRecData = new List<Record>();
    }

    // A camera's motion grid size.
    public class SearchMotionGrid : BaseObj
    {
        public int m_nGridColumn;
        public int m_nGridRow;
    }

    public class HeatmapGrid : BaseObj
    {
        public int m_nGridWidth;
        public int m_nGridHeight;
    }

    // Heatmap search over the chosen grid cells; the answer gives a colour level per cell.
    public class HeatmapGridSearchQuery : BaseObj
    {
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public RECORD_TYPE m_nMotionType;
        public int m_nTrackID;
        public int m_nGridWidth;
        public int m_nGridHeight;
        public int[,] m_arrGrid;
        public int[,] m_arrGridColor;
    }

    public enum IV_RULE_DETECTION_AREA_TYPE
    {
        IV_RULE_DETECTION_AREA_TYPE_OVERAP = 0
    }

    public enum IV_RULE_TYPE
    {
        IV_RULE_TYPE_DETECT_LINE = 0, IV_RULE_TYPE_OBJECT_IN_OUT
    }

    [Flags]
    public enum IV_RULE_DETECT_TYPE
    {
        IV_RULE_DETECT_TYPE_NONE = 0, IV_RULE_DETECT_TYPE_PASSING = 0x1, IV_RULE_DETECT_TYPE_ENTERING = 0x2,
        IV_RULE_DETECT_TYPE_INSERTION = 0x4, IV_RULE_DETECT_TYPE_REMOVAL = 0x8, IV_RULE_DETECT_TYPE_DWELLING = 0x10
    }

    public enum EVENT_TYPE
    {
        MOTION_DETECTION = 0, IV_EVENT
    }

    // A point in picture coordinates normalised to -1..1 (y up).
    public struct POINTF
    {
        public float X, Y;

        public POINTF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class DetectionArea
    {
        public List<POINTF> m_lstPoint;
        public bool m_bEnable;
    }

    public class VirtualRule
    {
        public IV_RULE_TYPE m_nIvRuleType;
        public IV_RULE_DETECT_TYPE m_nIvRuleDetectType;
        public List<POINTF> m_lstPoint;
        public bool m_bEnable;
    }

    public class ForensicSearchReport
    {
        public EVENT_TYPE m_nEventType;
        public IV_EVENT_TYPE m_nIvEventType;
        public SYSTEM_TIME m_tEvent;
    }

    // Forensic (smart) search: areas and lines over the picture; the answer is the list of events found.
    public class ForensicSearch : BaseObj
    {
        public IV_RULE_DETECTION_AREA_TYPE m_nDetectionAreaType;
        public List<DetectionArea> m_lstDetectionArea;
        public List<VirtualRule> m_lstVirtualRule;
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public int m_nTrackID;
        public List<ForensicSearchReport> m_lstReport = new List<ForensicSearchReport>();
    }

    // The overlapped recording tracks of a recorder.
    public class SearchOverlapTrack : BaseObj
    {
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public List<int> m_lstTrackID = new List<int>();
    }

    public class BookmarkQuery : BaseObj
    {
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public int m_nTrackID;
    }

    public class CameraResolution
    {
        public int m_nIsTruncated;
    }

    public class CodecInfo
    {
        public int m_nResolutionValue;
        public int m_nSensorResolutionWidth;
        public int m_nSensorResolutionHeight;
        public List<CameraResolution> m_lstResolutionInfo = new List<CameraResolution>();
    }

    public class VideoGetInfo
    {
        public int m_nCurrentCodecID;
        public List<CodecInfo> m_lstCodecInfo = new List<CodecInfo>();
    }

    public class VideoProfileInfo : BaseObj
    {
        public ushort m_nProfile;
        public VideoGetInfo m_VideoGetInfo = new VideoGetInfo();
    }

    // The video profiles of the cameras asked for.
    public class VideoProfile : BaseObj
    {
        public List<Guid> m_lstUuid = new List<Guid>();
        public List<VideoProfileInfo> m_lstProfile = new List<VideoProfileInfo>();
    }

    // Asks (or gives back) the right to search a device's recordings.
    public class SearchAuthority : BaseObj
    {
        public STREAM_TYPE m_nStreamType;
    }

    // Files the client keeps for the view (the digital-signature key file).
    public class FileManageCtrl : BaseObj
    {
        public class FileItem
        {
            public FILE_TYPE m_nFileType;
            public string m_strFilePath;
            public string m_strFileName;
        }

        public List<FileItem> m_lstFile = new List<FileItem>();
    }

    public class PtzCtrl : BaseObj
    {
        public PTZ_COMMAND m_nCommand;
        public PTZ_ACTION m_nAction;
    }
}
