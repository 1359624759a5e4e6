/*
 * Anything whose cut class can be read and set.
 */
using NetBase.Model.General;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface ICuttable
    {
        CutClass CutClass { get; set; }
    }
}
