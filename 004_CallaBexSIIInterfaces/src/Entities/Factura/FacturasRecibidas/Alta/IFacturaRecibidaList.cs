/*
 * COM-friendly list of received-invoice records. It offers the usual collection operations, plus
 * Create and Get by index, so COM clients can build and read entries without touching generic
 * types.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta
{
    /// <summary>
    /// FacturaRecibidaList
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibidaList
    {
		int Count
		{
			get;
		}
		void Add(IFacturaRecibida item);
		void Clear();
		bool Contains(IFacturaRecibida item);
		void CopyTo(IFacturaRecibida[] array, int arrayIndex);
		bool Remove(IFacturaRecibida item);
		/// <summary>
		/// ToList, ToObject and ReplaceItem work with IList&lt;T&gt; or indexed replacement and are
		/// hidden from COM, as is ToArray.
		/// </summary>
		[ComVisible(false)]
        IList<IFacturaRecibida> ToList();
		[ComVisible(false)]
        IFacturaRecibida[] ToArray();
		[ComVisible(false)]
        void ToObject(IList<IFacturaRecibida> list);
		IFacturaRecibida Create();
		/// <summary>
		/// This is a plain method, not IDisposable, so callers must invoke it explicitly.
		/// </summary>
		void Dispose();
		IFacturaRecibida Get(int index);
		[ComVisible(false)]
        bool ReplaceItem(int index, IFacturaRecibida item);
    }
}
