/*
 * Holds a parent, an image, two name strings, a description, a raw byte array of points, a child
 * list, a byte shape type and a Byte4 color.
 */
using Access.Base;

namespace CalveDor.Structures
{
    public interface IZone
    {
        Reference Parent { get; set; }
    
    	Reference Image { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	byte[] Points { get; set; }
    
    	ListReference Children { get; set; }
    
    	byte ShapeType { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
