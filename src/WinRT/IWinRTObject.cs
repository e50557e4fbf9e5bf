using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace WinRT
{
    /// <summary>
    /// A managed wrapper of a native Windows Runtime object. Casts to interfaces that the class
    /// does not declare are answered by the native object: its helper type's IID is queried and
    /// the reference cached per interface.
    /// </summary>
    internal interface IWinRTObject : IDynamicInterfaceCastable
    {
        IObjectReference NativeObject { get; }

        bool HasUnwrappableNativeObject { get; }

        ConcurrentDictionary<RuntimeTypeHandle, IObjectReference> QueryInterfaceCache { get; }

        ConcurrentDictionary<RuntimeTypeHandle, object> AdditionalTypeData { get; }

        bool IDynamicInterfaceCastable.IsInterfaceImplemented(RuntimeTypeHandle interfaceType, bool throwIfNotImplemented)
        {
            if (QueryInterfaceCache.ContainsKey(interfaceType))
            {
                return true;
            }
            var helperType = Type.GetTypeFromHandle(interfaceType).GetHelperType();
            if (!helperType.IsDefined(typeof(DynamicInterfaceCastableImplementationAttribute), false)
                || NativeObject.TryAs(GuidGenerator.GetIID(helperType), out nint ptr) < 0)
            {
                return false;
            }
            var objRef = new IObjectReference(ptr);
            if (!QueryInterfaceCache.TryAdd(interfaceType, objRef))
            {
                objRef.Dispose();
            }
            return true;
        }

        RuntimeTypeHandle IDynamicInterfaceCastable.GetInterfaceImplementation(RuntimeTypeHandle interfaceType) => Type.GetTypeFromHandle(interfaceType).GetHelperType().TypeHandle;
    }
}
