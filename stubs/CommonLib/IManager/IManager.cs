// Stand-in for CommonLib.IManager (the maker's manager framework): a man (IBaseMan) is reached through inputs (IManInput); requests go down through the input of the destination man type, answers, events and media come back through the input the asking man gave.
using System;

namespace CommonLib.IManager
{
    public delegate int DeleRequest(ref RequestObj ReqObj);
    public delegate int DeleOnResponse(RequestObj ResObj);

    public interface IBaseMan
    {
        int Request(ref RequestObj ReqObj);
        int OnResponse(RequestObj ResObj);
        int OnEvent(EventObj EvtObj);
        int OnMedia(MediaObj MedObj);
    }

    // The door to a man: m_nManType is the type of the man behind it (m_BaseMan), m_nDestManType the type of the man it was given to.
    public class IManInput
    {
        public MAN_TYPE m_nManType;
        public MAN_TYPE m_nDestManType;
        public IBaseMan m_BaseMan;

        public virtual int Request(ref RequestObj ReqObj) { return m_BaseMan.Request(ref ReqObj); }
        public virtual int OnResponse(RequestObj ResObj) { return m_BaseMan.OnResponse(ResObj); }
        public virtual int OnEvent(EventObj EvtObj) { return m_BaseMan.OnEvent(EvtObj); }
        public virtual int OnMedia(MediaObj MedObj) { return m_BaseMan.OnMedia(MedObj); }
    }

    // The base of the men that are forms (the views).
    public interface BaseFormMan : IBaseMan
    {
    }
}
