// Stand-in for Unity's UI module (UnityEngine.UI): the RawImage that shows a texture, and Text.
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;

        public RectTransform rectTransform => (RectTransform)transform;

        public void SetNativeSize()
        {
        }

        float alpha = 1;

        /// <summary>A fade to the alpha that the image already has changes nothing on screen.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (alpha != this.alpha)
            {
                this.alpha = alpha;
                Engine.Print(gameObject.name + " fades to alpha " + alpha + " in " + duration + " s");
            }
        }
    }

    public class Text : MonoBehaviour
    {
    }
}
