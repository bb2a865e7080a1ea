/// <summary>
/// Holds one SkillsEnum value passed to the constructor, naming the skill used.
/// </summary>
public class EventUseSkill : WorldEvents
{
    public SkillsEnum skill;

    public EventUseSkill(SkillsEnum skill)
    {
        this.skill = skill;
    }
}
