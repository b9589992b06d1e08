namespace CalveDor.Structures
{
    public interface IBaseStartingPoint
    {
    }
}
