// Stand-in for DOTween (DG.Tweening): nothing in the game makes a tween, so Init has nothing to set
// up and Kill nothing to end.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static void Init()
        {
        }

        public static void Kill(object targetOrId)
        {
        }
    }
}
