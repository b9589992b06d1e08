/*
 * Holds one asset's raw byte data together with its file path, two name strings and a byte type
 * code, all read-write.
 */
namespace CalveDor.Structures
{
    public interface IAsset
    {
        byte[] Data { get; set; }
    
    	string FilePath { get; set; }
    
    	string Name { get; set; }
    
    	string TechnicalName { get; set; }
    
    	byte AssetType { get; set; }
    }
}
