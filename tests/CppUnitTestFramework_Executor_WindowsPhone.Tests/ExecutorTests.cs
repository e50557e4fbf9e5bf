/*
 * Exercises the runner, test case and result wrappers against a sample native module next to the
 * test assembly. The Run helper builds a test case with only the chosen initialize and cleanup
 * names set. It runs that case on a given runner and returns the pass flag together with the
 * result, so tests can check outcome, message and times. The tests cover loading, each outcome,
 * cleanup bookkeeping, disposal, and marshaling native pointers back to the same or a new wrapper.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CppUnitTestFramework_Executor_WindowsPhone;
using Xunit;

namespace CppUnitTestFramework_Executor_WindowsPhone.Tests
{
    public class ExecutorTests
    {
        private static readonly string SampleModule = Path.Combine(AppContext.BaseDirectory, "libSampleModule.so");

        private static (bool Passed, TestResult Result) Run(CTestRunner runner, string className, string methodName, string moduleInitialize = "", string moduleCleanup = "", string classInitialize = "", string classCleanup = "")
        {
            // The class helper, method helper and method initialize and cleanup positions are
            // always passed empty.
            var testCase = new CppTestCase(SampleModule, className, methodName, moduleInitialize, moduleCleanup, "", classInitialize, classCleanup, "", "", "");
            var result = new TestResult();
            return (runner.Run(testCase, result), result);
        }

        [Fact]
        public void OpensALoadableModuleOnly()
        {
            using var runner = new CTestRunner(SampleModule);
            Assert.True(Run(runner, "Math", "Adds").Passed);
            // A module path that does not exist throws FileNotFoundException from the constructor.
            Assert.Throws<FileNotFoundException>(() => new CTestRunner(Path.Combine(AppContext.BaseDirectory, "missing.so")));
        }

        [Fact]
        public void RunReportsEachOutcome()
        {
            using var runner = new CTestRunner(SampleModule);
            var fresh = new TestResult();
            // Before any run, a result reads None, an empty message and zero for both times.
            Assert.Equal((TestOutcome.TestOutcome_None, "", 0UL, 0UL), (fresh.retVal, fresh.errorMsg, fresh.startTime, fresh.endTime));

            var (passed, result) = Run(runner, "Math", "Adds");
            Assert.True(passed);
            Assert.Equal((TestOutcome.TestOutcome_Passed, ""), (result.retVal, result.errorMsg));
            // startTime lies between 1 and endTime, so both times are set and in order.
            Assert.InRange(result.startTime, 1UL, result.endTime);

            (passed, result) = Run(runner, "Math", "Fails");
            Assert.False(passed);
            Assert.Equal((TestOutcome.TestOutcome_Failed, "expected 5, got 4"), (result.retVal, result.errorMsg));

            (passed, result) = Run(runner, "Math", "Missing");
            Assert.False(passed);
            Assert.Equal(TestOutcome.TestOutcome_NotFound, result.retVal);
            Assert.Contains("Missing", result.errorMsg);
            // An empty method name is also reported as NotFound.
            Assert.Equal(TestOutcome.TestOutcome_NotFound, Run(runner, "Math", "").Result.retVal);

            (passed, result) = Run(runner, "Broken", "Adds", classInitialize: "BrokenInitialize");
            Assert.False(passed);
            Assert.Equal((TestOutcome.TestOutcome_Skipped, "class initialize failed"), (result.retVal, result.errorMsg));

            // A null test case or a null result makes Run throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => runner.Run(null, new TestResult()));
            Assert.Throws<NullReferenceException>(() => runner.Run(new CppTestCase(SampleModule, "Math", "Adds", "", "", "", "", "", "", "", ""), null));
        }

        [Fact]
        public void CleanupRunsOwedCleanupsOnceAndReportsAThrow()
        {
            using var runner = new CTestRunner(SampleModule);
            // Two identical passing runs with module and class initialize and cleanup names; the
            // following InitializedOnce run must come back with an empty message.
            for (int i = 0; i < 2; i++)
            {
                Assert.True(Run(runner, "Math", "Adds", "ModuleInitialize", "ModuleCleanup", "MathInitialize", "MathCleanup").Passed);
            }
            Assert.Equal("", Run(runner, "Math", "InitializedOnce", "ModuleInitialize", "ModuleCleanup", "MathInitialize", "MathCleanup").Result.errorMsg);
            Assert.True(runner.Cleanup());
            // A second Cleanup in a row still returns true, and the CleanedUpOnce run afterwards
            // must give an empty message.
            Assert.True(runner.Cleanup());
            Assert.Equal("", Run(runner, "Math", "CleanedUpOnce").Result.errorMsg);

            // A passing run that registers the class cleanup BrokenCleanup makes the next Cleanup
            // return false.
            Assert.True(Run(runner, "Leaky", "Adds", classCleanup: "BrokenCleanup").Passed);
            Assert.False(runner.Cleanup());
        }

        [Fact]
        public void DisposeClosesTheRunner()
        {
            var runner = new CTestRunner(SampleModule);
            runner.Dispose();
            // Disposing twice is accepted; afterwards Run and Cleanup throw COMException.
            runner.Dispose();
            Assert.Throws<COMException>(() => Run(runner, "Math", "Adds"));
            Assert.Throws<COMException>(() => runner.Cleanup());
        }

        /// <summary>
        /// The wrapper's native object (IUnknown), as a caller gets it; the caller releases it.
        /// </summary>
        private static nint NativeObject(object wrapper)
        {
            var iid = new Guid("00000000-0000-0000-C000-000000000046");
            // The wrapper must implement ICustomQueryInterface; Handled means ptr holds a new
            // reference that the caller owns.
            Assert.Equal(CustomQueryInterfaceResult.Handled, ((ICustomQueryInterface)wrapper).GetInterface(ref iid, out nint ptr));
            return ptr;
        }

        private static T FromItsNativeObject<T>(T wrapper, Func<nint, T> fromAbi)
        {
            var ptr = NativeObject(wrapper);
            try
            {
                // fromAbi only borrows ptr; a wrapper it returns holds its own reference, so the
                // finally releases just the one that NativeObject added.
                return fromAbi(ptr);
            }
            finally
            {
                Marshal.Release(ptr);
            }
        }

        /// <summary>
        /// NoInlining keeps the TestResult local to this frame, so nothing in the caller keeps the
        /// wrapper reachable across GC.Collect; only the native pointer survives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static (nint, WeakReference) NativeObjectOfADroppedWrapper()
        {
            var result = new TestResult();
            return (NativeObject(result), new WeakReference(result));
        }

        [Fact]
        public void FromAbiGivesTheWrapperOfANativeObject()
        {
            // A zero pointer gives null for each of the three classes.
            Assert.Null(CTestRunner.FromAbi(0));
            Assert.Null(CppTestCase.FromAbi(0));
            Assert.Null(TestResult.FromAbi(0));

            using var runner = new CTestRunner(SampleModule);
            using var other = new CTestRunner(SampleModule);
            var testCase = new CppTestCase(SampleModule, "Math", "Adds", "", "", "", "", "", "", "", "");
            var result = new TestResult();
            var again = FromItsNativeObject(runner, CTestRunner.FromAbi);
            Assert.Same(runner, again);
            // ==, Equals and GetHashCode agree for the same wrapper; a second runner on the same
            // module is a different object.
            Assert.True(runner == again && runner.Equals((object)again) && runner.GetHashCode() == again.GetHashCode());
            Assert.False(runner == other || runner.Equals(other));
            Assert.Same(testCase, FromItsNativeObject(testCase, CppTestCase.FromAbi));
            Assert.Same(result, FromItsNativeObject(result, TestResult.FromAbi));

            // A native object whose wrapper is gone gets a new wrapper of its runtime class.
            var (ptr, dropped) = NativeObjectOfADroppedWrapper();
            // Waiting for finalizers lets the dropped wrapper release its reference, while ptr
            // still keeps the native object alive.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(dropped.IsAlive);
            // With no wrapper left for this native object, FromAbi builds a new TestResult from
            // its runtime class name; that wrapper takes its own reference, so ptr can be released
            // next.
            var rewrapped = TestResult.FromAbi(ptr);
            Marshal.Release(ptr);
            Assert.Equal(TestOutcome.TestOutcome_None, rewrapped.retVal);
            // The new wrapper works as a Run argument and reflects the new outcome.
            Assert.True(runner.Run(testCase, rewrapped));
            Assert.Equal(TestOutcome.TestOutcome_Passed, rewrapped.retVal);
        }
    }
}
