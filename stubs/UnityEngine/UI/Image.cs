// Plain stand-in for Unity's Image, so that the module runs outside the engine: shown by its object's name when enabled.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}
