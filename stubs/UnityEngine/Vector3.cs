// Plain stand-in for Unity's Vector3, so that the module runs outside the engine.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero { get { return new Vector3(); } }
    }
}
