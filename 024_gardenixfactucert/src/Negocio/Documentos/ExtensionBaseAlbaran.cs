#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.reports;

#endregion

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    ///     Clase base que la cual heredan todas las extensiones de albarán
    /// </summary>
    public abstract class ExtensionBaseAlbaran : _ExtensionDocVentaDocumentoAlbaran, IExtensionBase
    {
        #region Properties and Fields

        #region Variables

        private SelloFactCertificada _loSelloFactCertificada;
        private SelloFactCertifEnv _loSelloFactCertifEnv;
        private SelloCertificadaEnviadaConAvisos _loSelloCertificadaEnviadaConAvisos;
        private SelloFactCertifIncidEnv _loSelloFactCertifIncidEnv;
        private SelloFactCertifNoEnv _loSelloFactCertifNoEnv;
        private SelloFactCertifRechaz _loSelloFactCertifRechaz;
        private SelloTickCertificado _loSelloTickCertificado;
        private SelloTickCertifEnv _loSelloTickCertifEnv;
        private SelloTickCertifIncidEnv _loSelloTickCertifIncidEnv;
        private SelloTickCertifNoEnv _loSelloTickCertifNoEnv;
        private SelloTickCertifRechaz _loSelloTickCertifRechaz;
        /// <summary>
        /// Backing field for derived classes that implement _DatosAdicionales.
        /// </summary>
        protected DatosAdicionalesBase _oDatosAdicionales;

        #endregion

        #region Abstract Properties

        public abstract DatosAdicionalesBase _DatosAdicionales { get; }
        /// <summary>
        /// Upper bound used by _ValidaLongitud on the trimmed document number.
        /// </summary>
        protected abstract int _LongMaxNumeroSerieCertificada { get; }

        #endregion

        #region IDatosAdicionales Members

        protected abstract bool _IsDocumentTBAI();

        public abstract bool _IsFacturaCERTIFICADA();


        public abstract bool _IsFacturaCERTIFICADAEnviada();

        public abstract bool _ReCertificarTicket(out string tcMensajeError);

        #endregion

        #region IExtensionBase Members

        /// <summary>
        ///     ErrorMessage
        /// </summary>
        public string _MensajeError => _Mensaje_Error;

        protected bool _Impreso => _Documento?._Cabecera._Impreso == true;

        /// <summary>
        /// Ejercicio of the header with its padding trimmed.
        /// </summary>
        protected string _Ejercicio => _Documento?._Cabecera._Ejercicio.Trim();

        /// <summary>
        ///     Indica si el documento está en Borrador o es Definitivo
        /// </summary>
        public bool _EsBorrador => _DatosAdicionales._TipoCert == TipoDocCrearFactura.Borrador;


        #endregion

        #region Sellos

        /// <summary>
        ///     Sello que indica que la factura está certificada y ya enviaada a Hacienda.
        /// </summary>
        protected internal SelloFactCertificada _oSelloFactCertificada
        {
            // Each stamp is created lazily on first read and can be replaced through the setter.
            get => _loSelloFactCertificada ??= new SelloFactCertificada();
            set => _loSelloFactCertificada = value;
        }


        /// <summary>
        ///     Sello que indica que la factura está certificada pero todavía no se ha enviado a la operadora para Hacienda
        /// </summary>
        protected internal SelloFactCertifEnv _oSelloFactCertEnv
        {
            get => _loSelloFactCertifEnv ??= new SelloFactCertifEnv();
            set => _loSelloFactCertifEnv = value;
        }

        /// <summary>
        ///     Sello que indica que la factura está certificada y enviada con avisos
        /// </summary>
        protected internal SelloCertificadaEnviadaConAvisos _oSelloCertificadaEnviadaConAvisos
        {
            get => _loSelloCertificadaEnviadaConAvisos ??= new SelloCertificadaEnviadaConAvisos();
            set => _loSelloCertificadaEnviadaConAvisos = value;
        }

        /// <summary>
        ///     Sello que indica que la factura está certificada pero se ha producido una incidencia al enviarla a la operadora o
        ///     para Hacienda
        /// </summary>
        protected internal SelloFactCertifIncidEnv _oSelloFactCertIncidEnv
        {
            get => _loSelloFactCertifIncidEnv ??= new SelloFactCertifIncidEnv();
            set => _loSelloFactCertifIncidEnv = value;
        }

        /// <summary>
        ///     Sello que indica que la factura está certificada pero todavía no se ha enviado a la operadora Hacienda
        /// </summary>
        protected internal SelloFactCertifNoEnv _oSelloFactCertNoEnv
        {
            get => _loSelloFactCertifNoEnv ??= new SelloFactCertifNoEnv();
            set => _loSelloFactCertifNoEnv = value;
        }


        /// <summary>
        ///     Sello que indica que la factura está certificada pero la operadora o Hacienda la ha rechazado
        /// </summary>
        protected internal SelloFactCertifRechaz _oSelloFactCertRechaz
        {
            get => _loSelloFactCertifRechaz ??= new SelloFactCertifRechaz();
            set => _loSelloFactCertifRechaz = value;
        }


        /// <summary>
        ///     Sello que indica que el ticket está certificado.
        /// </summary>
        protected internal SelloTickCertificado _oSelloTickCertificado
        {
            get => _loSelloTickCertificado ??= new SelloTickCertificado();
            set => _loSelloTickCertificado = value;
        }


        /// <summary>
        ///     Sello que indica que el ticket está certificado pero todavía no se ha enviado a la operadora para Hacienda
        /// </summary>
        protected internal SelloTickCertifEnv _oSelloTickCertEnv
        {
            get => _loSelloTickCertifEnv ??= new SelloTickCertifEnv();
            set => _loSelloTickCertifEnv = value;
        }

        /// <summary>
        ///     Sello que indica que el ticket está certificado pero se ha producido alguna incidencia al enviarlo a la operadora
        /// </summary>
        protected internal SelloTickCertifIncidEnv _oSelloTickCertIncidEnv
        {
            get => _loSelloTickCertifIncidEnv ??= new SelloTickCertifIncidEnv();
            set => _loSelloTickCertifIncidEnv = value;
        }

        /// <summary>
        ///     Sello que indica que el ticket está certificado pero todavía no se ha enviado a la operadora Hacienda
        /// </summary>
        protected internal SelloTickCertifNoEnv _oSelloTickCertNoEnv
        {
            get => _loSelloTickCertifNoEnv ??= new SelloTickCertifNoEnv();
            set => _loSelloTickCertifNoEnv = value;
        }


        /// <summary>
        ///     Sello que indica que el ticket está certificado pero la operadora o Hacienda la ha rechazado
        /// </summary>
        protected internal SelloTickCertifRechaz _oSelloTickCertRechaz
        {
            get => _loSelloTickCertifRechaz ??= new SelloTickCertifRechaz();
            set => _loSelloTickCertifRechaz = value;
        }

        #endregion

        #endregion

        #region Override Methods


        /// <summary>
        ///     Abandona el documento en el mantenimiento
        /// </summary>
        /// <param name="tbNoValidarDocumento">
        ///     Indica si se valida el documento para saber si se tiene que actualizar la información
        ///     (Si true, no se valida)
        /// </param>
        /// <param name="tlSalirDocumento">
        ///     Indica si al finalizar el documento se sale del mantenimiento de documentos de venta (si
        ///     true, se sale),
        /// </param>
        /// <returns>true: Operación correcta, false en caso contrario.</returns>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // Al entrar en el documento para la mayoría de Addons no se pulsa abandonar si no cancelar, por lo que no se revisan los sellos, se hace aquí también

            var llResult = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
            // Stamps are refreshed only after a successful abandon, in the After phase, and only
            // when staying in the maintenance screen. The invoice call passes an extra false
            // argument; the ticket call does not.
            if (llResult && !tlSalirDocumento && _eBeforeAfter == TipoExecute.After)
            {
                //Sellos facturas
                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloFactCertEnv, _oSelloFactCertNoEnv,
                    _oSelloFactCertIncidEnv, _oSelloFactCertRechaz, _oSelloFactCertificada,
                    _oSelloCertificadaEnviadaConAvisos, false, 0);
                //Sellos tickets
                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloTickCertEnv, _oSelloTickCertNoEnv,
                    _oSelloTickCertIncidEnv, _oSelloTickCertRechaz, _oSelloTickCertificado, false, 0);
            }

            return llResult;
        }

        /// <summary>
        ///     Obtiene los filtros básicos de SageReport
        /// </summary>
        /// <returns>Filtros básicos de SageReport</returns>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(
            Dictionary<string, object> tdicParametros = null)
        {
            FilterReportBase loFilter;
            var llIsTicket = false;
            var llImprimirCopia = true;
            var oDic = new Dictionary<string, object>();
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                // With certification off, every report variable still gets an empty or zero value.
                // This keeps reports that reference them working. The copy filter is added as
                // well.
                return new Dictionary<string, object>
                {
                    { "wn_EsBorrador", "0" },
                    { "wn_TipoCert", 0 },
                    { "wc_CodigoTBAI", "" },
                    { "wc_CodigoQRTBAI", "" },
                    { "wc_CodigoQRVERIFAC", "" },
                    { "wc_CodigoURLVERIFAC", "" },
                    { "wc_CodigoQR", "" },
                    { "wc_EstadoFactura", "" },
                    { "wc_FacturaNoCertificada", "" },
                    { "wc_QRtributario", "" },
                    { "wc_VERIFACTU", "" },
                    { (loFilter = new EsCopiaFilter())._Key, loFilter }
                };
            }

            if (tdicParametros != null)
            {
                // A missing "_ImprimirMarcaCopia" means the copy mark is printed. A missing
                // "_EsTicket" means the document is not a ticket.
                llImprimirCopia = !tdicParametros.ContainsKey("_ImprimirMarcaCopia") || Convert.ToBoolean(tdicParametros["_ImprimirMarcaCopia"]);
                llIsTicket = tdicParametros.ContainsKey("_EsTicket") && Convert.ToBoolean(tdicParametros["_EsTicket"]);
            }

            if (llIsTicket && _Documento != null)
            {
                // Ticket printing reloads the additional data from the document so that the type,
                // TBAI code and QR reflect the current state before the filters read them.
                _DatosAdicionales._Load(_Documento);
            }

            // Certification fields are built only for documents dated after the certification
            // start, and only when the document is TBAI or is printed as a ticket. Otherwise the
            // complete-report branch below, or an empty dictionary, applies.
            if (FunctionsFactuCert.FechaFacturaPosterior(_Documento._Cabecera._Fecha) && (_IsDocumentTBAI() || llIsTicket))
            {
                oDic = base._Obtener_Filtros_SageReports(tdicParametros);
                oDic.Add("wn_EsBorrador", _EsBorrador ? "1" : "0");
                oDic.Add("wn_TipoCert", Convert.ToInt16(_DatosAdicionales._TipoCert));

                if (_EsBorrador)
                {
                    loFilter = new BorradorFilter();
                }
                else
                {
                    // The duplicate mark goes on only when the document was already printed and
                    // the caller did not turn the copy mark off.
                    loFilter = new DuplicadoFilter(_Documento._TipoDocumento, _Impreso && llImprimirCopia,
                        _Documento._DocPrint._Vista_Preliminar);
                }

                // Draft and duplicate marks share this placement: vertical points, at the bottom
                // of the page.
                loFilter._PointGenerator = new VerticalPointGenerator();
                loFilter._GeneratorElement._SectionLocation = BaseGeneratorElement.SectionTypeLocation.PageBottom;

                oDic.Add(loFilter._Key, loFilter);

                // The configured system number is cast to the enum. Systems without a case add no
                // certification filters beyond those above.
                switch ((SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema)
                {
                    case SistemasFacturacionCertificada.TicketBai:
                        loFilter = new NoCerticadaFilter(_DatosAdicionales._TipoCert) { _PointGenerator = new VerticalPointGenerator() };
                        oDic.Add(loFilter._Key, loFilter);

                        // A certified document passes its TBAI code with OnlyRemove. Any other
                        // type passes an empty value with OnlyValue.
                        loFilter = new CodigoTBAIFilter("wc_CodigoTBAI", _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? _DatosAdicionales._TBAI : "")
                        {
                            _TypeActionFilter = _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.OnlyRemove : FilterReportBase.TypeActionFilter.OnlyValue
                        };

                        oDic.Add("wc_CodigoTBAI", loFilter);
                        oDic.Add("wc_QRtributario", "");
                        oDic.Add("wc_VERIFACTU", "");
                        break;
                    case SistemasFacturacionCertificada.Requerido:
                    case SistemasFacturacionCertificada.VeriFactu:
                        // The QR label, QR and VeriFactu label for Bizkaia and VeriFactu all go
                        // before the report header.
                        var sectionLocation = BaseGeneratorElement.SectionTypeLocation.BeforeHeader;
                        loFilter = new CertificadaFilter(_DatosAdicionales._TipoCert)
                        {
                            _PointGenerator = new VerticalPointGenerator()
                        };
                        // The non-certified label is emptied for certified documents. The section
                        // condition below also limits the element to reports where wn_TipoCert
                        // equals NoCertificada.
                        if (_DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada)
                        {
                            loFilter._Value = "";
                        }

                        // The condition compares the report's wn_TipoCert, added above as an
                        // Int16, against the enum's numeric value as a string.
                        loFilter._GeneratorElement.SectionCondition =
                            $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.NoCertificada)}\"";
                        oDic.Add(loFilter._Key, loFilter);

                        loFilter = new HeaderLabelFilter("wc_QRtributario",
                            _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? "QR tributario" : "")
                        {
                            _TypeActionFilter = _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada
                                ? FilterReportBase.TypeActionFilter.OnlyRemove
                                : FilterReportBase.TypeActionFilter.OnlyValue,
                            _GeneratorElement =
                            {
                                _SectionLocation = sectionLocation
                            }
                        };
                        oDic.Add(loFilter._Key, loFilter);

                        // The QR is placed in the header section and shown only when wn_TipoCert
                        // equals Certificada. It carries the VERIFAC QR only for certified
                        // documents.
                        loFilter = new QRFilterReport("wc_CodigoQR",
                            _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada
                                ? _DatosAdicionales._QRVERIFAC
                                : "", "wc_CodigoQRVERIFAC")
                        {
                            _PointGenerator = new CenterCustomLocation(),
                            _TypeActionFilter = _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada
                                ? FilterReportBase.TypeActionFilter.OnlyRemove
                                : FilterReportBase.TypeActionFilter.OnlyValue,
                            _GeneratorElement =
                            {
                                SectionCondition =
                                    $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.Certificada)}\"",
                                _SectionLocation = sectionLocation
                            }
                        };
                        oDic.Add("wc_CodigoQR", loFilter);

                        loFilter = new VerifactuHeaderLabelFilter()
                        {
                            _TypeActionFilter = _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada
                                ? FilterReportBase.TypeActionFilter.OnlyRemove
                                : FilterReportBase.TypeActionFilter.OnlyValue,
                            _GeneratorElement =
                            {
                                _SectionLocation = sectionLocation
                            }
                        };

                        // The VeriFactu header text survives only when the document is certified
                        // and the system is VeriFactu. For Bizkaia, or for any other type, the
                        // label is emptied.
                        if (_DatosAdicionales._TipoCert != TipoDocCrearFactura.Certificada ||
                            (SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema !=
                            SistemasFacturacionCertificada.VeriFactu)
                        {
                            loFilter._Value = "";
                        }
                        
                        oDic.Add(loFilter._Key, loFilter);
                        oDic.Add("wc_CodigoTBAI", "");

                        break;
                }

                // This second switch adds the QR for TicketBai and the VERIFAC URL key.
                // Dictionary.Add throws on a repeated key, so "wc_CodigoQR" must be added by only
                // one of the two switches for any system. Today TicketBai adds it here, and
                // Bizkaia and VeriFactu add it above.
                switch ((SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema)
                {
                    case SistemasFacturacionCertificada.TicketBai:
                        // The TicketBai QR is placed after the totals, centred, and shown only for
                        // certified documents.
                        loFilter = new QRFilterReport("wc_CodigoQR", _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? _DatosAdicionales._QRTBAI : "", "wc_CodigoQRTBAI")
                        {
                            _GeneratorElement =
                            {
                                _SectionLocation = BaseGeneratorElement.SectionTypeLocation.AfterTotal,
                                SectionCondition = $"CString(Filtro.wn_TipoCert) = \"{Convert.ToInt16(TipoDocCrearFactura.Certificada)}\""
                            },
                            _PointGenerator = new CenterCustomLocation(),
                            _TypeActionFilter = _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada ? FilterReportBase.TypeActionFilter.OnlyRemove : FilterReportBase.TypeActionFilter.OnlyValue
                        };

                        oDic.Add("wc_CodigoQR", loFilter);
                        oDic.Add("wc_CodigoURLVERIFAC", "");
                        break;
                    // VeriFactu needs only the URL key here, because its QR was added in the first
                    // switch.
                    case SistemasFacturacionCertificada.VeriFactu:
                        oDic.Add("wc_CodigoURLVERIFAC", "");
                        break;
                }
            }
            else if (_Documento?._DocPrint is DocPrintVenta oDocPrint && oDocPrint._Tipo_Report ==
                     Convert.ToInt32(DocPrintVenta.TipoImpresionReport.COMPLETE))
            {
                oDic.Add("wn_EsBorrador", "0");
                oDic.Add("wn_TipoCert", 0);
                oDic.Add("wc_CodigoTBAI", "");
                oDic.Add("wc_CodigoQRTBAI", "");
                oDic.Add("wc_CodigoQRVERIFAC", "");
                oDic.Add("wc_CodigoURLVERIFAC", "");
                oDic.Add("wc_CodigoQR", "");
                oDic.Add("wc_EstadoFactura", "");
                oDic.Add("wc_FacturaNoCertificada", "");
                oDic.Add("wc_QRtributario", "");
                oDic.Add("wc_VERIFACTU", "");

                loFilter = new EsCopiaFilter();
                oDic.Add(loFilter._Key, loFilter);
            }

            // Can be empty when neither branch applies. In the certification branch the base
            // filters come first and the certification keys are added to them.
            return oDic;
        }

        /// <summary>
        /// Valida la longitud máxima de caracteres.
        /// </summary>
        /// <param name="tcNumero">Cadena a validar.</param>
        /// <returns>True o False en caso contrario.</returns>
        protected bool _ValidaLongitud(string tcNumero)
        {
            // Leading and trailing spaces are not counted. Example: with a maximum of 10, "
            // 123456789" (10 chars) trims to 9 and passes.
            return tcNumero.Trim().Length <= _LongMaxNumeroSerieCertificada;
        }

        /// <summary>
        ///     Indica que cuando se carga el documento es una "carga" normal la extensión es de verdad la que actúa
        /// </summary>
        public override bool _Load()
        {
            // Renumbering applies only to a new document (not yet in the table) whose series is
            // certified. Existing documents and non-certified series keep their number.
            if (!_Documento._Existe(_Documento._Empresa, _Documento._Numero, _Documento._Letra) &&
                !FACTUCERT.SerieNoCertificada(_Documento._Letra))
            {
                // Runs before the "B" rewrite so that an over-long number is rejected and the load
                // aborted instead of being altered.
                if (_ValidaLongitud(_Documento._Numero))
                {
                    // Drops the first character and appends "B", keeping the same length when the
                    // number starts with a padding space. Example: " 1234" becomes "1234B". A
                    // number without a leading pad loses a real digit here.
                    string lcNumeroValue = string.Format("{0}B", _Documento._Numero.Substring(1)); //Le quitamos la primera posición vacía.
                    _Documento._Numero = lcNumeroValue;
                }
                else
                {
                    FUNCTIONS._MessageBox(
                        $"El número supera la longitud máxima ({_LongMaxNumeroSerieCertificada}).",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }

            string value = _Documento._Numero;

            //Se tiene que controlar si las series están activadas y si la serie del documento es referida a la serie/clave de facturaciòn.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")) &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_FactSer")))
            {
                // The letter is prefixed only when both global series variables are true. The key
                // passed to the base load then becomes letter plus number, while the letter is
                // still passed on its own as the third argument.
                value = _Documento._Letra + value;
            }

            return _Load(_Documento._Empresa, value, _Documento._Letra);
        }

        /// <summary>
        ///     Método que obtine la serie del cliente
        /// </summary>
        /// <param name="tcSerieCliente">Serie de cliente que se devuelve</param>
        /// <returns>True or False en caso de error</returns>
        public override bool _SerieCliente(ref string tcSerieCliente)
        {
            // For a non-certified series, the customer's default series is read from column
            // letdefvenc of fcclientes in the add-on database, and the base lookup is skipped.
            if (FACTUCERT.SerieNoCertificada(_Documento._Letra))
            {
                // The value is converted with Convert.ToString, so a database null becomes an
                // empty string.
                tcSerieCliente = Convert.ToString(DB.SQLValor("fcclientes", "cliente", _Documento._Cabecera._Cliente,
                    "letdefvenc", FACTUCERT._NombreAddOn));
                return true;
            }

            // Certified series keep the standard customer series lookup.
            return base._SerieCliente(ref tcSerieCliente);
        }
        #endregion
    }
}
