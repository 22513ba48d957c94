/*
 * Declares the COM-usable collection of travel-agency query rows, with the same member set and
 * order as the other ...List interfaces. The order matters because a dual interface assigns vtable
 * slots by declaration order.
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaAgenciasViajeList
    {
        #region methods

        /// <summary>
        /// There is no IDisposable base, so call Dispose directly; a using statement over this
        /// interface type does not compile.
        /// </summary>
        void Dispose();

        void Add(IRespuestaConsultaAgenciasViaje item);

        void Clear();

        bool Contains(IRespuestaConsultaAgenciasViaje item);

        void CopyTo(IRespuestaConsultaAgenciasViaje[] array, int arrayIndex);

        int Count
        {
            get;
        }

        bool Remove(IRespuestaConsultaAgenciasViaje item);

        IRespuestaConsultaAgenciasViaje Create();

        /// <summary>
        /// COM clients read rows by index here, because no indexer or enumerator is declared.
        /// </summary>
        IRespuestaConsultaAgenciasViaje Get(int index);

        /// <summary>
        /// This member and the three below it are hidden from COM, and an IList of T cannot cross
        /// into COM.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        System.Collections.Generic.IList<IRespuestaConsultaAgenciasViaje> ToList();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        IRespuestaConsultaAgenciasViaje[] ToArray();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaConsultaAgenciasViaje> list);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ReplaceItem(int index, IRespuestaConsultaAgenciasViaje item);
        #endregion methods
    }
    #endregion
}
