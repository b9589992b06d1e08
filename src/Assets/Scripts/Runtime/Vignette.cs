/*
 * Holds one vignette's display key, type and technical name, as filled in by
 * IElravoSubDialogExtension.GetVignetteList.
 */
namespace CalveDor
{
    public class Vignette
    {
        public Vignette(string name, VignetteTypes vignetteType, string technicalName)
        {
            Name = name;
            VignetteType = vignetteType;
            TechnicalName = technicalName;
        }

        public string Name;
        public VignetteTypes VignetteType;
        public string TechnicalName;
    }
}
