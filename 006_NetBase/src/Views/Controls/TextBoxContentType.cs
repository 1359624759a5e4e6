/*
 * Kinds of quantity a text box holds, from unspecified to modified volume.
 */
namespace NetBase.Views.Controls
{
    public enum TextBoxContentType
    {
        NotSpecified = 0,
        Length = 1,
        Weight = 2,
        Area = 3,
        ModifiedArea = 4,
        Volume = 5,
        ModifiedVolume = 6
    }
}
