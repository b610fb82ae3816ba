// Stand-in for two libraries of the CyreZo client that GUISessionPlugin.cs imports but uses
// nothing of: GUISessionLib and CYREZO.GUISessionPlugin.ModGlobal. A namespace of a referenced
// assembly exists only while it holds a type, hence the markers.
namespace GUISessionLib
{
    internal static class NamespaceMarker { }
}

namespace CYREZO.GUISessionPlugin.ModGlobal
{
    internal static class NamespaceMarker { }
}
