// Stand-in for VSW (the video-summary library's filter types): areas and lines in picture coordinates from 0 to 1, and the events they pick.
using System;

namespace VSW
{
    [Flags]
    public enum VSWAppearanceType
    {
        vsWAppearanceAll = 1, vsWDisappearanceAll = 2, vsWStopAll = 4
    }

    // The side of the line (seen from its first point towards its second) that an object crosses to.
    [Flags]
    public enum VSWDirectionType
    {
        vsWDirectionLeft = 1, vsWDirectionRight = 2
    }

    [Serializable]
    public struct VSWMDPoint
    {
        public float x;
        public float y;

        public VSWMDPoint(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    [Serializable]
    public class VSWMDPolygon
    {
        public int appearanceType;
        public VSWMDPoint[] points;
        public int numPoints;
    }

    [Serializable]
    public class VSWMDPolyLine
    {
        public int passType;
        public VSWMDPoint[] points;
        public int pointsNum;
    }
}
