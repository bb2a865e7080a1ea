// Stand-in for UnityEngine.AI's NavMeshAgent (Unity is not here).
namespace UnityEngine.AI
{
    // Marks the namespace (the game imports it and uses none of it).
    public class NavMeshAgent : Behaviour
    {
    }
}
