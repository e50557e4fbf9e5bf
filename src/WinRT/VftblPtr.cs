/*
 * Sequential layout keeps the single field at offset zero, where COM objects store their vtable
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace WinRT
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct VftblPtr
    {
        public nint Vftbl;
    }
}
