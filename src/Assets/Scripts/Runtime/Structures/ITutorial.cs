namespace CalveDor.Structures
{
    /// <summary>
    /// Describes a tutorial by an explanation string, a target object asset name, two byte members,
    /// FocusHalo and PointingHand, and an sbyte type.
    /// </summary>
    public interface ITutorial
    {
        string Explanation { get; set; }
    
    	string TargetObjectAssetName { get; set; }
    
    	byte FocusHalo { get; set; }

        byte PointingHand { get; set; }

        sbyte Type { get; set; }
    }
}
