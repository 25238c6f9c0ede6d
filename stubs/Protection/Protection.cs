// Stand-in for the protection runtime that the code calls. The texts behind the numbers are not part
// of this source, so every lookup answers string.Empty; the start-up hooks have nothing to do here.
internal static class ResourceLookup
{
    internal static string GetString(int id) => string.Empty;

    internal static string awt(int id) => string.Empty;
}

internal static class LibraryInitializer
{
    internal static void Initialize() { }
}

namespace i
{
    internal static class ResourceLookup
    {
        internal static string awt(int id) => string.Empty;
    }
}

namespace Launcher
{
    internal static class Bootstrapper
    {
        internal static void Run() { }
    }
}

namespace SchemaManager.ActPlugin
{
    public partial class EvlaVikActPlugin
    {
        internal static void InitializeInstance(object instance) { }
    }
}

namespace Domain
{
    internal partial class UiResources
    {
        internal static void InitializeInstance(object instance) { }
    }
}
