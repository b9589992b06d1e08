using System.Collections.Generic;
using Access.Base;
using Access.Draft;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds connections, a parent reference, child and attachment lists, an image, two name
    /// strings, a description and a Byte4 color, member for member like IDialogue.
    /// IFlowFragmentExtension repeats only its Description, Name and TechnicalName strings.
    /// </summary>
    public interface IFlowFragment
    {
        List<Connection> Connections { get; set; }
    
    	Reference Parent { get; set; }
    
    	ListReference Children { get; set; }
    
    	ListReference Attachments { get; set; }
    
    	Reference Image { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string Description { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
