// Stand-in for CommonModuleLib (the maker's module library): the search modes of the client's search tree, and its thread type.
namespace CommonModuleLib
{
    public enum SEARCH_MODE { BASIC, POS, SEC, VIDEO_SUMMARY, FORENSIC_SEARCH, HEAT_MAP_SEARCH, MOTION_SEARCH }

    // Only named by an alias (using Thread = CommonModuleLib.Thread).
    public class Thread
    {
    }
}
