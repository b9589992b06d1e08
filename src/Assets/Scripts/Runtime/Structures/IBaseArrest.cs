/*
 * Carries a reference list, notes and an sbyte side code; IBaseKill declares exactly these three
 * members.
 */
using Access.Base;

namespace CalveDor.Structures
{
    public interface IBaseArrest
    {
        ListReference References { get; set; }
    
    	string Notes { get; set; }
    
    	sbyte Side { get; set; }
    }
}
