namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of InvoicesIssuedCreate service items.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICobrosEmitidaList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(ICobroEmitida item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(ICobroEmitida item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(ICobroEmitida[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(ICobroEmitida item);
        /// <summary>
        /// Create.
        /// </summary>
        ICobroEmitida Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        ICobroEmitida Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<ICobroEmitida> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        ICobroEmitida[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<ICobroEmitida> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, ICobroEmitida item);
    }
}
