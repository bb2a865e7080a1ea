// Stand-in for DOTween (not here): the DOTween static entry points the game uses.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.KillBy(targetOrId, complete);
        }

        public static int KillAll(bool complete = false)
        {
            return TweenManager.KillAll(complete);
        }
    }
}
