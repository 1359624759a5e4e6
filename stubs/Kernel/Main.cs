// Stand-in for the kernel's Main class (the native core's managed entry points behind Cpl_Net).
// Callers only call Main's static members; nothing instantiates or derives from it, so it is a
// static partial class split by topic: Main.Config.cs, Main.Messages.cs, Main.Units.cs, …,
// Main.Geometry*.cs and Main.Gdx.cs.
namespace Cpl_Net
{
    public static partial class Main
    {
    }
}
