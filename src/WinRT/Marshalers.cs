using System;
using System.Runtime.InteropServices;
using WinRT.Interop;

namespace WinRT
{
    internal static unsafe class MarshalInspectable<T>
    {
        /// <summary>
        /// The wrapper already tied to the native object's identity, else a new wrapper of the
        /// runtime class that the object names.
        /// </summary>
        public static T FromAbi(nint ptr) => ptr == 0 ? default : (T)ComWrappersSupport.Wrappers.GetOrCreateObjectForComInstance(ptr, CreateObjectFlags.None);

        /// <summary>
        /// Releases one reference; a zero pointer is ignored.
        /// </summary>
        public static void DisposeAbi(nint ptr)
        {
            if (ptr != 0)
            {
                ((IUnknownVftbl*)((VftblPtr*)ptr)->Vftbl)->Release(ptr);
            }
        }
    }

    /// <summary>
    /// Strings as HSTRINGs, through the Windows Runtime's string functions in "combase". A null
    /// HSTRING is the empty string.
    /// </summary>
    internal static unsafe class MarshalString
    {
        [DllImport("combase")]
        private static extern int WindowsCreateString(char* sourceString, uint length, nint* hstring);

        [DllImport("combase")]
        private static extern int WindowsDeleteString(nint hstring);

        [DllImport("combase")]
        private static extern char* WindowsGetStringRawBuffer(nint hstring, uint* length);

        /// <summary>
        /// A new HSTRING that the caller deletes with DisposeAbi.
        /// </summary>
        public static nint CreateAbi(string value)
        {
            nint hstring;
            fixed (char* chars = value)
            {
                Marshal.ThrowExceptionForHR(WindowsCreateString(chars, (uint)(value?.Length ?? 0), &hstring));
            }
            return hstring;
        }

        public static string FromAbi(nint hstring)
        {
            uint length;
            char* chars = WindowsGetStringRawBuffer(hstring, &length);
            return new string(chars, 0, (int)length);
        }

        public static void DisposeAbi(nint hstring) => Marshal.ThrowExceptionForHR(WindowsDeleteString(hstring));
    }
}
