namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for sets of Operaciones Seguros consult items.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaOperacionesSeguroList
    {
        /// <summary>
        /// Dispose.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Add.
        /// </summary>
        void Add(IRespuestaConsultaOperacionesSeguro item);
        /// <summary>
        /// Clear.
        /// </summary>
        void Clear();
        /// <summary>
        /// Contains.
        /// </summary>
        bool Contains(IRespuestaConsultaOperacionesSeguro item);
        /// <summary>
        /// CopyTo.
        /// </summary>
        void CopyTo(IRespuestaConsultaOperacionesSeguro[] array, int arrayIndex);
        /// <summary>
        /// Get the list size.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Remove.
        /// </summary>
        bool Remove(IRespuestaConsultaOperacionesSeguro item);
        /// <summary>
        /// Create.
        /// </summary>
        IRespuestaConsultaOperacionesSeguro Create();
        /// <summary>
        /// Get by index.
        /// </summary>
        IRespuestaConsultaOperacionesSeguro Get(int index);
        /// <summary>
        /// Convert to list.
        /// </summary>
        [ComVisible(false)]
        IList<IRespuestaConsultaOperacionesSeguro> ToList();
        /// <summary>
        /// Convert to array.
        /// </summary>
        [ComVisible(false)]
        IRespuestaConsultaOperacionesSeguro[] ToArray();
        /// <summary>
        /// Convert to object.
        /// </summary>
        [ComVisible(false)]
        void ToObject(IList<IRespuestaConsultaOperacionesSeguro> list);
        /// <summary>
        /// Replace item by index.
        /// </summary>
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaOperacionesSeguro item);
    }
}
