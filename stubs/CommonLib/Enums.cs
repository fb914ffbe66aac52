// Stand-in for CommonLib's enums (the maker's common library): commands, answers, man types, media and format codes. Names that the callers spell differently are aliases.
using System;

namespace CommonLib
{
    public enum REQ_TYPE
    {
        NONE = 0,
        // channels, system, users
        REQ_CHANNEL, Q_SYS_INFO, REQ_AUTHORITY, LOGIN, LOGOUT, RES_LOG_IN, RES_LOG_OUT, RES_APPLICATION_PERMISION,
        RES_GET_RECORDER_INFO, RES_DEVICE_STATUS_ALL_GET, RES_DS_INFO_GET, RES_GET_OBJECT, RES_SET_OBJECT, RES_EVENT_GET,
        REQ_UI_COMMAND, ACTIVATE_VIEWER, RES_SHOW_VIEWER, REQ_LOCK_PASSWORD, REQ_LOCK_FREE, REQUEST_VALIDATION_CHECK,
        // searches
        SEARCH_CALENDAR, RES_SEARCH_CALENDAR, SEARCH_TIME, RES_SEARCH_TIME, GET_EXPAND_TIMELINEINFO_OFFSET, RES_OVERLAPTRACK_SEARCH,
        MANAGER_CMD_SEARCH_CALENDAR_LIST_RESPONSE = RES_SEARCH_CALENDAR, MANAGER_CMD_SEARCH_TIME_LIST_ALL_RESPONSE = RES_SEARCH_TIME,
        REQ_POS_SEARCH = 100, RES_POS_SEARCH, REQ_POS_SEARCH_STOP, RES_POS_SEARCH_CANCEL,
        RECORD_SEARCH_MOTION, RES_MOTION_SEARCH, RECORD_SEARCH_MOTION_GRID, RES_MOTION_GRID_GET, RES_MOTIONSEARCH_CANCEl,
        REQ_GET_HEATMAP_GRID_INFO, REQ_GET_HEATMAP_SEARCH, RES_HEATMAP_SEARCH_TIME, REQ_GET_HEATMAP_COLOR, RES_HEATMAP_SEARCH_COLOR,
        REQ_STOP_HEATMAP_SEARCH, RES_HEATMAP_METADATA, RES_FSEARCH_START, RES_FORENSIC_SEARCH, GetVideoProfile, RES_VIDEO_PROFILE,
        // bookmarks
        BOOKMARK = 200, MODIFY_BOOKMARK, REMOVE_BOOKMARK, RES_BOOKMARK_ADD, RES_BOOKMARK_MOD, RES_BOOKMARK_DEL, RES_BOOKMARK_GET,
        RES_BOOKMARK_SET_RESULT,
        // media
        MEDIA_OPEN = 300, RES_MEDIA_OPEN, MEDIA_CLOSE, RES_MEDIA_CLOSE, MEDIA_CONTROL, RES_METADATA_OPEN, RES_METADATA_CLOSE,
        RES_MEDIA_TALK, OPEN_DATA, OPEN_MEDIA_WITH_UUID, REQ_DISCONNECT_STREAM, REQ_GET_CAMERA_MASK, XSCREEN_CONTROL,
        IMV_PTZ_CONTROL, FISHEYE_PTZ_CONTROL, SHOW_OBJECT_TYPE_FILTER,
        MANAGER_CMD_PLAY, MANAGER_CMD_PAUSE, MANAGER_CMD_STOP, MANAGER_CMD_FF, MANAGER_CMD_FR, MANAGER_CMD_FF_X, MANAGER_CMD_FR_X,
        MANAGER_CMD_STEP_FF, MANAGER_CMD_STEP_FR, MANAGER_CMD_LIVE, MANAGER_CMD_POSITION, MANAGER_CMD_INFO, MANAGER_CMD_VOLUME,
        MANAGER_CMD_SPEED, MANAGER_CMD_PLAY_DIRECTION,
        // In file (SEC) mode the screen opens the file itself and the view hands itself the open's answer under these names.
        RES_SLICE_GET_ARGUMENT = RES_MEDIA_OPEN, KIND_MALL = RES_MEDIA_OPEN, ReqMediaStart = RES_MEDIA_OPEN, SESSION_DRAGOVER = RES_MEDIA_OPEN,
        // backup
        BACKUP_START = 400, BACKUP_STOP, ADD_OTSBACKUP
    }

