// Stand-in for the Elravo runtime "Access": namespaces that CalveDor's code imports and does not use.
// A namespace reaches another assembly only through a type, hence one internal type each; see README.md.
namespace Access.Editor
{
    internal static class Namespace
    {
    }
}

namespace Access.FlowSimulation
{
    internal static class Namespace
    {
    }
}

namespace Access.Interface
{
    internal static class Namespace
    {
    }
}

namespace Access.Runtime
{
    internal static class Namespace
    {
    }
}

namespace Access.Interop.Extensions
{
    internal static class Namespace
    {
    }
}

namespace Access.Base.Data
{
    internal static class Namespace
    {
    }
}
