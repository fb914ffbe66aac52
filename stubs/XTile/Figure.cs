// Stand-in for XTile.Figure (the maker's video-tile library): an area or line drawn on a tile, in the tile's pixels at the time (m_SizeOrg), with the events it watches.
using System;
using System.Collections.Generic;
using System.Drawing;
using CommonLib;

namespace XTile
{
    public class Figure
    {
        public enum FIGURE_TYPE
        {
            ROI = 0, ED, LINE, TRIPWIRE, RECT, RECTANGLE = RECT, POLYGON, RULE, PRIVACY_MASKING_OVERLAP, PRIVACY_MASKING_FULL_LENGTH
        }

        // The callers name the same events differently for areas (appear/enter, disappear/exit, stop/motion) and lines.
        [Flags]
        public enum EVENT_TYPE
        {
            EMPTY = 0, APPEAR = 1, ENTER = APPEAR, DISAPPEAR = 2, EXIT = DISAPPEAR, STOP = 4, MD = STOP,
            ARROW_LEFT = 8, LINE_LEFT = ARROW_LEFT, ARROW_RIGHT = 16, LINE_RIGHT = ARROW_RIGHT
        }

        public FIGURE_TYPE m_nFigureType;
        public EVENT_TYPE m_nEventType;
        public List<Point> m_lstPoints = new List<Point>();
        public Size m_SizeOrg;
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
    }

    // The smart-search panel's names for the events of a figure.
    public static class IV_DETECT_TYPE
    {
        public const Figure.EVENT_TYPE PASSING = Figure.EVENT_TYPE.LINE_LEFT, ENTERING = Figure.EVENT_TYPE.LINE_RIGHT;
        public const Figure.EVENT_TYPE INSERTION = Figure.EVENT_TYPE.APPEAR, REMOVAL = Figure.EVENT_TYPE.DISAPPEAR, DWELLING = Figure.EVENT_TYPE.STOP;
    }
}
