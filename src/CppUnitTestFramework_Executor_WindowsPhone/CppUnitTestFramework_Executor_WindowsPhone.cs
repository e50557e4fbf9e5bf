/*
 * Wraps three native Windows Runtime classes for a C++ test executor, so managed code can create a
 * test runner for a module path, describe a test case by file, class, method and helper,
 * initialize and cleanup names, and read back a test result. A caller builds a CTestRunner and a
 * CppTestCase through factory singletons, builds an empty TestResult through default activation,
 * then passes the case and the result to Run and later calls Cleanup. The result's times, message
 * and outcome are read only through getters that call native code. Each wrapper holds one object
 * reference to its native public interface, compares by native pointer, and forwards COM interface
 * queries to that reference.
 */
namespace CppUnitTestFramework_Executor_WindowsPhone
{
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [global::WinRT.ProjectedRuntimeClass("_default")]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed partial class CTestRunner : global::System.IDisposable, global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<CTestRunner>
    {
        /// <summary>
        /// Reference to the native object, narrowed to its public interface. The internal
        /// constructor sets it once, and it backs every call, equality check and hash.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;
        /// <summary>
        /// Maps a managed interface type to a Lazy that builds its wrapper on first use. Only
        /// IDisposable is registered, so Dispose is the only member served from here.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<global::System.Type, object> _lazyInterfaces;
        private nint ThisPtr => _inner == null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        /// <summary>
        /// Cached interface reference used by Run and Cleanup. It is volatile so a value published
        /// by one thread is seen by other threads without a lock.
        /// </summary>
        private volatile global::WinRT.IObjectReference ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals;
        private global::WinRT.IObjectReference Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals()
        {
            // Stores _inner only if the field is still null, so concurrent first callers all end
            // up with the same reference. The return re-reads the field instead of returning
            // _inner directly.
            global::System.Threading.Interlocked.CompareExchange(ref ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals, _inner,  null);
            return ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals;
        }
        /// <summary>
        /// The fast path reads the cached field; only a null value takes the CompareExchange path.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals => ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals ?? Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals();
        /// <summary>
        /// Always returns null; the ProjectedRuntimeClass attribute on the class names this member.
        /// </summary>
        private __ICTestRunnerPublicNonVirtuals _default => null;
        /// <summary>
        /// Activation runs inside an immediately invoked lambda so its object reference can be
        /// passed to the internal constructor through this(...) before this body runs.
        /// </summary>
        public CTestRunner(string modulePath) : this(((global::System.Func<global::WinRT.IObjectReference>)(() =>
        {
            // The factory singleton creates the native runner for modulePath and returns a raw ABI
            // pointer that this lambda must release.
            var __this = ___ICTestRunnerFactory.Instance.CreateInstance(modulePath);
            try
            {
                // Wraps the pointer in an object reference that holds its own reference, so the
                // raw pointer can be released in the finally block.
                return global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(__this);
            }
            finally
            {
                // Runs whether or not wrapping threw, releasing the raw pointer from
                // CreateInstance so its count is not leaked. The object stays alive through the
                // reference taken above.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(__this);
            }
        }))())
        {
            // Registers this wrapper against its native pointer with the ComWrappers support. It
            // must come after the internal constructor has set _inner, because ThisPtr reads it.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            // Initializes the ComWrappers helper with _inner after registration; TestResult and
            // CppTestCase use the same order.
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        /// <summary>
        /// Turns a raw native pointer into a wrapper. A zero pointer gives null; any other pointer
        /// goes through the inspectable marshaler.
        /// </summary>
        public static global::CppUnitTestFramework_Executor_WindowsPhone.CTestRunner FromAbi(nint thisPtr)
        {
            if (thisPtr == default(nint))
            {
                return null;
            }
            return global::WinRT.MarshalInspectable<global::CppUnitTestFramework_Executor_WindowsPhone.CTestRunner>.FromAbi(thisPtr);
        }
        /// <summary>
        /// Used by the public constructor and by FromAbi-style marshaling. It queries the given
        /// reference for the IID of the helper type of __ICTestRunnerPublicNonVirtuals.
        /// </summary>
        internal CTestRunner(global::WinRT.IObjectReference objRef)
        {
            _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(__ICTestRunnerPublicNonVirtuals))));
            // Capacity 1 matches the single IDisposable entry. The Lazy defers building the
            // single-interface wrapper until Dispose first asks for it, and uses NativeObject if
            // _inner is null.
            _lazyInterfaces = new global::System.Collections.Generic.Dictionary<global::System.Type, object>(1) {{ typeof(global::System.IDisposable), new global::System.Lazy<global::System.IDisposable>(() => { return (global::System.IDisposable)new global::WinRT.SingleInterfaceOptimizedObject(typeof(global::System.IDisposable), _inner ?? ((global::WinRT.IWinRTObject)this).NativeObject); }) }};
        }

    /// <summary>
    /// Identity is the native pointer, so two wrappers over the same object are equal. A null
    /// operand counts as pointer zero, so null == null is true.
    /// </summary>
    public static bool operator ==(CTestRunner x, CTestRunner y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(CTestRunner x, CTestRunner y) => !(x == y);
    /// <summary>
    /// Both Equals overloads defer to the operator and stay consistent with it. The object overload
    /// returns false for anything that is not a CTestRunner.
    /// </summary>
    public bool Equals(CTestRunner other) => this == other;
    public override bool Equals(object obj) => obj is CTestRunner that && this == that;
    /// <summary>
    /// Hashes the same pointer that equality compares, so equal wrappers produce equal hashes.
    /// </summary>
    public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// Marks this wrapper's native object as one that may be unwrapped directly; the nested
        /// factory answers false.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        /// <summary>
        /// Per-instance cache of interface references, keyed by runtime type and created on first
        /// access.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // If two threads race, both may allocate a dictionary, but only the first is stored.
            // Each caller returns the stored one, so all of them share a single cache.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        /// <summary>
        /// Extra per-type data stored as objects, created lazily with the same race-tolerant
        /// pattern as the query cache.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// The tag argument only selects this overload. The lookup depends on the IDisposable entry
        /// that the internal constructor adds to _lazyInterfaces.
        /// </summary>
        private global::System.IDisposable AsInternal(InterfaceTag<global::System.IDisposable> _)
        {
                return ((global::System.Lazy<global::System.IDisposable>)_lazyInterfaces[typeof(global::System.IDisposable)]).Value;
        }
        /// <summary>
        /// Disposes through the IDisposable wrapper that is built lazily over the native object.
        /// </summary>
        public void Dispose() => AsInternal(new InterfaceTag<global::System.IDisposable>()).Dispose();
        /// <summary>
        /// Forwards the case and the result to native Run through the cached interface reference
        /// and returns its bool unchanged.
        /// </summary>
        public bool Run(global::CppUnitTestFramework_Executor_WindowsPhone.CppTestCase testCase, global::CppUnitTestFramework_Executor_WindowsPhone.TestResult result) => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ICTestRunnerPublicNonVirtualsMethods.Run(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals, testCase, result);
        /// <summary>
        /// Calls native Cleanup through the same cached reference, takes no arguments, and returns
        /// the native bool unchanged.
        /// </summary>
        public bool Cleanup() => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ICTestRunnerPublicNonVirtualsMethods.Cleanup(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICTestRunnerPublicNonVirtuals);
        // Helper to determine if the instance implements the native interface associated with the interface so we can avoid the unnecessary cast back to native when not needed.
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            // Returns false for every IID, so GetInterface never returns early on this check.
            return false;
        }
        /// <summary>
        /// Answers COM queries made on this wrapper by forwarding them to the native object.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            // ppv starts at zero, so an early NotHandled return hands back no pointer.
            ppv = default(nint);
            if (IsOverridableInterface(iid))
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // A query for IInspectable is answered NotHandled, which leaves it to default handling
            // instead of the native object.
            if (typeof(global::WinRT.IInspectable).GUID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // TryAs returns an HRESULT. Zero or positive means the native object supports the IID
            // and ppv holds its pointer, so the query is reported as Handled.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            // A negative HRESULT falls through to NotHandled.
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
        internal partial class ___ICTestRunnerFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            /// <summary>
            /// Activation factory reference, narrowed to the factory interface; every
            /// CreateInstance call goes through it.
            /// </summary>
            private global::WinRT.IObjectReference _obj;
            private nint ThisPtr => _obj.ThisPtr;
            /// <summary>
            /// Gets the activation factory for CTestRunner and queries it for the IID of the
            /// factory interface's helper type.
            /// </summary>
            public ___ICTestRunnerFactory() => _obj = global::WinRT.ActivationFactory<CTestRunner>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(__ICTestRunnerFactory))));
            internal static ___ICTestRunnerFactory Instance => _instance;
            /// <summary>
            /// Built by a static initializer, so every public CTestRunner construction reuses one
            /// factory reference.
            /// </summary>
            private static ___ICTestRunnerFactory _instance = new ___ICTestRunnerFactory();
            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// Unlike the runtime-class wrappers, the factory's reference is not offered for direct
            /// unwrapping.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
                return _queryInterfaceCache;
            }

            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
                return _additionalTypeData;
            }

            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
