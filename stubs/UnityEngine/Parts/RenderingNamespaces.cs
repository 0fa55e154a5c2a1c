// Stand-in for the namespaces UnityEngine.Rendering and UnityEngine.Rendering.PostProcessing, which src names only in
// `using` directives. A namespace without a type does not exist for another assembly, hence one internal marker each.
namespace UnityEngine.Rendering { internal static class PartsNamespaceMarker { } }
namespace UnityEngine.Rendering.PostProcessing { internal static class PartsNamespaceMarker { } }
