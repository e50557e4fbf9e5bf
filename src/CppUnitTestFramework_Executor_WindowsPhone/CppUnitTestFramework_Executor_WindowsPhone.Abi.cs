/*
 * Marshals calls from the runner, test case and result wrappers onto the native objects' vftables.
 * The two factory CreateInstance methods turn their string arguments into HSTRINGs, call slot 6,
 * and delete those HSTRINGs in finally blocks. The static method classes take an IObjectReference,
 * read its ThisPtr, call one fixed slot through a function pointer, and turn a negative HRESULT
 * into an exception. After each such call they keep the managed objects alive.
 */
using System;
using System.Runtime.InteropServices;
using WinRT;

namespace CppUnitTestFramework_Executor_WindowsPhone
{
    public sealed partial class CTestRunner
    {
        internal partial class ___ICTestRunnerFactory
        {
            /// <summary>
            /// Calls __ICTestRunnerFactory.CreateInstance (slot 6). Returns the new runner's
            /// pointer, which the caller releases.
            /// </summary>
            public unsafe nint CreateInstance(string modulePath)
            {
                // The HSTRING is created before the try, so a failed creation leaves nothing to
                // delete; once it exists, the finally deletes it whether the call succeeds or
                // throws.
                var __modulePath = MarshalString.CreateAbi(modulePath);
                try
                {
                    nint __retval;
                    // Entry 6 of the vftable is called as stdcall (this, HSTRING, out pointer)
                    // returning an HRESULT; a failing HRESULT throws before __retval is read.
                    Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint, nint*, int>)((void**)((VftblPtr*)ThisPtr)->Vftbl)[6])(ThisPtr, __modulePath, &__retval));
                    return __retval;
                }
                finally
                {
                    MarshalString.DisposeAbi(__modulePath);
                }
            }
        }
    }

    public sealed partial class CppTestCase
    {
        internal partial class ___ICppTestCaseFactory
        {
            /// <summary>
            /// Calls __ICppTestCaseFactory.CreateInstance (slot 6) with the eleven names in
            /// constructor order. Returns the new test case's pointer, which the caller releases.
            /// </summary>
            public unsafe nint CreateInstance(string pszFilePath, string pszClassName, string pszMethodName, string pszModuleInitializeName, string pszModuleCleanupName, string pszClassHelperName, string pszClassInitializeName, string pszClassCleanupName, string pszMethodHelperName, string pszMethodInitializeName, string pszMethodCleanupName)
            {
                // The array order is the slot-6 parameter order h[0] to h[10]; reordering it would
                // hand names to the wrong native parameters.
                var names = new[] { pszFilePath, pszClassName, pszMethodName, pszModuleInitializeName, pszModuleCleanupName, pszClassHelperName, pszClassInitializeName, pszClassCleanupName, pszMethodHelperName, pszMethodInitializeName, pszMethodCleanupName };
                // Every entry starts at zero, so if CreateAbi throws partway, the entries not yet
                // created stay zero and the finally passes them on as null HSTRINGs.
                var h = new nint[names.Length];
                try
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        // A null or empty name gives length 0, so it is sent as the empty string.
                        h[i] = MarshalString.CreateAbi(names[i]);
                    }
                    nint __retval;
                    // The signature is this, the eleven HSTRINGs and one out pointer, in that
                    // order.
                    Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint, nint, nint, nint, nint, nint, nint, nint, nint, nint, nint, nint*, int>)((void**)((VftblPtr*)ThisPtr)->Vftbl)[6])(ThisPtr, h[0], h[1], h[2], h[3], h[4], h[5], h[6], h[7], h[8], h[9], h[10], &__retval));
                    return __retval;
                }
                finally
                {
                    // Deletes all eleven entries, including any still zero after a partial
                    // creation.
                    foreach (var hstring in h)
                    {
                        MarshalString.DisposeAbi(hstring);
                    }
                }
            }
        }
    }
}

