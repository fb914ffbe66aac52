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

    // A device or camera of the channel tree.
    public class Channel : BaseUnit
    {
    }

    public class Recorder : Channel
    {
        public RECORDER_TYPE RecorderType;
        public Recorder() { ChannelType = CHANNEL_TYPE.RECORDER; }
        public TimeZoneInfo2 m_TimeZone = new TimeZoneInfo2(new TimeZoneInfo2.TIME_ZONE_INFORMATION());
    }

    public class Camera : Channel
    {
        public CHANNEL_SUB_TYPE ChannelSubType;
        public Camera() { ChannelType = CHANNEL_TYPE.CAMERA; }
        public uint m_nLensType;
        public uint m_nInstType;
        // The video profile the camera streams live.
        public ushort m_nLiveProfile;

        public ushort GetVideoProfile(PROFILE_TYPE nType)
        {
            return m_nLiveProfile;
        }
    }

    // A POS device and the cameras linked to it.
    public class Epos : Channel
    {
        public List<Guid> m_lstCameraGuid = new List<Guid>();
    }

    public class User : BaseObj
    {
        public string Name;
        public string m_strPassword;
        public USER_CAP m_nPermission;
    }

    public class SystemInfo : BaseObj
    {
        public DATE_FORMAT_TYPE m_nDateFormat;
        public TIME_FORMAT_TYPE m_nTimeFormat;
        public bool m_bUseDigitSignature;
        public bool m_bViewCamName2;
        public bool m_bKeepAspectRatio;
        public string m_strCapturePath = "";
        public int m_nDisplayOSD;
        public int m_nEventSingleMode;
        public int m_nUseLowVideoUID;
        public int m_nFullDecChannel;
        public int m_nDeblockingChannel;
    }
}

namespace CommonLib.Channels.Entities
{
    // A camera's playback capabilities as the data center keeps them.
    public class PlaybackVideoEntity : BaseObj
    {
        public int m_nPlayCap;
    }
}
