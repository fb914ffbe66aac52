// Stand-in for the recorders' bookmarks: those of the data file, then set, modified and removed in memory while it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        private List<Bookmark> m_lstBookmark;
        private int m_nBookmarkID;

        // <Bookmark month day time name [lock="true" end]/> of each camera.
        private List<Bookmark> BookmarkList
        {
            get
            {
                return m_lstBookmark ?? (m_lstBookmark = m_lstChannel.OfType<CommonLib.Channels.Recorder>().SelectMany(rec => Items(rec.Uuid, "Bookmark")
                    .Select(t => new Bookmark { Uuid = t.Item1, ParentUuid = rec.Uuid, m_nBookmarkID = ++m_nBookmarkID, m_strDescription = (string)t.Item2.Attribute("name"),
                        m_tStart = Time(t.Item1, At(t.Item2, "time")), m_bLockFlag = (bool?)t.Item2.Attribute("lock") ?? false,
                        m_tEnd = Time(t.Item1, t.Item2.Attribute("end") == null ? At(t.Item2, "time") : At(t.Item2, "end")) })).ToList());
            }
        }

        private void Bookmarks(RequestObj req)
        {
            Bookmark bookmark = req.m_lstData[0] as Bookmark;
            Bookmark stored = bookmark == null ? null : BookmarkList.Find(b => b.m_nBookmarkID == bookmark.m_nBookmarkID);
            switch (req.m_nCommand)
            {
                case REQ_TYPE.BOOKMARK:
                    bookmark.m_nBookmarkID = ++m_nBookmarkID;
                    BookmarkList.Add(bookmark);
                    Reply(req, REQ_TYPE.RES_BOOKMARK_ADD, true, bookmark);
                    break;
                case REQ_TYPE.MODIFY_BOOKMARK:
                    if (stored != null)
                        stored.m_strDescription = bookmark.m_strDescription;
                    Reply(req, REQ_TYPE.RES_BOOKMARK_MOD, stored != null, stored ?? bookmark);
                    break;
                case REQ_TYPE.REMOVE_BOOKMARK:
                    Reply(req, REQ_TYPE.RES_BOOKMARK_DEL, BookmarkList.Remove(stored), stored ?? bookmark);
                    break;
                default:
                    BookmarkQuery query = (BookmarkQuery)req.m_lstData[0];
                    Reply(req, REQ_TYPE.RES_BOOKMARK_SET_RESULT, true, BookmarkList.Where(b => b.Uuid == query.Uuid && Within(b.m_tStart.ToDateTime(), query.m_tStart, query.m_tEnd)).ToArray());
                    break;
            }
        }
    }
}
