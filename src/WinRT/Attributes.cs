using System;

namespace WinRT
{
    /// <summary>
    /// Marks a type as projected from the Windows Runtime; the string names the metadata it
    /// comes from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate, Inherited = false)]
    internal sealed class WindowsRuntimeTypeAttribute : Attribute
    {
        public WindowsRuntimeTypeAttribute(string sourceMetadata) => SourceMetadata = sourceMetadata;

        public string SourceMetadata { get; }
    }

    /// <summary>
    /// Names the member of a runtime class that stands for its default interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ProjectedRuntimeClassAttribute : Attribute
    {
        public ProjectedRuntimeClassAttribute(string defaultInterfaceProp) => DefaultInterfaceProperty = defaultInterfaceProp;

        public string DefaultInterfaceProperty { get; }
    }

    /// <summary>
    /// Names the field of a runtime class that holds its object reference.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ObjectReferenceWrapperAttribute : Attribute
    {
        public ObjectReferenceWrapperAttribute(string objectReferenceField) => ObjectReferenceField = objectReferenceField;

        public string ObjectReferenceField { get; }
    }
}
