/// <summary>
/// Holds the NPCTemplate passed to the constructor, naming the tamed pet that died.
/// </summary>
public class EventTamePetDie : WorldEvents
{
    public NPCTemplate Template;
    public EventTamePetDie(NPCTemplate template)
    {
        Template = template;
    }

}
