// Stand-in for CommonLib.Channels (the maker's common library): the devices, cameras, users and system settings the data center holds.
using System;
using System.Collections.Generic;

namespace CommonLib.Channels
{
    public enum RECORDER_TYPE
    {
        NVR = 0, DVR, IPCAM, eSDCARD, PLAYBACK_RECORDER
    }

    public enum CHANNEL_SUB_TYPE
    {
        NORMAL = 0, FISHEYE
    }

    public class Recorder : BaseUnit
    {
        public RECORDER_TYPE RecorderType;
        public TimeZoneInfo2 m_TimeZone = new TimeZoneInfo2(new TimeZoneInfo2.TIME_ZONE_INFORMATION());
    }

    public class Camera : BaseUnit
    {
        public CHANNEL_SUB_TYPE ChannelSubType;
        public uint m_nLensType;
        public uint m_nInstType;
    }

    // A POS device and the cameras linked to it.
    public class Epos : BaseUnit
    {
        public List<Guid> m_lstCameraGuid = new List<Guid>();
    }

    public class User : BaseObj
    {
        public string Name;
        public string m_strPassword;
        public uint m_nPermission;
    }

    public class SystemInfo : BaseObj
    {
        public DATE_FORMAT_TYPE m_nDateFormat;
        public TIME_FORMAT_TYPE m_nTimeFormat;
        public bool m_bUseDigitSignature;
        public bool m_bViewCamName2;
    }
}
