/// <summary>
/// Base of the in-game events, with one static helper per event that raises it on Events.
/// </summary>
public class WorldEvents : GameEvent
{
    /// <summary>
    /// Each helper builds a fresh event per call and raises it on Events.instance, so callers need
    /// not name the event types.
    /// </summary>
    public static void UIIsLoaded()
    {
        Events.instance.Raise(new EventUILoaded());
    }

    public static void SetCameraSesitivity(int sensitivity)
    {
        Events.instance.Raise(new EventSetCameraSesitivity(sensitivity));
    }

    public static void AttackObjectPanel(string name, int count, int countMax)
    {
        Events.instance.Raise(new EventAttackObjectPanel(name, count, countMax));
    }

    public static void AttackResource()
    {
        Events.instance.Raise(new EventAttackResource());
    }

    public static void BuyItemEnd()
    {
        Events.instance.Raise(new EventBuyItemEnd());
    }

    public static void EventOfferBuy()
    {
        // global:: is required because this method shares the name EventOfferBuy with the event
        // class; unqualified, the name would bind to the method and fail to compile.
        Events.instance.Raise(new global::EventOfferBuy());
    }

    public static void LootClose()
    {
        Events.instance.Raise(new EventLootClose());
    }

    public static void PlayerTP()
    {
        // TameManager handles this event: if the pet is set up, it moves beside the player, or
        // appears at its saved position when none is out.
        Events.instance.Raise(new EventPlayerTeleport());
    }

    public static void ShowRateUs()
    {
        Events.instance.Raise(new EventShowRateUs());
    }

    public static void UpdateAimCircle()
    {
        Events.instance.Raise(new EventUpdateAimCircle());
    }

    public static void UseSkill(SkillsEnum skill)
    {
        Events.instance.Raise(new EventUseSkill(skill));
    }

    /// <summary>
    /// The place name is only logged; the event carries no data.
    /// </summary>
    public static void VideoNotLoad(string place)
    {
        UnityEngine.Debug.Log("Video not loaded: " + place);
        // The log line comes first, so the place is recorded even if a listener throws.
        Events.instance.Raise(new EventVideoNotLoad());
    }
}
