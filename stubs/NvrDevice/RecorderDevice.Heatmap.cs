// Stand-in for the recorders' heatmap search: a camera's heatmap grid, the colour level of each cell from the data file's counts, and the times of heat in the chosen cells.
using System;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace NvrDevice
{
    public partial class RecorderDevice
    {
        // <Heat month day time cell count/> of the camera. Grid: the camera's motion grid. Colour levels: 0 none, 2..9 by the cell's share of the top count.
        private void SearchHeatmap(RequestObj req)
        {
            if (req.m_nCommand == REQ_TYPE.REQ_GET_HEATMAP_GRID_INFO)
            {
                HeatmapGrid grid = (HeatmapGrid)req.m_lstData[0];
                grid.m_nGridWidth = Grid(grid.Uuid)[0];
                grid.m_nGridHeight = Grid(grid.Uuid)[1];
                Reply(req, REQ_TYPE.RES_HEATMAP_METADATA, true, grid);
                return;
            }
            HeatmapGridSearchQuery query = (HeatmapGridSearchQuery)req.m_lstData[0];
            if (req.m_nCommand == REQ_TYPE.REQ_STOP_HEATMAP_SEARCH)
                return;
            var heat = Items(query.Uuid, "Heat").Where(t => Within(At(t.Item2, "time"), query.m_tStart, query.m_tEnd)).ToList();
            if (req.m_nCommand == REQ_TYPE.REQ_GET_HEATMAP_COLOR)
            {
                SearchTime found = new SearchTime { Uuid = query.Uuid, m_tStart = query.m_tStart, m_tEnd = query.m_tEnd };
                found.m_lstCamUuid.Add(query.Uuid);
                found.m_lstRecData = heat.Where(t => query.m_arrGrid == null || query.m_arrGrid[Cell(t.Item2)[1], Cell(t.Item2)[0]] != 0)
                    .Select(t => new SearchTime.Record { m_CamUuid = t.Item1, m_tStart = Time(t.Item1, At(t.Item2, "time")), m_tEnd = Time(t.Item1, At(t.Item2, "time")), m_nRecType = RECORD_TYPE.Motion }).ToList();
                Reply(req, REQ_TYPE.RES_HEATMAP_SEARCH_TIME, true, found);
                return;
            }
            int[,] arrCount = new int[64, 64];
            foreach (var t in heat)
                arrCount[Cell(t.Item2)[1], Cell(t.Item2)[0]] += (int)t.Item2.Attribute("count");
            int nMax = Math.Max(1, arrCount.Cast<int>().Max());
            query.m_arrGridColor = new int[64, 64];
            for (int r = 0; r < 64; r++)
                for (int c = 0; c < 64; c++)
                    query.m_arrGridColor[r, c] = arrCount[r, c] == 0 ? 0 : 2 + 7 * arrCount[r, c] / nMax;
            query.m_nGridWidth = Grid(query.Uuid)[0];
            query.m_nGridHeight = Grid(query.Uuid)[1];
            Reply(req, REQ_TYPE.RES_HEATMAP_SEARCH_COLOR, heat.Count > 0, query);
        }
    }
}
