// Stand-in for UnityEngine.Purchasing.MiniJSON's Json (Unity IAP is not here); the game only imports the namespace.
namespace UnityEngine.Purchasing.MiniJSON
{
    public static class Json
    {
    }
}