    public enum SUB_REQ_TYPE
    {
        NONE = 0, CHANNEL_LIST_ALL, SET_PLAYBACK_TIME, SONG_REQ_SEARCH, SONG_REQ_STOP, UI_REDRAW_DRX_PANNEL
    }

    public enum RES_CODE
    {
        SUCCESS = 0, OK = SUCCESS, RES_SUCCESS = SUCCESS,
        FAIL, DEVICE_IN_USE, RES_CAM_FULL, REQ_AUTH_OUT_OF_SCHEDULE, MUL_NOT_INITIALIZED, MUL_PROCESSING, INVALID_ID, INVALID_PASSWORD,
        NOT_ALLOWED_GROUP
    }

    public enum MAN_TYPE
    {
        NONE = 0, CLIENT, QUERY, SEARCH, DOWN, VIEW, MAN_VIEW_NORMAL, SUBTOPFRAME, OTS_STATUSVIEWMAN
    }

    public enum SERVICE_STATUS
    {
        STOPPED = 0, STARTING, PROGRESS, STOPPING, CLOSING
    }

    public enum MEDIA_CONTROL
    {
        STOP = 0, PLAY, PLAYSTART = PLAY, PLAY_FORWORD = PLAY, PAUSE, RESUME, PLAY_SLOW, SLOW = PLAY_SLOW,
        FORWARD, BACKWARD, PREV_FRAME, FBSTART, REWIND, PLAY_IFRAME_BACKWARD, NEXT_RECORDING, ENABLE_PLAY,
        MEDIA_OPEN, CONTROL_JUMP, BACK_TIME_JUMP, SYNC, TIMESYNC, TIMELINE_SYNC
    }

    public enum STREAM_TYPE
    {
        MAIN_STREAM = 0, SD_STREAM, HD_STREAM, RECV_STREAM, EVENT_STREAM, AUDIO, TALK, METADATA, ALL,
        PLAY, PLAYBACK, Playback = PLAYBACK, RECORDED, RECORDED_VIDEO_MAIN, STREAM_REC, PLAY_NOTRTP, Local,
        BACKUP_PLAYBACK, PLAYBACK_BACKUP, PLAYBACK_MASKING, PLAYBACK_MOTION, STREAM_VIDEO_BACKUP, STREAM_TCPBACKUP, STREAM_TCPMETA,
        STREAM_FILE, STREAM_SEC_FILE,
        // The smart screen's play is the search stream.
        SEARCH = PLAY
    }

    public enum MEDIA_TYPE
    {
        VIDEO = 0, AUDIO, META, METADATA, METADATA_EVENT, METADATA_EVENT_246, COMMAND, FAILURE, ERROR, MEDIA_EOF,
        BACKUP_CHUNK_FINISH, BACKUP_CHUNK_SLICE_END
    }

    public enum METADATA_TYPE
    {
        METADATA_XML = 0
    }

    public enum FRAME_TYPE
    {
        I_FRAME = 0
    }

    public enum CODEC_TYPE
    {
        CODEC_UNAVAIL = 0, CODEC_AVC1, CODEC_H264, CODEC_X264, CODEC_RX64, CODEC_MP42, CODEC_H265, CODEC_THEO, CODEC_MJPG,
        CODEC_MJPEG = CODEC_MJPG
    }

    // AAC sampling-frequency indices.
    public enum FSAAC_SAMPLING_FREQ
    {
        FREQ_SAMPLING_96000 = 0, FREQ_SAMPLING_88200, FREQ_SAMPLING_64000, FREQ_SAMPLING_48000, FREQ_SAMPLING_44100,
        FREQ_SAMPLING_32000, FREQ_SAMPLING_24000, FREQ_SAMPLING_22050, FREQ_SAMPLING_16000, FREQ_SAMPLING_12000,
        FREQ_SAMPLING_11025, FREQ_SAMPLING_8000, FREQ_SAMPLING_7350
    }

