using System.Collections;

namespace DllSearchViewMan
{
    // Sorts an ArrayList in descending order.
    public class SortReverserClass : IComparer
    {
        public int Compare(object x, object y)
        {
            return Comparer.Default.Compare(y, x);
        }
    }
}
