/*
 * Declares the COM-usable collection of intra-community query rows, with the same member set as
 * the other ...List interfaces here. COM clients see add, remove, count, create and index access,
 * while the list, array and replace operations are hidden from COM. Member order fixes the dual
 * interface's vtable, so new members belong at the end.
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaIntracomunitariaList
    {
        #region methods

        /// <summary>
        /// There is no IDisposable base, so this Dispose must be called by name; a using statement
        /// over this interface type fails to compile.
        /// </summary>
        void Dispose();

        void Add(IRespuestaConsultaIntracomunitaria item);

        void Clear();

        bool Contains(IRespuestaConsultaIntracomunitaria item);

        void CopyTo(IRespuestaConsultaIntracomunitaria[] array, int arrayIndex);

        int Count
        {
            get;
        }

        bool Remove(IRespuestaConsultaIntracomunitaria item);

        IRespuestaConsultaIntracomunitaria Create();

        /// <summary>
        /// COM clients read rows through Get by index, because no indexer or enumerator is
        /// declared.
        /// </summary>
        IRespuestaConsultaIntracomunitaria Get(int index);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        System.Collections.Generic.IList<IRespuestaConsultaIntracomunitaria> ToList();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        IRespuestaConsultaIntracomunitaria[] ToArray();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaConsultaIntracomunitaria> list);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ReplaceItem(int index, IRespuestaConsultaIntracomunitaria item);
        #endregion methods
    }
    #endregion
}
