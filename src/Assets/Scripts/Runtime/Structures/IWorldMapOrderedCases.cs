/*
 * Stores a case ordering as one settable string; nothing here parses or checks its format.
 */
namespace CalveDor.Structures
{
    public interface IWorldMapOrderedCases
    {
        string OrderedCases { get; set; }
    }
}
