/*
 * Four-state attachment setting, where an unset value is No, the first member.
 */
namespace QuavaNorSharp.Models.Bar
{
    public enum AttachmentState { No, Always, IfClamping, Undefined };
}
