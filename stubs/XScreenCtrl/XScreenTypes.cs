// Stand-in for XScreenCtrl's types (the maker's video-screen library): drawing modes, notifications and their arguments.
using CommonLib;
using CommonLib.Control;
using XTile;

namespace XScreenCtrl
{
    // What the mouse draws on the selected tile (the callers use both spellings).
    public enum FIGURE_MODE
    {
        NONE = 0, DRAW_MODE_NONE = NONE, RECT, DRAW_MODE_RECTANGLE = RECT, POLYGON, DRAW_MODE_POLYGON = POLYGON,
        ROE, DRAW_MODE_CIRCLE = ROE, LINE, DRAW_MODE_LINE = LINE
    }

    // Which search draws: it decides the kind of figure a drawing makes.
    public enum FIGURE_SCREEN_TYPE
    {
        NONE = 0, VIDEO, SMART, SINGLE_SCREEN, SEC_SCREEN
    }

    public class TileEventArgs
    {
        public TileStatus Status = new TileStatus();
    }

    public class PlaybackEventArgs
    {
        public uint m_nMediaID;
        public uint m_nTileID;
        public SYSTEM_TIME m_tRecTime;
    }

    // A shown frame as packed BGR bytes, row after row.
    public class DecodedFrameEventArgs
    {
        public int m_nWidth;
        public int m_nHeight;
        public byte[] m_btFrame;
        public SYSTEM_TIME m_tRecTime;
    }

    public delegate void NotifySelectedTile(object sender, TileEventArgs args);
    public delegate void NotifyPlaybackTime(object sender, PlaybackEventArgs args);
    public delegate void NotifyDecodedVideoFrame(object sender, DecodedFrameEventArgs frame);
    // Asks the user which events a new figure watches (AdvSmartSearchPanel.SetXScreenAreaEventType).
    public delegate bool SetAreaEventType(Figure.FIGURE_TYPE nFigureType, Figure.EVENT_TYPE nEventTypeNow, out Figure.EVENT_TYPE nEventTypeSet);
    // Asks the user the time of day a mask hides (AdvSmartSearchPanel.ShowMaskTimePopup); false: it keeps its length.
    public delegate bool SetMaskTime(SYSTEM_TIME tStart, SYSTEM_TIME tEnd, out SYSTEM_TIME tStartOut, out SYSTEM_TIME tEndOut);
}
