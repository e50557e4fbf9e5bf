// Stand-in for the Windows Runtime's string functions (combase.dll), which Linux lacks.
// An HSTRING is an immutable, length-counted UTF-16 string; the null HSTRING is "".
#include <cstdint>
#include <cstdlib>
#include <cstring>

struct HSTRING__
{
    uint32_t length;
    char16_t chars[1];
};
typedef HSTRING__* HSTRING;

extern "C" int32_t WindowsCreateString(const char16_t* sourceString, uint32_t length, HSTRING* string)
{
    if (string == nullptr || (sourceString == nullptr && length != 0))
    {
        return (int32_t)0x80004003; // E_POINTER
    }
    *string = nullptr;
    if (length == 0)
    {
        return 0;
    }
    auto h = (HSTRING)std::malloc(sizeof(HSTRING__) + length * sizeof(char16_t));
    if (h == nullptr)
    {
        return (int32_t)0x8007000E; // E_OUTOFMEMORY
    }
    h->length = length;
    std::memcpy(h->chars, sourceString, length * sizeof(char16_t));
    h->chars[length] = u'\0';
    *string = h;
    return 0;
}

extern "C" int32_t WindowsDeleteString(HSTRING string)
{
    std::free(string);
    return 0;
}

extern "C" const char16_t* WindowsGetStringRawBuffer(HSTRING string, uint32_t* length)
{
    if (length != nullptr)
    {
        *length = string == nullptr ? 0 : string->length;
    }
    return string == nullptr ? u"" : string->chars;
}