    public enum DATE_FORMAT_TYPE
    {
        YMDHMS = 0, YYYYMMDD = YMDHMS, YYYY_MM_DD = YMDHMS, yymmdd = YMDHMS, DATE_FORMAT_DEFAULT = YMDHMS,
        MDYHMS, MM_DD_YY = MDYHMS, MM_DD_YYYY = MDYHMS, DMYHMS, DD_MM_YYYY = DMYHMS
    }

    public enum TIME_FORMAT_TYPE
    {
        HH_MM_SS_24H = 0, HOUR24 = HH_MM_SS_24H, HOUR_24 = HH_MM_SS_24H, HH_MM_SS = HH_MM_SS_24H, E24 = HH_MM_SS_24H,
        TIME_FORMAT_DEFAULT = HH_MM_SS_24H
    }

    [Flags]
    public enum PLAYBACK_SPEED_CAP : uint
    {
        NONE = 0, PLAYBACK_SPEED_CAP_NONE = NONE,
        FORWARD_x1 = 0x1, FORWARD_x2 = 0x2, FORWARD_x4 = 0x4, FORWARD_x8 = 0x8,
        FORWARD_x16 = 0x10, FORWARD_x32 = 0x20, FORWARD_x64 = 0x40, FORWARD_x128 = 0x80,
        BACKWARD_x1 = 0x100, BACKWARD_x2 = 0x200, BACKWARD_x4 = 0x400, BACKWARD_x8 = 0x800,
        BACKWARD_x16 = 0x1000, BACKWARD_x32 = 0x2000, BACKWARD_x64 = 0x4000, BACKWARD_x128 = 0x8000
    }

    [Flags]
    public enum USER_CAP : uint
    {
        USER_CAP_NONE = 0, USER_CAP_SEARCH = 0x100, VIDEO_RECORDER_SEARCH = USER_CAP_SEARCH,
        USER_CAP_BACKUP = 0x200, CAP_BACKUP = USER_CAP_BACKUP, USER_CAP_CONTROL = 0x400
    }

    public static class UserCap
    {
        public const USER_CAP CAP_CONTROL = USER_CAP.USER_CAP_CONTROL;
    }

    // Kinds of recording, as flags: a search asks for a set of them, a record has one.
    [Flags]
    public enum RECORD_TYPE
    {
        NONE = 0,
        Continue = 0x1, TYPE_NORMAL = Continue, VIDEO_CONTINUOUS = Continue, START_BYTIMER = Continue,
        Motion = 0x2, EVENT = Motion, TYPE_EVENT = Motion, EVENT_MOTION_ALL = Motion,
        Alarm = 0x4, ALARM = Alarm, TYPE_ALARM = Alarm,
        VideoLoss = 0x8,
        AudioDetection = 0x10, TYPE_AUDIO_DETECTION = AudioDetection,
        IVEvent = 0x20, TYPE_IV = IVEvent, VIDEO_ANALYTICS = IVEvent, SMARTSEARCH_EVENT = IVEvent,
        ESB = 0x40,
        Manual = 0x80, MANUAL = Manual, TYPE_MANUAL = Manual,
        UserDefined = 0x100,
        Pre = 0x200, PRERECORD = Pre,
        Encrypted = 0x400,
        UnKnown = 0x800,
        SCHEDULE = 0x1000, TYPE_SCHEDULE = SCHEDULE,
        TYPE_MOTION_COMFIRM = 0x2000,
        TYPE_INTELLIGENT_AUDIO = 0x4000,
        TYPE_PIR_DETECTION = 0x8000,
        TYPE_MANUAL_ANALYTICS = 0x10000,
        TYPE_IV_OBJECT = 0x20000,
        POS_EVENT = 0x40000, TYPE_POS = POS_EVENT,
        OFFLINE_EVENT = 0x80000,
        PRE_ALARM = 0x100000,
        BOOKMARK = 0x200000,
        EVENT_PPD = 0x400000,
        EVENT_VPD = 0x800000,
        DIVISION = 0x1000000,
        TYPE_ALL = 0x7FFFFFFF, EVENT_ALL = TYPE_ALL
    }

