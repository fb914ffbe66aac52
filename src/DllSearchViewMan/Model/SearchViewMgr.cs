/*
 * Enumerates the sub-search modes a search view can be in.
 */
using System.Windows.Forms;

using CommonLib;
using static CommonLib.COMMON;
using CommonMessageForms;
using CommonModuleLib;


namespace DllSearchViewMan
{
    public enum SUB_SEARCH_MODE
    {
        /// <summary>
        /// NONE comes first, so it is the zero value and an unset field of this type reads as NONE.
        /// </summary>
        NONE,
        VIDEO_SUMMARY,
        SMART_SEARCH,
        MOTION_SEARCH,
        HITMAP_SEARCH,

    }
}
