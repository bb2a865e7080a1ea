namespace Survival.Incendent
{
    /// <summary>
    /// The quest side of an incident definition (the "quest" key of Incendent). Declared in this
    /// namespace so Incendent.Quest resolves to a type rather than to the namespace Survival.Quest.
    /// No member of it is read yet.
    /// </summary>
    public class Quest
    {
    }
}
