/*
 * Declares the same three settable members as IBaseArrest: a reference list, notes and an sbyte
 * side code.
 */
using Access.Base;

namespace CalveDor.Structures
{
    public interface IBaseKill
    {
        ListReference References { get; set; }
    
    	string Notes { get; set; }
    
    	sbyte Side { get; set; }
    }
}
