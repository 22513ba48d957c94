/*
 * Declares a COM-usable collection of additional-property query rows. COM clients add, create,
 * count and fetch items by index, while the generic list and array conversions are hidden from
 * COM. A dual interface takes its vtable slots from declaration order, so reordering members
 * breaks early-bound COM clients.
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaInmuebleAdicionalList
    {
        #region methods

        /// <summary>
        /// The interface does not extend IDisposable, so a using statement on a variable of this
        /// type does not compile; call Dispose directly.
        /// </summary>
        void Dispose();

        void Add(IRespuestaConsultaInmuebleAdicional item);

        void Clear();

        bool Contains(IRespuestaConsultaInmuebleAdicional item);

        void CopyTo(IRespuestaConsultaInmuebleAdicional[] array, int arrayIndex);

        int Count
        {
            get;
        }

        bool Remove(IRespuestaConsultaInmuebleAdicional item);

        IRespuestaConsultaInmuebleAdicional Create();

        /// <summary>
        /// Get by index is the read path COM clients have, because no indexer or enumerator is
        /// declared.
        /// </summary>
        IRespuestaConsultaInmuebleAdicional Get(int index);

        /// <summary>
        /// This member and the three after it are hidden from COM, and an IList of T cannot be
        /// marshalled to COM.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        System.Collections.Generic.IList<IRespuestaConsultaInmuebleAdicional> ToList();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        IRespuestaConsultaInmuebleAdicional[] ToArray();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaConsultaInmuebleAdicional> list);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ReplaceItem(int index, IRespuestaConsultaInmuebleAdicional item);
        #endregion methods
    }
    #endregion
}
