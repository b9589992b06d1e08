// Stand-in for the Elravo runtime "Access" (namespace Access): a cursor that walks the case's flow
// along the connections of its nodes. Only what CalveDor's code calls; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using Access.Base;
using Access.Draft;

namespace Access
{
    [Flags]
    public enum TraversalFlags
    {
        /// <summary>The connections from the current node to nodes outside it.</summary>
        Connections = 1,

        /// <summary>The connections from the current node into its own children.</summary>
        RealTargetObject = 2
    }

    public class FlowTraverse
    {
        private Instance mCurrent;
        private List<Instance> mConnections = new List<Instance>();

        public FlowTraverse(Interop.Native.Reference aStart, int aDepth)
        {
            mCurrent = (Instance)Repository.GetObject(aStart.ObjectId);
        }

        public IDataObject GetCurrent()
        {
            return mCurrent;
        }

        public void Update(TraversalFlags aFlags)
        {
            mConnections = mCurrent.ConnectionsLeading((aFlags & TraversalFlags.RealTargetObject) != 0);
        }

        public void UpdateConnections()
        {
            Update(TraversalFlags.Connections);
        }

        public IList<List<ConnectionPart>> GetConnections()
        {
            return mConnections.Select(c => new List<ConnectionPart> { new ConnectionPart(c) }).ToList();
        }

        /// <summary>Moves to the target of the first listed connection; stays where it is when there is none.</summary>
        public void Next()
        {
            if (mConnections.Count > 0)
            {
                mCurrent = (Instance)new ConnectionPart(mConnections[0]).Target.ToObject;
            }
        }
    }
}
