namespace CalveDor
{
    // vignette type for an image, same as sbyte
    public enum VignetteTypes
    {
        NotSet=0,           // Value 0 set to match with the default elravo:draft value
        /// <summary>
        /// Info is 1, and the rest count up in order, so Evidence is 7.
        /// </summary>
        Info,
        Location,
        Victim,
        Suspect,
        Target,
        Clue,
        Evidence
    };
}
