/// <summary>
/// Skills a player can use; the payload of EventNewSkill and EventUseSkill.
/// </summary>
public enum SkillsEnum
{
    Heal
}
