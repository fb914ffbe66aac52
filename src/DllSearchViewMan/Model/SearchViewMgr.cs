using System.Windows.Forms;

using VODManager;
using CommonLib;
using static CommonLib.COMMON;
using CommonLib.SEARCHVIEW;
using CommonLib.SEARCHVIEW.PLAYBACK_CONTROL_PARAMS;
using CommonLib.SEARCHVIEW.EXPORT_CLIP_PARAMS;
using CommonLib.SEARCHVIEW.HITMAPS;
using CommonLib.VIDEOSUMMARY;
using CommonLib.CHANNEL_MAP;
using CommonLib.PLAYCONTROL;
using CommonLib.PENBRUSHFILE;
using CommonMessageForms;
using CommonModuleLib;
using CommonModuleLib.Messagehandling;

using Constants;
using LogMessage;
using vl;

namespace DllSearchViewMan
{
    public enum SUB_SEARCH_MODE
    {
        NONE,
        VIDEO_SUMMARY,
        SMART_SEARCH,
        MOTION_SEARCH,
        HITMAP_SEARCH,

    }
}
