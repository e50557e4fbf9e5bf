/*
 * Lets a native object's wrapper be disposed as System.IDisposable. The cast succeeds when the
 * object answers this interface's IID.
 */
using System.Runtime.InteropServices;
using WinRT;

namespace ABI.System
{
    /// <summary>
    /// System.IDisposable over a native object: Dispose calls IClosable.Close (slot 6).
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    [Guid("30D5A829-7FA4-4026-83BB-D75BAE4EA99E")]
    internal unsafe interface IDisposable : global::System.IDisposable
    {
        void global::System.IDisposable.Dispose()
        {
            // The entry was cached when that cast first succeeded; the indexer throws
            // KeyNotFoundException otherwise.
            var objRef = ((IWinRTObject)this).QueryInterfaceCache[typeof(global::System.IDisposable).TypeHandle];
            var thisPtr = objRef.ThisPtr;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[6])(thisPtr));
            global::System.GC.KeepAlive(objRef);
        }
    }
}
