using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds parent and image references, two name strings, a description, a Byte4 color and a
    /// float X/Y position, mirroring ILink with Image where ILink has Target.
    /// </summary>
    public interface ISpot
    {
        Reference Parent { get; set; }
    
    	Reference Image { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	Byte4 Color { get; set; }
    
    	float PositionX { get; set; }
    
    	float PositionY { get; set; }
    }
}
