using Access.Base;

namespace CalveDor.Structures
{
    /// <summary>
    /// Holds listener and vignette lists, a generic character name, three numbered vignette names,
    /// three numbered sbyte vignette types and an sbyte emotion. ITexto declares the same members,
    /// and dropping GenericCharacterName leaves the member set of ISubDialog.
    /// </summary>
    public interface IPhoneCall
    {
        ListReference Listeners { get; set; }
    
    	ListReference Vignettes { get; set; }
    
    	string GenericCharacterName { get; set; }
    
    	string VignetteName1 { get; set; }
    
    	string VignetteName2 { get; set; }
    
    	string VignetteName3 { get; set; }
    
    	sbyte Emotion { get; set; }
    
    	sbyte VignetteType1 { get; set; }
    
    	sbyte VignetteType2 { get; set; }
    
    	sbyte VignetteType3 { get; set; }
    }
}
