/// <summary>
/// Holds the NPCTemplate passed to the constructor, naming the tamed pet removed.
/// </summary>
public class EventTamePetRemove : WorldEvents
{
    public NPCTemplate Template;
    public EventTamePetRemove(NPCTemplate template)
    {
        Template = template;
    }

}
