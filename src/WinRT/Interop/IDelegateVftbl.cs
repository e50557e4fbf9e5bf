using WinRT;
using WinRT.Interop;

namespace WinRT.Interop
{
    /// <summary>
    /// Helper type that represents the vftable for a delegate.
    /// </summary>
    internal struct IDelegateVftbl
    {
        /// <summary>
        /// The IUnknown slots must come first so the delegate's Invoke slot follows them.
        /// </summary>
        public IUnknownVftbl IUnknownVftbl;
        public nint Invoke;
    }
}
