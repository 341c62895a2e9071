// Plain stand-in for Unity's Sprite, so that the module runs outside the engine: blank, there is no art.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
