// Stand-in for the native test executor component CppUnitTestFramework_Executor_WindowsPhone,
// which Linux lacks: its three runtime classes with the component's vftables and IIDs, and a
// runner that really runs a test module, loaded with dlopen, through its exported
// extern "C" void functions.
#include <atomic>
#include <chrono>
#include <cstdint>
#include <cstdlib>
#include <cstring>
#include <dlfcn.h>
#include <exception>
#include <map>
#include <optional>
#include <string>
#include <string_view>
#include <tuple>
#include <utility>
#include <vector>

typedef int32_t HRESULT;
typedef struct HSTRING__* HSTRING;
extern "C" HRESULT WindowsCreateString(const char16_t* sourceString, uint32_t length, HSTRING* string);
extern "C" const char16_t* WindowsGetStringRawBuffer(HSTRING string, uint32_t* length);

constexpr HRESULT S_OK = 0;
constexpr HRESULT E_NOTIMPL = (HRESULT)0x80004001;
constexpr HRESULT E_NOINTERFACE = (HRESULT)0x80004002;
constexpr HRESULT E_POINTER = (HRESULT)0x80004003;
constexpr HRESULT RO_E_CLOSED = (HRESULT)0x80000013;
constexpr HRESULT CLASS_E_CLASSNOTAVAILABLE = (HRESULT)0x80040111;
constexpr HRESULT MOD_NOT_FOUND = (HRESULT)0x8007007E;

struct GUID
{
    uint32_t data1;
    uint16_t data2, data3;
    uint8_t data4[8];
    bool operator==(const GUID& other) const { return std::memcmp(this, &other, sizeof(GUID)) == 0; }
};

