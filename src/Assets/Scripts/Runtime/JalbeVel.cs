/*
 * Gives the rest of the program a static entry point to the story data, forwarding every call
 * through the IWrapper interface to one JalbeVelImpl created by the static constructor. The
 * SetupRepository overloads pair a data source (a file path or an in-memory byte array) with a
 * loader that picks the first fragment: the default one, one chosen by object id, or none. Log and
 * LogError are replaceable delegates that the implementation reports through, so a host assigns
 * them to see its messages. SetupAvailableTasks needs FirstFragment, which only a loader sets, so
 * it comes after a SetupRepository call that passes one, and before the available-fragment queries
 * and CompleteFragment.
 */
using System;
using System.Collections.Generic;
using CalveDor.Structures;

namespace CalveDor
{
    public static class JalbeVel
    {
        /// <summary>
        /// The one shared implementation instance; all graph, cache and progression state lives in
        /// it for the lifetime of the process, until Shutdown clears part of it.
        /// </summary>
        private static readonly IWrapper mWrapper;

        /// <summary>
        /// Defaults are empty delegates so callers never hit null; assigning null to either field
        /// makes every later log call throw NullReferenceException.
        /// </summary>
        public static Action<string> Log = delegate { };
        public static Action<string> LogError = delegate { };

        /// <summary>
        /// Field initializers run before this body, so any LogError calls made by the
        /// implementation's constructor during its reflection scan go to the default empty
        /// delegate.
        /// </summary>
        static JalbeVel()
        {
            mWrapper = new JalbeVelImpl();
        }
        
        /// <summary>
        /// Holds the default value until a loader passed to SetupRepository sets it.
        /// </summary>
        public static Access.Interop.Native.Reference FirstFragment => mWrapper.FirstFragment;

        /// <summary>
        /// The implementation turns this flag into a Capi plugin binding mode: All for iOS, Plugin
        /// otherwise.
        /// </summary>
        public static void Init(bool isRuntimeiOS)
        {
            mWrapper.Init(isRuntimeiOS);
        }

        /// <summary>
        /// With loadFirstFragment false a null loader is passed, so no progression manager is
        /// created and FirstFragment is left unchanged; GetProgression then returns an empty string
        /// and SetProgression and ResetProgression do nothing.
        /// </summary>
        public static void SetupRepository(string dataPath, bool loadFirstFragment = true)
        {
            mWrapper.SetupRepository(
                new FileRepositoryInitializer(dataPath),
                loadFirstFragment ? new FirstFragmentLoader() : null
            );
        }

        /// <summary>
        /// Same import as the path overload, but the loader is built from the given object id.
        /// </summary>
        public static void SetupRepository(string dataPath, uint fragmentId)
        {
            mWrapper.SetupRepository(
                new FileRepositoryInitializer(dataPath),
                new SpecificFragmentLoader(fragmentId)
            );
        }

        /// <summary>
        /// Imports from an in-memory byte array instead of a file, with the start chosen by object
        /// id.
        /// </summary>
        public static void SetupRepository(byte[] content, uint fragmentId)
        {
            mWrapper.SetupRepository(
                new BytesRepositoryInitializer(content),
                new SpecificFragmentLoader(fragmentId)
            );
        }

        public static void SetupRepository(byte[] content, bool loadFirstFragment = true)
        {
            mWrapper.SetupRepository(
                new BytesRepositoryInitializer(content),
                loadFirstFragment ? new FirstFragmentLoader() : null
            );
        }
        
        public static void SetupAvailableTasks()
        {
            mWrapper.SetupAvailableTasks();
        }

        public static IList<uint> GetFragmentObjectIdOfAllChapter()
        {
            return mWrapper.GetFragmentObjectIdOfAllChapter();
        }

        // Find all fragments of the specified type.
        public static IList<T> FindFragmentsOfType<T>(bool canBeCompleted = false) where T : IElravoObject
        {
            return mWrapper.FindFragmentsOfType<T>(canBeCompleted);
        }

        public static TFlowFragment ConvertElravoType<TFlowFragment>(IElravoObject fragment) where TFlowFragment : IElravoObject
        {
            return mWrapper.ConvertElravoType<TFlowFragment>(fragment);
        }

        public static IElravoObject Deserialize(Access.Base.Reference reference)
        {
            return mWrapper.Deserialize(reference);
        }

        public static void Shutdown()
        {
            mWrapper.Shutdown();
        }

        /// <summary>
        /// The flag passed here is not read by the implementation; the result is the current
        /// available set filtered to hidden object scenes.
        /// </summary>
        public static IList<BaseHiddenObjectScene> FindAvailableHiddenObjectScenes()
        {
            return mWrapper.FindAvailableFragmentsOfType<BaseHiddenObjectScene>(true);
        }

        public static IList<T> FindAvailableFragmentsOfType<T>(bool canBeCompleted = false) where T : IElravoObject
        {
            return mWrapper.FindAvailableFragmentsOfType<T>(canBeCompleted);
        }

        /// <summary>
        /// Only the object id is forwarded; a null obj throws NullReferenceException before the
        /// call.
        /// </summary>
        public static bool IsFragmentCompleted(IElravoObject obj)
        {
            return mWrapper.IsFragmentCompleted(obj.Ref.ObjectId);
        }

        public static IDictionary<ushort, object> GetNextFragments(IElravoObject obj)
        {
            return mWrapper.GetNextFragments(obj);
        }
        
        public static List<IElravoObject> GetPreviousFragments(IElravoObject obj)
        {
            return mWrapper.GetPreviousFragments(obj);
        }

        public static IList<IElravoSubDialog> GetDialogContents(IElravoDialog elravoDialog, bool allowsEmptyDialogs = false)
        {
            return mWrapper.GetDialogContents(elravoDialog.Ref, allowsEmptyDialogs);
        }

        public static BaseCharacter GetMainCharacterByName(string name)
        {
            return mWrapper.GetMainCharacterByName(name);
        }
        
        /// <summary>
        /// The implementation moves fragments unlocked by this one into the available set, then
        /// invokes the callbacks registered below with the object id.
        /// </summary>
        public static void CompleteFragment(IElravoObject elravoObject)
        {
            mWrapper.CompleteFragment(elravoObject.Ref.ObjectId);
        }

        public static string GetProgression()
        {
            return mWrapper.GetProgression();
        }
        
        public static void SetProgression(string progression)
        {
            mWrapper.SetProgression(progression);
        }

        public static void ResetProgression()
        {
            mWrapper.ResetProgression();
        }
        
        /// <summary>
        /// Callbacks are multicast: each registered action receives the completed object id, and
        /// the same action can be removed with UnregisterToFragmentCompleted.
        /// </summary>
        public static void RegisterToFragmentCompleted(Action<uint> action)
        {
            mWrapper.RegisterToFragmentCompleted(action);
        }
        
        public static void UnregisterToFragmentCompleted(Action<uint> action)
        {
            mWrapper.UnregisterToFragmentCompleted(action);
        }

        public static IList<T> GetFragmentsOfType<T>() where T : IElravoObject
        {
            return mWrapper.GetFragmentsOfType<T>();
        }

        public static IList<T> GetListForType<T>(IList<Access.Base.Reference> fragments) where T : IElravoObject
        {
            return mWrapper.GetListForType<T>(fragments);
        }

        public static IList<IElravoObject> GetNextFragmentsRecursive()
        {
            return mWrapper.GetNextFragmentsRecursive();
        }

        public static IList<Access.Base.Reference> FindNextFragments(Access.Interop.Native.Reference target)
        {
            return mWrapper.FindNextFragments(target);
        }
    }
}
