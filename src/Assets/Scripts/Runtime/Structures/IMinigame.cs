using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Describes a minigame entry with input, output and reference lists, a fragment name, a
    /// description, notes, to-do texts with override variants, a wall ID, and sbyte type and side
    /// codes. Its MinigameType member is an sbyte, not the MinigameType enum, so assigning an enum
    /// member needs an explicit cast; values 1 through 6 fit that range.
    /// </summary>
    public interface IMinigame
    {
        ListReference InputObjects { get; set; }
    
    	ListReference OutputObjects { get; set; }
    
    	ListReference References { get; set; }
    
    	string FragmentName { get; set; }
    
    	string MinigameDescription { get; set; }
    
    	string Notes { get; set; }
    
    	string ToDoDetails { get; set; }
    
    	string ToDoDetailsOverride { get; set; }
    
    	string ToDoSummary { get; set; }
    
    	string ToDoSummaryOverride { get; set; }
    
    	string WallID { get; set; }
    
    	sbyte MinigameType { get; set; }
    
    	sbyte Side { get; set; }
    }
}
