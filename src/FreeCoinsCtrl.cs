/// <summary>
/// State of the free-coins ad offer. ISColdAD: no ad is being shown now, so the HUD buttons
/// (quick-eat) take taps.
/// </summary>
public class FreeCoinsCtrl
{
    public static bool ISColdAD = true;
}
