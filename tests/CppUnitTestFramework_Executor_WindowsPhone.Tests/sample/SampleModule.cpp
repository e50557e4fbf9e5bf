// Test data: a small C++ test module. Each test, initializer and cleanup is an exported
// extern "C" void function; a test fails by throwing.
#include <stdexcept>
#include <string>

static int moduleInitializations, moduleCleanups, classInitializations, classCleanups;

extern "C" void ModuleInitialize() { ++moduleInitializations; }
extern "C" void ModuleCleanup() { ++moduleCleanups; }
extern "C" void MathInitialize() { ++classInitializations; }
extern "C" void MathCleanup() { ++classCleanups; }
extern "C" void BrokenInitialize() { throw std::runtime_error("class initialize failed"); }
extern "C" void BrokenCleanup() { throw std::runtime_error("class cleanup failed"); }

extern "C" void Adds()
{
    if (2 + 2 != 4)
    {
        throw std::runtime_error("2 + 2 is not 4");
    }
}

extern "C" void Fails() { throw std::runtime_error("expected 5, got " + std::to_string(2 + 2)); }

// Pass only when ModuleInitialize and MathInitialize ran exactly once, and likewise the cleanups.
extern "C" void InitializedOnce()
{
    if (moduleInitializations != 1 || classInitializations != 1)
    {
        throw std::runtime_error("initializers ran " + std::to_string(moduleInitializations) + " and " + std::to_string(classInitializations) + " times");
    }
}

extern "C" void CleanedUpOnce()
{
    if (moduleCleanups != 1 || classCleanups != 1)
    {
        throw std::runtime_error("cleanups ran " + std::to_string(moduleCleanups) + " and " + std::to_string(classCleanups) + " times");
    }
}
