// Stand-in for DOTween's Ease: the one ease used.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }
}
