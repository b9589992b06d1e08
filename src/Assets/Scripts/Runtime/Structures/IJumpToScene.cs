using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Pairs a tutorial reference list and a fragment name with an sbyte scene code.
    /// </summary>
    public interface IJumpToScene
    {
        ListReference Tutorials { get; set; }
    
    	string FragmentName { get; set; }
    
    	sbyte Scene { get; set; }
    }
}
