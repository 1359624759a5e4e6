namespace QuavaNorSharp.Models.Static
{
    /// <summary>
    /// The art numbers ATH_STD_Statik.modifyMaterial takes for a material value.
    /// </summary>
    public static class MaterialEditType
    {
        /// <summary>
        /// lambda0, the reference slenderness for buckling.
        /// </summary>
        public const int lambda_knicklaenge = 11;
    }
}
