namespace CalveDor
{
  /// <summary>
  /// Gets triggered when the fragments are set up.
  ///
  /// This class gets instantiated by the WrapperConfig script.
  /// </summary>
  internal interface IFragmentLoader
  {
    /// <summary>
    /// Gets triggered when the fragments are set up
    /// 
    /// After this, you get a FirstFragment by the wrapper
    /// </summary>
    void InitFragment(IWrapper wrapper);
  }
}
