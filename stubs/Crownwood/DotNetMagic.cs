// Stand-in for the Crownwood DotNetMagic UI library (a vendor's, not served by any registry).
// The plug-in imports five of its namespaces and keeps MenuCommand fields that it never fills;
// a namespace of a referenced assembly exists only while it holds a type, hence the markers.
namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>
    /// A command of a DotNetMagic menu.
    /// </summary>
    public class MenuCommand
    {
    }
}

namespace Crownwood.DotNetMagic.Common
{
    internal static class NamespaceMarker { }
}

namespace Crownwood.DotNetMagic.Docking
{
    internal static class NamespaceMarker { }
}

namespace Crownwood.DotNetMagic.Controls
{
    internal static class NamespaceMarker { }
}

namespace Crownwood.DotNetMagic.Forms
{
    internal static class NamespaceMarker { }
}
