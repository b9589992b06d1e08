/*
 * Implements the wrapper over the Access repository API, turning raw data objects and flow
 * connections into typed IElravoObject wrappers. The constructor scans the assembly of
 * IElravoTemplate for TemplateId and ClassId static fields and builds id-to-type maps, which
 * Deserialize and the dialog walk use to pick a class to instantiate by reflection.
 * SetupRepository imports data and, when given a loader, creates the progression manager and lets
 * the loader set FirstFragment; SetupAvailableTasks then walks the flow from FirstFragment to
 * record each fragment's predecessors. CompleteFragment consumes that map to move fragments into
 * the available set once all their predecessors are done. FindPreviousFragments runs a query
 * filter that reaches back into this instance through a static field, so it cannot run while
 * another such query is executing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Access;
using Access.Base;
using Access.Draft;
using CalveDor.Structures;
using IDataObject = Access.Base.IDataObject;

namespace CalveDor
{
    internal class JalbeVelImpl : IWrapper
    {
        // ObjectCacheHelper
        private readonly Dictionary<uint, object> mObjectCache = new Dictionary<uint, object>();

        /// <summary>
        /// Filled once by the constructor; Dictionary.Add throws ArgumentException if two types
        /// declare the same TemplateId.
        /// </summary>
        private readonly IDictionary<ushort, Type> mTemplateIDToType = new Dictionary<ushort, Type>();

        private readonly IDictionary<ushort, Type> mClassIDToType = new Dictionary<ushort, Type>();

        /// <summary>
        /// Fragments currently unlocked; a fragment is removed when it is processed as completed,
        /// and its successors are added once they have no remaining predecessors.
        /// </summary>
        private List<Access.Base.Reference> mAvailableFragments = new List<Access.Base.Reference>();

        /// <summary>
        /// For each target object id, the ids of fragments connecting into it, found by walking
        /// from FirstFragment. ManageNewAvailableFragments removes ids from these same list
        /// instances, so the lists shrink as fragments complete.
        /// </summary>
        private Dictionary<uint, List<uint>> mFragmentPrevious = new Dictionary<uint, List<uint>>();

        /// <summary>
        /// Predecessors still outstanding for fragments that have been partly unlocked; an entry is
        /// dropped when its list empties.
        /// </summary>
        private Dictionary<uint, List<uint>> mUnlockProgress = new Dictionary<uint, List<uint>>();

        private Action<uint> mOnFragmentCompleted;
        
        /// <summary>
        /// Target that IsConnected compares against while a previous-fragment query is running.
        /// </summary>
        private Access.Interop.Native.Reference mTargetRef;

        /// <summary>
        /// Stays null until SetupRepository receives a loader; IsFragmentCompleted and the
        /// recursive walks dereference it without a check.
        /// </summary>
        private IProgressionManager mProgressionManager;

        /// <summary>
        /// For each class implementing IElravoTemplate or IElravoClass, reads the public static
        /// TemplateId or ClassId field and maps it to the type. The unboxing cast requires the
        /// field to be declared ushort; any other type throws InvalidCastException. A class
        /// implementing both interfaces is registered in both maps.
        /// </summary>
        public JalbeVelImpl()
        {
            var assembly = typeof(IElravoTemplate).Assembly;

            foreach (var type in assembly.GetTypes())
            {
                if (type.IsClass && typeof(IElravoTemplate).IsAssignableFrom(type))
                {
                    var templateIDField = type.GetField("TemplateId", BindingFlags.Public | BindingFlags.Static);
                    if (templateIDField != null)
                    {
                        ushort templateID = (ushort)templateIDField.GetValue(null);
                        mTemplateIDToType.Add(templateID, type);
                    }
                    else
                    {
                        JalbeVel.LogError(
                            $"{type} implemente [{nameof(IElravoTemplate)}] mais ne possede pas de membre [TemplateID].");
                    }
                }

                if (type.IsClass && typeof(IElravoClass).IsAssignableFrom(type))
                {
                    var classIDField = type.GetField("ClassId", BindingFlags.Public | BindingFlags.Static);
                    if (classIDField != null)
                    {
                        ushort classID = (ushort)classIDField.GetValue(null);
                        mClassIDToType.Add(classID, type);
                    }
                    else
                    {
                        JalbeVel.LogError(
                            $"{type} implemente [{nameof(IElravoClass)}] mais ne possede pas de membre [ClassID].");
                    }
                }
            }
        }

        /// <summary>
        /// iOS selects the All binding, every other platform the Plugin binding; this runs no
        /// repository work itself.
        /// </summary>
        public void Init(bool isRuntimeiOS)
        {
            if (isRuntimeiOS)
            {
                Capi.PluginBinding = Capi.CapiBinding.All;
            }
            else
            {
                Capi.PluginBinding = Capi.CapiBinding.Plugin;
            }
        }
        
        /*
         * Support for IL2CPP
         */
        private static void __iOSDummyMethod()
        {
            // call dummy method with references to all so far used generic types for each data object class needed by following game specific classes
            // all the methods called here will never be called, call them the same way you use them on your target code
            Prototype p = null;
            p.GetClassDataAs<Access.Draft.ConnectionPart.Layout>();
        }

        /// <summary>
        /// Set only by the two Setup*FirstFragment methods below; no other member here sets it.
        /// </summary>
        public Access.Interop.Native.Reference FirstFragment { get; private set; }

        /// <summary>
        /// Exactly one BaseStartingPoint data object is accepted. With zero or several, an error is
        /// logged and FirstFragment keeps its previous value.
        /// </summary>
        public void SetupDefaultFirstFragment()
        {
            Query query = new Query();
            query.Prototypes().With(ItemType.DataObjects, new uint[] { BaseStartingPoint.TemplateId }).Execute();

            // Result is read before the query is disposed on the last line of the method.
            if (query.Result.Count > 1)
            {
                JalbeVel.LogError("There is more then one starting point in this case. You must remove them in Elravo");

            }
            else if(query.Result.Count < 1)
            {
               JalbeVel.LogError("There is no starting point in this case. You must Add one in Elravo");
            }
            else
            {
                FirstFragment = query.Result[0].Ref;
            }
            query.Dispose();
        }

        /// <summary>
        /// Searches starting points and stars walls for the given object id; with no match
        /// FirstFragment is left unchanged and nothing is logged.
        /// </summary>
        public void SetupFirstFragmentFromObjectId(uint fragmentId)
        {
            var query = new Query();
            query.Prototypes().With(ItemType.DataObjects, new uint[] { BaseStartingPoint.TemplateId, BaseStarsWall.TemplateId }).Execute();
            foreach (var item in query.Result)
            {
                if (item.Ref.ObjectId == fragmentId)
                {
                    FirstFragment = item.Ref;
                }
            }
            query.Dispose();
        }
        
        /// <summary>
        /// Order matters: the repository is initialized and cleared, the source is imported, and
        /// local member ids are generated before the loader queries for the first fragment. Only
        /// ImportExportException is caught and handed to the initializer; other exceptions
        /// propagate.
        /// </summary>
        public void SetupRepository(IRepositoryInitializer repository, IFragmentLoader fragmentLoader = null)
        {
            Repository.Initialize();
            try
            {
                Repository.Clear();

                repository.ImportStream();
                Repository.GenerateLocalMemberIds();
                
                if (fragmentLoader != null)
                {
                    // A new manager is created on every load that has a loader, replacing any
                    // previous one and the progression it held in memory.
                    mProgressionManager = new ProgressionManager();
                    fragmentLoader.InitFragment(this);
                }
                
                repository.LogSuccess();
            }
            catch (ImportExportException iEx)
            {
                repository.LogException(iEx);
            }
        }


        /// <summary>
        /// Requires FirstFragment to be set. The maps are not cleared here; Shutdown clears them.
        /// </summary>
        public void SetupAvailableTasks()
        {
            SetupNextFragmentsRecursive(FirstFragment);
            
            // The start fragment is added and processed at once, so it is never left in the
            // available set and its direct successors with no other predecessors become available
            // immediately.
            Access.Base.Reference aRef = new Access.Base.Reference(FirstFragment);
            mAvailableFragments.Add(aRef);
            ManageNewAvailableFragments(aRef);
        }
        
        /// <summary>
        /// Depth-first walk that records, for each target, the id of every fragment connecting into
        /// it. A target is expanded only the first time it is reached (its list has one entry), so
        /// shared targets and cycles do not recurse forever. Example: with A→B, A→C, B→D and C→D, D
        /// is expanded when reached from B; reaching it from C only adds C, giving [B, C].
        /// </summary>
        private void SetupNextFragmentsRecursive(Access.Interop.Native.Reference aRef)
        {
            var targetFragments = FindNextFragments(aRef);
            foreach (Access.Base.Reference toReference in targetFragments)
            {
                List<uint> fromList;
                if (!mFragmentPrevious.TryGetValue(toReference.Ref.ObjectId, out fromList))
                {
                    fromList = new List<uint>();
                }

                fromList.Add(aRef.ObjectId);
                mFragmentPrevious[toReference.Ref.ObjectId] = fromList;
                if (fromList.Count == 1)
                {
                    SetupNextFragmentsRecursive(toReference.ToObject.Ref);
                }
            }
        }

        /// <summary>
        /// Handles one fragment becoming complete; refs not in the available set are ignored, which
        /// also covers the null returned by a failed Find in CompleteFragment. For each successor,
        /// its predecessor list is taken from mUnlockProgress, or first from mFragmentPrevious, and
        /// this fragment's id is removed. Example: D has [B, C]; completing B stores [C] in
        /// mUnlockProgress; completing C empties it, and D becomes available.
        /// </summary>
        private void ManageNewAvailableFragments(Access.Base.Reference aRef)
        {
             if (!mAvailableFragments.Contains(aRef))
             {
                 return;
             }
            
            
            mAvailableFragments.Remove(aRef);
            
            var targetFragments = FindNextFragments(aRef.Ref);
            foreach (var toReference in targetFragments)
            {
                List<uint> fromList;
                if(!mUnlockProgress.TryGetValue(toReference.Ref.ObjectId, out fromList))
                {
                    if (!mFragmentPrevious.TryGetValue(toReference.Ref.ObjectId, out fromList))
                    {
                        UnityEngine.Debug.LogError("Error : can't find next fragment in fragment list");
                        // A successor missing from both maps stops the loop here, so the remaining
                        // successors of this fragment are not processed.
                        return;
                    }

                }
                else
                {
                    mUnlockProgress.Remove(toReference.Ref.ObjectId);
                }
                
                fromList.Remove(aRef.Ref.ObjectId);

                if (fromList.Count > 0)
                {
                    mUnlockProgress[toReference.Ref.ObjectId] = fromList;
                }
                else
                {
                    mAvailableFragments.Add(toReference);
                    // A newly unlocked fragment that the progression manager already reports as
                    // completed is processed straight away, which cascades through a restored
                    // save.
                    if (IsFragmentCompleted(toReference.Ref.ObjectId))
                    {
                        ManageNewAvailableFragments(toReference);
                    }
                }
            }
        }

        /// <summary>
        /// FirstFragment, the progression manager and the type maps are kept; a later
        /// SetupRepository and SetupAvailableTasks rebuild the graph state.
        /// </summary>
        public void Shutdown()
        {
            mObjectCache.Clear();
            Repository.Shutdown();

            mAvailableFragments.Clear();
            mUnlockProgress.Clear();
            mFragmentPrevious.Clear();
        }

        #region Conversion util functions

        /// <summary>
        /// Requires TFlowFragment to have a public constructor accepting the type of fragment.Ref;
        /// otherwise Activator throws.
        /// </summary>
        public TFlowFragment ConvertElravoType<TFlowFragment>(IElravoObject fragment) where TFlowFragment : IElravoObject
        {
            return (TFlowFragment) Activator.CreateInstance(typeof(TFlowFragment), fragment.Ref);
        }

        // Used when we want a fragments like Dialog, starWall etc
        public IList<TFlowFragment> FindAvailableFragmentsOfType<TFlowFragment>(bool canBeCompleted = false) where TFlowFragment : IElravoObject
        {
            // The canBeCompleted flag is not read; the result is the current available set
            // filtered by type.
            return GetListForType<TFlowFragment>(mAvailableFragments);
        }

        // Used when we want a fragments like Dialog, starWall etc
        public IList<T> FindFragmentsOfType<T>(bool canBeCompleted = false) where T : IElravoObject
        {
            // Queries templates of four classes, then narrows the results to T by its TemplateId
            // or ClassId; canBeCompleted is not read.
            Query q = new Query();
            var classIds = new uint[] // All types of DataObject you need
            {
                Structures.FlowFragment.ClassId,
                Structures.Dialogue.ClassId,
                Spot.ClassId,
                Location.ClassId,
            };
            
            q.Prototypes().With(ItemType.Templates, classIds);
            // Get the results of the query as references to data objects.
            var results = q.Execute().Result;
            q.Dispose();
            
            return GetListForType<T>(results);
        }
        
        /// <summary>
        /// Builds the list of chapter start ids: FirstFragment first, then each stars wall in query
        /// order, skipping duplicates. The loop runs one extra pass that re-checks the last
        /// reference, which is already present. Example: walls W1, W2 give [First, W1, W2]; no
        /// walls give [First].
        /// </summary>
        public IList<uint> GetFragmentObjectIdOfAllChapter()
        {
            var chapterIDs = new List<uint>();
            var starsWalls = FindFragmentsOfType<BaseStarsWall>();

            int i = -1;
            var aRef = FirstFragment;
            chapterIDs.Add(FirstFragment.ObjectId);
            for (int index = 0; index < starsWalls.Count+1; index++)
            {
                i++;
                if (starsWalls.Count > i)
                {
                    aRef = starsWalls[i].Ref;
                }
                
                
                if (!chapterIDs.Contains(aRef.ObjectId))
                {
                    chapterIDs.Add(aRef.ObjectId);
                }
            }

            return chapterIDs;
        }

        /// <summary>
        /// Buckets the direct successors by template id, one IList of each listed type per key,
        /// empty when none match. Two listed types sharing a TemplateId would make Add throw.
        /// </summary>
        public IDictionary<ushort, object> GetNextFragments(IElravoObject obj)
        {
            Dictionary<ushort, object> objs = new Dictionary<ushort, object>();
            var targetFragments = FindNextFragments(obj.Ref);
            objs.Add(BaseArrest.TemplateId,GetListForType<BaseArrest>(targetFragments));
            objs.Add(ArrestDialog.TemplateId,GetListForType<ArrestDialog>(targetFragments));
            objs.Add(BaseDialogue.TemplateId,GetListForType<BaseDialogue>(targetFragments));
            objs.Add(ExaminationDialog.TemplateId,GetListForType<ExaminationDialog>(targetFragments));
            objs.Add(MeetingDialog.TemplateId,GetListForType<MeetingDialog>(targetFragments));
            objs.Add(BaseHiddenClue.TemplateId,GetListForType<BaseHiddenClue>(targetFragments));
            objs.Add(BaseHiddenObjectScene.TemplateId,GetListForType<BaseHiddenObjectScene>(targetFragments));
            objs.Add(BaseKill.TemplateId,GetListForType<BaseKill>(targetFragments));
            objs.Add(KillDialog.TemplateId,GetListForType<KillDialog>(targetFragments));
            objs.Add(Minigame.TemplateId,GetListForType<Minigame>(targetFragments));
            objs.Add(BaseStarsWall.TemplateId,GetListForType<BaseStarsWall>(targetFragments));
            objs.Add(BaseTimeWall.TemplateId,GetListForType<BaseTimeWall>(targetFragments));
            objs.Add(NextCase.TemplateId,GetListForType<NextCase>(targetFragments));
            objs.Add(IncludedCharacters.TemplateId,GetListForType<IncludedCharacters>(targetFragments));
            objs.Add(BreakingChange.TemplateId,GetListForType<BreakingChange>(targetFragments));
            return objs;
        }
        
        /// <summary>
        /// Deserialize returns null for data objects whose template and class ids are not mapped,
        /// and such nulls are added to the list.
        /// </summary>
        public List<IElravoObject> GetPreviousFragments(IElravoObject obj)
        {
            var targetFragments = FindPreviousFragments(obj.Ref);
            var objs = new List<IElravoObject>();
            foreach (var fragmentRef in targetFragments)
            {
                objs.Add(Deserialize(fragmentRef));
            }
          
            return objs;
        }

        /// <summary>
        /// Throws NullReferenceException if no loader was passed to SetupRepository, since the
        /// manager is only created then.
        /// </summary>
        public bool IsFragmentCompleted(uint objectId)
        {
            return mProgressionManager.IsFragmentCompleted(objectId);
        }

        #endregion

        /// <summary>
        /// Matches on TemplateId when T declares it, otherwise on ClassId; a T with neither field
        /// makes GetField return null and the GetValue call throw. Matches are built by passing the
        /// reference to T's constructor.
        /// </summary>
        public IList<T> GetListForType<T>(IList<Access.Base.Reference> fragments) where T : IElravoObject
        {
            List<T> components = new List<T>();

            FieldInfo field = typeof(T).GetField("TemplateId", BindingFlags.Public | BindingFlags.Static);
            if (field != null)
            {
                var templateID = (ushort) field.GetValue(null);
                foreach (var fragmentRef in fragments)
                {
                    if (fragmentRef.ToObject.TemplateId == templateID)
                    {
                        T fragment = (T)Activator.CreateInstance(typeof(T), fragmentRef);
                        components.Add(fragment);
                    }
                }
            }
            else
            {
                var classId = (ushort) typeof(T).GetField("ClassId", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                foreach (var fragmentRef in fragments)
                {
                    if (fragmentRef.ToObject.ClassId == classId)
                    {
                        T fragment = (T)Activator.CreateInstance(typeof(T), fragmentRef);
                        components.Add(fragment);
                    }
                }
            }

            return components;
        }

        /// <summary>
        /// The template mapping wins over the class mapping. Unlike GetListForType, the constructor
        /// receives the data object rather than the reference.
        /// </summary>
        public IElravoObject Deserialize(Access.Base.Reference reference)
        {
            IDataObject obj = reference.ToObject;

            var type = GetTypeFromTemplateID(obj.TemplateId) ?? GetTypeFromClassID(obj.ClassId);
                
            if (type == null)
            {
                return null;
            }

            return (IElravoObject) Activator.CreateInstance(type, obj);
        }
        
        /// <summary>
        /// Collects every fragment reachable from FirstFragment that is not yet completed.
        /// </summary>
        public IList<IElravoObject> GetNextFragmentsRecursive()
        {
            List<Access.Base.Reference> fragmentRefs = new List<Access.Base.Reference>();
            GetNextFragmentsRecursive(ref fragmentRefs, FirstFragment);
      
            var objs = new List<IElravoObject>();
            foreach (var fragmentRef in fragmentRefs)
            {
                objs.Add(Deserialize(fragmentRef));
            }
          
            return objs;
        }
        
        /// <summary>
        /// Completed fragments are walked through but not recorded, so the duplicate check only
        /// stops repeats of fragments already in the list.
        /// </summary>
        private void GetNextFragmentsRecursive(ref List<Access.Base.Reference> list, Access.Interop.Native.Reference aRef)
        {
            var targetFragments = FindNextFragments(aRef);
            foreach (var reference in targetFragments)
            {
                if (IsListAlreadyContainsReference(list, reference))
                {
                    continue;
                }

                if (!mProgressionManager.IsFragmentCompleted(reference))
                {
                    list.Add(reference);
                }
                
                GetNextFragmentsRecursive(ref list, reference.ToObject.Ref);
            }
        }
        
        /// <summary>
        /// Starts a walk from FirstFragment that collects reachable fragments by completion state.
        /// </summary>
        private IList<Access.Base.Reference> FindAvailableFragments(bool canBeCompleted = false)
        {
            IList<Access.Base.Reference> fragmentRefs = new List<Access.Base.Reference>();
            
            GetAvailableFragments(FirstFragment, ref fragmentRefs, canBeCompleted);

            return fragmentRefs;
        }
        
        /// <summary>
        /// A completed fragment is added only when canBeCompleted is set, and the walk continues
        /// past it. An incomplete fragment is added when all its predecessors are complete, and the
        /// walk stops there.
        /// </summary>
        private void GetAvailableFragments(Access.Interop.Native.Reference aRef, ref IList<Access.Base.Reference> list, bool canBeCompleted)
        {
            var targetFragments = FindNextFragments(aRef);
            foreach (var reference in targetFragments)
            {
                if (IsListAlreadyContainsReference(list, reference))
                {
                    continue;
                }

                if (mProgressionManager.IsFragmentCompleted(reference))
                {
                    if (canBeCompleted)
                    {
                        list.Add(reference);
                    }
                    GetAvailableFragments(reference.ToObject.Ref, ref list, canBeCompleted);
                }
                else if (IsAllPreviousFragmentCompleted(reference.Ref))
                {
                    list.Add(reference);
                }
            }
        }

        /// <summary>
        /// One step along the flow: each connection segment's target is returned, except that a
        /// Jump node is replaced by the target of its own connection, so callers see the jump's
        /// destination. A target reached by several segments appears once per segment.
        /// </summary>
        public IList<Access.Base.Reference> FindNextFragments(Access.Interop.Native.Reference target)
        {
            FlowTraverse trav = new FlowTraverse(target, 0);
            trav.Update(TraversalFlags.Connections);

            IList<Access.Base.Reference> results = new List<Access.Base.Reference>();
            
            foreach (List<Access.Draft.ConnectionPart> connection in trav.GetConnections())
            {
                foreach (Access.Draft.ConnectionPart segment in connection)
                {
                    if (segment.Target.ToObject.ClassId == Structures.Jump.ClassId)
                    {
                        Structures.Jump jump = new Structures.Jump(segment.Target);
                        Access.Draft.ConnectionPart conn = new Access.Draft.ConnectionPart(jump.Connection.ToObject);
                        results.Add(conn.Target);

                    }
                    else
                    {
                        results.Add(segment.Target);
                    }
                }
            }

            return results;
        }
        
        private IList<Access.Base.Reference> FindPreviousFragments(Access.Interop.Native.Reference target)
        {
            mTargetRef = target;
            
            Query q = new Query();
            var classIds = new uint[] // All types of elravoData you need
            {
                Structures.FlowFragment.ClassId,
                Structures.Dialogue.ClassId
            };

            // The query filter is a static callback that reads the instance from a static field,
            // so a second filter query while one is running is refused.
            if (mCurrentInstanceHelper != null)
            {
                throw new Exception("Concurrent access to filter is not supported");
            }

            mCurrentInstanceHelper = this;

            // The filter calls IsConnectedToTarget for each candidate, which compares its
            // connections against mTargetRef set above.
            q.Prototypes().With(ItemType.Templates, classIds)
                .FilterBy(IsConnectedToTarget);

            var results = q.Execute().Result;

            mCurrentInstanceHelper = null;
            q.Dispose();
            
            return results;
        }

        /// <summary>
        /// Linear scan comparing object ids of the resolved data objects, not reference identity.
        /// </summary>
        private static bool IsListAlreadyContainsReference(IList<Access.Base.Reference> list, Access.Base.Reference aRef)
        {
            foreach (var reference in list)
            {
                var target = reference.ToObject.Ref;
                if (target.ObjectId == aRef.ToObject.Ref.ObjectId)
                {
                    return true;
                }
            }

            return false;
        }
        
        
        /// <summary>
        /// Returns true when the fragment has no predecessors at all.
        /// </summary>
        private bool IsAllPreviousFragmentCompleted(Access.Interop.Native.Reference aRef)
        {
            IList<Access.Base.Reference> targetFragment = FindPreviousFragments(aRef);
            
            foreach(var refTarget in targetFragment)
            {
                if (!mProgressionManager.IsFragmentCompleted(refTarget))
                {
                    return false;
                }
            }
            return true;
        }

        // This technique needs to be used because static function are not processed by AOT
        // So only way is to do a helper.
        private static JalbeVelImpl mCurrentInstanceHelper;
        
        /// <summary>
        /// Marked as a callback for the native query so it can be called under AOT; it forwards to
        /// the instance stored in mCurrentInstanceHelper, which is only set while
        /// FindPreviousFragments runs its query.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(Capi.ObjectDelegate))]
        private static bool IsConnectedToTarget(ref Access.Interop.Native.DataObject aObject, uint aId)
        {
            return mCurrentInstanceHelper.IsConnectedToTargetImpl(ref aObject, aId);
        }

        /// <summary>
        /// Only FlowFragment and Dialogue candidates are tested, matching the class ids of the
        /// query in FindPreviousFragments; anything else is rejected.
        /// </summary>
        private bool IsConnectedToTargetImpl(ref Access.Interop.Native.DataObject aObject, uint aId)
        {
            if (aObject.ClassId == Structures.FlowFragment.ClassId)
            {
                return
                    IsConnectedToTargetForType(aId, id => new Structures.FlowFragment(id));
            }

            if (aObject.ClassId == Structures.Dialogue.ClassId)
            {
                return
                    IsConnectedToTargetForType(aId, id => new Structures.Dialogue(id));
            }
            
            return false;
        }
        
        /// <summary>
        /// Builds the wrapper once per id and caches it. If the cached entry is null or of another
        /// type, as T yields null; the entry is dropped, an error is logged and the candidate is
        /// rejected.
        /// </summary>
        private bool IsConnectedToTargetForType<T>(uint aId, Func<uint,T> createDelegate) where T : class, IConnectable
        {
            if (!mObjectCache.ContainsKey(aId))
            {
                mObjectCache[aId] = createDelegate(aId);
            }

            var obj = mObjectCache[aId] as T;
            if(obj == null)
            {
                JalbeVel.LogError("NULL TARGET");
                mObjectCache.Remove(aId);
                return false;
            }
            
            return IsConnected(obj.Connections);
        }

        /// <summary>
        /// Connections with a null link, target or resolved object are skipped; a match on object
        /// id with mTargetRef accepts the candidate.
        /// </summary>
        private bool IsConnected(List<Access.Draft.Connection> connections)
        {
            foreach (var connection in connections)
            {
                if (connection != null && connection.Target != null && connection.Target.ToObject != null)
                {
                    if (connection.Target.ToObject.Ref.ObjectId == mTargetRef.ObjectId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        // Only nodes that use the elravo template
        public IList<IElravoSubDialog> GetDialogContents(Access.Interop.Native.Reference aRef, bool allowsEmptyDialogs)
        {
            IList<IElravoSubDialog> dialogContent = new List<IElravoSubDialog>();

            // Next moves past the dialog node before collecting, so the dialog itself is not part
            // of the result.
            FlowTraverse trav = new FlowTraverse(aRef, 0);
            trav.Update(TraversalFlags.RealTargetObject);
            trav.Next();
            GetDialogContent(ref dialogContent, ref trav, allowsEmptyDialogs);

            return dialogContent;
        }

        private Type GetTypeFromTemplateID(ushort templateID)
        {
            return mTemplateIDToType.TryGetValue(templateID, out Type type) ? type : null;
        }

        private Type GetTypeFromClassID(ushort classID)
        {
            return mClassIDToType.TryGetValue(classID, out Type type) ? type : null;
        }

        /// <summary>
        /// Adds the current node when its mapped type implements IElravoSubDialog, then steps to a
        /// next node while the traversal reports connections. The recursion goes one level deeper
        /// per node, so its depth equals the length of the chain. allowsEmptyDialogs is passed
        /// along but not read.
        /// </summary>
        private void GetDialogContent(ref IList<IElravoSubDialog> dialogContents, ref FlowTraverse traveller, bool allowsEmptyDialogs)
        {
            var current = traveller.GetCurrent();

            var type = GetTypeFromTemplateID(current.TemplateId) ?? GetTypeFromClassID(current.ClassId);
            if (type != null && typeof(IElravoSubDialog).IsAssignableFrom(type))
            {
                IElravoSubDialog content = Activator.CreateInstance(type, current) as IElravoSubDialog;
                
                // A plain DialogueFragment is logged as an error but still added to the result.
                if (content is Structures.DialogueFragment)
                {
                    JalbeVel.LogError($"Dialog Fragment does not use a template. Technical Name:{content.TechnicalName} with text:\n{content.Text}");
                }
                dialogContents.Add(content);
            }

            traveller.Update(TraversalFlags.Connections);
            traveller.UpdateConnections();
            if (traveller.GetConnections().Count > 0)
            {
                traveller.Next();
                GetDialogContent(ref dialogContents, ref traveller, allowsEmptyDialogs);
            }
        }

        /// <summary>
        /// Matches BaseCharacter data objects whose Name member matches the given pattern; the
        /// first result is wrapped, or null is returned when there is none.
        /// </summary>
        public BaseCharacter GetMainCharacterByName(string name)
        {
            var nameTemplate = new Access.Base.TemplateMemberId(BaseCharacter.TemplateId,
                "Name");
            
            Query q = new Query();
            var characters = new uint[] // All types of elravoData you need
            {
                BaseCharacter.TemplateId
            };

            // Get me all data objects with the above ID
            q.Prototypes().With(ItemType.DataObjects, characters)
             .WhereMember(nameTemplate, Compare.MatchesPattern, name);
    
            q.Execute();
            q.Dispose();
            
            // Create a IElravoObject out of the reference for data easy access
            return q.Result.Count > 0 ? new BaseCharacter(q.Result[0]) : null;
        }

        public void CompleteFragment(uint id)
        {
            if (mAvailableFragments != null)
            {
                // Find returns null when the id is not in the available set;
                // ManageNewAvailableFragments then ignores it.
                var aRef = mAvailableFragments.Find((item) => item.Ref.ObjectId == id);
                ManageNewAvailableFragments(aRef);
            }
            
            // Callbacks run whether or not the fragment was in the available set.
            if (mOnFragmentCompleted != null)
            {
                mOnFragmentCompleted(id);
            }

        }
        
        /// <summary>
        /// Without a progression manager an empty string is returned, and the setters below do
        /// nothing.
        /// </summary>
        public string GetProgression()
        {
            if (mProgressionManager != null)
            {
                return mProgressionManager.GetProgression();
            }

            return String.Empty;
        }
        
        public void SetProgression(string progression)
        {
            if (mProgressionManager != null)
            {
                mProgressionManager.SetProgression(progression);
            }
        }

        public void ResetProgression()
        {
            if (mProgressionManager != null)
            {
                mProgressionManager.ResetProgression();
            }
        }

        public void RegisterToFragmentCompleted(Action<uint> action)
        {
            mOnFragmentCompleted += action;
        }
        
        public void UnregisterToFragmentCompleted(Action<uint> action)
        {
            mOnFragmentCompleted -= action;
        }

        /// <summary>
        /// With a TemplateId, data objects of that template are queried; otherwise templates of the
        /// ClassId. GetListForType then filters the results again by the same id, and the query is
        /// disposed even when a step throws.
        /// </summary>
        public IList<T> GetFragmentsOfType<T>() where T : IElravoObject
        {
            Query query = new Query();
            try
            {
                FieldInfo field = typeof(T).GetField("TemplateId", BindingFlags.Public | BindingFlags.Static);
                if (field != null)
                {
                    var templateID = (ushort) field.GetValue(null);
                    query.With(ItemType.DataObjects, new uint[] { templateID });
                }
                else
                {
                    var classId = (ushort) typeof(T).GetField("ClassId", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                    query.With(ItemType.Templates, new uint[] { classId });
                }
                
                var results = query.Optimize().Execute().Result;

                return GetListForType<T>(results);
            }
            finally
            {
                query?.Dispose();
            }
        }
    }
}
