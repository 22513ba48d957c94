/*
 * Declares a COM interop view of a shell folder item that exposes its name and its link object.
 * Placeholder methods keep Name and GetLink in their vtable positions.
 */
using System;
using System.Runtime.InteropServices;

namespace Shell32
{
    #region ShellRelated

    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [System.Reflection.DefaultMember("Name")]
    public interface FolderItem
    {
        // Posiciones de la tabla virtual no utilizadas
        void Reservado1();
        void Reservado2();

        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [DispId(0)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        // Posición de la tabla virtual no utilizada
        void Reservado3();

        /// <summary>
        /// The IDispatch marshaling returns a late-bound object, so callers must cast it or use
        /// dynamic binding to use it.
        /// </summary>
        object GetLink
        {
            [DispId(0x60020005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    #endregion
}
