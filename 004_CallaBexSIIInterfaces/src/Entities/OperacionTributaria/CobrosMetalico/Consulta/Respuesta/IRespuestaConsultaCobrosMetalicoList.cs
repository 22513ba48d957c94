namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of cash collection consult items.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaCobrosMetalicoList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(IRespuestaConsultaCobrosMetalico item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(IRespuestaConsultaCobrosMetalico item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(IRespuestaConsultaCobrosMetalico[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(IRespuestaConsultaCobrosMetalico item);
        /// <summary>
        /// Create.
        /// </summary>
        IRespuestaConsultaCobrosMetalico Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        IRespuestaConsultaCobrosMetalico Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<IRespuestaConsultaCobrosMetalico> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        IRespuestaConsultaCobrosMetalico[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<IRespuestaConsultaCobrosMetalico> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaCobrosMetalico item);
    }
}
