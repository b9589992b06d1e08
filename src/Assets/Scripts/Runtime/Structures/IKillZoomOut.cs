namespace CalveDor.Structures
{
    public interface IKillZoomOut
    {
    }
}
