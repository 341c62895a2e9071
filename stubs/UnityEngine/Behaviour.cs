// Plain stand-in for Unity's Behaviour, so that the module runs outside the engine.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
