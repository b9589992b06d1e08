using System;
using System.Collections.Generic;
using Access.Base;
using Access.Draft;
using Access.Interop;
using CalveDor.Structures;

namespace CalveDor
{
    /// <summary>
    /// Internal engine contract over a loaded repository: start node, fragment lookup, completion
    /// tracking and progression flags.
    /// </summary>
    internal interface IWrapper
    {
        /// <summary>
        /// The flag tells the engine whether it runs on iOS. The example passes false.
        /// </summary>
        void Init(bool isRuntimeiOS);

        /// <summary>
        /// The start node of the flow, set by SetupDefaultFirstFragment or
        /// SetupFirstFragmentFromObjectId. The example treats an ObjectId of zero here as no case
        /// loaded.
        /// </summary>
        Access.Interop.Native.Reference FirstFragment { get; }

        /// <summary>
        /// The fragment loader is optional and defaults to null.
        /// </summary>
        void SetupRepository(IRepositoryInitializer repository, IFragmentLoader fragmentLoader = null);

        void SetupAvailableTasks();

        /// <summary>
        /// The example treats a null result as no character of that name.
        /// </summary>
        BaseCharacter GetMainCharacterByName(string name);

        //Converting Elravo to Zalmetra Classes
        ///<summary>
        ///Update the engine when a fragment is complete
        ///</summary>
        ///<param name = "id">The object Id of the completed fragment</param>
        void CompleteFragment(uint id);

        ///<summary>
        ///Emit the list of flags that are currently true
        ///</summary>
        ///<returns>
        ///The list of flags
        ///</returns>
        string GetProgression();

        ///<summary>
        ///Set the list of flags that are currently true
        ///</summary>
        ///<param name ="progression">The list of flags</param> 
        void SetProgression(string progression);

        void ResetProgression();

        ///<summary>
        ///Callback whenever a CompleteFragment is resolved. 
        ///</summary>
        ///<param name ="action">The action to be executed with the object Id of the newly completed fragment.</param> 
        void RegisterToFragmentCompleted(Action<uint> action);

        ///<summary>
        ///Callback removal
        ///</summary>
        ///<param name ="action">The action to be executed with the object Id of the newly completed fragment.</param> 
        void UnregisterToFragmentCompleted(Action<uint> action);

        /// <summary>
        /// Prepares the instance to got released. Disposes all internal references. Should be called when cleaning up or scene loading.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Returns all ObjectIds of the FragmentFlow-Chapters
        /// </summary>
        /// <returns>The list of ObjectIds of all FragmentFlow-Chapters</returns>
        IList<uint> GetFragmentObjectIdOfAllChapter();

        /// <summary>This method gets you the next fragment of the specifieds type, especifically of a dialog fragment. The search occurs recursively (specifically it adds the result from GetNextFragmentsRecursive)</summary>
        /// <returns> This method returns only the SubDialogs </returns>
        IList<IElravoSubDialog> GetDialogContents(Access.Interop.Native.Reference aRef, bool allowsEmptyDialogs);

        /// <summary>
        /// <para>Returns the batch of immediate available branches of the specified type starting from a certain node</para>
        /// <para><b>Precision</b>: In certain cases, dialogs will need to immediately go to the next fragment once the dialog is over, so at the end of each Dialog along the path of available dialogs, there might be some Interactive fragments. In order to process them, I call the FilterByType() method on them.</para>
        /// </summary>
        /// <typeparam name="T">The type of the fragment that should be returned</typeparam>
        /// <param name="canBeCompleted">Include completed fragments if set to true</param>
        /// <returns>A list of every possible route which leads to the fragment of the specified T-type</returns>
        IList<T> FindAvailableFragmentsOfType<T>(bool canBeCompleted = false) where T : IElravoObject;

        /// <summary>
        /// <para>Returns the batch of immediate available branches of the specified type starting from a certain node</para>
        /// <para><b>Precision</b>: In certain cases, dialogs will need to immediately go to the next fragment once the dialog is over, so at the end of each Dialog along the path of available dialogs, there might be some Interactive fragments. In order to process them, I call the FilterByType() method on them.</para>
        /// </summary>
        /// <typeparam name="T">The type of the fragment that should be returned</typeparam>
        /// <param name="canBeCompleted">Include completed fragments if set to true</param>
        /// <returns>A list of fragments that are next but not possible routes</returns>
        IList<T> FindFragmentsOfType<T>(bool canBeCompleted = false) where T : IElravoObject;


        /// <summary>
        /// Gets the references of the next "ConnectTo" objects of the sent reference in the form of a dictionary
        /// </summary>
        /// <returns>the results split by the type of the ConnectTo target: DialogueFragment, SubDialogDialogueFragment, Case, InteractiveFragment, Hub and NextChapter</returns>
        IDictionary<ushort, object> GetNextFragments(IElravoObject obj);

        /// <summary>
        /// Gets the references of the previous "ConnectTo" objects of the sent reference
        /// </summary>
        /// <returns>the results</returns>
        List<IElravoObject> GetPreviousFragments(IElravoObject obj);

        /// <summary>
        /// Converts an elravo fragment to its Zalmetra counterpart
        /// </summary>
        /// <typeparam name="TFlowFragment">The desired Zalmetra counterpart</typeparam>
        /// <param name="fragment">The elravo fragment</param>
        /// <returns>The converted object type</returns>
        TFlowFragment ConvertElravoType<TFlowFragment>(IElravoObject fragment) where TFlowFragment : IElravoObject;
        /// <summary>
        /// Deserializes an object from a reference. It must be one of the types defined in the OP_flow package. This method is used essentially by the Wrapper in order to make it easy to work with no casting required for each sub-functions or script.
        /// </summary>
        /// <param name="reference"></param>
        /// <returns>The deserialized object</returns>
        IElravoObject Deserialize(Reference reference);

        /// <summary>
        /// Takes no start node, so it works from the wrapper's current state.
        /// </summary>
        IList<IElravoObject> GetNextFragmentsRecursive();

        IList<T> GetFragmentsOfType<T>() where T : IElravoObject;

        /// <summary>
        /// Turns references into fragments of T. It takes the same Reference type that
        /// FindNextFragments returns, so the two calls chain directly.
        /// </summary>
        IList<T> GetListForType<T>(IList<Reference> fragments) where T : IElravoObject;

        /// <summary>
        /// Starts from a native reference, unlike GetPreviousFragments and GetNextFragments, which
        /// take a wrapped object.
        /// </summary>
        IList<Reference> FindNextFragments(Access.Interop.Native.Reference target);
        /// <summary>
        /// Keyed by ObjectId, the same uint that CompleteFragment and the completion callbacks use.
        /// </summary>
        bool IsFragmentCompleted(uint objectId);

        /// <summary>
        /// <para>Attempts to find the ObjectId of the first fragment of the given CalveDor Resource Package.</para>
        /// The System will use the `FragmentFlow` ObjectId by default.
        /// </summary>
        void SetupDefaultFirstFragment();

        /// <summary>
        /// <para>Uses a given ObjectId of a fragment to set the internal Start node.</para>
        /// Use this function when you want to start the game flow at a specific point, eg.: for DEBUG purposes.
        /// </summary>
        /// <param name="fragmentId">The target ObjectId of the fragment that shall be used as a first fragment.</param>
        void SetupFirstFragmentFromObjectId(uint fragmentId);
    }
}
