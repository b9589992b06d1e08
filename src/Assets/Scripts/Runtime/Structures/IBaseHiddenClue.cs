/*
 * Holds clue, reference and tutorial lists, a fragment name, notes, to-do texts with override
 * variants, a wall ID, and sbyte position and side codes. Its members equal
 * IBaseHiddenObjectScene's set plus the Clues and Tutorials lists, with no inheritance linking the
 * two.
 */
using Access.Base;

namespace CalveDor.Structures
{
    public interface IBaseHiddenClue
    {
        ListReference Clues { get; set; }
    
    	ListReference References { get; set; }
    
    	ListReference Tutorials { get; set; }
    
    	string FragmentName { get; set; }
    
    	string Notes { get; set; }
    
    	string ToDoDetails { get; set; }
    
    	string ToDoDetailsOverride { get; set; }
    
    	string ToDoSummary { get; set; }
    
    	string ToDoSummaryOverride { get; set; }
    
    	string WallID { get; set; }
    
    	sbyte Position { get; set; }
    
    	sbyte Side { get; set; }
    }
}
