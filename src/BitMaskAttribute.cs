using System;

/// <summary>
/// Marks an enum field whose values are flags, so that the inspector offers
/// several of them at once.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class BitMaskAttribute : Attribute
{
    public Type PropType { get; }

    public BitMaskAttribute(Type propType)
    {
        PropType = propType;
    }
}
