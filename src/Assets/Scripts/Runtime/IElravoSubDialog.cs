/*
 * Declares the settable fields of one dialogue line, implemented by SubDialogDialogueFragment and
 * TextoDialogueFragment, whose non-default constructors copy repository data into them.
 */
using Access.Base;
using SubDialogDialogueFragment = CalveDor.Structures.SubDialogDialogueFragment;
using TextoDialogueFragment = CalveDor.Structures.TextoDialogueFragment;

namespace CalveDor
{
    public interface IElravoSubDialog : IElravoObject
    {
        Reference Speaker { get; set; }
        string TechnicalName { get; set; }
        string StageDirections { get; set; }
        string Text { get; set; }
        string MenuText { get; set; }
        ListReference Listeners { get; set; }
        /// <summary>
        /// Holds an Emotions value as sbyte; that enum starts at Neutral = 1, so 0 names no member.
        /// </summary>
        sbyte Emotion { get; set; }
        ListReference Vignettes { get; set; }
        sbyte VignetteType1 { get; set; }
        sbyte VignetteType2 { get; set; }
        sbyte VignetteType3 { get; set; }
        string VignetteName1 { get; set; }
        string VignetteName2 { get; set; }
        string VignetteName3 { get; set; }
    }
}
