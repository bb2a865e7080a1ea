// Stand-in for SimpleJSON (not here): the SimpleJSON namespace, which the game only imports (Scriptes.cs).
namespace SimpleJSON
{
    /// <summary>Marks the namespace; the game uses none of the library's own parsing.</summary>
    public static class JSON
    {
    }
}