// The interfaces, in vftable order. They declare no destructor, so g++ lays their slots out as
// the ABI wants them.
struct IUnknown
{
    static constexpr GUID iid{0x00000000, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
    virtual HRESULT QueryInterface(const GUID& riid, void** object) = 0;
    virtual uint32_t AddRef() = 0;
    virtual uint32_t Release() = 0;
};

struct IInspectable : IUnknown
{
    static constexpr GUID iid{0xAF86E2E0, 0xB12D, 0x4C6A, {0x9C, 0x5A, 0xD7, 0xAA, 0x65, 0x10, 0x1E, 0x90}};
    virtual HRESULT GetIids(uint32_t* count, GUID** iids) = 0;
    virtual HRESULT GetRuntimeClassName(HSTRING* className) = 0;
    virtual HRESULT GetTrustLevel(int32_t* trustLevel) = 0;
};

struct IActivationFactory : IInspectable
{
    static constexpr GUID iid{0x00000035, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
    virtual HRESULT ActivateInstance(IInspectable** instance) = 0;
};

struct IClosable : IInspectable
{
    static constexpr GUID iid{0x30D5A829, 0x7FA4, 0x4026, {0x83, 0xBB, 0xD7, 0x5B, 0xAE, 0x4E, 0xA9, 0x9E}};
    virtual HRESULT Close() = 0;
};

struct ICTestRunnerFactory : IInspectable
{
    static constexpr GUID iid{0x1C77E8AF, 0x5EB1, 0x392D, {0xAC, 0xAF, 0x15, 0xFB, 0x01, 0xFD, 0x4A, 0xF0}};
    virtual HRESULT CreateInstance(HSTRING modulePath, void** value) = 0;
};

struct ICppTestCaseFactory : IInspectable
{
    static constexpr GUID iid{0xFA5C8A6E, 0xBBCC, 0x323D, {0x8A, 0xE1, 0x12, 0x5C, 0x48, 0xAD, 0x5A, 0x70}};
    virtual HRESULT CreateInstance(HSTRING filePath, HSTRING className, HSTRING methodName, HSTRING moduleInitializeName, HSTRING moduleCleanupName, HSTRING classHelperName, HSTRING classInitializeName, HSTRING classCleanupName, HSTRING methodHelperName, HSTRING methodInitializeName, HSTRING methodCleanupName, void** value) = 0;
};

struct ICTestRunner : IInspectable
{
    static constexpr GUID iid{0x41D1CBAB, 0x3C30, 0x381B, {0xB5, 0x2B, 0x1D, 0x58, 0xA7, 0xE6, 0x21, 0x08}};
    virtual HRESULT Run(void* testCase, void* result, uint8_t* value) = 0;
    virtual HRESULT Cleanup(uint8_t* value) = 0;
};

struct ICppTestCase : IInspectable
{
    static constexpr GUID iid{0x7A084CD3, 0x880D, 0x31BA, {0xA7, 0x87, 0x8D, 0xEE, 0xBB, 0xBD, 0x82, 0x30}};
};

struct ITestResult : IInspectable
{
    static constexpr GUID iid{0xBC2A40C0, 0xC8E6, 0x3CB6, {0xA6, 0x9D, 0x3B, 0xF1, 0xED, 0x1F, 0xCC, 0x40}};
    virtual HRESULT get_errorMsg(HSTRING* value) = 0;
    virtual HRESULT get_endTime(uint64_t* value) = 0;
    virtual HRESULT get_startTime(uint64_t* value) = 0;
    virtual HRESULT get_retVal(int32_t* value) = 0;
};

static std::string ToUtf8(HSTRING string)
{
    uint32_t length;
    const char16_t* chars = WindowsGetStringRawBuffer(string, &length);
    std::string out;
    for (uint32_t i = 0; i < length; ++i)
    {
        uint32_t c = chars[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length && chars[i + 1] >= 0xDC00 && chars[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (chars[++i] - 0xDC00);
        }
        static const uint32_t leads[] = {0x00, 0xC0, 0xE0, 0xF0};
        int extra = c < 0x80 ? 0 : c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
        out += char(leads[extra] | (c >> (6 * extra)));
        for (int k = extra - 1; k >= 0; --k)
        {
            out += char(0x80 | ((c >> (6 * k)) & 0x3F));
        }
    }
    return out;
}

static HRESULT ToHString(std::string_view utf8, HSTRING* string)
{
    std::u16string out;
    for (size_t i = 0; i < utf8.size();)
    {
        unsigned char lead = utf8[i++];
        int extra = lead >= 0xF0 ? 3 : lead >= 0xE0 ? 2 : lead >= 0xC0 ? 1 : 0;
        uint32_t c = lead & (extra == 0 ? 0xFF : 0x3F >> extra);
        for (int k = 0; k < extra && i < utf8.size(); ++k)
        {
            c = (c << 6) | (utf8[i++] & 0x3F);
        }
        if (c >= 0x10000)
        {
            out += char16_t(0xD800 + ((c - 0x10000) >> 10));
            c = 0xDC00 + (c & 0x3FF);
        }
        out += char16_t(c);
    }
    return WindowsCreateString(out.data(), uint32_t(out.size()), string);
}

// IUnknown and IInspectable for a class that implements Interfaces; the first is its identity.
template <typename Derived, typename... Interfaces>
struct Object : Interfaces...
{
    using First = std::tuple_element_t<0, std::tuple<Interfaces...>>;
    std::atomic<uint32_t> references{1};

    virtual ~Object() = default;

    HRESULT QueryInterface(const GUID& riid, void** object) override
    {
        if (object == nullptr)
        {
            return E_POINTER;
        }
        *object = nullptr;
        if (riid == IUnknown::iid || riid == IInspectable::iid)
        {
            *object = static_cast<First*>(this);
        }
        ((riid == Interfaces::iid && (*object = static_cast<Interfaces*>(this))) || ...);
        if (*object == nullptr)
        {
            return E_NOINTERFACE;
        }
        AddRef();
        return S_OK;
    }

    uint32_t AddRef() override { return ++references; }

    uint32_t Release() override
    {
        uint32_t left = --references;
        if (left == 0)
        {
            delete this;
        }
        return left;
    }

    HRESULT GetIids(uint32_t* count, GUID** iids) override
    {
        if (count == nullptr || iids == nullptr)
        {
            return E_POINTER;
        }
        const GUID all[] = {Interfaces::iid...};
        *iids = static_cast<GUID*>(std::malloc(sizeof(all)));
        std::memcpy(*iids, all, sizeof(all));
        *count = sizeof...(Interfaces);
        return S_OK;
    }

    HRESULT GetRuntimeClassName(HSTRING* className) override
    {
        std::u16string_view name = Derived::className;
        return className == nullptr ? E_POINTER : WindowsCreateString(name.data(), uint32_t(name.size()), className);
    }

    HRESULT GetTrustLevel(int32_t* trustLevel) override
    {
        return trustLevel == nullptr ? E_POINTER : (*trustLevel = 0, S_OK);
    }
};

enum TestOutcome : int32_t { Passed, Failed, None, Skipped, NotFound };

// 100 ns units since 1601-01-01 UTC.
static uint64_t Now()
{
    using Ticks = std::chrono::duration<int64_t, std::ratio<1, 10000000>>;
    return uint64_t(std::chrono::duration_cast<Ticks>(std::chrono::system_clock::now().time_since_epoch()).count()) + 116444736000000000ull;
}

struct TestResult final : Object<TestResult, ITestResult>
{
    static constexpr char16_t className[] = u"CppUnitTestFramework_Executor_WindowsPhone.TestResult";
    int32_t outcome = None;
    std::string message;
    uint64_t startTime = 0, endTime = 0;

    HRESULT get_errorMsg(HSTRING* value) override { return value == nullptr ? E_POINTER : ToHString(message, value); }
    HRESULT get_endTime(uint64_t* value) override { return value == nullptr ? E_POINTER : (*value = endTime, S_OK); }
    HRESULT get_startTime(uint64_t* value) override { return value == nullptr ? E_POINTER : (*value = startTime, S_OK); }
    HRESULT get_retVal(int32_t* value) override { return value == nullptr ? E_POINTER : (*value = outcome, S_OK); }
};

// The eleven names of a test case, in constructor order.
enum Name { FilePath, ClassName, MethodName, ModuleInitialize, ModuleCleanup, ClassHelper, ClassInitialize, ClassCleanup, MethodHelper, MethodInitialize, MethodCleanup, NameCount };

struct TestCase final : Object<TestCase, ICppTestCase>
{
    static constexpr char16_t className[] = u"CppUnitTestFramework_Executor_WindowsPhone.CppTestCase";
    std::string names[NameCount];
};

typedef void (*TestFunction)();

// Calls f; the message of what it throws, or nothing when it returns.
static std::optional<std::string> Call(TestFunction f)
{
    try
    {
        if (f != nullptr)
        {
            f();
        }
        return std::nullopt;
    }
    catch (const std::exception& e)
    {
        return std::string(e.what());
    }
    catch (...)
    {
        return std::string("unknown exception");
    }
}

struct Runner final : Object<Runner, ICTestRunner, IClosable>
{
    static constexpr char16_t className[] = u"CppUnitTestFramework_Executor_WindowsPhone.CTestRunner";
    void* module;
    // "module" and each "class NAME": what its initialization threw, or nothing.
    std::map<std::string, std::optional<std::string>> initialized;
    // Cleanups owed, in the order of the initializations that owe them.
    std::vector<TestFunction> classCleanups, moduleCleanups;

    explicit Runner(void* module) : module(module) {}

    ~Runner() override { Close(); }

    // Runs steps the first time key is seen; a clean run owes cleanup. Returns what threw.
    std::optional<std::string> Once(const std::string& key, std::initializer_list<TestFunction> steps, TestFunction cleanup, std::vector<TestFunction>& owed)
    {
        auto found = initialized.find(key);
        if (found == initialized.end())
        {
            std::optional<std::string> error;
            for (auto step : steps)
            {
                error = error ? error : Call(step);
            }
            if (!error && cleanup != nullptr)
            {
                owed.push_back(cleanup);
            }
            found = initialized.emplace(key, error).first;
        }
        return found->second;
    }

    std::pair<int32_t, std::string> Execute(const std::string (&names)[NameCount], TestResult& result)
    {
        if (names[MethodName].empty())
        {
            return {NotFound, "no test method is named"};
        }
        TestFunction f[NameCount] = {};
        for (int i = MethodName; i < NameCount; ++i)
        {
            if (!names[i].empty() && (f[i] = reinterpret_cast<TestFunction>(dlsym(module, names[i].c_str()))) == nullptr)
            {
                return {NotFound, "'" + names[i] + "' is not exported by the module"};
            }
        }
        std::optional<std::string> error;
        if (f[ModuleInitialize] != nullptr)
        {
            error = Once("module", {f[ModuleInitialize]}, f[ModuleCleanup], moduleCleanups);
        }
        error = error ? error : Once("class " + names[ClassName], {f[ClassHelper], f[ClassInitialize]}, f[ClassCleanup], classCleanups);
        if (error)
        {
            return {Skipped, *error};
        }
        result.startTime = Now();
        for (int i : {MethodHelper, MethodInitialize, MethodName})
        {
            error = error ? error : Call(f[i]);
        }
        auto cleanupError = Call(f[MethodCleanup]);
        result.endTime = Now();
        error = error ? error : cleanupError;
        return error ? std::make_pair(int32_t(Failed), *error) : std::make_pair(int32_t(Passed), std::string());
    }

    HRESULT Run(void* testCase, void* result, uint8_t* value) override
    {
        if (testCase == nullptr || result == nullptr || value == nullptr)
        {
            return E_POINTER;
        }
        if (module == nullptr)
        {
            return RO_E_CLOSED;
        }
        auto& testResult = *static_cast<TestResult*>(static_cast<ITestResult*>(result));
        testResult.startTime = testResult.endTime = 0;
        std::tie(testResult.outcome, testResult.message) = Execute(static_cast<TestCase*>(static_cast<ICppTestCase*>(testCase))->names, testResult);
        *value = testResult.outcome == Passed;
        return S_OK;
    }

    HRESULT Cleanup(uint8_t* value) override
    {
        if (value == nullptr)
        {
            return E_POINTER;
        }
        if (module == nullptr)
        {
            return RO_E_CLOSED;
        }
        bool clean = true;
        for (auto* owed : {&classCleanups, &moduleCleanups})
        {
            for (auto cleanup = owed->rbegin(); cleanup != owed->rend(); ++cleanup)
            {
                clean = !Call(*cleanup) && clean;
            }
            owed->clear();
        }
        initialized.clear();
        *value = clean;
        return S_OK;
    }

    HRESULT Close() override
    {
        if (module != nullptr)
        {
            initialized.clear();
            classCleanups.clear();
            moduleCleanups.clear();
            dlclose(module);
            module = nullptr;
        }
        return S_OK;
    }
};

struct RunnerFactory final : Object<RunnerFactory, IActivationFactory, ICTestRunnerFactory>
{
    static constexpr auto& className = Runner::className;

    HRESULT ActivateInstance(IInspectable** instance) override
    {
        return instance == nullptr ? E_POINTER : (*instance = nullptr, E_NOTIMPL);
    }

    HRESULT CreateInstance(HSTRING modulePath, void** value) override
    {
        if (value == nullptr)
        {
            return E_POINTER;
        }
        void* module = dlopen(ToUtf8(modulePath).c_str(), RTLD_NOW | RTLD_LOCAL);
        *value = module == nullptr ? nullptr : static_cast<ICTestRunner*>(new Runner(module));
        return module == nullptr ? MOD_NOT_FOUND : S_OK;
    }
};

struct TestCaseFactory final : Object<TestCaseFactory, IActivationFactory, ICppTestCaseFactory>
{
    static constexpr auto& className = TestCase::className;

    HRESULT ActivateInstance(IInspectable** instance) override
    {
        return instance == nullptr ? E_POINTER : (*instance = nullptr, E_NOTIMPL);
    }

    HRESULT CreateInstance(HSTRING filePath, HSTRING className, HSTRING methodName, HSTRING moduleInitializeName, HSTRING moduleCleanupName, HSTRING classHelperName, HSTRING classInitializeName, HSTRING classCleanupName, HSTRING methodHelperName, HSTRING methodInitializeName, HSTRING methodCleanupName, void** value) override
    {
        if (value == nullptr)
        {
            return E_POINTER;
        }
        const HSTRING names[NameCount] = {filePath, className, methodName, moduleInitializeName, moduleCleanupName, classHelperName, classInitializeName, classCleanupName, methodHelperName, methodInitializeName, methodCleanupName};
        auto testCase = new TestCase();
        for (int i = 0; i < NameCount; ++i)
        {
            testCase->names[i] = ToUtf8(names[i]);
        }
        *value = static_cast<ICppTestCase*>(testCase);
        return S_OK;
    }
};

struct TestResultFactory final : Object<TestResultFactory, IActivationFactory>
{
    static constexpr auto& className = TestResult::className;

    HRESULT ActivateInstance(IInspectable** instance) override
    {
        return instance == nullptr ? E_POINTER : (*instance = static_cast<ITestResult*>(new TestResult()), S_OK);
    }
};

extern "C" HRESULT DllGetActivationFactory(HSTRING classId, void** factory)
{
    if (factory == nullptr)
    {
        return E_POINTER;
    }
    uint32_t length;
    const char16_t* chars = WindowsGetStringRawBuffer(classId, &length);
    std::u16string_view name(chars, length);
    *factory = name == Runner::className ? static_cast<IActivationFactory*>(new RunnerFactory())
        : name == TestCase::className ? static_cast<IActivationFactory*>(new TestCaseFactory())
        : name == TestResult::className ? static_cast<IActivationFactory*>(new TestResultFactory())
        : nullptr;
    return *factory == nullptr ? CLASS_E_CLASSNOTAVAILABLE : S_OK;
}
