using System.Runtime.InteropServices;

namespace WinRT
{
    /// <summary>
    /// Carries the IID of IInspectable, the interface every Windows Runtime object starts with.
    /// </summary>
    [Guid("AF86E2E0-B12D-4C6A-9C5A-D7AA65101E90")]
    internal interface IInspectable
    {
    }
}
