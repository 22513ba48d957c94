/*
 * Plain data holders with no logic of their own, apart from one copy method, that carry values
 * into and out of XML generation and signing for certified sales documents. ParamGenerarXmlFirmar
 * covers registering or modifying an invoice or ticket. ParamGenerarXmlFirmarEvento covers an
 * event. ParamGenerarXmlAnulacionFirmar covers cancelling an invoice.
 * DatosModificablesFraCertifVerifactu holds company and client identity values, and
 * ParamGenerarXmlFirmar references it. DatosDevueltosCertificacionVerifactu bundles the
 * fingerprints, signature, totals and file path reported back after certification.
 */
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docventatpv;
using System;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.fendezo.Negocio.Clases
{
    /// <summary>
    /// Holds both the values set when the instance is created and the fields filled in later, such
    /// as the fingerprints, signature, QR data and file path. Every string property starts as an
    /// empty string, so a field that was never set reads as "" rather than null and can be compared
    /// without a null check.
    /// </summary>
    public class ParamGenerarXmlFirmar
    {
        #region Atributos


        // Establecidos al iniciar la instancia del objeto Param

        public string _Ejercicio { get; set; } = "";

        public string _Empresa { get; set; } = "";

        public TipoDocumentoCertificar _TipoDocumentoCertificar { get; set; }

        public AsientosFacturasVentaGenerador _AsientosFacturasVentaGenerador { get; set; } = null;

        public AsientosFacturasCompraGenerador _AsientosFacturasCompraGenerador { get; set; } = null;

        public obveVanTPV _Ticket { get; set; } = null;

        /// <summary>
        /// This is a public field, not a property, and it has no initializer, so it stays null
        /// until a caller assigns it. Check it before dereferencing, unlike the string properties
        /// around it.
        /// </summary>
        public DatosModificablesFraCertifVerifactu _DatosModificablesVerifactu;

        // Resto de atributos
        public string _NumDocumentoBorrador { get; set; } = "";

        public string _NumDocumentoCertificado { get; set; } = "";

        /// <summary>
        /// Both timestamps are nullable and start as null, so null means "not yet known" rather
        /// than a real time.
        /// </summary>
        public DateTime? _HoraCertificacion { get; set; } = null;

        public DateTime? _FechaHoraServidor { get; set; } = null;

        public string _Letra { get; set; } = "";

        public string _SIIFramod { get; set; } = "";

        public string _SIINumder { get; set; } = "";

        public bool _DestinatarioFactura { get; set; } = false;

        // 0:Registrar Alta; 1:Registrar Modificacion.
        public int _Operacion { get; set; } = 0;

        public bool _Recertificacion { get; set; } = false;

        public bool _RecertificacionVerifactu { get; set; } = false;

        // 0=Directo, 1=Diferido
        public int _TipoEnvio { get; set; } = 0;

        public string _TerminalParaEnvioBajaVerifactu { get; set; } = string.Empty; 

        public decimal _CuotaTotal { get; set; } = 0;

        public decimal _ImporteTotal { get; set; } = 0;


        public string _MensajeError { get; set; } = "";
        public string _RutaFicheroXmlGenerado { get; set; } = "";
        public string _TBAI { get; set; } = "";
        public string _QRTBAI { get; set; } = "";
        public string _Firma { get; set; } = "";
        public string _Huella { get; set; } = "";
        public string _HuellaDocumentoAnterior { get; set; } = "";
        public string _NumSerieFactura { get; set; } = "";
        public string _FechaOperacion { get; set; } = "";
        public string _FechaExpedFactura { get; set; } = "";
        public string _TipoFactura { get; set; } = "";
        public string _Encadena { get; set; } = "";
        public string _HuellaEsvericer { get; set; } = "";
        public string _NombreClienteFinal { get; set; } = "";
        public string _Guid_Id { get; set; } = "";
        public string _RefExterna { get; set; } = "";

        #endregion Atributos
    }

    /// <summary>
    /// Parameters for generating and signing an event record. _Empresa has no initializer and
    /// starts as null, unlike the other strings here. The fiscal-data dictionary is a field that
    /// also starts as null, so it must be created before anything is added to it.
    /// </summary>
    public class ParamGenerarXmlFirmarEvento {
        public string _Guid_Reg { get; set; } = string.Empty;
        public string _Empresa { get; set; }

        public CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.IEventoCom _EventoCom { get; set; }

        public int _TipoEnvio { get; set; } = 0;

        public string _MensajeError { get; set; } = "";
        public string _RutaFicheroXmlGenerado { get; set; } = "";

        public string _Firma { get; set; } = "";

        //Auxiliar con clave como el tipo y valor con el contenido
        public System.Collections.Generic.Dictionary<string,string> _DicDatosFiscales;
    }
    /// <summary>
    /// Parameters for cancelling an invoice. The _DocuOrigen* fields copy the certification time,
    /// send mode, fingerprint, signature and terminal of the document being cancelled. The
    /// cancellation's own results are held in _Huella, _Firma and the other strings that follow.
    /// </summary>
    public class ParamGenerarXmlAnulacionFirmar
    {
        #region Atributos

        // Establecidos al iniciar la instancia del objeto Param

        public string _Ejercicio { get; set; } = "";

        public string _Empresa { get; set; } = "";

        public string _NumDocumentoBorrador { get; set; } = "";

        // Ticket o o factura que aun estamos procesando al referirnos a su objeto padre
        public string _NumDocumentoCertificado { get; set; } = "";

        public obveVanFRA _oFactura { get; set; } = null;

        // Resto de atributos

        public DateTime? _HoraCertificacion { get; set; } = null;

        // Campos de la factura original que estamos tratando
        public DateTime? _DocuOrigenHoraCertificacion { get; set; } = null;
        /// <summary>
        /// Starts at 0, the same default used by _TipoEnvio in the other parameter classes.
        /// </summary>
        public int _DocuOrigenTipoEnvio { get; set; } = 0;
        public string _DocuOrigenHuella { get; set; } = "";
        public string _DocuOrigenFirma { get; set; } = "";

        public string _DocuOrigenTerminal { get; set; } = "";


        /// <summary>
        /// Starts as null, so the fingerprint detail of the document being cancelled must be
        /// assigned before it is read.
        /// </summary>
        public HuellaDetalle _HuellaDocumentoAAnular { get; set; } = null;


        public decimal _CuotaTotal { get; set; } = 0;

        public decimal _ImporteTotal { get; set; } = 0;

        public string _Guid_Id { get; set; } = "";

        public string _MensajeError { get; set; } = "";
        public string _RutaFicheroXmlGenerado { get; set; } = "";
        public string _Huella { get; set; } = "";
        public string _HuellaDocumentoAnterior { get; set; } = "";

        public string _Firma { get; set; } = "";
        public string _NumSerieFactura { get; set; } = "";
        public string _FechaOperacion { get; set; } = "";
        public string _FechaExpedFactura { get; set; } = "";
        public string _TipoFactura { get; set; } = "";
        public string _Encadena { get; set; } = "";
        public string _HuellaEsvericer { get; set; } = "";

        #endregion Atributos
    }
    /// <summary>
    /// After the parameterless constructor runs, every string is null and the fiscal identification
    /// type holds the enum's default value. Callers fill the fields one by one or copy them from
    /// another instance with _Clonar.
    /// </summary>
    public class DatosModificablesFraCertifVerifactu
    {
        
        public DatosModificablesFraCertifVerifactu()
        {
        }
        public string _RazonSocialEmpresa { get; set; }
        public string _NombreEmpresa { get; set; }
        public string _CifEmpresa { get; set; }
        public string _NombreCliente { get; set; }
        public TipoIdentificacionFiscal _TipoIdentificacionFiscalCliente { get; set; }
        public string _CifCliente { get; set; }
        public string _PaisCliente { get; set; }
        /// <summary>
        /// Copies all seven values from the source into this instance, overwriting the current
        /// ones. Strings are immutable and the identification type is an enum, so later changes to
        /// either instance do not affect the other. A null source throws NullReferenceException on
        /// the first read.
        /// </summary>
        public void _Clonar(DatosModificablesFraCertifVerifactu toObjetoOrigen)
        {
            this._RazonSocialEmpresa = toObjetoOrigen._RazonSocialEmpresa;
            this._NombreEmpresa = toObjetoOrigen._NombreEmpresa;
            this._CifEmpresa = toObjetoOrigen._CifEmpresa;
            this._NombreCliente = toObjetoOrigen._NombreCliente;
            this._TipoIdentificacionFiscalCliente  = toObjetoOrigen._TipoIdentificacionFiscalCliente;
            this._CifCliente = toObjetoOrigen._CifCliente ;
            this._PaisCliente = toObjetoOrigen._PaisCliente;
        }
    }

    /// <summary>
    /// Result carrier whose strings start empty and whose decimal totals start at 0 until they are
    /// assigned.
    /// </summary>
    public class DatosDevueltosCertificacionVerifactu
    {
        public string _Huella { get; set; } = string.Empty;
        public string _Huella_Ant { get; set; } = string.Empty;
        public string _HuellaEstVericer { get; set; } = string.Empty;
        public string _QrVerifac { get; set; } = string.Empty;
        public decimal _CuotaTotal { get; set; }
        public decimal _ImporteTotal { get; set; }
        /// <summary>
        /// DateTime.Now is read when each instance is constructed, so an unassigned value is that
        /// local creation time, not the real certification time.
        /// </summary>
        public DateTime _HoraCertificacion { get; set; } = DateTime.Now;
        public string _RutaFicheroXml { get; set; } = string.Empty;
        public string _Firma { get; set; } = string.Empty;
        public string _NumSerieFactura { get; set; } = string.Empty;
        public string _TipoFactura { get; set; } = string.Empty;
        public string _Encadena { get; set; } = string.Empty;
        public string _RefExterna { get; set; } = string.Empty;
        public string _GuidId { get; set; } = string.Empty;
    }
}
