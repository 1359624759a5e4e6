using System.ComponentModel;

namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Base points to set an reference point for menus and windows <para/>
    /// <seealso cref="Rendering"/>
    /// </summary>
    public enum BasePoints
    {
        /// <summary>
        /// The reference point is at Top Left
        /// </summary>
        [Description("Top Left")]
        TL, 

        /// <summary>
        /// The reference point is at Top Center
        /// </summary>
        [Description("Top Center")]
        TC, 

        /// <summary>
        /// The reference point is at Top Right
        /// </summary>
        [Description("Top Right")]
        TR, 

        /// <summary>
        /// The reference point is at Center Left
        /// </summary>
        [Description("Center Left")]
        CL, 

        /// <summary>
        /// The reference point is at Center Center
        /// </summary>
        [Description("Center Center")]
        CC, 

        /// <summary>
        /// The reference point is at Center Right
        /// </summary>
        [Description("Center Right")]
        CR, 

        /// <summary>
        /// The reference point is at Bottom Left
        /// </summary>
        [Description("Bottom Left")]
        BL,

        /// <summary>
        /// The reference point is at Bottom Center
        /// </summary>
        [Description("Bottom Center")]
        BC,

        /// <summary>
        /// The reference point is at Bottom Right
        /// </summary>
        [Description("Bottom Right")]
        BR, 
    }
}
