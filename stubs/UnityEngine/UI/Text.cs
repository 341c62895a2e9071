// Plain stand-in for Unity's Text, so that the module runs outside the engine: what it shows, printed by the host.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.black;
    }
}
