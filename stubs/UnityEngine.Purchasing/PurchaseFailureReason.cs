// Stand-in for UnityEngine.Purchasing's PurchaseFailureReason (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
    }
}
