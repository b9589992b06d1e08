/*
 * Starts play at a fragment chosen by object id: InitFragment sets up that fragment on the wrapper
 * and then marks the same id completed.
 */
namespace CalveDor
{
    //! @cond CODEDOC
    //-----------------------------------------------------------------------------
    internal class SpecificFragmentLoader : IFragmentLoader
    {
        public SpecificFragmentLoader(uint firstFragmentId)
        {
            //! @endcond
            FirstFragmentId = firstFragmentId;
        }

        private uint FirstFragmentId { get; set; }

        public void InitFragment(IWrapper wrapper)
        {
            wrapper.SetupFirstFragmentFromObjectId(FirstFragmentId);
            wrapper.CompleteFragment(FirstFragmentId);
        }

        //! @cond CODEDOC
    }
    //! @endcond
}
