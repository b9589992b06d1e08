// Stand-in for the Elravo runtime "Access" (namespace Access.Draft): connections between flow nodes.
// Only what CalveDor's code calls; see README.md.
using System.Collections.Generic;
using Access.Base;

namespace Access.Draft
{
    public interface IConnectable
    {
        List<Connection> Connections { get; }
    }

    public class Connection
    {
        internal Connection(IDataObject aConnection)
        {
            Target = Instance.ConnectionTarget(aConnection);
        }

        public Reference Target { get; }
    }

    public class ConnectionPart
    {
        public ConnectionPart(IDataObject aConnection)
        {
            Target = Instance.ConnectionTarget(aConnection);
        }

        public Reference Target { get; }

        public struct Layout
        {
            public Interop.Native.Reference Target;
        }
    }
}
