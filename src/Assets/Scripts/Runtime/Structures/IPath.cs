using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Connects start and target zone references under a parent, with an image, two name strings, a
    /// description, a raw byte array of points and a Byte4 color. The interface imposes no layout
    /// on Points, which shares its byte[] type with IZone.Points.
    /// </summary>
    public  interface IPath
    {
        Reference Parent { get; set; }
    
    	Reference StartZone { get; set; }
    
    	Reference TargetZone { get; set; }
    
    	Reference Image { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	byte[] Points { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