namespace ABI.CppUnitTestFramework_Executor_WindowsPhone
{
    using global::CppUnitTestFramework_Executor_WindowsPhone;

    /// <summary>
    /// Run and Cleanup read ThisPtr from the given reference, call slot 6 or 7, and throw on a
    /// failing HRESULT.
    /// </summary>
    internal static unsafe class __ICTestRunnerPublicNonVirtualsMethods
    {
        /// <summary>
        /// Run (slot 6). Each argument goes as the native object of its default interface, zero
        /// for null.
        /// </summary>
        public static bool Run(IObjectReference _obj, CppTestCase testCase, TestResult result)
        {
            var thisPtr = _obj.ThisPtr;
            // The pointers are borrowed and not AddRef'd, so they stay valid only while the
            // wrappers live; an argument that isn't an IWinRTObject fails the cast.
            var __testCase = testCase is null ? 0 : ((IWinRTObject)testCase).NativeObject.ThisPtr;
            var __result = result is null ? 0 : ((IWinRTObject)result).NativeObject.ThisPtr;
            byte __retval;
            // The native bool comes back as a single byte.
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint, nint, byte*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[6])(thisPtr, __testCase, __result, &__retval));
            // Without these KeepAlive calls the GC could finalize a wrapper and release its native
            // object while native code still holds the borrowed pointer.
            GC.KeepAlive(_obj);
            GC.KeepAlive(testCase);
            GC.KeepAlive(result);
            // Any nonzero byte counts as true.
            return __retval != 0;
        }

        /// <summary>
        /// Cleanup (slot 7).
        /// </summary>
        public static bool Cleanup(IObjectReference _obj)
        {
            var thisPtr = _obj.ThisPtr;
            byte __retval;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, byte*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[7])(thisPtr, &__retval));
            GC.KeepAlive(_obj);
            return __retval != 0;
        }
    }

    /// <summary>
    /// Getters for a result's fields: errorMsg in slot 6, endTime in 7, startTime in 8 and retVal
    /// in 9.
    /// </summary>
    internal static unsafe class __ITestResultPublicNonVirtualsMethods
    {
        /// <summary>
        /// get_errorMsg (slot 6). The HSTRING that comes back is deleted here.
        /// </summary>
        public static string get_errorMsg(IObjectReference _obj)
        {
            var thisPtr = _obj.ThisPtr;
            nint __retval;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, nint*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[6])(thisPtr, &__retval));
            GC.KeepAlive(_obj);
            try
            {
                // The characters are copied into a managed string before the HSTRING is deleted; a
                // zero HSTRING, as on a fresh result, reads as the empty string.
                return MarshalString.FromAbi(__retval);
            }
            finally
            {
                MarshalString.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// endTime comes before startTime in the native vftable; swapping these slot numbers would
        /// swap the two times.
        /// </summary>
        public static ulong get_endTime(IObjectReference _obj) => GetUInt64(_obj, 7);

        public static ulong get_startTime(IObjectReference _obj) => GetUInt64(_obj, 8);

        /// <summary>
        /// get_retVal (slot 9).
        /// </summary>
        public static TestOutcome get_retVal(IObjectReference _obj)
        {
            var thisPtr = _obj.ThisPtr;
            TestOutcome __retval;
            // The outcome is written straight into TestOutcome, so the enum's size must match the
            // native value's.
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, TestOutcome*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[9])(thisPtr, &__retval));
            GC.KeepAlive(_obj);
            return __retval;
        }

        /// <summary>
        /// get_endTime (slot 7) and get_startTime (slot 8) share one signature.
        /// </summary>
        private static ulong GetUInt64(IObjectReference _obj, int slot)
        {
            var thisPtr = _obj.ThisPtr;
            ulong __retval;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<nint, ulong*, int>)((void**)((VftblPtr*)thisPtr)->Vftbl)[slot])(thisPtr, &__retval));
            GC.KeepAlive(_obj);
            return __retval;
        }
    }
}
