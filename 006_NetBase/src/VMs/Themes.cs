#nullable enable

using NetBase.Extensions;

namespace NetBase.VMs
{
    /// <summary>
    /// Theme variants.
    /// </summary>
    public enum Themes { Dark, Light }
}
