/*
 * Builds and holds one VAT book record for a LibroFactucertBase book, adding device and document
 * data, quarterly and cash amounts, property and asset fields, and reimbursed-amount (_Suplido)
 * data to DatosIVABase. Data enters through the DataRow constructor, which copies named columns
 * into fields and maps integer id columns onto enums, falling back to a fixed member when an id is
 * undefined. The constructor then hands the record to its book and checks the authorization code
 * against the book's authorization table. Some getters compute their value on each read: _Epigrafe
 * depends on the book's model and the record's next send type, and the send series and number are
 * rebuilt through the book's XML builder. Most string getters trim what they return. _Clonar
 * copies another record through these getters, so it copies computed and trimmed values, not raw
 * fields.
 */
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using brinoria.@global.DependencyInjection;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.Modelos.Clases;
using Interfaces = gardenix.factucert.Negocio.Interficies;
using System.Data;
using static brinoria.contabilidad.CONTABILIDAD;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// One record (row) of a fiscal book as the Factucert book interfaces see it; most state is
    /// fields read once from a DataRow, with a few values derived from the owning book on demand.
    /// </summary>
    public class DatosIVAFactucert : DatosIVABase, Interfaces.ILibroFilaFactucert
    {
        #region Declaraciones
        /*NO confundir la propiedad DataAccess.Interfaz.IModeloFiscalLibrosFactucertBaseDA con su propiedad de la clase padre...
        (gardenix.factucert.DataAccess.Interfaz.IModeloFiscalLibrosDA)*/
        private gardenix.factucert.DataAccess.Interfaz.IModeloFiscalLibrosFactucertBaseDA omodeloFiscalLibrosFactucertBaseDA;

        /// <summary>
        /// Resolved from DependencyInjector on the first read and cached in the backing field, so
        /// every later read returns that same instance without going back to the injector.
        /// </summary>
        private gardenix.factucert.DataAccess.Interfaz.IModeloFiscalLibrosFactucertBaseDA _modeloFiscalLibrosFactucertBaseDA
        {
            get
            {
                if (omodeloFiscalLibrosFactucertBaseDA == null)
                {
                    omodeloFiscalLibrosFactucertBaseDA = DependencyInjector.Instance.Retrieve<gardenix.factucert.DataAccess.Interfaz.IModeloFiscalLibrosFactucertBaseDA>();
                }
                return omodeloFiscalLibrosFactucertBaseDA;
            }
        }

        #region Mod340

        #region Parámetros

        #region 140

        /// <summary>
        /// Every string field starts as string.Empty, so the trimming getters have a value to work
        /// on in a record made with the parameterless constructor, at least until a setter or
        /// _Clonar writes to it.
        /// </summary>
        private string _cEpigrafe = string.Empty;
        private string _cConcepto = string.Empty;
        private string _cNumeroDispositivo = string.Empty;
        private string _cNumeroDocumento = string.Empty;
        private string _cDireccionInmueble = string.Empty;
        private int _nSituacionInmueble;
        private int _nLinea;
        private string _cHoraExpedicion = string.Empty;
        private string _cFirma = string.Empty;
        private string _cBorrador = string.Empty;
        private int _nPlazoOperacionIntra;
        private decimal _nRetencion;

        /// <summary>
        /// These two have no public setter; only SerieFacturaEnvio and _Clonar write them, and the
        /// public getters overwrite them on every read.
        /// </summary>
        private string _cEnvioSerieFactura = string.Empty;
        private string _cEnvioNumFactura = string.Empty;
        private string _cDescripcionCuentaEOS = string.Empty;

        /// <summary>
        /// Numeric fields start at 0 and are filled only from the DataRow columns or by _Clonar; no
        /// code in this class derives one from another.
        /// </summary>
        private decimal _nBaseCert;
        private decimal _nTrimestre1;
        private decimal _nTrimestre2;
        private decimal _nTrimestre3;
        private decimal _nTrimestre4;
        private decimal _nHistoricoMetalico;
        private int _nEstadoDoc;

        /// <summary>
        /// Initial enum values match the constructor's fallbacks, except _eTipoBien, which has no
        /// initializer and stays at the enum's zero value until the DataRow constructor maps it
        /// (its fallback there is _ViasPublicas).
        /// </summary>
        private SubcapituloBien _eSubcapituloBien = SubcapituloBien.Alta;
        private TituloEnum _eTituloPosesionBien = TituloEnum._TitularidadCompleta;
        private TipoBienEnum _eTipoBien;
        private string _cTipoVehiculo = string.Empty;
        private string _cMatriculaVehiculo = string.Empty;
        private string _cTelefonoBien = string.Empty;
        private string _cDescripcionAdicionalBien = string.Empty;
        private string _cSiglaVia = string.Empty;
        private string _cVia = string.Empty;
        private string _cNumeroVia = string.Empty;
        private string _cMunicipio = string.Empty;
        private string _cProvincia = string.Empty;
        private MotivoBajaBienEnum _eMotivoBajaBien = MotivoBajaBienEnum._DestruccionTotal;
        private string _cMotivoBajaBien = string.Empty;
        private string _cTipoBien = string.Empty;
        private string _cTituloBien = string.Empty;
        private decimal _nValorSueloBien;
        private decimal _nValorConstruccionBien;

        #endregion

        #endregion
        #endregion

        #endregion

        #region Propiedades
        /// <summary>
        /// Get and set are not symmetric: set stores the raw text, but get goes through
        /// ConsultarEpigrafe, which can return the fiscal model's epigraph or an empty string
        /// instead of what was stored.
        /// </summary>
        public string _Epigrafe
        {
            get
            {
                return ConsultarEpigrafe();
            }
            set
            {
                this._cEpigrafe = value;
            }
        }

        public string _Concepto
        {
            get
            {
                return this._cConcepto;
            }
            set
            {
                this._cConcepto = value;
            }
        }

        /// <summary>
        /// Setter stores the value as given; getter trims it, so storing " AB12 " reads back as
        /// "AB12". Reading it on a null value would throw, so the field is expected to hold a
        /// string.
        /// </summary>
        public string _NumeroDispositivo
        {
            get
            {
                return _cNumeroDispositivo.Trim();
            }
            set
            {
                this._cNumeroDispositivo = value;
            }
        }

        public string _NumeroDocumento
        {
            get
            {
                return this._cNumeroDocumento;
            }
            set
            {
                this._cNumeroDocumento = value;
            }
        }

        public int _SituacionInmueble
        {
            get
            {
                return _nSituacionInmueble;
            }
            set
            {
                _nSituacionInmueble = value;
            }
        }

        public string _DireccionInmueble
        {
            get
            {
                return this._cDireccionInmueble;
            }
            set
            {
                this._cDireccionInmueble = value;
            }
        }

        public int _Linea
        {
            get
            {
                return _nLinea;
            }
            set
            {
                this._nLinea = value;
            }
        }

        /// <summary>
        /// Trimmed on read, like _NumeroDispositivo.
        /// </summary>
        public string _HoraExpedicion
        {
            get
            {
                return _cHoraExpedicion.Trim();
            }
            set
            {
                this._cHoraExpedicion = value;
            }
        }

        public string _Firma
        {
            get
            {
                return _cFirma.Trim();
            }
            set
            {
                this._cFirma = value;
            }
        }

        public string _Borrador
        {
            get
            {
                return _cBorrador.Trim();
            }
            set
            {
                this._cBorrador = value;
            }
        }

        public int _PlazoOperacionIntra
        {
            get
            {
                return _nPlazoOperacionIntra;
            }
            set
            {
                this._nPlazoOperacionIntra = value;
            }
        }

        public decimal _Retencion
        {
            get
            {
                return _nRetencion;
            }
            set
            {
                _nRetencion = value;
            }
        }

        /// <summary>
        /// Read-only and computed: each read calls EnvioSerie, which runs SerieFacturaEnvio and
        /// rebuilds both the series and the number through the book's XML builder.
        /// </summary>
        public string _EnvioSerieFactura
        {
            get
            {
                return EnvioSerie();
            }
        }

        /// <summary>
        /// Same recomputation as _EnvioSerieFactura; reading both properties therefore builds the
        /// send data twice.
        /// </summary>
        public string _EnvioNumFactura
        {
            get
            {
                return EnvioFactura();
            }
        }

        public string _DescripcionCuentaEOS
        {
            get
            {
                return this._cDescripcionCuentaEOS;
            }
            set
            {
                this._cDescripcionCuentaEOS = value;
            }
        }

        public decimal _BaseCert
        {
            get
            {
                return _nBaseCert;
            }
            set
            {
                _nBaseCert = value;
            }
        }

        public decimal _Trimestre1
        {
            get
            {
                return _nTrimestre1;
            }
            set
            {
                _nTrimestre1 = value;
            }
        }

        public decimal _Trimestre2
        {
            get
            {
                return _nTrimestre2;
            }
            set
            {
                _nTrimestre2 = value;
            }
        }

        public decimal _Trimestre3
        {
            get
            {
                return _nTrimestre3;
            }
            set
            {
                _nTrimestre3 = value;
            }
        }

        public decimal _Trimestre4
        {
            get
            {
                return _nTrimestre4;
            }
            set
            {
                _nTrimestre4 = value;
            }
        }

        public decimal _HistoricoMetalico
        {
            get
            {
                return _nHistoricoMetalico;
            }
            set
            {
                _nHistoricoMetalico = value;
            }
        }

        /// <summary>
        /// Filled from the "estadodoc" column; this class stores the integer without checking a
        /// range.
        /// </summary>
        public int _EstadoDoc
        {
            get
            {
                return _nEstadoDoc;
            }
            set
            {
                _nEstadoDoc = value;
            }
        }
        #region 171
        /// <summary>
        /// The enum and its _TituloPosesionBienTexto twin are stored separately; setting one never
        /// updates the other, so callers that change the title must keep both in step.
        /// </summary>
        public TituloEnum _TituloPosesionBien {
            get {
                return _eTituloPosesionBien;
            }
            set {
                _eTituloPosesionBien = value;
            }
        }

        public string _TituloPosesionBienTexto {
            get {
                return _cTituloBien.Trim();
            }
            set {
                // The incoming value passes through FUNCTIONS._NoNullValue before being stored;
                // the getter trims on the way out.
                value = FUNCTIONS._NoNullValue(value, null);
                _cTituloBien = value;
            }
        }

        /// <summary>
        /// Paired with _TipoBienTexto in the same way as the title pair: two independent fields.
        /// </summary>
        public TipoBienEnum _TipoBien {
            get {
                return _eTipoBien;
            }
            set {
                _eTipoBien = value;
            }
        }

        public string _TipoBienTexto {
            get {
                return _cTipoBien.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cTipoBien = value;
            }
        }

        /// <summary>
        /// This and the address and vehicle properties below share one pattern: setter filters
        /// through _NoNullValue, getter trims.
        /// </summary>
        public string _TipoVehiculo {
            get {
                return _cTipoVehiculo.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cTipoVehiculo = value;
            }
        }

        public string _MatriculaVehiculo {
            get {
                return _cMatriculaVehiculo.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cMatriculaVehiculo = value;
            }
        }

        public string _TelefonoBien {
            get {
                return _cTelefonoBien.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cTelefonoBien = value;
            }
        }

        public string _DescripcionAdicionalBien {
            get {
                return _cDescripcionAdicionalBien.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cDescripcionAdicionalBien = value;
            }
        }

        public string _SiglaVia {
            get {
                return _cSiglaVia.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cSiglaVia = value;
            }
        }

        public string _Via {
            get {
                return _cVia.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cVia = value;
            }
        }

        public string _NumeroVia {
            get {
                return _cNumeroVia.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cNumeroVia = value;
            }
        }

        public string _Municipio {
            get {
                return _cMunicipio.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cMunicipio = value;
            }
        }

        public string _Provincia {
            get {
                return _cProvincia.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cProvincia = value;
            }
        }

        /// <summary>
        /// Paired with _MotivoBajaBienTexto; the enum comes from the "motivobajaid" column and the
        /// text from "motivo_baja".
        /// </summary>
        public MotivoBajaBienEnum _MotivoBajaBien {
            get {
                return _eMotivoBajaBien;
            }
            set {
                _eMotivoBajaBien = value;
            }
        }

        public string _MotivoBajaBienTexto {
            get {
                return _cMotivoBajaBien.Trim();
            }
            set {
                value = FUNCTIONS._NoNullValue(value, null);
                _cMotivoBajaBien = value;
            }
        }

        /// <summary>
        /// Starts as Alta, and the DataRow constructor also falls back to Alta when the
        /// "subcapitulo" id is not a defined member.
        /// </summary>
        public SubcapituloBien _SubcapituloBien
        {
            get
            {
                return _eSubcapituloBien;
            }
            set
            {
                _eSubcapituloBien = value;
            }
        }

        /// <summary>
        /// Plain stores for the land and building values from "valorsuelo" and "valorconst";
        /// nothing here adds or checks them.
        /// </summary>
        public decimal _ValorSueloBien
        {
            get
            {
                return _nValorSueloBien;
            }
            set
            {
                _nValorSueloBien = value;
            }
        }

        public decimal _ValorConstruccionBien
        {
            get
            {
                return _nValorConstruccionBien;
            }
            set
            {
                _nValorConstruccionBien = value;
            }
        }
        #endregion

        #region suplidos(39)

        /// <summary>
        /// Set from the "suplido" and "importe_suplido" columns; nothing here ties the amount to
        /// the flag, so a record can carry an amount while the flag is false.
        /// </summary>
        public bool _Suplido { get; set; }
        public decimal _ImporteSuplido { get; set; }
        #endregion

        #endregion

        #region Constructores

        /// <summary>
        /// Reads no row, does not register the record with a book and skips the authorization
        /// check; fields keep their initial values until set or filled by _Clonar.
        /// </summary>
        public DatosIVAFactucert()
        {
        }

        /// <summary>
        /// The base constructor runs first with the same book, origin and row; this body then reads
        /// the remaining columns. toLibro must be a LibroFactucertBase, or the casts at the end
        /// throw InvalidCastException.
        /// </summary>
        public DatosIVAFactucert(LibroBase toLibro, InformacionModelos teOrigen, DataRow tdrRegistro) :
            base(toLibro, teOrigen, tdrRegistro)
        {
            #region Mod340
            #region Parámetros

            // Each column is read by name; the name strings must match the query that built the
            // row.
            _cEpigrafe = ConvertToString(tdrRegistro, "epigrafe");
            _cConcepto = ConvertToString(tdrRegistro, "concepto");
            _cNumeroDispositivo = ConvertToString(tdrRegistro, "numerodispositivo");
            _cNumeroDocumento = ConvertToString(tdrRegistro, "numerodocumento");
            _nSituacionInmueble = ConvertToInt32(tdrRegistro, "situacioninm");
            _cDireccionInmueble = ConvertToString(tdrRegistro, "direccioninmueble");
            _nLinea = ConvertToInt32(tdrRegistro, "linea");
            _cHoraExpedicion = ConvertToString(tdrRegistro, "horaexpedicion");
            _cFirma = ConvertToString(tdrRegistro, "firma");
            _TipoDocumento = ConvertToString(tdrRegistro, "tipodocumento");
            // Assigned through the property setters here rather than the fields; for these members
            // the setters only store the value, so the result is the same.
            _Borrador = ConvertToString(tdrRegistro, "borrador");
            _TipoOperacionIntra = ConvertToInt32(tdrRegistro, "siidoiope");
            _PlazoOperacionIntra = ConvertToInt32(tdrRegistro, "siidoipla");
            _Retencion = ConvertToDecimal(tdrRegistro, "retencion");
            _cDescripcionCuentaEOS = ConvertToString(tdrRegistro, "nombrecuentaeos");
            _BaseCert = ConvertToDecimal(tdrRegistro, "basecert");
            _nTrimestre1 = ConvertToDecimal(tdrRegistro, "trimestre1");
            _nTrimestre2 = ConvertToDecimal(tdrRegistro, "trimestre2");
            _nTrimestre3 = ConvertToDecimal(tdrRegistro, "trimestre3");
            _nTrimestre4 = ConvertToDecimal(tdrRegistro, "trimestre4");
            _nHistoricoMetalico = ConvertToDecimal(tdrRegistro, "historicometalico");
            _EstadoDoc = ConvertToInt32(tdrRegistro, "estadodoc");
            // Integer ids are only cast to an enum when Enum.IsDefined confirms a member with that
            // exact value, so an unknown id can never produce an out-of-range enum; for example an
            // id with no SubcapituloBien member gives Alta.
            int nSubcap = ConvertToInt32(tdrRegistro, "subcapitulo");
            if (Enum.IsDefined(typeof(SubcapituloBien), nSubcap)) {
                _eSubcapituloBien = (SubcapituloBien)nSubcap;
            } else {
                _eSubcapituloBien = SubcapituloBien.Alta;
            }
            _cTituloBien = ConvertToString(tdrRegistro, "titulobien");
            int nTituloId = ConvertToInt32(tdrRegistro, "titulobienid");
            if (Enum.IsDefined(typeof(TituloEnum), nTituloId)) {
                _eTituloPosesionBien = (TituloEnum)nTituloId;
            } else {
                _eTituloPosesionBien = TituloEnum._TitularidadCompleta;
            }
            // Asset type text and id are read from separate columns and may disagree; both are
            // stored as read.
            _cTipoBien = ConvertToString(tdrRegistro, "tipobienpa");
            int nTipoBienId = ConvertToInt32(tdrRegistro, "tipobienid");
            if (Enum.IsDefined(typeof(TipoBienEnum), nTipoBienId)) {
                _eTipoBien = (TipoBienEnum)nTipoBienId;
            } else {
                // Unlike the field initializer, an undefined asset type id falls back to
                // _ViasPublicas here.
                _eTipoBien = TipoBienEnum._ViasPublicas;
            }
            _cMotivoBajaBien = ConvertToString(tdrRegistro, "motivo_baja");
            int nMotivoBienId = ConvertToInt32(tdrRegistro, "motivobajaid");
            if (Enum.IsDefined(typeof(MotivoBajaBienEnum), nMotivoBienId)) {
                _eMotivoBajaBien = (MotivoBajaBienEnum)nMotivoBienId;
            } else {
                _eMotivoBajaBien = MotivoBajaBienEnum._DestruccionTotal;
            }
            // Vehicle and address strings go straight into the fields, bypassing the _NoNullValue
            // filter their setters apply.
            _cTipoVehiculo = ConvertToString(tdrRegistro, "tipovehic");
            _cMatriculaVehiculo = ConvertToString(tdrRegistro, "matricula");
            _cTelefonoBien = ConvertToString(tdrRegistro, "telefono");
            _cDescripcionAdicionalBien = ConvertToString(tdrRegistro, "desc_adi_bien");
            _cSiglaVia = ConvertToString(tdrRegistro, "siglavia");
            _cVia = ConvertToString(tdrRegistro, "via");
            _cNumeroVia = ConvertToString(tdrRegistro, "numerovia");
            _cMunicipio = ConvertToString(tdrRegistro, "municipio");
            _cProvincia = ConvertToString(tdrRegistro, "provincia");
            _CodPostal = ConvertToString(tdrRegistro, "cpostal");
            _nValorSueloBien = ConvertToDecimal(tdrRegistro, "valorsuelo");
            _nValorConstruccionBien = ConvertToDecimal(tdrRegistro, "valorconst");

            // The reimbursement pair comes last, after all model fields, and is not touched by any
            // later check.
            _Suplido = ConvertToBoolean(tdrRegistro, "suplido");
            _ImporteSuplido = ConvertToDecimal(tdrRegistro, "importe_suplido");
            #endregion


            ((LibroFactucertBase)toLibro)._AsignarProximoEnvio(this);
            // This runs only after every column is read and the record has been handed to its
            // book, so the authorization check sees the complete record and the book's loaded
            // authorization table.
            RevisarInformacion(toLibro);
            #endregion
        }


        #endregion

        #region Metodos

        /// <summary>
        /// Chooses the purchase or sale builder by whether _Codigo is a client: a code that
        /// _EsCliente rejects is treated as a creditor and goes to _FacturaCompraSII. The builder
        /// returns the number and gives the series through its out parameter, and both are stored
        /// on this instance, not on toDatosIVAFactucert.
        /// </summary>
        private void SerieFacturaEnvio(LibroBase toLibro, DatosIVAFactucert toDatosIVAFactucert)
        {
            bool bEsAcreedor = !_EsCliente(this._Codigo);
            // Casts the book to LibroFactucertBase to reach its _ToXML builder; any other book
            // type throws InvalidCastException.
            LibroFactucertBase loLibro = (LibroFactucertBase)toLibro;

            if (bEsAcreedor)
            {
                _cEnvioNumFactura = loLibro._ToXML._FacturaCompraSII(toDatosIVAFactucert, out string cSerie);
                _cEnvioSerieFactura = cSerie;
            }
            else
            {
                _cEnvioNumFactura = loLibro._ToXML._FacturaVentaSII(toDatosIVAFactucert, out string cSerie2);
                _cEnvioSerieFactura = cSerie2;
            }
        }

        /// <summary>
        /// Rebuilds the send data from the record's own book and returns only the series; the
        /// number is refreshed as a side effect.
        /// </summary>
        private string EnvioSerie()
        {
            SerieFacturaEnvio(this._oLibro, this);
            return _cEnvioSerieFactura;
        }

        /// <summary>
        /// Same rebuild as EnvioSerie, returning the number instead.
        /// </summary>
        private string EnvioFactura()
        {
            SerieFacturaEnvio(this._oLibro, this);
            return _cEnvioNumFactura;
        }


        /// <summary>
        /// Keeps _Autorizacion only if it is found in the book's authorization table, else replaces
        /// it with the table's default, else clears it. A blank authorization is left untouched.
        /// Example: " X1" with rows "X2" (predet true) and "X3" becomes "X2"; with no predet row it
        /// becomes empty.
        /// </summary>
        private void RevisarInformacion(LibroBase toLibro)
        {
            if (!string.IsNullOrWhiteSpace(this._Autorizacion))
            {
                bool bExiste = false;
                DataTable dtAutorizacionesFactucert = ((LibroFactucertBase)toLibro)._dtAutorizacionesFactucert;
                // A null or empty table skips both searches, so bExiste stays false and a
                // non-blank authorization is cleared.
                if (dtAutorizacionesFactucert != null && dtAutorizacionesFactucert.Rows.Count > 0)
                {
                    // Both sides are trimmed before comparing, so " X1 " matches "X1"; the
                    // comparison is case-sensitive. Several matching rows count the same as one.
                    List<DataRow> ldr = dtAutorizacionesFactucert.AsEnumerable().Where<DataRow>(row => Convert.ToString(row.Field<string>("codigo").Trim()) == _Autorizacion.Trim()).ToList();
                    bExiste = (ldr != null && ldr.Count > 0);
                    if (!bExiste)
                    {
                        // Only runs when the code was not found; if several rows are flagged as
                        // default, the first in table order wins.
                        List<DataRow> ldrPredeterminada = dtAutorizacionesFactucert.AsEnumerable().Where<DataRow>(row => Convert.ToBoolean(row.Field<bool>("predet"))).ToList();
                        if (ldrPredeterminada != null && ldrPredeterminada.Count > 0)
                        {
                            // The default code is trimmed before storing, so the stored
                            // authorization has no surrounding spaces.
                            this._Autorizacion = Convert.ToString(ldrPredeterminada[0]["codigo"]).Trim();
                            bExiste = true;
                        }
                    }
                }
                // Reached with bExiste false when the table is missing or empty, or when neither
                // the code nor a default row was found.
                if (!bExiste)
                {
                    _Autorizacion = string.Empty;
                }

            }
        }

        /// <summary>
        /// Returns an empty string unless the book's model is 140, matched either by the trimmed
        /// model code "140" or by the screen "MODEL140" (compared untrimmed). For that model,
        /// records whose next send replaces or cancels a pending entry, or replaces a sent one,
        /// take the epigraph from the book's fiscal model; every other send type returns the stored
        /// value trimmed.
        /// </summary>
        private string ConsultarEpigrafe()
        {
            string cEpigrafe = string.Empty;
            if (_oLibro._ModeloFiscalLibros._Modelo.Trim() == "140" || _oLibro._ModeloFiscalLibros._Pantalla == "MODEL140")
            {
                if (_ProximoEnvio == TipoEnvioModelos._ReemplazarPendiente || _ProximoEnvio == TipoEnvioModelos._ReemplazarEnviado || _ProximoEnvio == TipoEnvioModelos._AnularPendiente)
                {
                    // The book's fiscal model must be a ModeloFiscalLibrosFactucertBase here;
                    // another type throws InvalidCastException.
                    cEpigrafe = ((ModeloFiscalLibrosFactucertBase)this._oLibro._ModeloFiscalLibros)._Epigrafe();
                }
                else
                {
                    // Only this branch returns the record's own epigraph, so a stored value is
                    // visible only for model 140 records that are not being replaced or cancelled.
                    cEpigrafe = this._cEpigrafe.Trim();
                }
            }
            return cEpigrafe;
        }

        /// <summary>
        /// The base state is copied first so that the derived getters read below, such as _Epigrafe
        /// and the send series and number, see consistent base data on the source. The _suplido
        /// fields are copied as well.
        /// </summary>
        public void _Clonar(DatosIVAFactucert toDatosIVAFactucert)
        {
            base._Clonar(toDatosIVAFactucert);
            // Copies the computed epigraph of the source, not its raw field: if the source's book
            // is not model 140, this record's epigraph becomes an empty string.
            this._cEpigrafe = toDatosIVAFactucert._Epigrafe;
            this._cConcepto = toDatosIVAFactucert._Concepto;
            // String values arrive trimmed, because each is read through a getter that trims.
            this._cNumeroDispositivo = toDatosIVAFactucert._NumeroDispositivo;
            this._cNumeroDocumento = toDatosIVAFactucert._NumeroDocumento;
            this._cDireccionInmueble = toDatosIVAFactucert._DireccionInmueble;
            this._nSituacionInmueble = toDatosIVAFactucert._SituacionInmueble;
            this._nLinea = toDatosIVAFactucert._Linea;
            this._cHoraExpedicion = toDatosIVAFactucert._HoraExpedicion;
            this._cFirma = toDatosIVAFactucert._Firma;
            this._cBorrador = toDatosIVAFactucert._Borrador;
            this._nPlazoOperacionIntra = toDatosIVAFactucert._PlazoOperacionIntra;
            this._nRetencion = toDatosIVAFactucert._Retencion;
            // Reading these two getters makes the source rebuild its own send series and number
            // through its book, updating the source's fields before the values are copied here.
            this._cEnvioSerieFactura = toDatosIVAFactucert._EnvioSerieFactura;
            this._cEnvioNumFactura = toDatosIVAFactucert._EnvioNumFactura;
            this._cDescripcionCuentaEOS = toDatosIVAFactucert._DescripcionCuentaEOS;
            this._nBaseCert = toDatosIVAFactucert._BaseCert;
            this._nTrimestre1 = toDatosIVAFactucert._Trimestre1;
            this._nTrimestre2 = toDatosIVAFactucert._Trimestre2;
            this._nTrimestre3 = toDatosIVAFactucert._Trimestre3;
            this._nTrimestre4 = toDatosIVAFactucert._Trimestre4;
            this._nHistoricoMetalico = toDatosIVAFactucert._HistoricoMetalico;
            this._nEstadoDoc = toDatosIVAFactucert._EstadoDoc;
            // Enum and text twins are copied separately, so each pair keeps whatever agreement, or
            // disagreement, it had on the source.
            this._eSubcapituloBien = toDatosIVAFactucert._SubcapituloBien;
            this._eTituloPosesionBien = toDatosIVAFactucert._TituloPosesionBien;
            this._eTipoBien = toDatosIVAFactucert._TipoBien;
            this._cTipoVehiculo = toDatosIVAFactucert._TipoVehiculo;
            this._cMatriculaVehiculo = toDatosIVAFactucert._MatriculaVehiculo;
            this._cTelefonoBien = toDatosIVAFactucert._TelefonoBien;
            this._cDescripcionAdicionalBien = toDatosIVAFactucert._DescripcionAdicionalBien;
            this._cSiglaVia = toDatosIVAFactucert._SiglaVia;
            this._cVia = toDatosIVAFactucert._Via;
            this._cNumeroVia = toDatosIVAFactucert._NumeroVia;
            this._cMunicipio = toDatosIVAFactucert._Municipio;
            this._cProvincia = toDatosIVAFactucert._Provincia;
            // The postal code is copied along with the address fields, just as the DataRow
            // constructor reads it alongside them.
            this._CodPostal = toDatosIVAFactucert._CodPostal;
            this._eMotivoBajaBien = toDatosIVAFactucert._MotivoBajaBien;
            this._cMotivoBajaBien = toDatosIVAFactucert._MotivoBajaBienTexto;
            this._cTipoBien = toDatosIVAFactucert._TipoBienTexto;
            this._cTituloBien = toDatosIVAFactucert._TituloPosesionBienTexto;
            this._nValorSueloBien = toDatosIVAFactucert._ValorSueloBien;
            this._nValorConstruccionBien = toDatosIVAFactucert._ValorConstruccionBien;
            // The reimbursement flag and amount are copied last and as they are, with no link to
            // the other copied fields.
            this._Suplido = toDatosIVAFactucert._Suplido;
            this._ImporteSuplido = toDatosIVAFactucert._ImporteSuplido;
        }
        #endregion
    }
}
