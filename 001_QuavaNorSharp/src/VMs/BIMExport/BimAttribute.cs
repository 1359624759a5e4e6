/*
 * Delegate type that takes a BimAttributeVM sender, a property name and the new value.
 */
namespace QuavaNorSharp.VMs.BIMExport {

    public delegate void AttributeChangingHandler(BimAttributeVM sender, string propertyName, object newValue);
}
