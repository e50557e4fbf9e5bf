/*
 * Declares the shapes a WinRT projection uses to reach a C++ test executor component: a public
 * TestOutcome enum, empty factory interfaces, a runner interface with a Cleanup call, and a
 * read-only test result interface. Each factory interface appears twice under one GUID, and the
 * ABI copy extends the projected one and adds a static vtable pointer field. ByteBlocks returns
 * fixed 16-byte spans keyed by interface name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using WinRT;
using WinRT.Interop;

#pragma warning disable 0169 // The field 'xxx' is never used
#pragma warning disable 0414 // The field 'xxx' is assigned but its value is never used
#pragma warning disable 0649 // Field 'xxx' is never assigned to, and will always have its default value null
#nullable enable

/// <summary>
/// Holds no instance state; each method returns the same 16 bytes on every call, the size of a
/// GUID.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal sealed class ByteBlocks
{
    /// <summary>
    /// The compiler serves each span from the assembly's data, so no call allocates an array.
    /// </summary>
    internal static ReadOnlySpan<byte> GetICTestRunnerPublicNonVirtualsIid()
    {
        return new byte[] { 171,203,209,65,48,60,27,56,181,43,29,88,167,230,33,8 };
    }
    internal static ReadOnlySpan<byte> GetICppTestCasePublicNonVirtualsIid()
    {
        return new byte[] { 211,76,8,122,13,136,186,49,167,135,141,238,187,189,130,48 };
    }
    internal static ReadOnlySpan<byte> GetITestResultPublicNonVirtualsIid()
    {
        return new byte[] { 192,64,42,188,230,200,182,60,166,157,59,241,237,31,204,64 };
    }
}

namespace CppUnitTestFramework_Executor_WindowsPhone
{
    /// <summary>
    /// Members take implicit values 0 through 4 in declaration order, so Passed is 0 and None is 2;
    /// reordering them changes the integer each outcome carries.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    public enum TestOutcome
    {
        TestOutcome_Passed,
        TestOutcome_Failed,
        TestOutcome_None,
        TestOutcome_Skipped,
        TestOutcome_NotFound,
    }
}

namespace ABI.CppUnitTestFramework_Executor_WindowsPhone
{
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Repeats the GUID of the projected interface it extends; AbiToProjectionVftablePtr stays
    /// IntPtr.Zero until something assigns it.
    /// </summary>
    [Guid("1C77E8AF-5EB1-392D-ACAF-15FB01FD4AF0")]
    internal interface __ICTestRunnerFactory : global::CppUnitTestFramework_Executor_WindowsPhone.__ICTestRunnerFactory
    {
        public static IntPtr AbiToProjectionVftablePtr;
    }

    /// <summary>
    /// Same pairing as the runner factory: a matching GUID plus a static vtable pointer that starts
    /// as IntPtr.Zero.
    /// </summary>
    [Guid("FA5C8A6E-BBCC-323D-8AE1-125C48AD5A70")]
    internal interface __ICppTestCaseFactory : global::CppUnitTestFramework_Executor_WindowsPhone.__ICppTestCaseFactory
    {
        public static IntPtr AbiToProjectionVftablePtr;
    }
}

namespace CppUnitTestFramework_Executor_WindowsPhone
{
    /// <summary>
    /// Selects an AsInternal overload by the interface it returns.
    /// </summary>
    internal struct InterfaceTag<I>
    {
    }

    /// <summary>
    /// Declares no members; only its GUID and the component name in the attribute identify it.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [Guid("1C77E8AF-5EB1-392D-ACAF-15FB01FD4AF0")]
    internal interface __ICTestRunnerFactory
    {
    }

    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [Guid("FA5C8A6E-BBCC-323D-8AE1-125C48AD5A70")]
    internal interface __ICppTestCaseFactory
    {
    }

    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [Guid("7A084CD3-880D-31BA-A787-8DEEBBBD8230")]
    internal interface __ICppTestCasePublicNonVirtuals
    {
    }

    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [Guid("41D1CBAB-3C30-381B-B52B-1D58A7E62108")]
    internal interface __ICTestRunnerPublicNonVirtuals
    {
        bool Cleanup();
    }

    /// <summary>
    /// Offers only getters, so a result cannot be changed through this interface.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [Guid("BC2A40C0-C8E6-3CB6-A69D-3BF1ED1FCC40")]
    internal interface __ITestResultPublicNonVirtuals
    {
        global::System.String errorMsg {
            get;
        }
        global::System.UInt64 endTime {
            get;
        }
        global::System.UInt64 startTime {
            get;
        }
        global::CppUnitTestFramework_Executor_WindowsPhone.TestOutcome retVal {
            get;
        }

    }
}
#pragma warning restore 0169
#pragma warning restore 0414
#pragma warning restore 0649
