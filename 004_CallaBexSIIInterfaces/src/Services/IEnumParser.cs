using System;
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// As a dual COM interface it can be called through its vtable or through IDispatch, and
    /// ParseString takes the enum type by name as a string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEnumParser
    {
        object Parse(Type enumType, string value);
        object ParseString(string enumType, string value);
    }
}
