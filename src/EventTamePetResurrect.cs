/// <summary>
/// Holds the NPCTemplate passed to the constructor, naming the tamed pet resurrected.
/// </summary>
public class EventTamePetResurrect : WorldEvents
{
    public NPCTemplate Template;
    public EventTamePetResurrect(NPCTemplate template)
    {
        Template = template;
    }
}
