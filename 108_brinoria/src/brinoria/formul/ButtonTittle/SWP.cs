// Written from its callers (FormBase's Dispose): the flags of the Win32 SetWindowPos call.
using System;

namespace brinoria.formul.ButtonTittle
{
    [Flags]
    internal enum SWP : uint
    {
        NOSIZE = 0x0001,
        NOMOVE = 0x0002,
        NOZORDER = 0x0004,
        NOACTIVATE = 0x0010,
        SHOWWINDOW = 0x0040,
        HIDEWINDOW = 0x0080
    }
}
