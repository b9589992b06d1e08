using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds a parent reference, a child list, two name strings, a text body and a Byte4 color.
    /// </summary>
    public interface ITextObject
    {
        Reference Parent { get; set; }
    
    	ListReference Children { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Text { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
