/*
 * Describes one investment-goods query result record and a COM-friendly list of such records. Each
 * record groups invoice identity, goods detail, submission data and invoice state, and each of
 * these has a COM-hidden Instantiated flag; the trailing comments give their cardinalities. The
 * list lets COM clients add, remove, count, create and fetch records by position. Its generic
 * conversions stay available only to .NET code.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRespuestaConsultaBienInversion
  {
      #region Properties
      
      [ComVisible(false)]
      bool IDFacturaInstantiated { get; set; } //D4 - 0-1
      IIDFactura IDFactura { get; set; }

      [ComVisible(false)]
      bool DetalleBienInversionInstantiated { get; set; } //D4 - 0-1
      /// <summary>
      /// The detail type is reached through the Alta prefix, not a using directive.
      /// </summary>
      Alta.IDetalleBienInversion DetalleBienInversion { get; set; }

      [ComVisible(false)]
      bool DatosPresentacionInstantiated { get; set; } //D2 - 1-1
      IDatosPresentacion DatosPresentacion { get; set; }

      [ComVisible(false)]
      bool EstadoFacturaInstantiated { get; set; } //D6 - 1-1
      IEstadoFactura EstadoFactura { get; set; }

      #endregion
  }

  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRespuestaConsultaBienInversionList
  {
      /// <summary>
      /// The list declares no indexer or enumerator, so Count and Get are how COM clients walk it.
      /// </summary>
      void Dispose();

      void Add(IRespuestaConsultaBienInversion item);

      void Clear();

      bool Contains(IRespuestaConsultaBienInversion item);

      void CopyTo(IRespuestaConsultaBienInversion[] array, int arrayIndex);

      int Count { get; }

      bool Remove(IRespuestaConsultaBienInversion item);

      IRespuestaConsultaBienInversion Create();

      IRespuestaConsultaBienInversion Get(int index);

      /// <summary>
      /// Generic IList cannot cross into COM, so this member and the array conversions below are
      /// hidden from the type library.
      /// </summary>
      [ComVisible(false)]
      IList<IRespuestaConsultaBienInversion> ToList();

      [ComVisible(false)]
      IRespuestaConsultaBienInversion[] ToArray();

      [ComVisible(false)]
      void ToObject(IList<IRespuestaConsultaBienInversion> list);
  }
}
