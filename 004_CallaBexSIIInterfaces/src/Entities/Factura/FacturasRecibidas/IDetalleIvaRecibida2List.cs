/*
 * COM-friendly list of IDetalleIvaRecibida2 lines, used for InversionSujetoPasivo. Create and Get
 * by index let COM clients build and read lines, while the IList<T> and array conversions stay
 * hidden from COM.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// DetalleIvaRecibida2List
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleIvaRecibida2List
    {
		int Count
		{
			get;
		}
		void Add(IDetalleIvaRecibida2 item);
		void Clear();
		bool Contains(IDetalleIvaRecibida2 item);
		void CopyTo(IDetalleIvaRecibida2[] array, int arrayIndex);
		bool Remove(IDetalleIvaRecibida2 item);
		/// <summary>
		/// Hidden from COM because IList&lt;T&gt; is generic and cannot be exposed to COM clients.
		/// </summary>
		[ComVisible(false)]
        IList<IDetalleIvaRecibida2> ToList();
		[ComVisible(false)]
        IDetalleIvaRecibida2[] ToArray();
		[ComVisible(false)]
        void ToObject(IList<IDetalleIvaRecibida2> list);
		IDetalleIvaRecibida2 Create();
		/// <summary>
		/// This is a plain method and not IDisposable, so a using statement on this interface type
		/// does not compile.
		/// </summary>
		void Dispose();
		IDetalleIvaRecibida2 Get(int index);
		[ComVisible(false)]
        bool ReplaceItem(int index, IDetalleIvaRecibida2 item);
    }
}
