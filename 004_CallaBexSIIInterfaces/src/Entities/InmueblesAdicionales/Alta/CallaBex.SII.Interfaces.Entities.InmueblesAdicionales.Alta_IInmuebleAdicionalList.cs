/*
 * COM-friendly list of additional-property records, with the same member set as the invoice lists.
 * It offers collection operations, Create and Get by index for COM, and IList<T> and array
 * conversions hidden from COM.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta
{
    /// <summary>
    /// InmuebleAdicionalList
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInmuebleAdicionalList
    {
		/// <summary>
		/// Dispose is a plain method here, not inherited from IDisposable, so callers holding this
		/// interface call it directly.
		/// </summary>
		void Dispose();
		void Add(IInmuebleAdicional item);
		void Clear();
		bool Contains(IInmuebleAdicional item);
		void CopyTo(IInmuebleAdicional[] array, int arrayIndex);
		int Count
		{
			get;
		}
		bool Remove(IInmuebleAdicional item);
		IInmuebleAdicional Create();
		/// <summary>
		/// Get by index is how COM clients read entries, because the IList&lt;T&gt; conversions are
		/// not visible to them.
		/// </summary>
		IInmuebleAdicional Get(int index);
		[ComVisible(false)]
        IList<IInmuebleAdicional> ToList();
		[ComVisible(false)]
        IInmuebleAdicional[] ToArray();
		[ComVisible(false)]
        void ToObject(IList<IInmuebleAdicional> list);
		[ComVisible(false)]
        bool ReplaceItem(int index, IInmuebleAdicional item);
    }
}
