// A plain stand-in for the Unity engine, not the engine: UI parts that draw nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }
}