    // Kinds of video-analytics event, as flags.
    [Flags]
    public enum IV_EVENT_TYPE
    {
        NONE = 0,
        MOTION = 0x1, IV_EVENT_MD = MOTION,
        ENTERING = 0x2, IV_EVENT_OBJECT_IN_AREA = ENTERING,
        APPEARING = 0x4,
        DISAPPEARING = 0x8, IV_EVENT_OBJECT_OUT_AREA = DISAPPEARING,
        LINE = 0x10, IV_EVENT_OBJECT_CROSS_LINE = LINE, IV_EVENT_TL = LINE,
        LOITERING = 0x20,
        TAMPERING = 0x40, IV_EVENT_TDE = TAMPERING,
        DTURE = 0x80,
        DTURE_APPEARING = 0x100,
        USER = 0x200,
        IV_EVENT_LID = 0x400, IV_EVENT_HDC = 0x800, IV_EVENT_HDR = 0x1000, IV_EVENT_SAAE = 0x2000, IV_EVENT_DIR = 0x4000,
        IV_EVENT_ED = 0x8000, IV_EVENT_AOV = 0x10000, IV_EVENT_IV = 0x20000, IV_EVENT_SECTION = 0x40000
    }

    public enum SMART_EVENT_TYPE
    {
        SMART_EVENT_IN_ALARM_ON = 0, SMART_EVENT_MD_ON, SMART_EVENT_CAMERA_LOSS_ON, SMART_EVENT_IV_ON, SMART_EVENT_AUDIO_DETECTION_ON,
        SMART_EVENT_CDC_ON
    }

    // The kind of a device or channel; the other spellings the callers compare it with are constants of it.
    public enum CHANNEL_TYPE
    {
        NONE = 0, RECORDER, CAMERA, DEVICE_NODE, VIDEO_ANALY, PASS_THROUGH
    }

    public static class REC_CHANNEL_TYPE
    {
        public const CHANNEL_TYPE RECORDER = CHANNEL_TYPE.RECORDER;
    }

    public static class MEDIA_SOURCE_TYPE
    {
        public const CHANNEL_TYPE MEDIA_SOURCE_RESVRVER = CHANNEL_TYPE.RECORDER;
    }

    public static class STPLATFORM_TYPE
    {
        public const CHANNEL_TYPE STPLATFORM_TYPE_CAMERA = CHANNEL_TYPE.CAMERA;
        public const CHANNEL_TYPE STPLATFORM_TYPE_DEVICE = CHANNEL_TYPE.RECORDER;
    }

    public static class ENTITY_TYPE
    {
        public const CHANNEL_TYPE ENTITY_DEVICE_CAMERA_V2 = CHANNEL_TYPE.CAMERA;
        public const CHANNEL_TYPE ENTITY_PASS_THROUGH_CHANNEL = CHANNEL_TYPE.PASS_THROUGH;
    }

    // What a camera (entity) can do, as flags.
    [Flags]
    public enum ENTITY_CAPABILITY : ulong
    {
        NONE = 0, CAP_DEVICE_UNIT = 0x1, CAP_MOTION_SEARCH = 0x2, CAP_THUMBNAIL_SEARCH = 0x4, CAP_FORENSIC_SEARCH = 0x8,
        CAP_HEATMAP = 0x10, CAP_VIDEO_SUMMARY = 0x20
    }

    // Capability bits of a device (BaseUnit.Capability).
    public static class DEVICE_CAPABILITY
    {
        public const ulong MULTI_CH_FILE = 0x1;
        public const ulong FORECAST_OVERLAPED_TIMELINE = 0x2;
    }

    public static class DeviceCapability
    {
        public const ulong ALLVIEW = 0x4;
    }

    public static class CAPABILITY
    {
        public const ulong SUPPORT_POS_SEARCH = 0x8;
        public const ulong SUPPORT_POS_KEYBOARD_EVENT = 0x10;
    }

    public enum eSYS_CAP : ulong
    {
        UseMemo = 0x20
    }

    // Playback capability bits of a tile (TileStatus.m_nPlayCapV2).
    public static class PLAYBACK_CAP_V2
    {
        public const uint END_PLAYING = 0x1;
        public const uint GOTO_START_REC = 0x2;
    }

    public static class CHECK_CAP_V2
    {
        public const uint CHECK_CAP_V2_MEDIA_SYNCHRONIZATION = 0x4;
    }

    public static class CHModelCapV2
    {
        public const uint DLL_X1_REQUEST = 0x8;
    }

