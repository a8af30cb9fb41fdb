// Stand-in for the T4TS package (not served here): the attributes that mark classes, enums and
// members for TypeScript generation. They carry no behaviour at run time.
using System;

namespace T4TS
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public sealed class TypeScriptInterfaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class TypeScriptEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class TypeScriptMemberAttribute : Attribute
    {
        public bool Ignore { get; set; }
    }
}
