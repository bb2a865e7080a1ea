// Stand-in for UnityEngine.Purchasing's ProductType (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
}
