namespace CalveDor
{
    /// <summary>
    /// Elravo object mapped by its class: the class holds a public static ClassId
    /// </summary>
    public interface IElravoClass
    {
    }
}
