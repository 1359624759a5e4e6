using QuavaNorSharp.Data;
using Cpl_Net;

namespace QuavaNorSharp.Models.BarBgr
{
    /// <summary>
    /// Enum for applying bump only to panel or bar or both
    /// </summary>
    public enum ApplyType
    {
        /// <summary>
        /// Selects whether the bump applies to the profile, the panel, or both.
        /// </summary>
        Profile,
        Panel,
        ProfileAndPanel
    }

}
