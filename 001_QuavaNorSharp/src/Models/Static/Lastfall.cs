namespace QuavaNorSharp.Models.Static {
    /// <summary>
    /// specifies the type of a "Belastung" in Load Snapshot
    /// </summary>
    public enum Lastfall {
        /// <summary>
        /// The numbers identify the load shape; do not renumber them.
        /// </summary>
        Punktlast = 0,                    // single load
        VerteilteLast = 1,                // uniformly distribute load
        Dreieckslast = 2,                 // triangular load
        Trapezlast = 3,                   // trapezoidal load
        Biegemoment = 4,                  // bending moment
        Asymmetrisch = 5                  // asymmetric load
    }
}
