/*
 * Starts play at the default first fragment: InitFragment sets it up on the wrapper and then marks
 * it completed by its object id.
 */
namespace CalveDor
{
    //! @cond CODEDOC
    //-----------------------------------------------------------------------------
    internal class FirstFragmentLoader : IFragmentLoader
    {
        public FirstFragmentLoader()
        {
            //! @endcond
        }

        public void InitFragment(IWrapper wrapper)
        {
            wrapper.SetupDefaultFirstFragment();
            wrapper.CompleteFragment(wrapper.FirstFragment.ObjectId);
        }

        //! @cond CODEDOC
    }
    //! @endcond
}
