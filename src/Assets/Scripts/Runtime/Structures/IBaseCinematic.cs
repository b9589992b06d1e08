/*
 * Ties a fragment name to a video name string, with a reference list and notes, all settable.
 */
using Access.Base;

namespace CalveDor.Structures
{
    public interface IBaseCinematic
    {
        ListReference References { get; set; }
    
    	string FragmentName { get; set; }
    
    	string Notes { get; set; }
    
    	string VideoName { get; set; }
    }
}
