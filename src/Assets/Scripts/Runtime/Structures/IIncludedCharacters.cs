using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Splits character references into active and inactive lists; nothing here stops one reference
    /// from appearing in both.
    /// </summary>
    public interface IIncludedCharacters
    {
        ListReference ActiveCharacters { get; set; }
    
    	ListReference InactiveCharacters { get; set; }
    }
}
