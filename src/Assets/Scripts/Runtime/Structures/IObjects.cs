using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds a list of link references, a name override string and notes.
    /// </summary>
    public interface IObjects
    {
        ListReference Links { get; set; }
    
    	string NameOverride { get; set; }
    
    	string Notes { get; set; }
    }
}