    public enum ePLAY_CAP : uint
    {
        FRAME_BY_FRAME = 0x10, REVERSE_FRAME_BY_FRAME = 0x20, PLAYBACK_REC = 0x40, SDCARD_SYNC = 0x80
    }

    public enum PLAY_CAP_MODE_V2 : uint
    {
        CAP_SEEK_RECORDING = 0x100
    }

    public enum PLAY_CAP
    {
        SYNC_PLAY_CAP = 0x1
    }

    [Flags]
    public enum CHANNEL_SUBTYPE : long
    {
        NVR = 0x1, NVR_PTZ = 0x2
    }

    public enum SEARCH_MODE_CONTEXT
    {
        SEARCH_MODE_CONTEXT_RECORDER = 0, SEARCH_MODE_CONTEXT_SMART, SEARCH_MODE_CONTEXT_VIDEO_SUMMARY, SEARCH_MODE_CONTEXT_QIUCKVIEW,
        SEARCH_MODE_CONTEXT_THERMAL, SEARCH_MODE_CONTEXT_POS, SEARCH_MODE_CONTEXT_MASKING
    }

    // The styles of the loading image; the view's styles are the two LoadingForm draws (until hidden, or for a count), but for the POS
    // styles, which the view's ShowLoadingImage does not draw (nothing would hide the preview's).
    public enum LOADING_STYLE
    {
        ALARM_LIST_DOWNLOAD_START = 0, MULTI_IMG = ALARM_LIST_DOWNLOAD_START, SEC_PROCESS = MULTI_IMG, SEARCH_RECORD_LOADING = MULTI_IMG,
        STYLE_1 = MULTI_IMG, STYLE_FORM = MULTI_IMG,
        LOAD_PLAYER_START, FIRST_CONNECT = LOAD_PLAYER_START,
        INTESYS_SERVER_RECONNECT, POS, ROUND_STYLE, HEXAGON_STYLE
    }

    public enum LAYOUT_PATTERN
    {
        ONE = 1, FOUR = 4, NINE = 9, SIXTEEN = 16, THIRTYTWO = 32, TYPE_1_1 = 101
    }

    public enum SCREEN_MODE
    {
        SPLIT = 0
    }

    public enum FILE_TYPE
    {
        DIGITAL_SIGNITURE = 0, DIGITALSIGSETUP = DIGITAL_SIGNITURE
    }

    public enum FISHEYE_LENS_TYPE : uint
    {
    }

    public enum FISHEYE_VIEWMODE_TYPE_SEC
    {
        SINGLE = 0
    }

    // Result of a smart search; SEARCH_SUCCESS is also the first result page.
    public enum SERCH_RESULT_STATUSCODE
    {
        SEARCH_SUCCESS = 1
    }

    public enum PROFILE_TYPE
    {
        LIVE = 0
    }

    public enum PTZ_COMMAND
    {
        PTZ = 0, PRESET, SETUP
    }

    public enum PTZ_ACTION
    {
        UP = 0, DOWN, LEFT, RIGHT, ZOOM_IN, ZOOM_OUT, FOCUS_NEAR, FOCUS_FAR, IRIS_OPEN, IRIS_CLOSE, GO_PTZ_POS, STOP_TOUR,
        AREAZOOM_ON, AREAZOOM_OFF, AREAZOOM_X1
    }

    public static class ResCode
    {
        public const RES_CODE INVALID_ID = RES_CODE.INVALID_ID;
        public const RES_CODE INVALID_PASSWORD = RES_CODE.INVALID_PASSWORD;
        public const RES_CODE NOT_ALLOWED_GROUP = RES_CODE.NOT_ALLOWED_GROUP;
        public const RES_CODE Error = RES_CODE.FAIL;
    }

    // Request types of the bookmark requests, as the view names them.
    public static class COMMON
    {
        public static class REQ
        {
            public static class SET
            {
                public static class DIRECT
                {
                    public const REQ_TYPE BOOKMARK = REQ_TYPE.BOOKMARK;
                    public const REQ_TYPE MODIFY_BOOKMARK = REQ_TYPE.MODIFY_BOOKMARK;
                    public const REQ_TYPE REMOVE_BOOKMARK = REQ_TYPE.REMOVE_BOOKMARK;
                }
            }
        }
    }
}
