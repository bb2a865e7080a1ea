/// <summary>
/// Bus event carrying a name and a count out of countMax for the attack panel.
/// </summary>
public class EventAttackObjectPanel : WorldEvents
{
    public string name;
    public int count;
    public int countMax;

    public EventAttackObjectPanel(string name, int count, int countMax)
    {
        this.name = name;
        this.count = count;
        this.countMax = countMax;
    }
}
