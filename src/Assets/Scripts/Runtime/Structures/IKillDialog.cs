using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Repeats the thirteen settable dialog members of IBaseDialogue: background and reference
    /// lists, a to-do reference, to-do texts with override variants, a suffix, a wall ID, and sbyte
    /// dialog-type and side codes.
    /// </summary>
    public interface IKillDialog
    {
        ListReference Backgrounds { get; set; }
    
    	ListReference References { get; set; }
    
    	Reference TodoReference { get; set; }
    
    	string FragmentName { get; set; }
    
    	string Notes { get; set; }
    
    	string ToDoDetails { get; set; }
    
    	string ToDoDetailsOverride { get; set; }
    
    	string TodoSuffix { get; set; }
    
    	string ToDoSummary { get; set; }
    
    	string ToDoSummaryOverride { get; set; }
    
    	string WallID { get; set; }
    
    	sbyte DialogType { get; set; }
    
    	sbyte Side { get; set; }
    }
}
