using System;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Marks a member that a trigger context keeps in its stored JSON (the contexts' public properties are serialized by Json.NET).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LFDataMemberAttribute : Attribute
    {
    }
}
