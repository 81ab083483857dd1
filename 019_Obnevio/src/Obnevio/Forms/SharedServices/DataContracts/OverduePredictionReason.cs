namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>Why a task or instance is predicted to be overdue; no reason is given by the code here.</summary>
    public enum OverduePredictionReason
    {
    }
}
