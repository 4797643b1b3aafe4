// Stand-in for Unity's UI components Text and Image: only the members the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill;

        /// <summary>
        /// Clamped to 0..1, as in Unity.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = System.Math.Clamp(value, 0f, 1f); }
        }
    }
}
