// Plain stand-in for Unity's RectTransform, so that the module runs outside the engine: every object's transform.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        /// <summary>
        /// A fixed size here; Unity computes rect from anchors and sizeDelta.
        /// </summary>
        public Rect rect = new Rect(-50, -10, 100, 20);
    }
}
