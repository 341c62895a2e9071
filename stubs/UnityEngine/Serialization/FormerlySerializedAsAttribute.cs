// Plain stand-in for Unity's FormerlySerializedAs, so that the module runs outside the engine: an old field name.
using System;

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
