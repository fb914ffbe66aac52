// Stand-in for the recorders' POS search: the receipts of the data file found by keyword (whole word, match case) in a time range.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        // <Receipt month day time>lines</Receipt> of the cameras that film the till: the receipts of the recorder in the range whose text holds the keyword,
        // as one result, then the end of the search.
        private void SearchPos(RequestObj req)
        {
            PosSearchQuery query = (PosSearchQuery)req.m_lstData[0];
            if (req.m_nCommand == REQ_TYPE.REQ_POS_SEARCH_STOP)
            {
                Reply(req, REQ_TYPE.RES_POS_SEARCH_CANCEL, true, query);
                return;
            }
            string strPattern = Regex.Escape(query.m_strText ?? "");
            Regex keyword = new Regex(query.m_bAllMatch ? @"\b" + strPattern + @"\b" : strPattern, query.m_bCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            PosSearchResult result = new PosSearchResult { Uuid = query.Uuid };
            foreach (Tuple<Guid, System.Xml.Linq.XElement> receipt in Items(query.Uuid, "Receipt").Where(t => Within(At(t.Item2, "time"), query.m_tStartTime, query.m_tEndTime) && keyword.IsMatch(t.Item2.Value)))
            {
                SYSTEM_TIME time = Time(receipt.Item1, At(receipt.Item2, "time"));
                PosSearchResult.PosInfo info = new PosSearchResult.PosInfo { m_nEposUuid = query.Uuid, m_tEventTime = time, m_tPlayTime = time, m_strText = receipt.Item2.Value.Trim() };
                info.m_lstCamUuid.Add(receipt.Item1);
                result.m_lstPosInfo.Add(info);
            }
            RequestObj res = new RequestObj(REQ_TYPE.RES_POS_SEARCH) { m_nResCode = RES_CODE.MUL_PROCESSING, m_nSeqID = req.m_nSeqID };
            res.m_lstData.Add(result);
            m_Input.OnResponse(res);
            Reply(req, REQ_TYPE.RES_POS_SEARCH, true, query);
        }
    }
}
