/// <summary>
/// Pairs a skill identifier with a float skill level, both set through the constructor.
/// </summary>
public class SkillsTemplate
{
    public byte skillId;
    public float skillLevel;

    public SkillsTemplate (byte id, float level)
    {
        skillId = id;
        skillLevel = level;
    }
}
