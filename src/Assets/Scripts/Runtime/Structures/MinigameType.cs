/*
 * Names six minigame kinds, backed by int, with values 1 through 6.
 */
namespace CalveDor.Structures
{
    /// <summary>
    /// No member has value 0, so default(MinigameType) or a zero cast from IMinigame.MinigameType
    /// matches none of the named kinds.
    /// </summary>
    public enum MinigameType : int
    {
        FindObject = 1,
    
    	ExtractSubstance = 2,
    
    	IsolateSubstance = 3,

        ExtractInfo = 4,
    
    	StealInfo = 5,
    
    	LogicLink = 6
    }
}
