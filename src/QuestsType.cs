/// <summary>
/// What a quest objective targets (Objective.thing). No member is named by the code yet; values
/// are read by name or number.
/// </summary>
public enum QuestsType
{
}
