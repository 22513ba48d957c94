namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of cash collection entities.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICobrosMetalicoList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(ICobroMetalico item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(ICobroMetalico item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(ICobroMetalico[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(ICobroMetalico item);
        /// <summary>
        /// Create.
        /// </summary>
        ICobroMetalico Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        ICobroMetalico Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<ICobroMetalico> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        ICobroMetalico[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<ICobroMetalico> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, ICobroMetalico item);
    }
}
