using System;

namespace WinRT.Interop
{
    /// <summary>
    /// The first three slots of every native vftable.
    /// </summary>
    internal unsafe struct IUnknownVftbl
    {
        public delegate* unmanaged[Stdcall]<nint, Guid*, nint*, int> QueryInterface;
        public delegate* unmanaged[Stdcall]<nint, uint> AddRef;
        public delegate* unmanaged[Stdcall]<nint, uint> Release;
    }
}
