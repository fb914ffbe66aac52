// Stand-in for the recorders' forensic (smart) search: the data file's analytics events inside the drawn areas and on the drawn lines.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        // <Forensic month day time type x y/> of the camera (x, y: -1..1, y up) in the range. With nothing drawn every event counts; else an
        // event counts inside a detection area, inside an in/out area that watches its kind, or (a line crossing) near a line rule.
        private void SearchForensic(RequestObj req)
        {
            ForensicSearch query = (ForensicSearch)req.m_lstData[0];
            List<DetectionArea> lstArea = (query.m_lstDetectionArea ?? new List<DetectionArea>()).Where(a => a.m_bEnable).ToList();
            List<VirtualRule> lstRule = (query.m_lstVirtualRule ?? new List<VirtualRule>()).Where(v => v.m_bEnable).ToList();
            Func<IV_EVENT_TYPE, POINTF, bool> counts = (type, pt) => lstArea.Count + lstRule.Count == 0 || lstArea.Exists(a => Inside(a.m_lstPoint, pt))
                || lstRule.Exists(v => v.m_nIvRuleType == IV_RULE_TYPE.IV_RULE_TYPE_DETECT_LINE ? type == IV_EVENT_TYPE.LINE && v.m_nIvRuleDetectType != 0 && Near(v.m_lstPoint, pt)
                    : (v.m_nIvRuleDetectType & Watching(type)) != 0 && Inside(v.m_lstPoint, pt));
            query.m_lstReport = Items(query.Uuid, "Forensic").Select(t => Tuple.Create(t, (IV_EVENT_TYPE)Enum.Parse(typeof(IV_EVENT_TYPE), (string)t.Item2.Attribute("type")),
                    new POINTF((float)t.Item2.Attribute("x"), (float)t.Item2.Attribute("y"))))
                .Where(e => Within(At(e.Item1.Item2, "time"), query.m_tStart, query.m_tEnd) && counts(e.Item2, e.Item3))
                .Select(e => new ForensicSearchReport { m_nEventType = EVENT_TYPE.IV_EVENT, m_tEvent = Time(e.Item1.Item1, At(e.Item1.Item2, "time")), m_nIvEventType = e.Item2 })
                .OrderBy(r => r.m_tEvent.ToDateTime()).ToList();
            Reply(req, REQ_TYPE.RES_FORENSIC_SEARCH, true, query);
        }

        // The in/out rule's flag that watches an event kind.
        private static IV_RULE_DETECT_TYPE Watching(IV_EVENT_TYPE type)
        {
            return type == IV_EVENT_TYPE.ENTERING || type == IV_EVENT_TYPE.APPEARING ? IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_INSERTION
                : type == IV_EVENT_TYPE.DISAPPEARING ? IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_REMOVAL
                : type == IV_EVENT_TYPE.LOITERING ? IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_DWELLING : 0;
        }

        private static bool Inside(List<POINTF> pts, POINTF pt)
        {
            bool bIn = false;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
                if ((pts[i].Y > pt.Y) != (pts[j].Y > pt.Y) && pt.X < (pts[j].X - pts[i].X) * (pt.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X)
                    bIn = !bIn;
            return bIn;
        }

        // Within a tenth of the picture's half-width of the line's segment.
        private static bool Near(List<POINTF> pts, POINTF pt)
        {
            POINTF a = pts[0], b = pts[pts.Count - 1];
            float dx = b.X - a.X, dy = b.Y - a.Y, t = Math.Max(0, Math.Min(1, ((pt.X - a.X) * dx + (pt.Y - a.Y) * dy) / Math.Max(1e-6f, dx * dx + dy * dy)));
            return Math.Abs(pt.X - a.X - t * dx) + Math.Abs(pt.Y - a.Y - t * dy) < 0.1f;
        }
    }
}
