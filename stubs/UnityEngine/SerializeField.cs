// Plain stand-in for Unity's SerializeField, so that the module runs outside the engine:
// Object.Instantiate copies the fields that carry it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
