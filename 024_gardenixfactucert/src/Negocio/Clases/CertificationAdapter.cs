/*
 * Shared base for invoice and ticket certification adapters. It resolves the company's territory,
 * the environment and the endpoint URL for sending, annulling or QR. It computes the totals, bases
 * and regime keys that go into a certification request, and raises progress, abort, completion,
 * file and service events for mass sends. Much of its state is static and so shared by every
 * adapter: the data-access object, certificate settings, terminal certificate data, the URL cache
 * and the per-company set of unsent invoices. ReadTerminalData and ConfigureCertificate fill the
 * certificate statics that later calls read, CheckURLList fills the URL cache on first use, and
 * the SII helpers share one cached invoice per instance.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using gardenix.factucert;
    using gardenix.factucert.Negocio.Enums;
    using gardenix.factucert.Negocio.Interficies;
    using brinoria.@global;
    using brinoria.contabilidad;
    using brinoria.docsven;
    using brinoria.docventatpv;
    using brinoria.ewbase;
    using brinoria.functions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Security;
    using System.Xml;

    /// <summary>
    /// Subclasses supply the component name, territory validation and async cleanup, and pass the
    /// amount mask to the constructor.
    /// </summary>
    public abstract class CertificationAdapter
    {
        #region Campos locales
        /// <summary>
        /// Resolved once from the dependency injector when the type is first used, and shared by
        /// all adapters; every territory, certificate, trace and SQL lookup below goes through it.
        /// </summary>
        protected static gardenix.factucert.DataAccess.Interfaz.ICertificationDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.factucert.DataAccess.Interfaz.ICertificationDA>();

        /// <summary>
        /// Set together with the two properties below by ConfigureCertificate; being static, the
        /// last call wins for every adapter in the process.
        /// </summary>
        protected static bool UseCertificateFile { get; set; } = false;

        protected static string CertificateName { get; set; } = "";

        protected static SecureString CertificatePassword { get; set; } = null;

        /// <summary>
        /// Filled by ReadTerminalData from the terminal's certificate record, trimmed.
        /// </summary>
        protected static string TerminalCertificateName { get; set; } = null;

        /// <summary>
        /// When true, GetSendURL switches both send and annulment requests to the
        /// custom-certificate URL type.
        /// </summary>
        protected static bool TerminalCertificateTypeSello { get; set; } = false;

        protected static string TerminalSerialNumber { get; set; } = null;

        /// <summary>
        /// Shared mass-send worker; the constructor of each new adapter sets it back to null.
        /// </summary>
        protected static BackgroundWorker _workerEnvios = null;

        /// <summary>
        /// Counters for the queued and finished items of the current mass send, shared by all
        /// adapters.
        /// </summary>
        protected static int _workerQueueLenght = 0;

        protected static int _workerQueueCompleted = 0;

        protected static bool AbortRequested = false;

        /// <summary>
        /// Gates GenerateTrace; while false no trace reaches the data layer.
        /// </summary>
        protected static bool _ActiveTraces = false;

        /// <summary>
        /// Endpoint cache filled once by CheckURLList from the territory configurations and
        /// filtered by GetUrlInternal.
        /// </summary>
        internal static List<URLSendData> URLsTBaiDataList = new List<URLSendData>();

        /// <summary>
        /// Backing set for FacturasCreadasEstaSesionSinEnviar; read it only through that property
        /// so it is cleared when the company changes.
        /// </summary>
        private static HashSet<string> _FacturasCreadasEstaSesionSinEnviarInternal = new HashSet<string>();

        /// <summary>
        /// Group code followed by company code of the company that owns the set above; empty until
        /// the property is first read.
        /// </summary>
        private static string GrupoYEmpresaPerteneceListaPendientes = "";

        /// <summary>
        /// Invoice cached by the SII helpers; any helper asked about a different number replaces
        /// it.
        /// </summary>
        protected obveVanFRA loFactura;
        #endregion

        public string ErrorMessage { get; protected set; } = "";

        public string GeneratedSignature { get; protected set; } = "";

        public string GeneratedXMLFile { get; protected set; } = "";

        public string GeneratedCode { get; protected set; } = "";

        public string GeneratedQR { get; protected set; } = "";

        /// <summary>
        /// Read once when the adapter is built, so a later change of the session currency variable
        /// is not seen by this instance.
        /// </summary>
        protected readonly string MonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        #region Campos y método abstractos

        protected abstract string NombreComponente { get; }

        /// <summary>
        /// Defaults to two decimals, but the constructor always replaces it with the mask given by
        /// the subclass.
        /// </summary>
        protected readonly string _mascaraParaCertificacion = "0.00";

        protected abstract bool ValidarTerritorio(string territorio50);

        protected abstract bool ValidarTerritorio(int territorio50);

        protected abstract void DisposeAsyncProcess();
        #endregion

        internal CertificationResponseManagement ResponseManagementBU = new CertificationResponseManagement();

        protected CertificationAdapter(string mascaraCertificacion)
        {
            // Allowed because a readonly field may be assigned inside a constructor.
            _mascaraParaCertificacion = mascaraCertificacion;
            // The worker is static, so building any adapter drops the reference to a worker
            // started by another one.
            _workerEnvios = null;
        }

        #region Eventos
        public event gardenix.factucert.Negocio.Interficies.MassiveSendAbort _MassiveSendAbort;

        public event gardenix.factucert.Negocio.Interficies.MassiveSendEnded _MassiveSendEnded;

        public event gardenix.factucert.Negocio.Interficies.MassiveSendRunWorkerCompleted _MassiveSendRunWorkerCompleted;

        public event gardenix.factucert.Negocio.Interficies.MassiveSendProgress _MassiveSendProgress;

        public event gardenix.factucert.Negocio.Interficies.CertifiedFileNotFound _CertifiedFileNotFound;

        public event gardenix.factucert.Negocio.Interficies.FileRejected _FileRejected;

        public event gardenix.factucert.Negocio.Interficies.ServiceUnavailable _ServiceUnavailable;

        /// <summary>
        /// Bundles the five result lists and the cancel flag into one event argument; lMensaje is
        /// handed to subscribers unchanged.
        /// </summary>
        protected void LanzarEvento_Finalizacion(List<string> completados, List<string> correctos, List<string> fallidos, List<string> pendientes, List<string> rechazados, bool lMensaje, bool canceled = false)
        {
            MassiveSendEndedEventArgs oMassiveSendEndedEventArgs = new MassiveSendEndedEventArgs(completados, correctos, fallidos, pendientes, rechazados, canceled);

            this._MassiveSendEnded?.Invoke(oMassiveSendEndedEventArgs, lMensaje);
        }

        internal void LanzarEvento_FicheroNoEncontrado(EnvioPendiente docPendiente, string nombreFichero, string mensaje)
        {
            // The document is identified as its letter followed directly by its number; both file
            // events use Warning severity.
            CerticationFileEventArgs oEventArgs = new CerticationFileEventArgs(
                docPendiente.Letra + docPendiente.Numero, nombreFichero,
                mensaje, brinoria.enumerations.TipoMensaje.Warning);
            this._CertifiedFileNotFound?.Invoke(oEventArgs);
        }

        internal void LanzarEvento_FicheroRechazado(EnvioPendiente docPendiente, string nombreFichero, string mensaje)
        {
            CerticationFileEventArgs oEventArgs = new CerticationFileEventArgs(
                docPendiente.Letra + docPendiente.Numero, nombreFichero,
                mensaje, brinoria.enumerations.TipoMensaje.Warning);
            this._FileRejected?.Invoke(oEventArgs);
        }

        protected void LanzarEvento_ServicioNoDisponible(string mensaje, brinoria.enumerations.TipoMensaje severidad)
        {
            ServiceUnavailableEventArgs oEventArgs = new ServiceUnavailableEventArgs(mensaje, severidad);
            this._ServiceUnavailable?.Invoke(oEventArgs);
        }

        protected void LanzarEvento_Progreso(int totalElementos, int elementoActual)
        {
            double lnPercent;

            // Clamps to 0..100 and truncates: item 3 of 8 gives 37.5, cast to 37; any current
            // above the total, including any positive value with a total of 0, gives 100.
            if (elementoActual > totalElementos)
                lnPercent = 100;
            else if (elementoActual <= 0)
                lnPercent = 0;
            else
                lnPercent = (int)((elementoActual / (float)totalElementos) * 100);

            this._MassiveSendProgress?.Invoke(lnPercent);
        }

        protected void LanzarEvento_BeforeEnvioElemento(ref bool llOk)
        {
            // Handlers receive llOk by reference, so any of them can change it and the caller
            // reads the result; with no subscribers it stays as passed.
            this._MassiveSendAbort?.Invoke(ref llOk);
        }

        /// <summary>
        /// Meant to be attached to the worker's RunWorkerCompleted; the result, error and cancel
        /// flag in e are not forwarded to subscribers.
        /// </summary>
        protected void WorkerEnvios_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this._MassiveSendRunWorkerCompleted?.Invoke();
        }
        #endregion

        /// <summary>
        /// Returns the company's territory code as stored, or converted to the component's coding
        /// when usarValorComponente200 is true; a blank tcEmpresa means the session company.
        /// </summary>
        protected string GetTerritorioEnvio(bool usarValorComponente200, string tcEmpresa = "")
        {
            string lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString() : tcEmpresa;

            int lnTerritorio50 = DataAccess.ObtenerTerritorio(lcEmpresa);

            string lcTerritorio;

            if (usarValorComponente200)
            {
                // Throws for any stored code outside 1 to 4.
                lcTerritorio = ConvertirTerritorioDe50AComponente(lnTerritorio50);
            }
            else
            {
                lcTerritorio = lnTerritorio50.ToString();
            }

            return lcTerritorio;
        }

        protected SoftwareFacturacionDTO ObtenerDatosSoftwareFacturacion(string tcEmpresa = "")
        {
            string lcEntorno = this.GetEntorno(tcEmpresa);

            // Uses the stored, unconverted code, so Convert.ToInt32 turns the string back into the
            // number it came from.
            int lnOrganoGestor50 = Convert.ToInt32(this.GetTerritorioEnvio(false, tcEmpresa));

            return FACTUCERT.ObtenerDatosSoftwareFacturacion(lcEntorno, lnOrganoGestor50);
        }

        /// <summary>
        /// Maps stored codes to component codes: 1 to "2", 2 to "4", 3 to "3" and 4 to "0";
        /// ConvertirTerritorioDe200A50 inverts exactly these four pairs.
        /// </summary>
        protected string ConvertirTerritorioDe50AComponente(int territorio50)
        {
            switch (territorio50)
            {
                case 1:
                    return "2";
                case 2:
                    return "4";
                case 3:
                    return "3";
                // La aplicación no soporta territorio único Navarra o Euskadi. En ese caso el componente verifactu no genera las facturas y la anulacions con sistema informatico estará el territorio convertido a uno de los dos valores, por eso en la submit de certificacion se ajusta el valor a EUSKADI o Navarra con 0
                case 4:
                    return "0";
                default:
                    throw new Exception("La Factura seleccionada para el envío no tiene correctamente especificado el Territorio de expedición. No es posible continuar con el envío.");
            }
        }

        /// <summary>
        /// Component codes "1" and "5" have no stored equivalent and throw with a specific message,
        /// as does any other unknown value with the generic one.
        /// </summary>
        protected static string ConvertirTerritorioDe200A50(string territorio200)
        {
            switch (territorio200)
            {
                case "0":
                    return "4";
                case "1":
                    throw new Exception("Territorio no codificado en Sage50 " + territorio200 + "- Canarias");
                case "2":
                    return "1";
                case "4":
                    return "2";
                case "3":
                    return "3";

                case "5":
                    throw new Exception("Territorio no codificado en Sage50 " + territorio200 + "- Navarra");
                default:
                    throw new Exception("La Factura seleccionada para el envío no tiene correctamente especificado el Territorio de expedición. No es posible continuar con el envío.");
            }
        }

        /// <summary>
        /// Parses the territory with Convert.ToInt32, so a non-numeric string throws
        /// FormatException, runs the subclass validation, then reads one value from the territory
        /// configuration for the current environment; the four methods below repeat the same steps
        /// for other values.
        /// </summary>
        protected string GetSigPolicyId_Description(string territorio)
        {
            int territorioint = Convert.ToInt32(territorio);
            ValidarTerritorio(territorioint);

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorioint, this.GetEntorno()).SigPolicyId_Description;
        }

        protected string GetSigPolicyId_Identifier(string territorio)
        {
            int territorioint = Convert.ToInt32(territorio);
            ValidarTerritorio(territorioint);

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorioint, this.GetEntorno()).SigPolicyId_Identifier;
        }

        protected string GetSigPolicyHash_DigestValue(string territorio)
        {
            int territorioint = Convert.ToInt32(territorio);
            ValidarTerritorio(territorioint);

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorioint, this.GetEntorno()).SigPolicyHash_DigestValue;
        }

        protected string GetVFFechaobligadoautonomos(string territorio)
        {
            int territorioint = Convert.ToInt32(territorio);
            ValidarTerritorio(territorioint);

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorioint, this.GetEntorno()).VFFechaobligadoautonomos;
        }

        protected string VFFechaobligadosociedades(string territorio)
        {
            int territorioint = Convert.ToInt32(territorio);
            ValidarTerritorio(territorioint);

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorioint, this.GetEntorno()).VFFechaobligadosociedades;
        }

        /// <summary>
        /// Passes tcEmpresa through unchanged, blank included.
        /// </summary>
        protected string GetEntorno(string tcEmpresa = "")
        {
            return FunctionsFactuCert._GetEntorno(tcEmpresa);
        }

        /// <summary>
        /// Looks up the service-state entry for the territory and reports it when inactive; only a
        /// blocking entry returns false early, otherwise the result depends on the territory code
        /// alone.
        /// </summary>
        protected bool TerritorioSoportaEnvioOnline()
        {
            string territorio = GetTerritorioEnvio(false);

            ServiceStateForm ssf = null;

            // With no service-state list the switch is skipped entirely, so an unknown territory
            // then returns false instead of throwing.
            if (EW_GLOBAL._ServiceStateForm != null && EW_GLOBAL._ServiceStateForm.Count > 0)
            {
                switch (territorio)
                {
                    case "1":
                        ssf = EW_GLOBAL._ServiceStateForm.Where(SSF => SSF.Pantalla == "TICKETBAIARABA").FirstOrDefault();
                        break;
                    case "2":
                        ssf = EW_GLOBAL._ServiceStateForm.Where(SSF => SSF.Pantalla == "TICKETBAIGIPUZKOA").FirstOrDefault();
                        break;
                    case "3":
                        // No service entry is looked up for code 3, and it is not among the online
                        // codes returned below.
                        break;
                    case "4":
                        // A fixed active entry, so the inactive check below never fires for code
                        // 4.
                        ssf = new ServiceStateForm()
                        {
                            Pantalla = "VERIFACTU",
                            Activo = 1,
                            Tipo = 2
                        };
                        break;
                    default:
                        throw new NotSupportedException("Código de territorio no reconocido " + territorio);
                }

                // Activo 0 with Tipo 1 only warns and falls through to the territory check; Tipo 2
                // blocks; any other Tipo is ignored.
                if (ssf != null && ssf.Activo == 0)
                {
                    if (ssf.Tipo == 1) // Aviso
                    {
                        LanzarEvento_ServicioNoDisponible(ssf.Mensaje, brinoria.enumerations.TipoMensaje.Warning);
                    }
                    else if (ssf.Tipo == 2) // Error bloqueo
                    {
                        LanzarEvento_ServicioNoDisponible(ssf.Mensaje, brinoria.enumerations.TipoMensaje.Error);
                        return false;
                    }
                }
            }

            return territorio == "1" || territorio == "2" || territorio == "4";
        }

        /// <summary>
        /// Converts to company currency, formats with the mask and forces a dot separator: 1234.5
        /// with "0.00" on a comma-decimal culture gives "1234,50" and then "1234.50".
        /// </summary>
        protected string TratarImporte(AsientosFacturasGenerador datosFactura, decimal importe, string mascara)
        {
            return ToMonedaEmpresa(datosFactura, importe).ToString(mascara).Replace(",", ".");
        }

        protected decimal ToMonedaEmpresa(AsientosFacturasGenerador datosFactura, decimal importe)
        {
            // Currency codes are compared exactly; on a mismatch the amount is converted with the
            // invoice's own exchange rate.
            if (datosFactura._Divisa.Equals(MonedaEmpresa))
                return importe; // No es necesario pq su divisa ya es la misma de la empresa

            return Divisa._Convertir_Importe_Moneda(importe, datosFactura._Divisa, MonedaEmpresa, datosFactura._Cambio); ;
        }

        [ExcludeFromCodeCoverage]
        internal decimal GetImporteTotalFactura(AsientosFacturasGenerador datosFactura, EntregasEnFactura datosEntregas)
        {
            decimal importeRetenciones = GetImporteRetencionFiscal(datosFactura);
            decimal lnTotal = 0;
            decimal totalFinanciacion = 0;

            if (datosFactura is AsientosFacturasVentaGenerador)
            {
                // Only sale invoice generators carry a financing surcharge; for any other
                // generator it counts as 0.
                totalFinanciacion = ((AsientosFacturasVentaGenerador)datosFactura)._TotalRecFinan;
            }

            decimal totalEquiv = 0;

            if (datosFactura._TipoIvaLineas != null)
            {
                foreach (AsientosFacturasGenerador.TipoIvaLinea iva in datosFactura._TipoIvaLineas)
                {
                    // Excluded codes are removed whole, base included through the VAT-included
                    // total, together with their equivalence surcharge.
                    if (Utils.ComprobarExcluidos(iva._Codigo))
                    {
                        totalEquiv += Convert.ToDecimal(iva._TotalIvaIncluido) + Convert.ToDecimal(iva._TotalRecEquiv);
                    }
                }
            }

            if (FACTUCERT._FactuCertConfig._Sistema.Equals(1))
            {
                lnTotal = datosFactura._TotalFacturaAsiento - totalFinanciacion + importeRetenciones - totalEquiv;
            }
            else //Con Sistema Informático VeriFactu los sumplidos no tienen que estar artificialmente en lnTotal ya que no se van a enviar aparte como pasaba en ticketBai
            {
                lnTotal = datosFactura._TotalFacturaAsiento - totalFinanciacion + importeRetenciones - datosFactura._TotalSuplidos - totalEquiv;
            }

            // Deliveries only subtract when some are applied; a null datosEntregas is accepted
            // here.
            if (datosEntregas != null && datosEntregas.HayEntregasAplicadas)
            {
                lnTotal -= datosEntregas.ImporteTotal;
            }

            return lnTotal;
        }

        /// <summary>
        /// Returns the invoice's total retention when its retention kind is _Ninguno and 0 for any
        /// other kind; GetImporteTotalFactura adds the result back to the total.
        /// </summary>
        protected decimal GetImporteRetencionFiscal(AsientosFacturasGenerador datosFactura)
        {
            // Caso de que se aplique la retención de IRPF u otra retención fiscal la cuota tiene que ir negativa
            if (datosFactura._TipoRetFiscNoFisc.Equals(AsientosFacturasGenerador.TipoRetencionFiscNoFisc._Ninguno))
                return datosFactura._TotalRetencion;

            return 0;
        }

        [ExcludeFromCodeCoverage]
        protected decimal GetImporteTotalFacturaTickets(obveVanTPV datosTicket)
        {
            decimal totalEquiv = 0;

            foreach (DataRow iva in datosTicket._Pie._Iva.Rows)
            {
                if (Utils.ComprobarExcluidos(iva["Codigo"].ToString()))
                {
                    totalEquiv += (Convert.ToDecimal(iva["baseiva"]) + Convert.ToDecimal(iva["impiva"]) + Convert.ToDecimal(iva["imprec"]));
                }
            }

            return Divisa._Convertir_Importe_Moneda((datosTicket._Pie._TotalDocumento - datosTicket._Pie._TotalRecFinan + datosTicket._Pie._RetencionDoc - totalEquiv), datosTicket._Divisa, MonedaEmpresa, datosTicket._Cambio);
        }

        [ExcludeFromCodeCoverage]
        protected decimal GetCuotaTotalFacturaTickets(obveVanTPV datosTicket)
        {
            if (datosTicket._Pie._Iva.Rows.Count == 0)
                return 0;

            decimal cuotasIva = 0;

            foreach (DataRow iva in datosTicket._Pie._Iva.Rows)
            {
                if (!Utils.ComprobarExcluidos(iva["Codigo"].ToString()))
                {
                    cuotasIva += (Convert.ToDecimal(iva["impiva"]) + Convert.ToDecimal(iva["imprec"]));
                }
            }

            return Divisa._Convertir_Importe_Moneda(cuotasIva, datosTicket._Divisa, MonedaEmpresa, datosTicket._Cambio);
        }

        /// <summary>
        /// Uppercases after normalising, so prefix tests such as the "N" check elsewhere see
        /// uppercase letters.
        /// </summary>
        protected string NormalizarCaracteresNif(string nifCandidato)
        {
            return FUNCTIONS.NormalizarCaracteresNif(nifCandidato).ToUpper();
        }

        /// <summary>
        /// Picks the send or annulment URL type; the configuration's _CertSage flag or a seal-type
        /// terminal certificate overrides both with the custom-certificate type, so annulments then
        /// use that URL as well. ReadTerminalData must have run for the terminal flag to be
        /// current.
        /// </summary>
        protected string GetSendURL(string territorio, bool anulacion, DateTime documentDate, int sistemaFacturacionForzado = -1)
        {
            URLType nTipoUrl = anulacion ? URLType.Anullation_URL : URLType.Send_URL;

            if (FACTUCERT._FactuCertConfig._CertSage || TerminalCertificateTypeSello)
            {
                nTipoUrl = URLType.SendCustomCert_URL;
            }

            return GetUrlInternal(nTipoUrl, territorio, documentDate, sistemaFacturacionForzado);
        }

        /// <summary>
        /// QR URLs are chosen against today's date rather than the document date.
        /// </summary>
        internal string GetQrURL(string territorio, int sistemaFacturacionForzado = -1)
        {
            return GetUrlInternal(URLType.QR_URL, territorio, DateTime.Today, sistemaFacturacionForzado);
        }

        /// <summary>
        /// Among cached URLs that match system, territory (compared as text), type and environment
        /// and whose start date is not after fechacorte, returns the one with the latest start:
        /// with two entries and a cut date after both, the later one wins; with a cut date between
        /// them, the earlier. Returns an empty string when none match; a sistema of -1 means the
        /// configured system.
        /// </summary>
        private string GetUrlInternal(URLType urltype, string territorio, DateTime fechacorte, int sistema = -1)
        {
            CheckURLList();

            string entornoTBai = this.GetEntorno();

            if (sistema.Equals(-1))
            {
                sistema = FACTUCERT._FactuCertConfig._Sistema;
            }

            var possibleResults = URLsTBaiDataList.Where(U => U.sistema == sistema && U.territorio.ToString() == territorio && U.tipo_URL == urltype && U.fechaIni <= fechacorte && U.entorno_URL == entornoTBai);
            if (possibleResults.Count() > 0)
            {
                return possibleResults.OrderByDescending(U => U.fechaIni).First().URL;
            }

            return "";
        }
        /// <summary>
        /// Fills the static cache only while it is empty, adding every present URL of each
        /// configuration; once filled it is not reloaded here.
        /// </summary>
        protected void CheckURLList()
        {
            if (URLsTBaiDataList.Count == 0)
            {
                // Completamos la lista con todos los datos existentes en la configuración de territorios
                foreach (ConfiguracionTerritorio config in ExportadorFactuCertXML.Territorios._Configuraciones)
                {
                    if (config.UrlEnvio.HasValue)
                    {
                        URLsTBaiDataList.Add(config.UrlEnvio.Value);
                    }
                    if (config.UrlAnulacion.HasValue)
                    {
                        URLsTBaiDataList.Add(config.UrlAnulacion.Value);
                    }
                    if (config.UrlQr.HasValue)
                    {
                        URLsTBaiDataList.Add(config.UrlQr.Value);
                    }
                    if (config.UrlEnvioCertificadoSello.HasValue)
                    {
                        URLsTBaiDataList.Add(config.UrlEnvioCertificadoSello.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Records only when _ActiveTraces is true; otherwise the call does nothing.
        /// </summary>
        protected void GenerateTrace(string basicInfo, string extendedInfo = "")
        {
            if (_ActiveTraces) DataAccess.RegistrarTraza(basicInfo, extendedInfo);
        }

        #region Lista de facturas
        /// <summary>
        /// Per-company set of invoice keys created but not yet sent. Every read recomputes group
        /// plus company code from the session; if it differs from the stored owner, the set is
        /// cleared and re-owned, so entries never carry over to another company or group.
        /// </summary>
        protected static HashSet<string> FacturasCreadasEstaSesionSinEnviar
        {
            get
            {
                string lcGrupoActual = GrupoEmpresa._CodigoGrupoActual().ToString().Trim();
                string lcEmpresaActual = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                string grupoEmpresaActual = lcGrupoActual + lcEmpresaActual;

                if (string.IsNullOrWhiteSpace(GrupoYEmpresaPerteneceListaPendientes) || GrupoYEmpresaPerteneceListaPendientes != grupoEmpresaActual)
                {
                    GrupoYEmpresaPerteneceListaPendientes = grupoEmpresaActual;
                    _FacturasCreadasEstaSesionSinEnviarInternal.Clear();
                }

                return _FacturasCreadasEstaSesionSinEnviarInternal;
            }
        }
        #endregion

        /// <summary>
        /// Loads the certificate record of the session terminal for the given or session company
        /// and stores its serial and name, both trimmed, and its seal flag in the statics that
        /// GetSendURL reads.
        /// </summary>
        protected static void ReadTerminalData(string tcEmpresa = "")
        {
            string lcEmpresa = string.Empty;

            string lcWcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));

            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
            else
            {
                lcEmpresa = tcEmpresa;
            }

            gardenix.factucert.DataAccess.CertificadoInfoDTO lcCertInfo;
            lcCertInfo = DataAccess.ObtenerDatosCertificado(lcWcTerminal, lcEmpresa);
            TerminalSerialNumber = lcCertInfo.Identificador.Trim();
            TerminalCertificateName = lcCertInfo.NombreCertificado.Trim();
            TerminalCertificateTypeSello = lcCertInfo.Sello;
        }

        // Se informa desde cada método de envío individual o masivo, y servirá para que la clase de firma de las peticiones decida si usar o no el nombre.
        protected static void ConfigureCertificate(bool useCertificateFile, string certificateName, SecureString certificatePassword = null)
        {
            // Overwrites all three statics; an omitted password sets the stored one to null.
            UseCertificateFile = useCertificateFile;
            CertificateName = certificateName;
            CertificatePassword = certificatePassword;
        }

        /// <summary>
        /// For annulments, maps a result type to its annulment counterpart, e.g. EnviadoAceptado
        /// becomes AnulacionEnviadaAceptada; types without a counterpart, and every type when
        /// esAnulacion is false, come back unchanged.
        /// </summary>
        protected TipoRegistroCertif AjustarTipoRegistroParaAnulaciones(bool esAnulacion, TipoRegistroCertif tipo)
        {
            if (esAnulacion == false)
            {
                return tipo;
            }
            else
            {
                TipoRegistroCertif tipoMasIndicado;
                switch (tipo)
                {
                    case TipoRegistroCertif.ErrorCertificacion:
                        tipoMasIndicado = TipoRegistroCertif.ErroProcesoAnulacionDocumento;
                        break;
                    case TipoRegistroCertif.ErrorConsolidacion:
                        tipoMasIndicado = TipoRegistroCertif.ErroProcesoConsolidacionAnulacion;
                        break;
                    case TipoRegistroCertif.CertificacionOk:
                        tipoMasIndicado = TipoRegistroCertif.DocumentoAnulado;
                        break;

                    case TipoRegistroCertif.EnviadoRechazado:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionEnviadaRechazada;
                        break;

                    case TipoRegistroCertif.EnviadoAceptado:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionEnviadaAceptada;
                        break;

                    case TipoRegistroCertif.EnviadoAceptadoAvisos:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionEnviadaAceptadaConAvisos;
                        break;

                    case TipoRegistroCertif.NoConexionInternetOServicio:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionNoEnviadaProblemaConexionInternet;
                        break;

                    case TipoRegistroCertif.ServicioNoDisponible:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionNoEnviadaProblemaServicioRecepcionAnulaciones;
                        break;

                    case TipoRegistroCertif.CertificadoFicheroNoEncontrado:
                        tipoMasIndicado = TipoRegistroCertif.AnulacionNoEnviadaFicheroAnulacionNoEncontrado;
                        break;

                    default:
                        tipoMasIndicado = tipo;
                        break;
                }
                return tipoMasIndicado;
            }
        }

        protected string IncorporarPaisAlNif(string codigoPais, string nifCliente)
        {
            return FUNCTIONS.IncorporarPaisAlNif(codigoPais, nifCliente);
        }

        [ExcludeFromCodeCoverage]
        protected virtual void GenerarClaveRegimenEspecialTrascendencia(
            int operacion, decimal retporcen, Certification_XML_Parameters XML_generator_parameters,
            int _nTerritorio, int lnComuni_c, string lcNif, bool llCritCaja, bool llIvaNoCero,
            AsientosFacturasGenerador.TipoIvaLinea tipoIvaLinea,
            out string ClaveRegimenEspecialOTrascendencia, out string ClaveRegimenEspecialOTrascendenciaAdicional1)
        {
            // Inicializamos parámetros que preguntarán más adelante
            ClaveRegimenEspecialOTrascendenciaAdicional1 = "";

            // A null line is treated as ordinary VAT.
            bool llIVA = true;
            bool llIGIC = false;
            bool llIPSI = false;
            if (tipoIvaLinea != null)
            {
                llIVA = tipoIvaLinea._Tipo == AsientosFacturasGenerador.TipoIva._Normal;
                llIGIC = tipoIvaLinea._Tipo == AsientosFacturasGenerador.TipoIva._Igic;
                llIPSI = tipoIvaLinea._Tipo == AsientosFacturasGenerador.TipoIva._Ipsi;
            }

            if (lcNif == null)
            {
                lcNif = "";
            }
            else
            {
                lcNif = this.NormalizarCaracteresNif(lcNif);
            }

            // Loads the invoice into loFactura on first use; the SII lookups below then reuse it.
            string numFactura = ObtenerNumeroDocumento(XML_generator_parameters);
            eTipoOperacionEmitidasSII TipoOperacionFactura = ObtenerTipoOperacionFactura(numFactura, null);
            // Counted as foreign when the normalised NIF starts with "N", or when lnComuni_c is 2
            // or 3 and llIvaNoCero is set.
            bool lbNifExtranjero = lcNif.StartsWith("N") || (((lnComuni_c == 2) || (lnComuni_c == 3)) && llIvaNoCero);

            bool lbRetencionIrpf = retporcen != 0;

            bool ImporteDevolucionPorEntregasBienes303 = this.ObtenerSiiIva303(numFactura, "DEV_OP");
            bool IvaExento = this.IvaExentoSiiIva303(numFactura);
            int CausaExencion = this.ObtenerCausaExencionSiiIva303(numFactura);
            string Exenta = this.ObtenerExentaSiiIva303(numFactura);

            bool ExentaONoSujetaPorCausa = CausaExencion == 2 || CausaExencion == 3 || Exenta == "2" || Exenta == "3";

            // Key 02 when the invoice has the DEV_OP box, exempt VAT and a cause or exemption
            // value of 2 or 3; the single & evaluates all three flags, which are already computed
            // above.
            if (ImporteDevolucionPorEntregasBienes303 & IvaExento & ExentaONoSujetaPorCausa)
            {
                ClaveRegimenEspecialOTrascendencia = "02"; return;
            }

            // la canarias deberia ser obligatoria pero no se aplica siempre, depende de el territorio donde se vende la factura principal
            if (lnComuni_c == 3 && !lbNifExtranjero)
            {
                // si es IGIC = Canarias, verificamos si es factura rectificativa o ventas normales a no establecidos
                if (TipoOperacionFactura == eTipoOperacionEmitidasSII.NacionalNoSujeta)
                {
                    ClaveRegimenEspecialOTrascendencia = "01"; return;
                }
                else if (operacion.Equals(2) && TipoOperacionFactura == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta)
                {
                    // Retention or territory 5 gives 11, otherwise 12; the same rule repeats for
                    // operation 2 in both final switches.
                    if (lbRetencionIrpf || _nTerritorio == 5)
                    {
                        ClaveRegimenEspecialOTrascendencia = "11"; return;
                    }
                    else
                    {
                        ClaveRegimenEspecialOTrascendencia = "12"; return;
                    }
                }
                else
                {
                    ClaveRegimenEspecialOTrascendencia = "02"; return;
                }
            }
            else if (llIPSI && !llCritCaja)
            {
                // IPSI without cash criterion is settled here: operation 2 gives 11, 7 gives 08,
                // anything else 01.
                switch (operacion)
                {
                    case 2:
                        ClaveRegimenEspecialOTrascendencia = "11"; return;
                    case 7:
                        ClaveRegimenEspecialOTrascendencia = "08"; return;
                    default:
                        ClaveRegimenEspecialOTrascendencia = "01"; return;
                }
            }

            // Operations 40 and 41 without cash criterion: IVA gives 01, IGIC gives 08 for 40 and
            // 20 for 41; IPSI has already returned above, so any other tax kind throws.
            if (!llCritCaja && ((operacion == 40) || (operacion == 41)))
            {
                if (llIVA)
                {
                    ClaveRegimenEspecialOTrascendencia = "01"; return;
                }
                else if (llIGIC)
                {
                    if (operacion == 40)
                        ClaveRegimenEspecialOTrascendencia = "08";
                    else
                        ClaveRegimenEspecialOTrascendencia = "20";

                    return;
                }
                else
                {
                    throw new System.NotSupportedException("No es IVA ni es IGIC pero IPSI esta en otro bloque.");
                }
            }

            if (!llCritCaja && (operacion == 12))
            {
                ClaveRegimenEspecialOTrascendencia = "02";
                return;
            }
            if (!llCritCaja && (operacion == 17))
            {
                ClaveRegimenEspecialOTrascendencia = "01";
                return;
            }
            // Operation 21 maps to 19 only under the VeriFactu system; otherwise it falls through
            // to the later checks.
            if (!llCritCaja && (operacion == 21) && FunctionsFactuCert._SistemaVeriFactu())
            {
                ClaveRegimenEspecialOTrascendencia = "19";
                return;
            }
            if (!llCritCaja && (operacion == 26))
            {
                ClaveRegimenEspecialOTrascendencia = "15";
                return;
            }

            // European operations 32 to 35 are decided before the cash-criterion split, so cash
            // criterion does not change their key: 35 gives 01, the rest 17.
            if (OperacionIVAEuropeo(operacion))
            {
                if (operacion == 35)
                {
                    ClaveRegimenEspecialOTrascendencia = "01";
                    return;
                }
                else
                {
                    ClaveRegimenEspecialOTrascendencia = "17";
                    return;
                }
            }

            // Cash criterion sets main key 07 and puts the operation-specific value in the
            // additional key, e.g. operation 15 gives 07 plus 03; for other operations the
            // additional key is 01 with a DEV_IS box, 11 or 12 for operation 2, and stays empty
            // otherwise.
            if (llCritCaja)
            {
                ClaveRegimenEspecialOTrascendencia = "07";
                switch (operacion)
                {
                    case 10:
                    case 11:
                        ClaveRegimenEspecialOTrascendenciaAdicional1 = "14";
                        break;
                    case 15:
                        ClaveRegimenEspecialOTrascendenciaAdicional1 = "03";
                        break;
                    default:
                        if (ObtenerSiiIva303(numFactura, "DEV_IS"))
                        {
                            ClaveRegimenEspecialOTrascendenciaAdicional1 = "01";
                        }
                        else if (operacion == 2)
                        {
                            if (lbRetencionIrpf || _nTerritorio == 5)
                            {
                                ClaveRegimenEspecialOTrascendenciaAdicional1 = "11";
                            }
                            else
                            {
                                ClaveRegimenEspecialOTrascendenciaAdicional1 = "12";
                            }
                        }
                        break;
                }
            }
            else
            {
                // Worked case: operation 2, no cash criterion, retporcen 15, lnComuni_c 1,
                // ordinary VAT and no DEV_OP match passes every earlier check and lands here,
                // giving 11 because the retention is not zero.
                switch (operacion)
                {
                    case 4:
                        ClaveRegimenEspecialOTrascendencia = "10";
                        break;
                    case 7:
                        // Operation 7 gives 02 only when the invoice is national, subject and not
                        // exempt, and 08 otherwise.
                        if (TipoOperacionFactura == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta)
                        {
                            ClaveRegimenEspecialOTrascendencia = "02";
                        }
                        else
                        {
                            ClaveRegimenEspecialOTrascendencia = "08";
                        }
                        break;
                    case 2:
                        if (lbRetencionIrpf || _nTerritorio == 5)
                        {
                            ClaveRegimenEspecialOTrascendencia = "11";
                        }
                        else
                        {
                            ClaveRegimenEspecialOTrascendencia = "12";
                        }
                        break;
                    case 10:
                    case 11:
                        ClaveRegimenEspecialOTrascendencia = "14";
                        break;
                    case 15:
                        ClaveRegimenEspecialOTrascendencia = "03";
                        break;
                    default:
                        ClaveRegimenEspecialOTrascendencia = "01";
                        break;
                }
            }
        }

        /// <summary>
        /// Drafts are looked up by their draft number; self-invoices carry the final number in
        /// NumSerieFactura instead.
        /// </summary>
        internal string ObtenerNumeroDocumento(Certification_XML_Parameters parametros)
        {
            string numFactura = parametros.NumDocumentoBorrador;
            if (parametros.TratamientoAutofactura)
            {
                //Las autofacturas en ese parametro llevan el número de factura final
                numFactura = parametros.NumSerieFactura;
            }
            return numFactura;
        }

        /// <summary>
        /// Operations 32, 33, 34 and 35 count as European.
        /// </summary>
        protected bool OperacionIVAEuropeo(int tnOperacion)
        {
            List<int> lstOperacionesEuropeo = new List<int>() { 32, 33, 34, 35 };
            return lstOperacionesEuropeo.Contains(tnOperacion);
        }

        [ExcludeFromCodeCoverage]
        protected bool ObtenerSiiIva303(string numFactura, string claveComprobar, string codigoTipoIva = "")
        {
            if (loFactura == null || loFactura._Numero != numFactura.Substring(2))
            {
                loFactura = new obveVanFRA();
                loFactura._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), numFactura);
            }

            TipoOperacionEmitidasSII tipoOpSII =
            new TipoOperacionEmitidasSII()
            {
                _Documento = loFactura,
                _DatosAdicionalesFactura = loFactura._DatosAdicionalesFactura
            };

            bool BoolIvaSii303 = tipoOpSII._FacturaConIVA303(claveComprobar, codigoTipoIva);

            return BoolIvaSii303;
        }

        [ExcludeFromCodeCoverage]
        protected bool IvaExentoSiiIva303(string numFactura, string codigoTipoIva = "")
        {
            if (loFactura == null || loFactura._Numero != numFactura.Substring(2))
            {
                loFactura = new obveVanFRA();
                loFactura._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), numFactura);
            }

            TipoOperacionEmitidasSII tipoOpSII =
            new TipoOperacionEmitidasSII()
            {
                _Documento = loFactura,
                _DatosAdicionalesFactura = loFactura._DatosAdicionalesFactura
            };

            bool BolIvaExento = tipoOpSII._FacturaConIVAExento(codigoTipoIva);

            return BolIvaExento;
        }

        [ExcludeFromCodeCoverage]
        protected int ObtenerCausaExencionSiiIva303(string numFactura)
        {
            if (loFactura == null || loFactura._Numero != numFactura.Substring(2))
            {
                loFactura = new obveVanFRA();
                loFactura._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), numFactura);
            }

            return loFactura._DatosAdicionalesFactura?._DatosExenta?._SIICausaExencion ?? 0;
        }

        [ExcludeFromCodeCoverage]
        protected string ObtenerExentaSiiIva303(string numFactura)
        {
            string jsonExenta = "";

            if (loFactura == null || loFactura._Numero != numFactura.Substring(2))
            {
                loFactura = new obveVanFRA();
                loFactura._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), numFactura);
            }

            jsonExenta = loFactura._DatosAdicionalesFactura?._DatosExenta?._SIIExenta ?? "";
            List<String> causasListCertificacion = GetAllSimpleValuesFromXML(jsonExenta, "causa");

            if (causasListCertificacion.Count > 0)
            {
                return causasListCertificacion[0].ToString();
            }

            return "";
        }

        /// <summary>
        /// A blank tipoIVA asks for the operation kind of the invoice as a whole; otherwise for
        /// that tax code.
        /// </summary>
        protected eTipoOperacionEmitidasSII ObtenerTipoOperacionFactura(string numFactura, string tipoIVA)
        {
            if (loFactura == null || loFactura._Numero != numFactura.Substring(2))
            {
                loFactura = new obveVanFRA();
                loFactura._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), numFactura);
            }

            TipoOperacionEmitidasSII tipoOpSII =
                new TipoOperacionEmitidasSII()
                {
                    _Documento = loFactura,
                    _DatosAdicionalesFactura = loFactura._DatosAdicionalesFactura
                };

            eTipoOperacionEmitidasSII Result;

            if (string.IsNullOrWhiteSpace(tipoIVA))
            {
                Result = tipoOpSII._TipoOperacionEmitidasSII();
            }
            else
            {
                Result = tipoOpSII._TipoOperacionEmitidasSII(tipoIVA);
            }

            return Result;

        }

        /// <summary>
        /// Works from the supplied additional data only, with no document loaded, so it leaves
        /// loFactura untouched.
        /// </summary>
        protected eTipoOperacionEmitidasSII ObtenerTipoOperacionAutofactura(string numFactura, string tipoIVA, DatosAdicionalesFactura datos)
        {
            var tipoOpSII =
                new TipoOperacionEmitidasSII()
                {
                    _DatosAdicionalesFactura = datos
                };

            eTipoOperacionEmitidasSII Result;
            if (string.IsNullOrWhiteSpace(tipoIVA))
            {
                Result = tipoOpSII._TipoOperacionEmitidasSII();
            }
            else
            {
                Result = tipoOpSII._TipoOperacionEmitidasSII(tipoIVA);
            }

            return Result;
        }

        /// <summary>
        /// Both rectification lookups are scoped by the session's wc_any and wc_empresa variables.
        /// </summary>
        protected IEnumerable<DataAccess.Dto.DetalleTicketRectificativoDTO> ObtenerDatosRectificadasMultiplesTickets(string ticket, string letra)
        {
            string lcWc_any_securedb = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcWc_Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            return DataAccess.ObtenerDatosTicketsRectificados(lcWc_any_securedb, lcWc_Empresa, ticket, letra);
        }

        protected IEnumerable<DataAccess.Dto.DetalleFacturaRectificativaDTO> ObtenerDatosRectificadasMultiplesFacturas(string factura)
        {
            string lcWc_any_securedb = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcWc_Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            return DataAccess.ObtenerDatosFacturasRectificadas(lcWc_any_securedb, lcWc_Empresa, factura);
        }

        /// <summary>
        /// Tickets are passed directly as the document, with no caching and no additional invoice
        /// data.
        /// </summary>
        protected eTipoOperacionEmitidasSII ObtenerTipoOperacionTicket(obveVanTPV datosTicket, string VATCode)
        {
            TipoOperacionEmitidasSII tipoOpSII =
                new TipoOperacionEmitidasSII()
                {
                    _Documento = datosTicket
                };

            return tipoOpSII._TipoOperacionEmitidasSII(VATCode);
        }

        protected bool ObtenerSiiIva303Ticket(obveVanTPV datosTicket, string claveComprobar)
        {
            TipoOperacionEmitidasSII tipoOpSII =
            new TipoOperacionEmitidasSII()
            {
                _Documento = datosTicket
            };

            return tipoOpSII._FacturaConIVA303(claveComprobar);
        }

        /// <summary>
        /// Sends the line base minus the base delivered in advance for the same tax code: base 1000
        /// with a delivery base of 300 gives "700.00" with the default mask. datosEntregas must not
        /// be null here, and the result is converted to company currency.
        /// </summary>
        protected string CalcularBaseIvaAplicandoEntregas(AsientosFacturasGenerador.TipoIvaLinea iva, AsientosFacturasGenerador datosFactura, EntregasEnFactura datosEntregas)
        {
            decimal ivaBase = iva._Base;

            // En caso de que haya entregas la base que enviaremos es la menos el importe de la entrega a cuenta del iva correspondiente
            if (datosEntregas.HayEntregasDelTipoIva(iva._Codigo))
            {
                EntregasEnFactura.EntregaEnFactura entregaCorrespondienteAlTipoIva = datosEntregas.GetEntregaDelTipoIva(iva._Codigo);
                ivaBase = iva._Base - entregaCorrespondienteAlTipoIva.Base;
            }

            return TratarImporte(datosFactura, ivaBase, _mascaraParaCertificacion);
        }

        /// <summary>
        /// Spreads the total of 0% deliveries over the exempt bases in proportion to each base:
        /// bases "100.00" and "300.00" with 80 delivered take 20 and 60, giving "80.00" and
        /// "240.00". The input list comes back as is when there are no applied deliveries or no 0%
        /// VAT line.
        /// </summary>
        protected List<string> CalcularBasesExentasAplicandoEntregas(List<string> basesExentas, AsientosFacturasGenerador datosFactura, EntregasEnFactura datosEntregas)
        {
            // Si no hay entregas no procede
            if (datosEntregas is null || datosEntregas.HayEntregasAplicadas is false)
            {
                return basesExentas;
            }

            // Si no hay entregas en ivas NO SUJETOS EXCEPTO ARTICULO 7 no procede
            var lineasIvaExentaNoSujeto = datosFactura._TipoIvaLineas.Where(i => i._PrcIva == 0);
            if (lineasIvaExentaNoSujeto.Any() is false)
            {
                return basesExentas;
            }

            var entregasExentas = datosEntregas.Entregas.Where(e => e.PorcentajeIva == 0);
            var importeEntregasExentas = entregasExentas.Sum(e => e.Importe);

            List<decimal> baseExentasAux = new List<decimal>();
            foreach (string basesExenta in basesExentas)
            {
                // Parsed with _DeTextoADecimal, so the incoming strings may use either decimal
                // separator.
                decimal baseExenta = this._DeTextoADecimal(basesExenta);

                baseExentasAux.Add(baseExenta);
            }

            decimal sumaBasesExentasAux = baseExentasAux.Sum();

            List<decimal> proporcionBasesExentasAux = new List<decimal>();
            List<string> proporcionesBasesExentas = new List<string>();
            foreach (var baseExenta in baseExentasAux)
            {
                decimal importeAplicadoAlaBase = ((baseExenta / sumaBasesExentasAux) * importeEntregasExentas);
                var baseExentaFinal = baseExenta - importeAplicadoAlaBase;

                proporcionBasesExentasAux.Add(baseExentaFinal);
                // Formatted with the mask and, as in TratarImporte, the decimal separator is
                // forced to a dot.
                proporcionesBasesExentas.Add(baseExentaFinal.ToString(this._mascaraParaCertificacion).Replace(",", "."));
            }

            return proporcionesBasesExentas;
        }

        /// <summary>
        /// True for NIFs beginning with uppercase N or W; null or blank gives false.
        /// </summary>
        protected bool NifClienteEsEspecialOperaciones(string nifCliente)
        {
            if (!string.IsNullOrWhiteSpace(nifCliente))
            {
                if (nifCliente.StartsWith("N") || nifCliente.StartsWith("W"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses an amount written with comma or dot decimals. With both present, the last one is
        /// the decimal separator and the other is dropped: "1.234,56" and "1,234.56" both give
        /// 1234.56. A lone separator is read as the decimal point, so "12,5" gives 12.5. Blank
        /// input returns 0.0, and unparseable input gives 0 because TryParse sets its output to
        /// zero on failure.
        /// </summary>
        protected decimal _DeTextoADecimal(string tcValorEnTexto)
        {
            decimal lnValor = new decimal(0, 0, 0, false, 1);
            if (string.IsNullOrWhiteSpace(tcValorEnTexto))
            {
                return lnValor;
            }

            // Verificar si hay tanto punto como coma
            if (tcValorEnTexto.Contains(',') && tcValorEnTexto.Contains('.'))
            {
                // Determinar cuál de los dos es el separador de decimales
                if (tcValorEnTexto.LastIndexOf(',') > tcValorEnTexto.LastIndexOf('.'))
                {
                    // Si la coma es el separador de decimales, eliminar los puntos
                    tcValorEnTexto = tcValorEnTexto.Replace(".", "");
                }
                else
                {
                    // Si el punto es el separador de decimales, eliminar las comas
                    tcValorEnTexto = tcValorEnTexto.Replace(",", "");
                }
            }

            // Only a leading sign and a decimal point are allowed, so spaces, currency symbols or
            // exponents make parsing fail.
            decimal.TryParse(tcValorEnTexto.Replace(",", "."), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out lnValor);

            return lnValor;
        }

        /// <summary>
        /// Runs SELECT * on the resolved table, appending whereClause verbatim as a SQL condition,
        /// and returns the first row or null. The table is disposed only when no row is returned,
        /// since a returned row still belongs to it.
        /// </summary>
        protected DataRow GetRowCompletoTabla(string tableDatabase, string tableName, string whereClause)
        {
            // crear el DataTable
            DataTable tblDatos = new DataTable();

            string SQLExec = " SELECT * FROM " + DataAccess.SQLDatabase(tableDatabase, tableName) + Environment.NewLine;

            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                SQLExec += " WHERE " + whereClause;
            }

            if (DataAccess.SQLExec(SQLExec, ref tblDatos) && tblDatos != null && tblDatos.Rows.Count > 0)
            {
                return tblDatos.Rows[0];
            }
            else
            {
                FUNCTIONS._DisposeDatatable(tblDatos);
                return null;
            }
        }

        /// <summary>
        /// Returns the inner text of every element named tagName, at any depth and in document
        /// order; blank input gives an empty list and malformed XML makes LoadXml throw.
        /// XmlResolver is null, so external resources are not fetched while loading.
        /// </summary>
        protected List<string> GetAllSimpleValuesFromXML(string xmlContent, string tagName)
        {
            if (string.IsNullOrWhiteSpace(xmlContent))
            {
                return new List<string>();
            }

            XmlDocument lcXmlContent = new XmlDocument();
            lcXmlContent.XmlResolver = null;
            lcXmlContent.LoadXml(xmlContent);

            XmlNodeList xmlNodesPagos = lcXmlContent.GetElementsByTagName(tagName);

            List<string> tagValue = new List<string>();

            foreach (XmlNode xmlNode in xmlNodesPagos)
            {
                tagValue.Add(xmlNode.InnerText);
            }

            return tagValue;
        }

        /// <summary>
        /// Expects a JSON array whose elements all contain tagName; otherwise the indexer yields
        /// null and the Type access throws. Float values are formatted with the mask and a dot
        /// separator and anything else uses ToString: [{"a":1.5},{"a":"x"}] with "0.00" gives
        /// "1.50" and "x", and an integer 2 gives "2".
        /// </summary>
        protected List<string> GetAllSimpleValuesFromJSON(string jsonContent, string tagName, string mascara)
        {
            Newtonsoft.Json.Linq.JArray lcJsonContent = Newtonsoft.Json.Linq.JArray.Parse(jsonContent);

            List<string> tagValue = new List<string>();


            foreach (var jToken in lcJsonContent)
            {
                if (jToken[tagName].Type == Newtonsoft.Json.Linq.JTokenType.Float)
                {
                    tagValue.Add(Convert.ToDecimal(jToken[tagName]).ToString(mascara).Replace(",", "."));
                }
                else
                {
                    tagValue.Add(jToken[tagName].ToString());
                }
            }

            return tagValue;
        }

        protected bool EsSujeta(eTipoOperacionEmitidasSII tipoOpIva)
        {
            // Subject operations, exempt or not, as 108 counts them (IVARepercutido.EsUnaFacturaSujeta):
            // it has no kinds of its own for rectifying invoices; IGIC Canary operations count as
            // not subject in EsNoSujeta.
            bool lbEsSujeta = tipoOpIva == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta ||
                tipoOpIva == eTipoOperacionEmitidasSII.NacionalSujetaExenta ||
                tipoOpIva == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta
                || tipoOpIva == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta;

            return lbEsSujeta;
        }

        protected bool EsNoSujeta(eTipoOperacionEmitidasSII tipoOpIva)
        {
            // Not subject at home (article 7, IGIC), in the EU or outside it.
            bool lbEsNoSujeta = tipoOpIva == eTipoOperacionEmitidasSII.NacionalNoSujeta
                || tipoOpIva == eTipoOperacionEmitidasSII.ComunitariaNoSujeta
                || tipoOpIva == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta;

            return lbEsNoSujeta;
        }


    }
}
