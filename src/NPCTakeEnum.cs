/// <summary>
/// How a creature can be obtained as a pet.
/// </summary>
public enum NPCTakeEnum
{
    crystal_gacha,
    gold_gacha,
    offers,
    egg_laying
}
