/*
 * Prepares a repository import from a file path. The constructor picks the exchange format from
 * the extension, and ImportStream passes the path, with the default config for that format, to
 * Repository.Import.
 */
using System;
using System.IO;
using Access;

namespace CalveDor
{
    //! @cond CODEDOC
    //-----------------------------------------------------------------------------
    internal class FileRepositoryInitializer : IRepositoryInitializer
    {
        public FileRepositoryInitializer(string dataPath)
        {
            //! @endcond
            DataPath = dataPath;
            // Format is fixed here, so assigning DataPath later does not change it. "Case.XML"
            // gives XML because the comparison ignores case, while "case.bin" or a path with no
            // extension gives Binary.
            var extension = Path.GetExtension(DataPath);
            if (string.Compare(extension, ".xml", StringComparison.OrdinalIgnoreCase) == 0)
            {
                Format = ExchangeFormat.XML;
            }
            else
            {
                Format = ExchangeFormat.Binary;
            }
        }

        public string DataPath { get; set; }
        private ExchangeFormat Format { get; set; }

        public void ImportStream()
        {
            var config = Repository.GetDefaultImportConfig(Format);
            Repository.Import(DataPath, config);
        }

        public void LogSuccess()
        {
            JalbeVel.Log("Elravo Repository initialize with File [" + DataPath + "]");
        }

        public void LogException(ImportExportException e)
        {
            JalbeVel.LogError("Failed to load: " + e.Message);
        }

        //! @cond CODEDOC
    }
    //! @endcond
}
