// Stand-in for UnityEngine.Purchasing's PurchaseProcessingResult (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult { Complete, Pending }
}
