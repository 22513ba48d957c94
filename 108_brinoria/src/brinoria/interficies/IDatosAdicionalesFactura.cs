/*
 * Declares the additional invoice data kept alongside a document: identifying fields, SII values,
 * and seven sub-objects for rectification, general, accrual, article 25, exemption,
 * cadastral-reference and DOI data. _Load takes the document as a plain object, _Save and _Delete
 * return bool, and _Clonar copies from another instance.
 */
using brinoria.contabilidad;
using static brinoria.ewbase.EntregasFactura;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFactura
    {
        eOrigenDatosAdicionalesFactura _OrigenDatos { get; set; }
        /// <summary>
        /// _Entrega has no setter.
        /// </summary>
        Entrega _Entrega { get; }
        bool _DeletePending { get; set; }
        string _MensajeError { get; set; }
        string _Empresa { get; set; }
        string _Numero { get; set; }
        string _Cuenta { get; set; }
        string _Usuario { get; set; }
        int _SIICausaNoSujeta { get; set; }
        string _SIINumDER { get; set; }
        string _SIINumIni { get; set; }
        string _SIINumFin { get; set; }
        decimal _SIICuotaAIEM { get; set; }
        string _SIICAC { get; set; }
        decimal _SIICuotaCAC { get; set; }
        bool _SIIExenCAC { get; set; }
        bool _SIIRegSusCAC { get; set; }
        IDatosRectificativa _DatosRectificativa { get; set; }
        IDatosAdicionalesFacturaGenerales _DatosGenerales { get; set; }
        IDatosAdicionalesFacturaDevengo _DatosDevengo { get; set; }
        IDatosAdicionalesFacturaArt25 _DatosArt25 { get; set; }
        IDatosAdicionalesFacturaExenta _DatosExenta { get; set; }
        IDatosReferenciasCatastrales _DatosReferenciasCatastrales { get; set; }
        IDatosAdicionalesFacturaDOI _DatosDOI { get; set; }
        bool _Load(object toDocumento);
        bool _Save();
        bool _Delete();
        void _Clonar(IDatosAdicionalesFactura toDatosAdicionalesFactura);
        void _DescargarDatos();
        /// <summary>
        /// tlDesdeAsientos and tlChangeTabPage default to false, so a call may pass only the
        /// read-only flag.
        /// </summary>
        bool _ShowAdicionales(bool tlReadOnly, bool tlDesdeAsientos = false, bool tlChangeTabPage = false);
    }
}
