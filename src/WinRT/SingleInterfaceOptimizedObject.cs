using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace WinRT
{
    /// <summary>
    /// A wrapper that serves one projected interface of a native object. The interface is queried
    /// once, here, so the cast to it only reads the cache.
    /// </summary>
    internal class SingleInterfaceOptimizedObject : IWinRTObject, IDynamicInterfaceCastable
    {
        private readonly IObjectReference _obj;
        private readonly ConcurrentDictionary<RuntimeTypeHandle, IObjectReference> _queryInterfaceCache = new();
        private readonly ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData = new();

        public SingleInterfaceOptimizedObject(Type type, IObjectReference objRef)
        {
            _obj = objRef;
            _queryInterfaceCache[type.TypeHandle] = objRef.As(GuidGenerator.GetIID(type.GetHelperType()));
        }

        IObjectReference IWinRTObject.NativeObject => _obj;

        bool IWinRTObject.HasUnwrappableNativeObject => false;

        ConcurrentDictionary<RuntimeTypeHandle, IObjectReference> IWinRTObject.QueryInterfaceCache => _queryInterfaceCache;

        ConcurrentDictionary<RuntimeTypeHandle, object> IWinRTObject.AdditionalTypeData => _additionalTypeData;
    }
}
