namespace  QuavaNorSharp.ERP.Implementations.AthERPData
{
    /// <summary>
    /// Available data types for an Item <para/>
    /// 
    /// <example>
    /// string itemName = ItemSubType.item.ToString(); //itemName = item.
    /// </example>
    /// </summary>
    public enum ItemSubType
    {
        item,
        insulation,
        seal,
        membrane,
        gasket,
        weld,
        sealtape,
    }
}
