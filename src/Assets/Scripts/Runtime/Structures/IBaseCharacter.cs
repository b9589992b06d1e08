/*
 * Gathers a character profile as free-text strings, plus three numeric members: an int Age, a byte
 * IsSymetric and an sbyte Sex. Every member is read-write, and the interface places no range on
 * any of them, so a negative age, for example, is representable.
 */
namespace CalveDor.Structures
{
    public interface IBaseCharacter
    {
        int Age { get; set; }
    
    	string Appearance { get; set; }
    
    	string Backstory { get; set; }
    
    	string BornIn { get; set; }
    
    	string CharacterName { get; set; }
    
    	string Family { get; set; }

        string ObjectIdol { get; set; }
    
        string Objective { get; set; }
    
        string Occupation { get; set; }
    
        string Other { get; set; }
    
        string Personality { get; set; }

        string Role { get; set; }
    
        string Work { get; set; }

        byte IsSymetric { get; set; }

        sbyte Sex { get; set; }
    }
}
