/*
 * Exposes a single read-write case name string and no other state.
 */
namespace CalveDor.Structures
{
    public interface IBaseCase
    {
        string CaseName { get; set; }
    }
}
