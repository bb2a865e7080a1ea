/// <summary>
/// Runs actions queued from other threads on the main thread.
/// </summary>
public static class DoOnMainThread
{
    public static void AddAction(System.Action action)
    {
        throw new System.NotImplementedException();
    }
}
