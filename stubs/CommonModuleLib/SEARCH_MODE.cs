// Stand-in for CommonModuleLib.SEARCH_MODE (the maker's module library): the search modes of the client's search tree.
namespace CommonModuleLib
{
    public enum SEARCH_MODE { BASIC, POS, SEC, VIDEO_SUMMARY, FORENSIC_SEARCH, HEAT_MAP_SEARCH, MOTION_SEARCH }
}
