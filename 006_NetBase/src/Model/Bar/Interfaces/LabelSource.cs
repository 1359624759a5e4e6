namespace NetBase.Model.Bar.Interfaces
{
    public enum LabelSource
    {
        /// <summary>
        /// The numeric values are explicit, so they must be kept if the values are stored.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// The label is preset in the bar object.
        /// </summary>
        Bar = 1,
        /// <summary>
        /// The label is preset in the library object.
        /// </summary>
        Object = 2,
        /// <summary>
        /// The label is predefined by the part itself.
        /// </summary>
        Part = 3,
    }
}
