using System;

namespace WinRT
{
    internal static class TypeExtensions
    {
        /// <summary>
        /// The ABI type that implements a projected type ("ABI." + its full name), where this
        /// assembly has one; else the type itself.
        /// </summary>
        public static Type GetHelperType(this Type type) => typeof(TypeExtensions).Assembly.GetType("ABI." + type.FullName) ?? type;
    }

    internal static class GuidGenerator
    {
        /// <summary>
        /// The interface identifier that the type's [Guid] gives.
        /// </summary>
        public static Guid GetIID(Type type) => type.GUID;
    }
}
