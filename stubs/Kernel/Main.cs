// Stand-in for the kernel's Main class (the native core's managed entry points behind Cpl_Net).
// Callers only call Main's static members; nothing instantiates or derives from it, so it is a
// static partial class split by topic: Main.Config.cs, Main.Messages.cs, Main.Units.cs, … (k1),
// Main.Geometry*.cs and Main.Gdx.cs (k2). Names between the two halves: disTance is k2's;
// regionVll, shellVll, st3dBarVll, getName are k1's (Main.Data.cs / Main.Build.cs).
namespace Cpl_Net
{
    public static partial class Main
    {
    }
}
