namespace QuavaNorSharp.Models.Bar
{
    /// <summary>
    /// Enum is used as return value to be able display error to user when a certain glazing function 
    /// is called the first time and the return is <see cref="GlazingStatus.Disabled"/> and the error code
    /// will be <see cref="GlazingStatus.ContainsNoInfill"/> when no <see cref="Panel"/> is assigned.
    /// </summary>
    public enum GlazingStatus
    {
        /// <summary>
        /// The Glazing is disabled.
        /// </summary>
        Disabled,
        /// <summary>
        /// The Glazing is enabled.
        /// </summary>
        Enabled,
        /// <summary>
        /// Attached <see cref="Panel"/> contains no infill. For Wizard this means, Panel behind
        /// bar is missing a infill.
        /// </summary>
        ContainsNoInfill,
        /// <summary>
        /// Panel behind bar is not an infill panel.
        /// </summary>
        ContainsWrongPartType,
        /// <summary>
        /// Panel behind bar has no material name
        /// </summary>
        ContainsNullVariant
    }
}
