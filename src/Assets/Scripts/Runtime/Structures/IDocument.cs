using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds a list of child references together with Name and TechnicalName strings.
    /// </summary>
    public interface IDocument
    {
        ListReference Children { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    }
}
