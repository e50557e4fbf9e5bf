using System;
using System.Runtime.InteropServices;

namespace WinRT
{
    /// <summary>
    /// The activation factory of the runtime class T, from the native module named after T's
    /// namespace, found beside this assembly.
    /// </summary>
    internal static unsafe class ActivationFactory<T>
    {
        private static readonly IObjectReference _factory = GetFactory();

        private static IObjectReference GetFactory()
        {
            var module = NativeLibrary.Load(typeof(T).Namespace, typeof(T).Assembly, null);
            var getActivationFactory = (delegate* unmanaged[Stdcall]<nint, nint*, int>)NativeLibrary.GetExport(module, "DllGetActivationFactory");
            var classId = MarshalString.CreateAbi(typeof(T).FullName);
            try
            {
                nint factory;
                Marshal.ThrowExceptionForHR(getActivationFactory(classId, &factory));
                return new IObjectReference(factory);
            }
            finally
            {
                MarshalString.DisposeAbi(classId);
            }
        }

        public static IObjectReference As(Guid iid) => _factory.As(iid);

        /// <summary>
        /// A new instance from IActivationFactory.ActivateInstance (slot 6).
        /// </summary>
        public static IObjectReference ActivateInstance<I>()
        {
            var thisPtr = _factory.ThisPtr;
            nint instance;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[6])(thisPtr, &instance));
            return new IObjectReference(instance);
        }
    }
}
