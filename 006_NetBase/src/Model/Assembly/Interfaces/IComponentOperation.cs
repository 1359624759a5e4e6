/*
 * Boolean operation kinds for components; Unknown comes first, so the default value is Unknown,
 * not None.
 */
using NetBase.Model.General;

namespace NetBase.Model.Assembly.Interfaces
{
    public enum ComponentOperation
    {
        Unknown,
        None, Union, Difference, Intersection
    }

    public interface IComponentOperation : ICuttable
    {
        ComponentOperation Operation { get; set; }
    }
}
