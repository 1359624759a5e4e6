/*
 * Ways a part is evaluated; Unknown comes first, so it is the default value.
 */
namespace QuavaNorSharp.VMs.AsmDefEditor {

    public enum PartEvaluation {
        Unknown,
        None,
        SolidAndList,
        Solid,
        List
    }
}
