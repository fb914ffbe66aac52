// Stand-in for the recorders' motion search: a camera's motion grid, and the times of the data file's motion in the chosen cells.
using System;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        // A camera's grid: grid="columns x rows" (16x12 when not given).
        private int[] Grid(Guid camUuid)
        {
            return ((string)m_dicUnit[camUuid].Attribute("grid") ?? "16x12").Split('x').Select(int.Parse).ToArray();
        }

        // A cell="column,row" attribute.
        private static int[] Cell(System.Xml.Linq.XElement x)
        {
            return ((string)x.Attribute("cell")).Split(',').Select(int.Parse).ToArray();
        }

        // <Motion month day time cell/> of the camera: those in the range whose cell is chosen.
        private void SearchMotion(RequestObj req)
        {
            if (req.m_nCommand == REQ_TYPE.RECORD_SEARCH_MOTION_GRID)
            {
                SearchMotionGrid grid = (SearchMotionGrid)req.m_lstData[0];
                grid.m_nGridColumn = Grid(grid.Uuid)[0];
                grid.m_nGridRow = Grid(grid.Uuid)[1];
                Reply(req, REQ_TYPE.RES_MOTION_GRID_GET, true, grid);
                return;
            }
            SearchMotion query = (SearchMotion)req.m_lstData[0];
            query.m_lstRecData = Items(query.Uuid, "Motion").Where(t => Within(At(t.Item2, "time"), query.m_tStart, query.m_tEnd) && query.m_ucGrid[Cell(t.Item2)[1], Cell(t.Item2)[0]] != 0)
                .Select(t => new SearchMotion.Record { m_tStart = Time(t.Item1, At(t.Item2, "time")) }).OrderBy(r => r.m_tStart.ToDateTime()).ToList();
            Reply(req, REQ_TYPE.RES_MOTION_SEARCH, query.m_lstRecData.Count > 0, query);
        }
    }
}
