/*
 * Abstract base for invoice-document extensions that adds certified-invoicing behaviour on top of
 * the sales-document invoice extension. It keeps lazily created stamp objects, one per
 * certification or cancellation state. After a document is abandoned in the After phase, the
 * certification stamps go to FunctionsFactuCert._RevisarSello. It builds the report filter
 * dictionary that decides which draft, copy, QR and certification marks print. Before a new
 * document loads, it can rewrite the number. For series that are not certified, it reads the
 * customer's default series from fcclientes. Subclasses supply the maximum number length, the TBAI
 * check, the additional data and the certification queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.interficies;
using brinoria.reports;
using brinoria.objetos;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.db;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Visual;
using gardenix.factucert.Visual.UserControls;
using brinoria.@global;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Data.SqlClient;
using CallaBex.Verifactu.Interfaces;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// Subclasses must provide the additional-data object, the number length limit, the TBAI test
    /// and the three certification queries declared at the end.
    /// </summary>
    public abstract class ExtensionBaseFactura : _ExtensionDocVentaDocumentoFactura, IExtensionBase
    {
        /// <summary>
        /// Every stamp backing field stays null until its property getter is first read, which then
        /// creates it.
        /// </summary>
        private SelloFactCertificada _loSelloFactCertificada;
        private SelloFactCertifEnv _loSelloFactCertifEnv;
        private SelloCertificadaEnviadaConAvisos _loSelloCertificadaEnviadaConAvisos;
        private SelloFactCertifNoEnv _loSelloFactCertifNoEnv;
        private SelloFactCertifIncidEnv _loSelloFactCertifIncidEnv;
        private SelloFactCertifRechaz _loSelloFactCertifRechaz;
        private SelloAnuladaEnv _loSelloAnuladaEnv;
        private SelloAnuladaNoEnv _loSelloAnuladaNoEnv;
        private SelloAnuladaRechaz _loSelloAnuladaRechaz;
        private SelloAnuladaIncidEnv _loSelloAnuladaIncidEnv;
        protected DatosAdicionalesBase _oDatosAdicionales;

        /// <summary>
        /// _EsBorrador and the report filters read _TipoCert, _TBAI, _QRTBAI and _QRVERIFAC from
        /// this object, so it must be non-null whenever those paths run.
        /// </summary>
        public abstract DatosAdicionalesBase _DatosAdicionales { get; }

        public string _MensajeError
        { get { return _Mensaje_Error; } }

        /// <summary>
        /// Upper bound that _ValidaLongitud compares with the trimmed document number; _Load also
        /// shows it in its error message.
        /// </summary>
        protected abstract int _LongMaxNumeroSerieCertificada { get; }

        protected bool _Impreso
        {
            get
            {
                // Gives false when there is no document; _Cabecera itself is not null-guarded.
                return _Documento?._Cabecera._Impreso ?? false;
            }
        }

        protected string _Ejercicio
        {
            get
            {
                // The null-conditional chain yields null when there is no document; a null
                // _Ejercicio on an existing header would throw in Trim.
                return  _Documento?._Cabecera._Ejercicio.Trim();
            }
        }

        /// <summary>
        /// Devuelve si el documento es de tipo borrador bajo los parámetros de la configuración del AddOn
        /// </summary>
        public bool _EsBorrador
        {
            get
            {
                // Only the Borrador type counts as a draft; Certificada and NoCertificada both
                // give false.
                return _DatosAdicionales._TipoCert == TipoDocCrearFactura.Borrador;
            }
        }

        protected abstract bool _IsDocumentTBAI();

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // The base abandon runs first, and the stamps are revised only when it succeeded and
            // this call is the After phase.
            var lbReturn = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
            if (lbReturn == true)
            {
                // Only the six certification stamps are passed; the four cancellation stamps are
                // not part of this call.
                if (this._eBeforeAfter == TipoExecute.After)
                    FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloFactCertEnv, _oSelloFactCertNoEnv, _oSelloFactCertIncidEnv, _oSelloFactCertRechaz, _oSelloFactCertificada, _oSelloCertificadaEnviadaConAvisos, false, 0);
            } 

            return lbReturn;
        }

        /// <summary>
        /// Each stamp property follows the same lazy pattern: assigning null through the setter
        /// makes the next read create a fresh instance.
        /// </summary>
        protected internal SelloFactCertificada _oSelloFactCertificada
        {
            get
            {
                if (_loSelloFactCertificada == null)
                    _loSelloFactCertificada = new SelloFactCertificada();
                return _loSelloFactCertificada;
            }
            set
            {
                _loSelloFactCertificada = value;
            }
        }

        protected internal SelloFactCertifEnv _oSelloFactCertEnv
        {
            get
            {
                if (_loSelloFactCertifEnv == null)
                    _loSelloFactCertifEnv = new SelloFactCertifEnv();
                return _loSelloFactCertifEnv;
            }
            set
            {
                _loSelloFactCertifEnv = value;
            }
        }

        protected internal SelloCertificadaEnviadaConAvisos _oSelloCertificadaEnviadaConAvisos
        {
            get
            {
                if (_loSelloCertificadaEnviadaConAvisos == null)
                    _loSelloCertificadaEnviadaConAvisos = new SelloCertificadaEnviadaConAvisos();
                return _loSelloCertificadaEnviadaConAvisos;
            }
            set
            {
                _loSelloCertificadaEnviadaConAvisos = value;
            }
        }

        protected internal SelloFactCertifNoEnv _oSelloFactCertNoEnv
        {
            get
            {
                if (_loSelloFactCertifNoEnv == null)
                    _loSelloFactCertifNoEnv = new SelloFactCertifNoEnv();
                return _loSelloFactCertifNoEnv;
            }
            set
            {
                _loSelloFactCertifNoEnv = value;
            }
        }

        protected internal SelloFactCertifIncidEnv _oSelloFactCertIncidEnv
        {
            get
            {
                if (_loSelloFactCertifIncidEnv == null)
                    _loSelloFactCertifIncidEnv = new SelloFactCertifIncidEnv();
                return _loSelloFactCertifIncidEnv;
            }
            set 
            {
                _loSelloFactCertifIncidEnv = value;
            }
        }

        protected internal SelloFactCertifRechaz _oSelloFactCertRechaz
        {
            get
            {
                if (_loSelloFactCertifRechaz == null)
                    _loSelloFactCertifRechaz = new SelloFactCertifRechaz();
                return _loSelloFactCertifRechaz;
            }
            set
            {
                _loSelloFactCertifRechaz = value;
            }
        }

        protected internal SelloAnuladaEnv _oSelloAnuladaEnv
        {
            get
            {
                if (_loSelloAnuladaEnv == null)
                    _loSelloAnuladaEnv = new SelloAnuladaEnv();
                return _loSelloAnuladaEnv;
            }
            set
            {
                _loSelloAnuladaEnv = value;
            }
        }

        protected internal SelloAnuladaNoEnv _oSelloAnuladaNoEnv
        {
            get
            {
                if (_loSelloAnuladaNoEnv == null)
                    _loSelloAnuladaNoEnv = new SelloAnuladaNoEnv();
                return _loSelloAnuladaNoEnv;
            }
            set
            {
                _loSelloAnuladaNoEnv = value;
            }
        }

        protected internal SelloAnuladaRechaz _oSelloAnuladaRechaz
        {
            get
            {
                if (_loSelloAnuladaRechaz == null)
                    _loSelloAnuladaRechaz = new SelloAnuladaRechaz();
                return _loSelloAnuladaRechaz;
            }
            set
            {
                _loSelloAnuladaRechaz = value;
            }
        }

        protected internal SelloAnuladaIncidEnv _oSelloAnuladaIncidEnv
        {
            get 
            {
                if (_loSelloAnuladaIncidEnv == null)
                    _loSelloAnuladaIncidEnv = new SelloAnuladaIncidEnv();
                return _loSelloAnuladaIncidEnv;
            }
            set
            {
                _loSelloAnuladaIncidEnv = value;
            }
        }

        /// <summary>
        /// Builds the key-to-value map for the report engine; values are strings, an Int16 or
        /// filter objects. Feature off gives a fixed blank set. A document that is not TBAI gives
        /// an empty map. Otherwise the base filters are returned plus the certification entries.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            bool _lbImprimirMarcaCopia = true;
            var liResult = new Dictionary<string, object>();
            var oFilter = default(FilterReportBase);

            // With certified invoicing off, the base filters are never requested, and only blank
            // placeholders and the copy filter are returned.
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                //No configurado
                liResult.Add("wn_EsBorrador", "0");
                liResult.Add("wn_TipoCert", 0);
                liResult.Add("wc_CodigoTBAI", "");
                liResult.Add("wc_CodigoQRTBAI", "");
                liResult.Add("wc_CodigoQRVERIFAC", "");
                liResult.Add("wc_CodigoURLVERIFAC", "");
                liResult.Add("wc_CodigoQR", "");
                liResult.Add("wc_EstadoFactura", "");
                liResult.Add("wc_FacturaNoCertificada", "");
                liResult.Add("wc_QRtributario", "");
                liResult.Add("wc_VERIFACTU", "");
                oFilter = new EsCopiaFilter();
                liResult.Add(oFilter._Key, oFilter);

                return liResult;
            }

            if (this._IsDocumentTBAI())
            {
                // The base result replaces the empty map; because later entries use Add, any key
                // the base already returned would make Add throw ArgumentException.
                liResult = base._Obtener_Filtros_SageReports(tdicParametros);

                // Certification entries are added for an empty document or when
                // FechaFacturaPosterior accepts the invoice date; any other document gets the same
                // blank set as the feature-off case.
                if (_Documento._Documento_Vacio() || FunctionsFactuCert.FechaFacturaPosterior(_Documento._Cabecera._FechaFac))
                {
                    // Defaults to true when the parameter map is null or lacks the key, so the
                    // copy mark is allowed unless a caller turns it off.
                    _lbImprimirMarcaCopia = tdicParametros != null && tdicParametros.ContainsKey("_ImprimirMarcaCopia") ? Convert.ToBoolean(tdicParametros["_ImprimirMarcaCopia"]) : true;

                    // wn_EsBorrador is stored as the text "1" or "0", while wn_TipoCert is the
                    // numeric value of the type; the section conditions below compare against
                    // wn_TipoCert.
                    liResult.Add("wn_EsBorrador", _EsBorrador ? "1" : "0");
                    liResult.Add("wn_TipoCert", Convert.ToInt16(_DatosAdicionales._TipoCert));

                    // The precedence is a cancelled print first, then a draft, then a duplicate.
                    // For example, when _Impreso is true but _ImprimirMarcaCopia is false, the
                    // duplicate filter gets false and no copy mark.
                    if (this._Documento?._DocPrint is DocPrintVentaAnulada)
                        //Si es documento anulado
                        oFilter = new AnuladaFilter();
                    else if (this._EsBorrador)
                        //Si es documento borrador
                        oFilter = new BorradorFilter();
                    else
                        oFilter = new DuplicadoFilter(_Documento._TipoDocumento, this._Impreso & _lbImprimirMarcaCopia, _Documento._DocPrint._Vista_Preliminar);

                    // In ticket format, the chosen mark moves to the PGH section and uses a
                    // vertical point generator.
                    if (this._Documento?._DocPrint is DocPrintVentaFRA value)
                    {
                        if (value._FormatoTiket)
                        {
                            oFilter._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.PGH;
                            oFilter._PointGenerator = new VerticalPointGenerator();
                        }
                    }

                    liResult.Add(oFilter._Key, oFilter);

                    // The first switch adds the mark and code entries for the configured system;
                    // any other system adds nothing here.
                    switch ((SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema)
                    {
                        case SistemasFacturacionCertificada.TicketBai:
                            //Filtros TicketBAI
                            oFilter = new NoCerticadaFilter(this._DatosAdicionales._TipoCert);
                            oFilter._PointGenerator = new VerticalPointGenerator();
                            liResult.Add(oFilter._Key, oFilter);

                            // The TBAI code is filled and shown only for Certificada; every other
                            // type gets an empty, hidden entry.
                            oFilter = new CodigoTBAIFilter("wc_CodigoTBAI", this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? this._DatosAdicionales._TBAI : "");
                            oFilter._TypeActionFilter = this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.SHOW : FilterReportBase.TypeActionFilter.HIDE;
                            // This entry is stored under the literal key rather than the filter's
                            // _Key.
                            liResult.Add("wc_CodigoTBAI", oFilter);

                            liResult.Add("wc_QRtributario", "");
                            liResult.Add("wc_VERIFACTU", "");
                            break;
                        case SistemasFacturacionCertificada.VeriFactu:
                        // Requerido shares the VeriFactu branch in this switch.
                        case SistemasFacturacionCertificada.Requerido:
                            //Filtros VeriFactu
                            oFilter = new CertificadaFilter(this._DatosAdicionales._TipoCert);
                            oFilter._PointGenerator = new VerticalPointGenerator();

                            if (_DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada)
                            {
                                oFilter._Value = "";
                            }

                            // The section prints only when Filtro.wn_TipoCert, compared as text,
                            // equals the numeric value of NoCertificada, matching the wn_TipoCert
                            // entry added above.
                            oFilter._GeneratorElement.SectionCondition = $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.NoCertificada)}\"";
                            liResult.Add(oFilter._Key, oFilter);

                            oFilter = new HeaderLabelFilter("wc_QRtributario", this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? "QR tributario" : "");
                            oFilter._TypeActionFilter = this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.SHOW : FilterReportBase.TypeActionFilter.HIDE;
                            liResult.Add(oFilter._Key, oFilter);
                            
                            // The VeriFactu QR goes in the PGF section, centred, and carries the
                            // QR only for Certificada; its print condition is tied to the
                            // Certificada value.
                            oFilter = new QRFilterReport("wc_CodigoQR", this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? this._DatosAdicionales._QRVERIFAC : "", "wc_CodigoQRVERIFAC");
                            oFilter._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.PGF;
                            oFilter._PointGenerator = new CenterCustomLocation();
                            oFilter._GeneratorElement.SectionCondition = $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.Certificada)}\"";
                            oFilter._TypeActionFilter = this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.SHOW : FilterReportBase.TypeActionFilter.HIDE;
                            liResult.Add("wc_CodigoQR", oFilter);

                            oFilter = new VerifactuHeaderLabelFilter();
                            oFilter._TypeActionFilter = this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.SHOW : FilterReportBase.TypeActionFilter.HIDE;
                            // The header keeps its own value only when the type is Certificada and
                            // the system is exactly VeriFactu, so under Requerido it is blanked.
                            oFilter._Value = _DatosAdicionales._TipoCert != TipoDocCrearFactura.Certificada || (SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema != SistemasFacturacionCertificada.VeriFactu ? "" : oFilter._Value;
                            liResult.Add(oFilter._Key, oFilter);
                            // A blank wc_CodigoTBAI is still supplied, so the key exists whichever
                            // system is active.
                            liResult.Add("wc_CodigoTBAI", "");
                            break;
                        default:
                            break;
                    }

                    // The second switch adds the remaining system-specific keys. Requerido falls
                    // to default here, so it adds no wc_CodigoURLVERIFAC entry.
                    switch ((SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema)
                    {
                        case SistemasFacturacionCertificada.TicketBai:
                            //Filtros TicketBAI
                            oFilter = new QRFilterReport("wc_CodigoQR", this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? this._DatosAdicionales._QRTBAI : "", "wc_CodigoQRTBAI");
                            // The TicketBAI QR goes in the PGD section, unlike the VeriFactu QR
                            // placed in PGF.
                            oFilter._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.PGD;
                            oFilter._PointGenerator = new CenterCustomLocation();
                            oFilter._TypeActionFilter = this._DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.SHOW : FilterReportBase.TypeActionFilter.HIDE;
                            oFilter._GeneratorElement.SectionCondition = $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.Certificada)}\"";
                            liResult.Add("wc_CodigoQR", oFilter);
                            liResult.Add("wc_CodigoURLVERIFAC", "");
                            break;
                        case SistemasFacturacionCertificada.VeriFactu:
                            liResult.Add("wc_CodigoURLVERIFAC", "");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    //Documento no certificado
                    liResult.Add("wn_EsBorrador", "0");
                    liResult.Add("wn_TipoCert", 0);
                    liResult.Add("wc_CodigoTBAI", "");
                    liResult.Add("wc_CodigoQRTBAI", "");
                    liResult.Add("wc_CodigoQRVERIFAC", "");
                    liResult.Add("wc_CodigoURLVERIFAC", "");
                    liResult.Add("wc_CodigoQR", "");
                    liResult.Add("wc_EstadoFactura", "");
                    liResult.Add("wc_FacturaNoCertificada", "");
                    liResult.Add("wc_QRtributario", "");
                    liResult.Add("wc_VERIFACTU", "");
                    oFilter = new EsCopiaFilter();
                    liResult.Add(oFilter._Key, oFilter);
                }
            }

            return liResult;
        }

        /// <summary>
        /// Compares the trimmed length, so surrounding spaces do not count. For example, with a
        /// limit of 8, " 1234567 " trims to 7 characters and passes.
        /// </summary>
        protected bool _ValidaLongitud(string tcNumero)
        {
            if (tcNumero.Trim().Length <= _LongMaxNumeroSerieCertificada)
                return true;

            return false;
        }

        /// <summary>
        /// In the Before phase, a new number in a certified series is rewritten or rejected before
        /// loading. Every phase then loads through the three-argument _Load.
        /// </summary>
        public override bool _Load()
        {
            string lcNumero = "";

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                // Only documents that do not exist yet for this company, number and series letter
                // are rewritten.
                if (!_Documento._Existe(_Documento._Empresa, _Documento._Numero, _Documento._Letra))
                {
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        // The rewrite applies only when certified invoicing is active and the
                        // series letter is not a non-certified series.
                        if (!FACTUCERT.SerieNoCertificada(_Documento._Letra))
                        {
                            if (_ValidaLongitud(_Documento._Numero))
                            {
                                // Drops the first character and appends "B", keeping the length
                                // unchanged. For example, "0000123" becomes "000123B".
                                lcNumero = string.Format("{0}B", _Documento._Numero.Substring(1));
                                _Documento._Numero = string.Empty;
                                _Documento._Numero = lcNumero;
                            }
                            else
                            {
                                // An over-long number shows an error with the limit and returns
                                // false, so the load does not happen.
                                FUNCTIONS._MessageBox($"El número supera la longitud máxima ({_LongMaxNumeroSerieCertificada}).", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                                return false;
                            }
                        }
                    }
                }

                // The error message is cleared in every Before-phase load, even when no rewrite
                // took place.
                _Documento._Mensaje_Error = "";
            }
            
            lcNumero = _Documento._Numero;
            // When both global series variables are true, the series letter is prefixed before
            // loading. For example, letter "A" and number "000123B" give "A000123B".
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_FactSer")))
                lcNumero = _Documento._Letra + lcNumero;

            return _Load(_Documento._Empresa, lcNumero, _Documento._Letra);
        }

        /// <summary>
        /// For a non-certified series, the rectifying-invoice series comes from the customer's
        /// letdefrenc column in fcclientes and the base logic is skipped.
        /// </summary>
        public override bool _SerieClienteRectificativa(ref string tcSerieCliente)
        {
            string lcLetra = _Documento._Letra;

            //Normal = tcSerieCliente
            if (FACTUCERT.SerieNoCertificada(lcLetra))
            {
                // Convert.ToString turns a null result into an empty string, so a missing value
                // yields an empty series rather than an exception.
                tcSerieCliente = Convert.ToString(DB.SQLValor("fcclientes", "cliente", _Documento._Cabecera._Cliente, "letdefrenc", FACTUCERT._NombreAddOn));
                return true;
            }

            return base._SerieClienteRectificativa(ref tcSerieCliente);
        }

        /// <summary>
        /// Same rule as the rectifying case, but it reads the letdefvenc column for ordinary
        /// invoices.
        /// </summary>
        public override bool _SerieCliente(ref string tcSerieCliente)
        {
            string lcLetra = _Documento._Letra;

            //Normal = tcSerieCliente
            if (FACTUCERT.SerieNoCertificada(lcLetra))
            {
                tcSerieCliente = Convert.ToString(DB.SQLValor("fcclientes", "cliente", _Documento._Cabecera._Cliente, "letdefvenc", FACTUCERT._NombreAddOn));
                return true;
            }

            return base._SerieCliente(ref tcSerieCliente);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override List<string> GetTiposExcluidos()
        {
            List<string> tcTiposExcluir = new List<string>();
            // Company, type and excluded models are bound as SQL parameters rather than
            // concatenated; only the database and table name come from DB.SQLDatabase.
            string cmd = @"SELECT DISTINCT modelo
                              FROM " + DB.SQLDatabase("GESTION", "MODTIPO") + @"
                              WHERE empresa = @empresa AND tipo = @tipo AND modelo != @mod347 and modelo != @mod349";

            // This check runs before any query, so an empty company code never reaches the
            // database.
            if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Codigo))
                return new List<string>();

            List<DB.QueryParams> queryParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char),
                new DB.QueryParams("@tipo", "EXCLUI", SqlDbType.Char),
                new DB.QueryParams("@mod347", "347", SqlDbType.Char),
                new DB.QueryParams("@mod349", "349", SqlDbType.Char),
            };

            DataTable lodtDatos = new DataTable();

            // A failed query or no rows leaves the list empty, and the table is still disposed
            // below.
            if (DB.SQLExecParams(cmd, ref lodtDatos, queryParams) && lodtDatos.Rows.Count > 0)
            {
                foreach (DataRow row in lodtDatos.Rows)
                {
                    var lcModelo = row["modelo"] != DBNull.Value ? Convert.ToString(row["modelo"]).Trim() : string.Empty;
                    // Values are trimmed before the Contains check, so codes that differ only in
                    // spacing, such as "303" and "303 ", are kept once even though DISTINCT treats
                    // them as different.
                    if (!string.IsNullOrWhiteSpace(lcModelo) && !tcTiposExcluir.Contains(lcModelo))
                    {
                        // Model 303 is left out when the company has SII enabled; otherwise it is
                        // kept like any other code.
                        if (lcModelo == "303")
                        {
                            if (EW_GLOBAL._Empresa._SII)
                                continue;
                        }

                        tcTiposExcluir.Add(lcModelo);
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(ref lodtDatos);

            return tcTiposExcluir;
        }

        /// <summary>
        /// Subclasses report whether the current invoice has been certified.
        /// </summary>
        public abstract bool _IsFacturaCERTIFICADA(); //Función para saber si ha certificado

        /// <summary>
        /// Subclasses report whether the current invoice has been both certified and sent.
        /// </summary>
        public abstract bool _IsFacturaCERTIFICADAEnviada(); //Función para saber si ha certificado y enviado

        /// <summary>
        /// Subclasses retry certification, returning success and giving the failure text through
        /// the out parameter.
        /// </summary>
        public abstract bool _ReCertificar(out string tcMensajeError);
    }
}
