/*
 * COM-friendly list of full IDetalleIvaRecibida lines, used for DesgloseIVA. It has the same
 * member set as IDetalleIvaRecibida2List, differing only in the item type.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// DetalleIvaRecibidaList
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleIvaRecibidaList
    {
		int Count
		{
			get;
		}
		void Add(IDetalleIvaRecibida item);
		void Clear();
		bool Contains(IDetalleIvaRecibida item);
		void CopyTo(IDetalleIvaRecibida[] array, int arrayIndex);
		bool Remove(IDetalleIvaRecibida item);
		[ComVisible(false)]
        IList<IDetalleIvaRecibida> ToList();
		[ComVisible(false)]
        IDetalleIvaRecibida[] ToArray();
		[ComVisible(false)]
        void ToObject(IList<IDetalleIvaRecibida> list);
		/// <summary>
		/// Create hands back a new line from the list, which lets COM clients obtain items without
		/// constructing the concrete type themselves.
		/// </summary>
		IDetalleIvaRecibida Create();
		void Dispose();
		IDetalleIvaRecibida Get(int index);
		[ComVisible(false)]
        bool ReplaceItem(int index, IDetalleIvaRecibida item);
    }
}
