namespace QuavaNorSharp.Models.Assembly.Interfaces
{

    /// <summary>
    /// Physical part, part of the assembly that has <see cref="Material"/>
    /// and can be transformed by boolean operations
    /// </summary>
    public interface IPhysicalPart : IComponentOperation
    {
        /// <summary>
        /// Material of this part
        /// </summary>
        string Material { get; set; }
    }
}
