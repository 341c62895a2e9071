// Plain stand-in for Unity's CreateAssetMenu, so that the module runs outside the engine: an editor menu entry.
using System;

namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
