/*
 * Prints a point-of-sale sale ticket for a till payment document, either through the legacy VFP
 * form or by building a graphic report. The wrapped document is a CobrosCaja whose inner document
 * is the sale. _CrearReport gathers parameters, filters and data from both documents, then appends
 * special filters computed from the final data. The printer comes from the terminal's
 * configuration or else the till's ticket printer. _ObtenerImpresora may store a printer code that
 * _CrearReport reads, so both print paths resolve the printer before building the report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.empresa;
using brinoria.clientes;
using brinoria.reports;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;
using brinoria.docventatpv;
using brinoria.docsven;

namespace brinoria.tpv.Clases
{
    public class DocPrintVentaTicket : DocPrintVenta
    {
        #region privados
        /// <summary>
        /// Till created lazily by _Caja and reused for the life of this instance.
        /// </summary>
        private CajaVenta _oCaja;
        /// <summary>
        /// Printer code for the report; when null or empty, _CrearReport falls back to the till's
        /// ticket printer. _ObtenerImpresora sets it when the terminal has its own configuration.
        /// </summary>
        private string _cCodigoImpresora = null;
        private bool _lImprimirDireccionEnvio = false;
        private bool _lImprimirFormaCobro = false;
        /// <summary>
        /// Not a filter; passed to data retrieval as the _Agrupar_Articulo parameter.
        /// </summary>
        private bool _lImprimirAgruparArticulo = false;
        /// <summary>
        /// Defaults to true, unlike the other flags, so the wl_ImprimirIva filter is "true" unless
        /// it is turned off.
        /// </summary>
        private bool _lImprimirIVA = true;
        private bool _lImprimirEntregaCuentaTickets = false;
        #endregion
        #region publicos

        public string _CodigoImpresora
        {
            get { return _cCodigoImpresora; }
            set { _cCodigoImpresora = value; }
        }
        public bool _ImprimirDireccionEnvio
        {
            get { return _lImprimirDireccionEnvio; }
            set { _lImprimirDireccionEnvio = value; }
        }
        public bool _ImprimirEntregaCuentaTickets
        {
            get { return _lImprimirEntregaCuentaTickets; }
            set { _lImprimirEntregaCuentaTickets = value; }
        }
        public bool _ImprimirFormaCobro
        {
            get { return _lImprimirFormaCobro; }
            set { _lImprimirFormaCobro = value; }
        }
        public bool _ImprimirAgruparArticulo
        {
            get { return _lImprimirAgruparArticulo; }
            set { _lImprimirAgruparArticulo = value; }
        }
        public bool _ImprimirIVA
        {
            get { return _lImprimirIVA; }
            set { _lImprimirIVA = value; }
        }
        #endregion

        #region Constructores

        public DocPrintVentaTicket(): base()
        {
        }

        /// <summary>
        /// The document must be a CobrosCaja for report building, and its inner document must be an
        /// obveVanTPV for _PrintVFP; otherwise the casts throw InvalidCastException.
        /// </summary>
        public DocPrintVentaTicket(IDocumentoImprimible toDocVenta) : base()
        {
            _Documento = toDocVenta;
        }

        #endregion        

        #region Métodos Impresión

        /// <summary>
        /// Nombre del Report para obtener los filtros y los querys
        /// </summary>
        protected override string _GetReportName()
        {
            // Lowercased into the file name "ticket.report" and used unchanged as the table name
            // and title.
            return "TICKET";
        }

        /// <summary>
        /// Imprimer el ticket, ya sea mediante Sage Reports o el ticket de la Torbetro
        /// </summary>
        public override bool _Print()
        {
            // The graphic report is used when a Torbetro ticket has Sage Reports printing enabled for
            // the company, or always under Sage50; every other case goes through the legacy print
            // form.
            if (!(_lTorbetro && EW_GLOBAL._Empresa._ImprimirSageReports))
            {
                // Example: with _lTorbetro true but company report printing off, and _lSage50
                // false, the legacy form is used.
                if (!_lSage50)
                    return _PrintVFP();
            }

            return _PrintNET();
        }

        protected override bool _PrintVFP()
        {
            CobrosCaja loCobroCaja = (CobrosCaja)this._Documento;
            obveVanTPV loDocVentaTPV = (obveVanTPV)loCobroCaja._Documento;
            // The last argument is the negation of the valued flag, so a valued ticket passes
            // false.
            object[] lArgs = new object[] { 4, loDocVentaTPV._Letra, loDocVentaTPV._Numero, false, !loDocVentaTPV._DocPrint._Valorado };
            // Success is judged only by the form returning a non-blank string.
            return !string.IsNullOrWhiteSpace(NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", lArgs));
        }

        protected override bool _PrintNET()
        {
            bool lbReturn = true;
            // Must run before _CrearReport so a terminal printer code stored here is also used for
            // the report path.
            string lsPrinter = _ObtenerImpresora(); ;
            string lsFichero = _Ruta_Fichero;            

            Report loReport = _CrearReport();

            loReport._UsaEsCopia = true;
            loReport._UnDocumentoCopia = true;
            // _Numero_Copias is converted to Int16, so values above 32767 throw OverflowException.
            loReport._ExecuteAction(ref lsFichero, Report.ReportAction.preview, lsPrinter, Convert.ToInt16(_Numero_Copias), 0, 0, true);

            return lbReturn;
        }

        public CajaVenta _Caja
        {
            get
            {
                if (_oCaja == null)
                {
                    // The till code is read from wc_cajatpv only on first access; later changes to
                    // that variable do not affect this instance.
                    _oCaja = new CajaVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
                }
                return _oCaja;
            }
        }

        /// <summary>
        /// Obtener la impresora configurada en la torbetro
        /// </summary>
        protected string _ObtenerImpresora()
        {
            string lsImpresora;
            
            Terminal loTerminal = new Terminal();
            Impresora loImpre = new Impresora()
            {
                _Codigo = _Caja._Impresora_Ticket
            };
            // Default printer is the local name of the till's ticket printer.
            lsImpresora = loImpre._Nombre_Local;

            // The terminal overrides the till only when its record exists and HERCONFTPV is false.
            if (loTerminal._Existe_Registro() && (!Convert.ToBoolean(loTerminal._Campo("HERCONFTPV"))))
            {
                Impresora loImpresora = new Impresora()
                {
                    _Codigo = Convert.ToString(loTerminal._Campo("IMPTICK"))
                };

                // Stored so the report's printer path uses the same printer code as the local name
                // chosen here.
                _cCodigoImpresora = Convert.ToString(loTerminal._Campo("IMPTICK"));

                lsImpresora = loImpresora._Nombre_Local;
            }

            if (!String.IsNullOrWhiteSpace(lsImpresora))
            {
                // The configured local printer name is mapped to the name the system has it
                // installed under; a blank name is passed through without lookup.
                lsImpresora = FUNCTIONS._GetPrinterDriver(lsImpresora);
            }
            
            return lsImpresora.Trim();
        }

        #endregion

        #region Metodos públicos SageReports
        /// <summary>
        /// Crear el sagereports para la impresión del ticket gráfico
        /// </summary>
        public override Report _CrearReport()
        {
            DataTable loDtResult = new DataTable();
            Report nReport = null;
            string lsReportName = "";
            List<FilterReportBase> llisFiltros = new List<FilterReportBase>();

            lsReportName = _GetReportName();
            // Starts with an empty table; the real data replaces it below when a document is
            // present.
            nReport = new Report(String.Format("{0}.report", lsReportName.ToLower()), loDtResult, null, Report.TipoReport.Impresora, false);
            nReport._TableName = nReport._ReportTitle = lsReportName;
            CobrosCaja lsCajaCobro = (CobrosCaja)this._Documento;
            string lsNombre = ((IDocumentoImprimible)lsCajaCobro._Documento)._Nombre;
            nReport._ReportTitlePreview = lsNombre;

            nReport._Name = lsNombre;
            nReport._FieldNameOnAutosizeForze = "descripcion";
            nReport._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

            (nReport._Path as ReportImpresoraPath)._CodigoImpresora = (String.IsNullOrEmpty(_cCodigoImpresora) ? _Caja._Impresora_Ticket : _cCodigoImpresora);

            if (_Documento != null)
            {
                var dicParametrosReport = new Dictionary<String, Object>();

                // Parameters are filled first because both filter passes and data retrieval read
                // them; filters from the sale and then from the payment are appended to one list.
                _Configurar_obtencion_filtros(ref dicParametrosReport);
                _GetFilters(lsCajaCobro._Documento, dicParametrosReport, ref llisFiltros);
                _GetFilters(lsCajaCobro, dicParametrosReport, ref llisFiltros);

                DataTable loDt = lsCajaCobro._Documento._Obtener_Datos_SageReports(dicParametrosReport);
                // Only one data edit is applied: the sale document's takes precedence over the
                // payment document's.
                if (lsCajaCobro._Documento is ISageReportsEditDataProvider)
                {
                    loDt = ((ISageReportsEditDataProvider)lsCajaCobro._Documento)._Modificar_Datos_SageReports(loDt, dicParametrosReport);
                }
                else if (this._Documento is ISageReportsEditDataProvider)
                {
                    loDt = (this._Documento as ISageReportsEditDataProvider)._Modificar_Datos_SageReports(loDt, dicParametrosReport);
                }
                // Special filters are computed after any edit so the unit total reflects the final
                // rows.
                _CrearFiltrosEspeciales(ref loDt, ref llisFiltros);

                nReport._ReportData = loDt;
            }
            nReport._Filtros = llisFiltros;
            return nReport;
        }

        private void _CrearFiltrosEspeciales(ref DataTable loDt, ref List<FilterReportBase> llisFiltros)
        {
            decimal tdTotalUnidades = TotalUnidades(loDt);
            // Convert.ToInt32 rounds half to even, so totals of 2.5 and 3.5 give "2" and "4".
            llisFiltros.Add(new FilterReport("wn_TotalUnidades", Convert.ToInt32(tdTotalUnidades).ToString(), FilterReportBase.TypeFilter.Especial));
            // Booleans are sent as the literal strings "true" or "false".
            llisFiltros.Add(new FilterReport("wl_ImprimirDireccionEnvio", (_ImprimirDireccionEnvio ? "true" : "false"), FilterReportBase.TypeFilter.Especial));
            llisFiltros.Add(new FilterReport("wl_ImprimirFormasCobro", (_ImprimirFormaCobro ? "true" : "false"), FilterReportBase.TypeFilter.Especial));
            llisFiltros.Add(new FilterReport("wl_ImprimirIva", (_ImprimirIVA ? "true" : "false"), FilterReportBase.TypeFilter.Especial));
        }

        private decimal TotalUnidades(DataTable loDt)
        {
            decimal ldUnidades = 0;
            try
            {
                // Only rows with a non-blank tipo_iva and an escandal other than "INTERNAL" count.
                // Example: rows (tipo_iva "1", 2 units), (blank tipo_iva, 5 units) and (escandal
                // "INTERNAL", 1 unit) sum to 2.
                ldUnidades = loDt.AsEnumerable().Where(
                    ldRow =>
                        !String.IsNullOrWhiteSpace(Convert.ToString(ldRow.Field<object>("tipo_iva")))
                          && Convert.ToString(ldRow.Field<object>("escandal")).Trim() != "INTERNAL"
                ).Select(ldRow => ldRow.Field<decimal>("unidades")).Sum();
            }
            catch (Exception ex)
            {
                // On any failure, such as a missing column or a unidades value that is not
                // decimal, the error is logged and 0 is returned.
                DB.Registrar_Error(ex);
            }
            return ldUnidades;
        }
        #endregion
        #region Métodos SageReports oculatos

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, Object> tdicParametrosReport)
        {
            CobrosCaja loCobro = (CobrosCaja)this._Documento;
            // Add throws on duplicate keys, so each call needs a fresh dictionary, as _CrearReport
            // provides.
            tdicParametrosReport.Add("_Valorado", (loCobro._Documento._DocPrint._Valorado));
            tdicParametrosReport.Add("_IVA_Desglosado", (loCobro._Documento._DocPrint._IVA_Desglosado));
            tdicParametrosReport.Add("_Agrupar_Articulo", this._ImprimirAgruparArticulo);
            tdicParametrosReport.Add("_Imprimir_Series", (loCobro._Documento._DocPrint._Imprimir_Series));
            tdicParametrosReport.Add("_Tipo_Report", (loCobro._Documento._DocPrint._Tipo_Report));
            tdicParametrosReport.Add("_Proforma", (loCobro._Documento._DocPrint._Proforma));
            tdicParametrosReport.Add("_Idioma", (loCobro._Documento._DocPrint._Idioma));
            // False when the global company is not an Empresa, so its TPV configuration is never
            // read in that case.
            tdicParametrosReport.Add("_DtoAparecerEnTickets", (EW_GLOBAL._Empresa is Empresa && (EW_GLOBAL._Empresa as Empresa)._ConfigTPV._DtoAparecerEnTickets));
            tdicParametrosReport.Add("_ImprimirEntregaCuentaTickets", (this._ImprimirEntregaCuentaTickets));
            tdicParametrosReport.Add("_EsTicket", (true));
        }

        #endregion

        public void _Email_Exportar()
        {
            // Unlike _PrintNET, which always previews, the action comes from Obtener_accion.
            Report.ReportAction action = Obtener_accion();

            string lsPrinter = _ObtenerImpresora();            

            string lsFichero = _Ruta_Fichero;

            Report loReport = _CrearReport();

            loReport._UsaEsCopia = true;
            loReport._UnDocumentoCopia = true;
            // Writes the report output, which the check below looks for at _Ruta_Fichero.
            loReport._ExecuteAction(ref lsFichero, action, lsPrinter, Convert.ToInt16(_Numero_Copias), 0, 0, true);

            // The email is sent only when there is a recipient, the path is not blank and the file
            // exists.
            if (!string.IsNullOrWhiteSpace(_Destinatario_Email) && !string.IsNullOrWhiteSpace(_Ruta_Fichero) && System.IO.File.Exists(_Ruta_Fichero))
            {
                this._SendEmail(_Ruta_Fichero);
            }

        }
    }
}
