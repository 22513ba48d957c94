namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of Operaciones Seguro Entities.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOperacionesSeguroList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(IOperacionesSeguro item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(IOperacionesSeguro item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(IOperacionesSeguro[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(IOperacionesSeguro item);
        /// <summary>
        /// Create.
        /// </summary>
        IOperacionesSeguro Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        IOperacionesSeguro Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<IOperacionesSeguro> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        IOperacionesSeguro[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<IOperacionesSeguro> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, IOperacionesSeguro item);
    }
}
