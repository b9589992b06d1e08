/*
 * Pairs an int resource value with two sbyte codes, one for resource type and one for state.
 */
namespace CalveDor.Structures
{
    public interface IBreakingChange
    {
        int ResourceValue { get; set; }
    
    	sbyte BreakingChangeState { get; set; }
    
    	sbyte ResourceType { get; set; }
    }
}
