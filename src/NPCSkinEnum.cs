/// <summary>
/// Skin sets of tamed creatures (no member is named by the code).
/// </summary>
public enum NPCSkinEnum
{
}
