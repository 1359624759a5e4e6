namespace QuavaNorSharp.VMs.GdxFolder {

    /// <summary>
    /// view directions for preview images
    /// </summary>
    public enum GdxView {

        /// <summary>
        /// the images preferred way to be displayed when single use
        /// </summary>
        Default,

        /// <summary>
        /// Compass view directions; U is the last of them.
        /// </summary>
        N,
        E,
        S,
        W,
        SE,
        SW,
        NE,
        NW,
        U,

        /// <summary>
        ///  similar to Left 
        /// </summary>
        NormViewLeft,

        /// <summary>
        /// similar to Top 
        /// </summary>
        NormViewTop,

        /// <summary>
        /// similar to Front 
        /// </summary>
        NormViewFront,

        /// <summary>
        /// similar to 3D 
        /// </summary>
        NormView3D,

        /// <summary>
        /// similar to Right 
        /// </summary>
        NormViewRight,

        /// <summary>
        /// similar to Bottom 
        /// </summary>
        NormViewBottom,

        /// <summary>
        /// similar to Back 
        /// </summary>
        NormViewBack,

        /// <summary>
        /// similar to Undefined 
        /// </summary>
        NormViewUndefined,


        /// <summary>
        ///  similar to Axis 
        /// </summary>
        BarViewAxis,

        /// <summary>
        /// similar to Primitive 
        /// </summary>
        BarViewPrimitive,

        /// <summary>
        /// similar to Constraint 
        /// </summary>
        BarViewConstr,

        /// <summary>
        /// similar to Normalized 
        /// </summary>
        BarViewNorm,

        /// <summary>
        /// similar to Rectangle 
        /// </summary>
        BarViewRect,

        /// <summary>
        /// similar to BoundingBox 
        /// </summary>
        BarViewBounds
    }
}
