namespace QuavaNorSharp.ERP
{
    /// <summary>
    /// What an ERP system answers to an order (IERPSystem.SendOrder): Ok, or the reason it was not
    /// taken. The tree held it nowhere.
    /// </summary>
    public class ERPResult
    {
        public ERPResult(ResultStatus status) { Status = status; }

        public ResultStatus Status { get; }
    }
}
