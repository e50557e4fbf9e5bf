using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using WinRT.Interop;

namespace WinRT
{
    internal static unsafe class ComWrappersSupport
    {
        /// <summary>
        /// Ties each wrapper to its native object's identity.
        /// </summary>
        internal static readonly ComWrappers Wrappers = new WinRTComWrappers();

        /// <summary>
        /// A new object reference that holds a reference of its own on thisPtr.
        /// </summary>
        public static IObjectReference GetObjectReferenceForInterface(nint thisPtr)
        {
            ((IUnknownVftbl*)((VftblPtr*)thisPtr)->Vftbl)->AddRef(thisPtr);
            return new IObjectReference(thisPtr);
        }

        /// <summary>
        /// Registers wrapper as the managed object of the native object behind thisPtr, so that
        /// marshaling that object back gives this wrapper.
        /// </summary>
        public static void RegisterObjectForInterface(object wrapper, nint thisPtr) => Wrappers.GetOrRegisterObjectForComInstance(thisPtr, CreateObjectFlags.None, wrapper);

        private sealed class WinRTComWrappers : ComWrappers
        {
            /// <summary>
            /// Wraps a native object that has no wrapper yet in a new one of the runtime class
            /// that its IInspectable.GetRuntimeClassName (slot 4) names.
            /// </summary>
            protected override object CreateObject(nint externalComObject, CreateObjectFlags flags)
            {
                nint hstring;
                Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint*, int>)((void**)((VftblPtr*)externalComObject)->Vftbl)[4])(externalComObject, &hstring));
                string runtimeClassName;
                try
                {
                    runtimeClassName = MarshalString.FromAbi(hstring);
                }
                finally
                {
                    MarshalString.DisposeAbi(hstring);
                }
                var type = typeof(ComWrappersSupport).Assembly.GetType(runtimeClassName, throwOnError: true);
                return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { GetObjectReferenceForInterface(externalComObject) }, null);
            }

            /// <summary>
            /// Managed objects are not handed to native code as COM objects of their own, so they
            /// get no vftables beyond IUnknown.
            /// </summary>
            protected override ComInterfaceEntry* ComputeVtables(object obj, CreateComInterfaceFlags flags, out int count)
            {
                count = 0;
                return null;
            }

            /// <summary>
            /// Only called for reference-tracker hosts, which this runtime has none of.
            /// </summary>
            protected override void ReleaseObjects(IEnumerable objects)
            {
            }
        }
    }

    internal static class ComWrappersHelper
    {
        /// <summary>
        /// Finishes a wrapper's set-up after its registration. A reference-tracker host would take
        /// its tracker reference here; this runtime has no such host, so nothing is left to do.
        /// </summary>
        public static void Init(IObjectReference objRef, bool addRefFromTrackerSource = true)
        {
        }
    }
}
