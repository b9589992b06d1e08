using Access;

namespace CalveDor
{
    /// <summary>
    /// Imports the Elravo Stream bytes, allows
    /// the Wrapper to inform about the success
    /// </summary>
    internal interface IRepositoryInitializer
    {
        void ImportStream();

        void LogSuccess();

        /// <summary>
        /// Import failures arrive typed as ImportExportException; other exception types do not fit
        /// this method.
        /// </summary>
        void LogException(ImportExportException e);
    }
}
