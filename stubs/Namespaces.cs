// Stand-in for Unity: the scripts name these namespaces but call nothing in them; an empty
// namespace does not cross an assembly, so each holds one placeholder.
namespace UnityEngine.Events { internal class Placeholder { } }
namespace UnityEngine.EventSystems { internal class Placeholder { } }
