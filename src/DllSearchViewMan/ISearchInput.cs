/*
 * Passes responses, events and media from the manager framework to a SearchViewMan; responses and
 * events arriving on a thread that needs invoking are queued through PushMessage instead of being
 * handled directly.
 */
namespace DllSearchViewMan
{
    public class ISearchInput : CommonLib.IManager.IManInput
    {
        public ISearchInput(CommonLib.IManager.IBaseMan IMan, CommonLib.MAN_TYPE nDestManType)
        {
            // The input's own type is fixed to QUERY; only the destination type comes from the
            // caller.
            m_nManType = CommonLib.MAN_TYPE.QUERY;
            m_nDestManType = nDestManType;
            m_BaseMan = IMan;
        }

        public override int OnResponse(CommonLib.RequestObj ResObj)
        {
            // The cast requires IMan to be a SearchViewMan. A queued message returns 0, not the
            // handler's result.
            if (((SearchViewMan)m_BaseMan).InvokeRequired == true)
            {
                ((SearchViewMan)m_BaseMan).PushMessage(ResObj);
                return 0;
            }

            return m_BaseMan.OnResponse(ResObj);
        }
        public override int OnEvent(CommonLib.EventObj EvtObj)
        {
            if (((SearchViewMan)m_BaseMan).InvokeRequired == true)
            {
                ((SearchViewMan)m_BaseMan).PushMessage(EvtObj);
                return 0;
            }
            return m_BaseMan.OnEvent(EvtObj);
        }
        public override int OnMedia(CommonLib.MediaObj MedObj)
        {
            // Media skips the InvokeRequired check and is handled on the calling thread.
            return m_BaseMan.OnMedia(MedObj);
        }

    }
}
