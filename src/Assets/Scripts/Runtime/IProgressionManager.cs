/*
 * Abstract contract for tracking which flow fragments are completed, looked up by object id or by
 * reference, and for saving, restoring and clearing that record as a string.
 */
namespace CalveDor
{
    public abstract class IProgressionManager
    {
        public abstract void OnFragmentCompleted(uint aId);
        public abstract bool IsFragmentCompleted(Access.Base.Reference aRef);
        public abstract bool IsFragmentCompleted(uint objectId);
        public abstract string GetProgression();
        public abstract void SetProgression(string progression);
        public abstract void ResetProgression();
    }
}
