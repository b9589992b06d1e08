namespace CalveDor
{
    /// <summary>
    /// Elravo object mapped by its template: the class holds a public static TemplateId
    /// </summary>
    public interface IElravoTemplate
    {
    }
}
