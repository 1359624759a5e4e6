namespace QuavaNorSharp.Models.AsmDefEditor
{
    /// <summary>
    /// Flags that describe the condition of an assembly definition.
    /// </summary>
    public enum AssemblyStatus
    {
        /// <summary>
        /// The definition has parts with variants.
        /// </summary>
        ContainsVariants,
        ContainsDeprecatedParts,
        TransformationChanged,
        EvaluateProjectionActivated //Evaluate in Projection activated for at least one definition
    };
}
