// Stand-in for UnityEngine.Purchasing's IExtensionProvider (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
    }
}
