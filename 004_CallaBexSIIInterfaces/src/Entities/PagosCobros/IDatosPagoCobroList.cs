namespace CallaBex.SII.Interfaces.Entities.PagosCobros
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of Cobro Emitidas Data - Payment Entities.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosPagoCobroList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(IDatosPagoCobro item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(IDatosPagoCobro item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(IDatosPagoCobro[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(IDatosPagoCobro item);
        /// <summary>
        /// Create.
        /// </summary>
        IDatosPagoCobro Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        IDatosPagoCobro Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<IDatosPagoCobro> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        IDatosPagoCobro[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<IDatosPagoCobro> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, IDatosPagoCobro item);
    }
}
