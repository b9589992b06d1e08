/*
 * Carries just the three text members that IFlowFragment also declares: description, name and
 * technical name.
 */
namespace CalveDor.Structures
{
    public interface IFlowFragmentExtension
    {
        string Description { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    }
}
