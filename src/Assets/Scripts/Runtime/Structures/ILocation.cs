using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds float X and Y scale values, an image reference, two name strings, a description, a
    /// child list and a Byte4 color; unlike IZone and ISpot it declares no Parent.
    /// </summary>
    public interface ILocation
    {
        float ScaleX { get; set; }
    
    	float ScaleY { get; set; }
    
    	Reference Image { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	ListReference Children { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
