using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds a parent reference and a single Connection reference, two name strings, a description
    /// and a Byte4 color; unlike IHub it stores one Reference rather than a List of Connection.
    /// </summary>
    public interface IJump
    {
        Reference Parent { get; set; }
    
    	Reference Connection { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
