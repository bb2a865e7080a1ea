/// <summary>
/// Behaviour settings of a creature template (no member is read by the code).
/// </summary>
public class NPCAI
{
}