namespace CppUnitTestFramework_Executor_WindowsPhone
{
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [global::WinRT.ProjectedRuntimeClass("_default")]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed partial class CppTestCase : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<CppTestCase>
    {
        /// <summary>
        /// Native test-case reference, narrowed to its public interface and set by the internal
        /// constructor.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;
        private readonly global::System.Collections.Generic.Dictionary<global::System.Type, object> _lazyInterfaces;
        private nint ThisPtr => _inner == null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        /// <summary>
        /// Cached interface reference, published lazily with the same CompareExchange pattern as in
        /// CTestRunner.
        /// </summary>
        private volatile global::WinRT.IObjectReference ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals;
        private global::WinRT.IObjectReference Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals()
        {
            global::System.Threading.Interlocked.CompareExchange(ref ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals, _inner,  null);
            return ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals;
        }
        private global::WinRT.IObjectReference _objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals => ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals ?? Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ICppTestCasePublicNonVirtuals();
        /// <summary>
        /// Always returns null; the ProjectedRuntimeClass attribute on the class names it.
        /// </summary>
        private __ICppTestCasePublicNonVirtuals _default => null;
        /// <summary>
        /// All eleven name strings go to the native factory in their declared order. The lambda
        /// takes a reference and releases the raw pointer before chaining to the internal
        /// constructor.
        /// </summary>
        public CppTestCase(string pszFilePath, string pszClassName, string pszMethodName, string pszModuleInitializeName, string pszModuleCleanupName, string pszClassHelperName, string pszClassInitializeName, string pszClassCleanupName, string pszMethodHelperName, string pszMethodInitializeName, string pszMethodCleanupName) : this(((global::System.Func<global::WinRT.IObjectReference>)(() =>
        {
            var __this = ___ICppTestCaseFactory.Instance.CreateInstance(pszFilePath, pszClassName, pszMethodName, pszModuleInitializeName, pszModuleCleanupName, pszClassHelperName, pszClassInitializeName, pszClassCleanupName, pszMethodHelperName, pszMethodInitializeName, pszMethodCleanupName);
            try
            {
                return global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(__this);
            }
            finally
            {
                // Releases the raw pointer from CreateInstance even if wrapping threw; the object
                // reference keeps the native case alive.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(__this);
            }
        }))())
        {
            // Registration needs _inner already set by the internal constructor, because ThisPtr
            // reads it.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        /// <summary>
        /// A zero pointer maps to null; any other pointer is marshaled into a CppTestCase wrapper.
        /// </summary>
        public static global::CppUnitTestFramework_Executor_WindowsPhone.CppTestCase FromAbi(nint thisPtr)
        {
            if (thisPtr == default(nint))
            {
                return null;
            }
            return global::WinRT.MarshalInspectable<global::CppUnitTestFramework_Executor_WindowsPhone.CppTestCase>.FromAbi(thisPtr);
        }
        internal CppTestCase(global::WinRT.IObjectReference objRef)
        {
            // Only narrows the reference. Unlike CTestRunner, this class builds no lazy interface
            // table because it exposes no Dispose.
            _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(__ICppTestCasePublicNonVirtuals))));
        }

    /// <summary>
    /// Equality and hashing use the native pointer, as in CTestRunner, with null treated as pointer
    /// zero.
    /// </summary>
    public static bool operator ==(CppTestCase x, CppTestCase y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(CppTestCase x, CppTestCase y) => !(x == y);
    public bool Equals(CppTestCase other) => this == other;
    public override bool Equals(object obj) => obj is CppTestCase that && this == that;
    public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// The native object may be unwrapped directly; only the nested factory answers false.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // Racing threads may each allocate a dictionary, but all of them read back the one
            // that was stored first.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same single-publication rule for the per-type data store.
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        // Helper to determine if the instance implements the native interface associated with the interface so we can avoid the unnecessary cast back to native when not needed.
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            // Never reports an IID as overridable, so queries go on to the IInspectable check and
            // the native lookup.
            return false;
        }
        /// <summary>
        /// Forwards COM queries to the native object, except IInspectable, which is left
        /// NotHandled.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = default(nint);
            if (IsOverridableInterface(iid))
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            if (typeof(global::WinRT.IInspectable).GUID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // A non-negative HRESULT means ppv holds the native interface pointer and the query is
            // Handled; otherwise the result is NotHandled.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
        internal partial class ___ICppTestCaseFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            /// <summary>
            /// Activation factory reference for CppTestCase, narrowed to its factory interface.
            /// </summary>
            private global::WinRT.IObjectReference _obj;
            private nint ThisPtr => _obj.ThisPtr;
            /// <summary>
            /// Queries the activation factory for the IID of the factory interface's helper type.
            /// </summary>
            public ___ICppTestCaseFactory() => _obj = global::WinRT.ActivationFactory<CppTestCase>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(__ICppTestCaseFactory))));
            internal static ___ICppTestCaseFactory Instance => _instance;
            /// <summary>
            /// Built by a static initializer and reused by every public CppTestCase construction.
            /// </summary>
            private static ___ICppTestCaseFactory _instance = new ___ICppTestCaseFactory();
            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
                return _queryInterfaceCache;
            }

            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
                return _additionalTypeData;
            }

            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
