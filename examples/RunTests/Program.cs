// Runs the named tests of a test module and prints each outcome:
//   RunTests MODULE Class::Method...
using System;
using System.IO;
using CppUnitTestFramework_Executor_WindowsPhone;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: RunTests MODULE Class::Method...");
    return 2;
}
var modulePath = Path.GetFullPath(args[0]);
using var runner = new CTestRunner(modulePath);
for (int i = 1; i < args.Length; i++)
{
    var name = args[i].Split("::");
    var testCase = new CppTestCase(modulePath, name[0], name[^1], "", "", "", "", "", "", "", "");
    var result = new TestResult();
    runner.Run(testCase, result);
    Console.WriteLine($"{args[i]}: {result.retVal} {result.errorMsg}");
}
Console.WriteLine(runner.Cleanup() ? "cleanup: passed" : "cleanup: failed");
return 0;
