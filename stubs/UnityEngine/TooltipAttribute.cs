// Plain stand-in for Unity's Tooltip, so that the module runs outside the engine: an editor hint.
using System;

namespace UnityEngine
{
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
