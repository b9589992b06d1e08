using System.Collections.Generic;
using Access.Base;
using Access.Draft;

namespace CalveDor.Structures
{
    /// <summary>
    /// Carries the content of one fragment: a speaker reference, stage directions, body text and
    /// menu text, alongside connections, a parent reference, a technical name and a Byte4 color. It
    /// declares TechnicalName but, unlike IDialogue or IHub, no Name member.
    /// </summary>
    public interface IDialogueFragment
    {
        List<Connection> Connections { get; set; }
    
    	Reference Parent { get; set; }
    
    	Reference Speaker { get; set; }
    
    	string TechnicalName { get; set; }
    
    	string StageDirections { get; set; }
    
    	string Text { get; set; }
    
    	string MenuText { get; set; }
    
    	Byte4 Color { get; set; }
    }
}
