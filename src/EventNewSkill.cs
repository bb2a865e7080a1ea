/// <summary>
/// Holds one SkillsEnum value passed to the constructor, naming the new skill.
/// </summary>
public class EventNewSkill : WorldEvents
{
    public SkillsEnum skill;

    public EventNewSkill(SkillsEnum skill)
    {
        this.skill = skill;
    }
}
