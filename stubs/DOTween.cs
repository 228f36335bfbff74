// Stand-in for DOTween (DG.Tweening): nothing in the game makes a tween, so Init and Clear have
// nothing to set up or to clear.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static void Init()
        {
        }

        public static void Clear(bool destroy)
        {
        }
    }
}
