/*
 * COM-friendly list of query result entries. It has the same member set as the other lists in this
 * document: collection operations, Create and Get by index for COM, and IList<T> conversions
 * hidden from COM.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <summary>
    /// RespuestaConsultaFacturaRecibidaList
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturaRecibidaList
    {
		/// <summary>
		/// Add takes an existing item, while Create below returns one produced by the list.
		/// </summary>
		void Add(IRespuestaConsultaFacturaRecibida item);
		void Clear();
		bool Contains(IRespuestaConsultaFacturaRecibida item);
		void CopyTo(IRespuestaConsultaFacturaRecibida[] array, int arrayIndex);
		int Count
		{
			get;
		}
		bool Remove(IRespuestaConsultaFacturaRecibida item);
		IRespuestaConsultaFacturaRecibida Create();
		[ComVisible(false)]
        IList<IRespuestaConsultaFacturaRecibida> ToList();
		[ComVisible(false)]
        IRespuestaConsultaFacturaRecibida[] ToArray();
		[ComVisible(false)]
        void ToObject(IList<IRespuestaConsultaFacturaRecibida> list);
		void Dispose();
		/// <summary>
		/// Get by index gives COM callers positional access, since only the members declared here
		/// are exposed.
		/// </summary>
		IRespuestaConsultaFacturaRecibida Get(int index);
		[ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaFacturaRecibida item);
    }
}