namespace CppUnitTestFramework_Executor_WindowsPhone
{
    /// <summary>
    /// Read-only view of a native test result. Unlike the other two classes it is not partial, and
    /// it is created through default activation instead of a factory.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("CppUnitTestFramework_Executor_WindowsPhone")]
    [global::WinRT.ProjectedRuntimeClass("_default")]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed class TestResult : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<TestResult>
    {
        /// <summary>
        /// Native result reference, narrowed to the public interface that the four getters read.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;
        private readonly global::System.Collections.Generic.Dictionary<global::System.Type, object> _lazyInterfaces;
        private nint ThisPtr => _inner == null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        /// <summary>
        /// Cached interface reference for the getters, published once with CompareExchange.
        /// </summary>
        private volatile global::WinRT.IObjectReference ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals;
        private global::WinRT.IObjectReference Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals()
        {
            // Stores _inner only while the field is null, then re-reads the field so every caller
            // gets the same reference.
            global::System.Threading.Interlocked.CompareExchange(ref ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals, _inner,  null);
            return ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals;
        }
        private global::WinRT.IObjectReference _objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals => ___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals ?? Make___objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals();
        /// <summary>
        /// Always returns null; the ProjectedRuntimeClass attribute on the class names it.
        /// </summary>
        private __ITestResultPublicNonVirtuals _default => null;
        /// <summary>
        /// Takes no arguments. Default activation creates the native object as an IUnknown-based
        /// reference, and the internal constructor narrows it to the public interface.
        /// </summary>
        public TestResult() : this(global::WinRT.ActivationFactory<TestResult>.ActivateInstance<global::WinRT.Interop.IUnknownVftbl>())
        {
            // Registration must follow the internal constructor, because ThisPtr reads _inner.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        /// <summary>
        /// A zero pointer gives null; any other pointer goes through the inspectable marshaler.
        /// </summary>
        public static global::CppUnitTestFramework_Executor_WindowsPhone.TestResult FromAbi(nint thisPtr)
        {
            if (thisPtr == default(nint))
            {
                return null;
            }
            return global::WinRT.MarshalInspectable<global::CppUnitTestFramework_Executor_WindowsPhone.TestResult>.FromAbi(thisPtr);
        }
        internal TestResult(global::WinRT.IObjectReference objRef)
        {
            // Queries the activated object for the public interface's IID; no lazy interface table
            // is built.
            _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(__ITestResultPublicNonVirtuals))));
        }

    /// <summary>
    /// Two TestResult wrappers are equal only when they share a native pointer; null counts as
    /// zero.
    /// </summary>
    public static bool operator ==(TestResult x, TestResult y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(TestResult x, TestResult y) => !(x == y);
    public bool Equals(TestResult other) => this == other;
    public override bool Equals(object obj) => obj is TestResult that && this == that;
    public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// The native object may be unwrapped directly.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // A racing thread may allocate a dictionary that is then discarded; every caller reads
            // back the stored cache.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same single-publication rule for the per-type data store.
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Every read calls native code through the cached reference and nothing is stored on the
        /// managed side, so each read reflects the native object at that moment.
        /// </summary>
        public ulong endTime => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ITestResultPublicNonVirtualsMethods.get_endTime(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals);
        /// <summary>
        /// The message is marshaled into a managed string on every read.
        /// </summary>
        public string errorMsg => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ITestResultPublicNonVirtualsMethods.get_errorMsg(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals);
        /// <summary>
        /// The outcome comes back as a TestOutcome value.
        /// </summary>
        public global::CppUnitTestFramework_Executor_WindowsPhone.TestOutcome retVal => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ITestResultPublicNonVirtualsMethods.get_retVal(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals);
        /// <summary>
        /// startTime and endTime pass through as raw ulong values, with no conversion applied here.
        /// </summary>
        public ulong startTime => global::ABI.CppUnitTestFramework_Executor_WindowsPhone.__ITestResultPublicNonVirtualsMethods.get_startTime(_objRef_global__CppUnitTestFramework_Executor_WindowsPhone___ITestResultPublicNonVirtuals);
        // Helper to determine if the instance implements the native interface associated with the interface so we can avoid the unnecessary cast back to native when not needed.
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            // Returns false for every IID, so this check never ends a query early.
            return false;
        }
        /// <summary>
        /// Answers COM queries by forwarding them to the native result.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = default(nint);
            if (IsOverridableInterface(iid))
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // IInspectable is left NotHandled and goes to default handling.
            if (typeof(global::WinRT.IInspectable).GUID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // A non-negative HRESULT from TryAs means the native object supports the IID, so ppv
            // is returned and the query is Handled.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
