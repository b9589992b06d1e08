/*
 * Prepares a repository import from bytes held in memory. The constructor picks the exchange
 * format from the first four bytes. ImportStream passes the bytes, with the default import config
 * for that format, to Repository.ImportStream.
 */
using System.Text;
using Access;

namespace CalveDor
{
    //! @cond CODEDOC
    //-----------------------------------------------------------------------------
    internal class BytesRepositoryInitializer : IRepositoryInitializer
    {
        public BytesRepositoryInitializer(byte[] content)
        {
            //! @endcond
            if (content.Length >= 4 && Encoding.UTF8.GetString(content, 0, 4) == "ARTC")
            {
                Format = ExchangeFormat.Binary;
            }
            else
            {
                Format = ExchangeFormat.XML;
            }

            // The array is kept by reference, not copied, so any change made to it before
            // ImportStream is what gets imported.
            Content = content;
        }

        private byte[] Content { get; set; }
        private ExchangeFormat Format { get; set; }

        public void ImportStream()
        {
            var config = Repository.GetDefaultImportConfig(Format);
            Repository.ImportStream(Content, config);
        }

        public void LogSuccess()
        {
            JalbeVel.Log("Elravo Repository initialize with raw data");
        }

        public void LogException(ImportExportException e)
        {
            JalbeVel.LogError($"Failed to load case from raw data : {e.Message}");
        }

        //! @cond CODEDOC
    }
    //! @endcond
}
