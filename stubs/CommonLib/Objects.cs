// Stand-in for CommonLib's message objects (the maker's common library): requests/answers, events, media frames and the base of all data objects.
using System;
using System.Collections.Generic;

namespace CommonLib
{
    public class BaseObj
    {
        public Guid Uuid;
        public Guid ParentUuid;
    }

    // A device or channel known to the data center.
    public class BaseUnit : BaseObj
    {
        public string Name;
        public string Name2;
        public string PeerAddress;
        public CHANNEL_TYPE ChannelType;
        public UnitCapability Capability;
    }

    // A unit's capability bits; callers test them as plain bits or as ENTITY_CAPABILITY flags.
    public struct UnitCapability
    {
        private ulong m_nBits;

        public static implicit operator UnitCapability(ulong nBits) { return new UnitCapability { m_nBits = nBits }; }
        public static implicit operator UnitCapability(ENTITY_CAPABILITY nCap) { return (ulong)nCap; }
        public static implicit operator ENTITY_CAPABILITY(UnitCapability cap) { return (ENTITY_CAPABILITY)cap.m_nBits; }
        public static explicit operator long(UnitCapability cap) { return (long)cap.m_nBits; }
        public static ulong operator &(UnitCapability cap, ulong nBits) { return cap.m_nBits & nBits; }
        public static ENTITY_CAPABILITY operator &(UnitCapability cap, ENTITY_CAPABILITY nCap) { return (ENTITY_CAPABILITY)cap.m_nBits & nCap; }
    }

    public class RequestObj
    {
        public REQ_TYPE m_nCommand;
        public SUB_REQ_TYPE m_nSubCommand;
        public RES_CODE m_nResCode;
        public MAN_TYPE m_DestMan;
        public int m_nParam;
        public uint m_nScreenID;
        public uint m_nSeqID;
        public List<BaseObj> m_lstData = new List<BaseObj>();

        public RequestObj() { }

        public RequestObj(REQ_TYPE nCommand)
        {
            m_nCommand = nCommand;
        }

        // A man passing the request down notes itself; here answers go back through the asking man's input, so nothing is kept.
        public void PushRequestor(MAN_TYPE nManType)
        {
        }
    }

    // Asks the client to show or hide a man's viewer.
    public class ShowViewer : BaseObj
    {
        public MAN_TYPE m_nManType;
        public bool m_bShow;
    }

    public class EventObj
    {
        public Guid m_Uuid;
    }

    public class MediaObj
    {
        public uint m_nMediaID;
        public Guid m_Uuid;
        public MetaInfo m_MetaInfo;
        public List<BaseFrame> m_lstFrame = new List<BaseFrame>();
    }

    public class BaseFrame
    {
        public MEDIA_TYPE nMediaType;
        public byte[] m_btFrame;
        public SYSTEM_TIME m_tRecTime;
    }

    public class VideoFrame : BaseFrame
    {
        public FRAME_TYPE m_nFrameType;
        public CODEC_TYPE m_nCodecType;
        public ushort m_nWidth;
        public ushort m_nHeight;
        public uint m_nTimeStamp;

        public VideoFrame() { nMediaType = MEDIA_TYPE.VIDEO; }
    }

    public class AudioFrame : BaseFrame
    {
        public int m_nSampling;

        public AudioFrame() { nMediaType = MEDIA_TYPE.AUDIO; }
    }

    public class MetaFrame : BaseFrame
    {
        public MetaFrame() { nMediaType = MEDIA_TYPE.META; }
    }

    // Text metadata that comes with a frame (overlay XML), to be drawn over the picture; the renderer reads the texts and their places from the XML itself.
    public class MetaInfo
    {
        public string m_strMetaData;
        public Type m_XMLType;

        public void ParseMetaDataList()
        {
        }
    }
}
