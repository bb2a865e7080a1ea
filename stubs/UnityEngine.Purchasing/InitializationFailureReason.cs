// Stand-in for UnityEngine.Purchasing's InitializationFailureReason (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason { }
}
