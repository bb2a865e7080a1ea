// Stand-in for DOTween (not here): the enums the game uses (Ease, LoopType, RotateMode, PathType,
// PathMode) and the TweenCallback delegate.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, OutExpo, OutElastic
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360 }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D }
}
