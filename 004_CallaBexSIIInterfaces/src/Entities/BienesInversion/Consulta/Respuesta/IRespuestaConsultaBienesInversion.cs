/*
 * Shapes the response to an investment-goods query: header, tax period, paging indicator, overall
 * result and the returned records. Object members carry COM-hidden Instantiated flags. The two
 * enum members have no Specified flag, so under the XmlSerializer convention they are always
 * written.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRespuestaConsultaBienesInversion
  {
      #region Properties
      [ComVisible(false)]
      bool RegistroRespuestaConsultaBienesInversionInstantiated { get; set; } //D4 - 0-N
      /// <summary>
      /// XmlElement on a collection property makes each entry a repeated
      /// RegistroRespuestaConsultaLRBienesInversion element under the parent, with no wrapper
      /// element, and with a name that differs from the property name.
      /// </summary>
      [XmlElement(ElementName = "RegistroRespuestaConsultaLRBienesInversion")]
      IRespuestaConsultaBienInversionList RegistroRespuestaConsultaBienesInversion { get; set; } //chapuza provisional, inicialmente no es una lista, pero poner lista no afecta

      [ComVisible(false)]
      bool PeriodoImpositivoInstantiated { get; set; } //D6 - 1-1
      IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo { get; set; }

      IndicadorPaginacionType IndicadorPaginacion { get; set; } //1

      ResultadoConsultaType ResultadoConsulta { get; set; } //1

      [ComVisible(false)]
      bool CabeceraInstantiated { get; set; } //C1 - 1-1
      ICabeceraConsultaSii Cabecera { get; set; }      
      #endregion
  }
}
