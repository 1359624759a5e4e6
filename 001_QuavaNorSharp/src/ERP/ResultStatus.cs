/*
 * Status codes for ERP operations.
 */
namespace QuavaNorSharp.ERP
{
    public enum ResultStatus
    {
        Ok = 0,
        Cancel = 1,

        /// <summary>
        /// Members without a value continue from Cancel, so InputIsNull is 2 and ProjectCompleted
        /// is 7.
        /// </summary>
        InputIsNull,
        InvalidItem,
        MissingItemNumber,
        WrongItemNumber,
        ProjectNotFound,
        ProjectCompleted

    }
}
