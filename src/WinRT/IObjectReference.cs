using System;
using System.Runtime.InteropServices;
using System.Threading;
using WinRT.Interop;

namespace WinRT
{
    /// <summary>
    /// Owns one reference to a native interface pointer and releases it once, on Dispose or
    /// finalization.
    /// </summary>
    internal sealed unsafe class IObjectReference : IDisposable
    {
        private nint _thisPtr;

        /// <summary>
        /// Takes over the reference that the caller holds on thisPtr.
        /// </summary>
        public IObjectReference(nint thisPtr) => _thisPtr = thisPtr;

        ~IObjectReference() => Release();

        public nint ThisPtr => _thisPtr != 0 ? _thisPtr : throw new ObjectDisposedException(nameof(IObjectReference));

        public IObjectReference As(Guid iid)
        {
            Marshal.ThrowExceptionForHR(TryAs(iid, out nint ptr));
            return new IObjectReference(ptr);
        }

        /// <summary>
        /// Queries the native object for iid. On success ptr holds a new reference that the caller
        /// owns; on failure it is zero. Returns the HRESULT.
        /// </summary>
        public int TryAs(Guid iid, out nint ptr)
        {
            nint thisPtr = ThisPtr, result = 0;
            int hr = ((IUnknownVftbl*)((VftblPtr*)thisPtr)->Vftbl)->QueryInterface(thisPtr, &iid, &result);
            GC.KeepAlive(this);
            ptr = hr >= 0 ? result : 0;
            return hr;
        }

        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        private void Release() => MarshalInspectable<object>.DisposeAbi(Interlocked.Exchange(ref _thisPtr, 0));
    }
}
