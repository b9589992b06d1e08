using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds a tutorial list, a fragment name, to-do texts with override variants, a wall ID and an
    /// sbyte side code, and declares neither a References list nor Notes.
    /// </summary>
    public interface INextCase
    {
        ListReference Tutorials { get; set; }
    
    	string FragmentName { get; set; }
    
    	string ToDoDetails { get; set; }
    
    	string ToDoDetailsOverride { get; set; }
    
    	string ToDoSummary { get; set; }
    
    	string ToDoSummaryOverride { get; set; }
    
    	string WallID { get; set; }
    
    	sbyte Side { get; set; }
    }
}
