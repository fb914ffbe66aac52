// Stand-in for the recorders' forensic (smart) search: the data file's analytics events inside the drawn areas and lines.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        // <Forensic month day time type x y/> of the camera (x, y: -1..1, y up) in the range, inside the bounds of an area or rule (any, when none is drawn).
        private void SearchForensic(RequestObj req)
        {
            ForensicSearch query = (ForensicSearch)req.m_lstData[0];
            List<List<POINTF>> lstShape = (query.m_lstDetectionArea ?? new List<DetectionArea>()).Where(a => a.m_bEnable).Select(a => a.m_lstPoint)
                .Concat((query.m_lstVirtualRule ?? new List<VirtualRule>()).Where(v => v.m_bEnable).Select(v => v.m_lstPoint)).ToList();
            Func<float, float, bool> inside = (x, y) => lstShape.Count == 0 || lstShape.Exists(s => s.Min(p => p.X) <= x && x <= s.Max(p => p.X) && s.Min(p => p.Y) <= y && y <= s.Max(p => p.Y));
            query.m_lstReport = Items(query.Uuid, "Forensic").Where(t => Within(At(t.Item2, "time"), query.m_tStart, query.m_tEnd) && inside((float)t.Item2.Attribute("x"), (float)t.Item2.Attribute("y")))
                .Select(t => new ForensicSearchReport { m_nEventType = EVENT_TYPE.IV_EVENT, m_tEvent = Time(t.Item1, At(t.Item2, "time")),
                    m_nIvEventType = (IV_EVENT_TYPE)Enum.Parse(typeof(IV_EVENT_TYPE), (string)t.Item2.Attribute("type")) }).OrderBy(r => r.m_tEvent.ToDateTime()).ToList();
            Reply(req, REQ_TYPE.RES_FORENSIC_SEARCH, true, query);
        }
    }
}
