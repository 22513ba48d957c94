/*
 * Declares the COM-usable collection of travel-agency records, used by both the submission and the
 * removal request. COM clients build it with Add or Create and read it through Count and Get,
 * while the generic list and array conversions are hidden from COM.
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IAgenciasViajeList
    {
        #region methods

        /// <summary>
        /// The interface does not extend IDisposable, so this Dispose is reached only by a direct
        /// call, never through a using statement.
        /// </summary>
        void Dispose();

        void Add(IAgenciasViaje item);

        void Clear();

        bool Contains(IAgenciasViaje item);

        void CopyTo(IAgenciasViaje[] array, int arrayIndex);

        int Count
        {
            get;
        }

        bool Remove(IAgenciasViaje item);

        IAgenciasViaje Create();

        IAgenciasViaje Get(int index);

        /// <summary>
        /// An IList of T cannot be marshalled to COM, and this member and the three below it are
        /// visible only to .NET code.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        System.Collections.Generic.IList<IAgenciasViaje> ToList();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        IAgenciasViaje[] ToArray();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        void ToObject(System.Collections.Generic.IList<IAgenciasViaje> list);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ReplaceItem(int index, IAgenciasViaje item);
        #endregion methods
    }
    #endregion
}
