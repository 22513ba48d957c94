/*
 * Configures a customer payment forecast (previsión de cobro) record and decides whether it may be
 * deleted. The constructors first fill a block of session-variable fields and set the company
 * currency. They then either build the SQL pieces for the record's list view or take key values
 * from parameters or a data row, and call Establecer_Clave before _Load. Printing goes through
 * _DocPrint, which must be a DocPrintPrevisionCobro. _Show_Print can show a dialog and copy the
 * user's choices back onto it before _Print sends the job. _Permite_Delete_Prevision runs ordered
 * checks between the add-on hooks. Each check only runs while deletion is still allowed.
 */
using brinoria.@global;
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    public partial class PrevisionCobro : brinoria.ewbase.ewMante, brinoria.interficies.IDivisaOperable, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IMarcaImpreso, brinoria.interficies.IDivisaOperableTipoCambio, brinoria.interficies.IPrevisionCobroRECC, brinoria.interficies.IPrevisionRECC
    {
        #region "CONSTRUCTORES & INICIALIZACION"

        /// <summary>
        /// Runs the injected-data-access constructor in full first, including list setup and _Load.
        /// It then replaces the data access object with a fresh PrevisionCobroDA.
        /// </summary>
        public PrevisionCobro() : this((IPrevisionCobroDA)null)
        {
            //VERSION_FINAL : Inicializar el DataAccess al código fijo.
            this._previsionCobroDA = new PrevisionCobroDA();
        }

        /// <summary>
        /// This constructor chains to the base class, so the field initializers further down have
        /// already run here. That is why _lcEmpresa is set when the list condition is built below.
        /// </summary>
        public PrevisionCobro(IPrevisionCobroDA dataAccess)
        {
            //VERSION_FINAL: Inicializar el DataAccess desde la inyección del constructor.
            _previsionCobroDA = dataAccess ?? new PrevisionCobroDA();

            // Uses the global currency object when there is one. Otherwise it builds a Divisa from
            // the wc_moneda session variable.
            if (EW_GLOBAL._Moneda != null)
                _loDivMonedaEmpresa = EW_GLOBAL._Moneda;
            else
                _loDivMonedaEmpresa = new brinoria.ewbase.Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

            // _Torbetro switches between a short list and a full list with state, dates, payment
            // method and banks.
            if (_Torbetro)
            {
                _Browser_Titulos_Campos = "Ejercicio, Factura, Orden, Emisión, Importe, Importe divisa, Divisa, Remesa, Pagaré, Cliente, Nombre";
            }
            else
            {
                // These titles follow the order of the visible fields built in the matching branch
                // below; there are 23 of each.
                _Browser_Titulos_Campos = "Ejercicio, Estado, Devuelta, Factura, Orden, NºFra.Expedición, F.Emisión, F.Vencimiento, F.Cobro, Importe, Importe divisa, Divisa, Cliente, Nombre, Referencia, Remesa, Pagaré, Agrupación, F.Pago, Nombre F.Pago, Banco previsto, Banco cobro, Concepto";
            }
            // Produces a readable currency label, e.g. name "Euro" with SIMBOLO "€" gives "Euro
            // (€)". With an empty symbol and ABREV "EUR" it gives "Euro (EUR)", and with both
            // empty just "Euro".
            lcCampoMoneda = "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end) as DIVISA";
            lcCamposMoneda = " p.IMPORTEDIV, " + lcCampoMoneda;

            if (!_Torbetro)
            {
                // Conditions are tested in order: any non-empty refundir gives 'Agrupada' first. A
                // row with no cobro date, no bank and no refundir is 'Pendiente'. An unpaid-flag-0
                // row with a bank is 'Cobrada' whether or not cobro is set. Anything else is
                // empty.
                lcEstado = DB.SQLIif("p.refundir != ''", "'Agrupada'",
                    DB.SQLIif("p.cobro IS NULL AND p.banco = '' AND p.refundir = ''", "'Pendiente'",
                    DB.SQLIif("((p.cobro IS NOT NULL AND p.impagado = 0 AND p.banco != '' AND p.refundir = '') OR (p.cobro IS NULL AND p.impagado = 0 AND p.banco != '' AND p.refundir = ''))",
                    "'Cobrada'", "''"))) + "as estado, ";

                // Shows 'Sí' only when impagado is 0 and impago is 'S'; otherwise the column is
                // empty.
                lcDevuelta = DB.SQLIif("p.impagado = '0'  AND p.impago = 'S'", "'Sí'", "''") + " as devuelta, ";

                //#3313: La agrupación puede devolver NULL por lo que se tiene que cambiar el NULL por un ""
                lcAgrupacion = DB.SQLNvl("p.refundir", "''") + " as agrupacion, ";
            }

            // A remesa number of 0 is shown as an empty string. Both branches are cast to nvarchar
            // so the IIF returns one type.
            lcRemesa = DB.SQLIif("p.REMESA= 0", "CAST('' AS nvarchar)", "CAST(p.remesa AS nvarchar)") + " as remesa, ";
            if (_Torbetro)
            {
                // Twelve expressions against eleven titles: the "Cliente" title lines up with
                // c.CLIENTEERP and p.CLIENTE comes last. p.CLIENTE is also named among the
                // non-visible fields.
                _Browser_Campos = "p.PERIODO,p.FACTURA,p.ORDEN, " + "p.EMISION,p.IMPORTE, " + lcCamposMoneda + ", " + lcRemesa + "p.PAGARE, " + "c.CLIENTEERP," + DB.SQLNvl("c.nombre", "''") + " as nombre , p.CLIENTE";
                _Browser_Campos_No_Visibles = "EMPRESA,IMPAGADO,PENDIENTE,CLIENTE,m.codigo as ___divisa_codigo, m.grantotal as ___divisa_mascara ";
            }
            else
            {
                _Browser_Campos = "p.PERIODO, " + lcEstado + lcDevuelta + "p.FACTURA,p.ORDEN, p.siiframod, CAST(p.EMISION as date) as emision, CAST(p.vencim as date) as vencim, CAST(p.cobro as date) as cobro, p.IMPORTE, " + lcCamposMoneda + ", " + "p.CLIENTE," + DB.SQLNvl("c.nombre", "''") + " as nombre, p.referencia, " + lcRemesa + "p.PAGARE, " + lcAgrupacion + " p.f_pago" + "," + DB.SQLNvl("f.nombre", "''") + " as nomfpag, p.banco_prev, p.banco, p.concepto";
                _Browser_Campos_No_Visibles = "EMPRESA,IMPAGADO,PENDIENTE,m.codigo as ___divisa_codigo, m.grantotal as ___divisa_mascara ";
            }
            _Browser_Campo_Predet = "FACTURA";

            // Left joins keep forecasts whose client, currency or payment method has no match.
            // That is why the client and payment-method names are wrapped in NVL.
            _Browser_Tabla = "previ_cl p left join " + DB.SQLDatabase("gestion", "clientes") + " c on p.cliente = c.codigo " + "LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m  ON p.divisa=m.codigo " + " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.f_pago = f.codigo ";
            _Browser_Clave = "EMPRESA,PERIODO,FACTURA,ORDEN,IMPAGADO,PENDIENTE";
            // Limits the list to the current session company and to rows whose impagado is 0.
            _Browser_Condicion = "EMPRESA = " + DB.SQLString(Convert.ToString(_lcEmpresa)) + " AND IMPAGADO = 0 ";

            // The key must be set up before _Load so the load can use it.
            Establecer_Clave();
            _Load();
        }

        /// <summary>
        /// Runs the full list-setup constructor first, then reloads with the given key. Orden,
        /// impagado and pendiente may be 0; company, year and invoice may not.
        /// </summary>
        public PrevisionCobro(string tcEmpresa = "", int tnEjercicio = 0, string tcFactura = "", int tnOrden = 0, int tnImpagado = 0, int tnPendiente = 0)
            : this((IPrevisionCobroDA)null)
        {
            if (string.IsNullOrWhiteSpace(tcEmpresa) || tnEjercicio == 0 || string.IsNullOrWhiteSpace(tcFactura))
            {
                // On bad parameters the message is raised and the object keeps the state of the
                // chained constructor's load.
                Gestionar_Mensaje("Parámetros incorrectos.", "Constructor");
                return;
            }
            if (EW_GLOBAL._Moneda != null)
                _loDivMonedaEmpresa = EW_GLOBAL._Moneda;
            else
                _loDivMonedaEmpresa = new brinoria.ewbase.Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

            // The key fields are set after Establecer_Clave and before the second _Load, which
            // then reads this specific forecast.
            Establecer_Clave();
            _Impagado = tnImpagado;
            _Pendiente = tnPendiente;

            _Empresa = tcEmpresa;
            _Ejercicio = tnEjercicio;
            _Orden = tnOrden;
            _Factura = tcFactura;

            _Load();
        }

        /// <summary>
        /// Same flow as the parameter constructor, but the six key values come from a grid or query
        /// row. A missing column throws.
        /// </summary>
        public PrevisionCobro(System.Data.DataRow loRow)
            : this((IPrevisionCobroDA)null)
        {
            // Convert.ToString turns DBNull into an empty string, so a null empresa or factura
            // fails the check below. Convert.ToInt32 on DBNull throws instead.
            string lcEmpresa = System.Convert.ToString(loRow["empresa"]);
            string lcFactura = System.Convert.ToString(loRow["factura"]);
            int lnEjercicio = System.Convert.ToInt32(loRow["periodo"]);
            int lnOrden = System.Convert.ToInt32(loRow["orden"]);
            int lnImpagado = System.Convert.ToInt32(loRow["impagado"]);
            int lnPendiente = System.Convert.ToInt32(loRow["pendiente"]);

            if (string.IsNullOrWhiteSpace(lcEmpresa) || lnEjercicio == 0 || string.IsNullOrWhiteSpace(lcFactura))
            {
                Gestionar_Mensaje("Parámetros incorrectos.", "Constructor");
                return;
            }

            if (EW_GLOBAL._Moneda != null)
                _loDivMonedaEmpresa = EW_GLOBAL._Moneda;
            else
                _loDivMonedaEmpresa = new brinoria.ewbase.Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

            Establecer_Clave();
            _Impagado = lnImpagado;
            _Pendiente = lnPendiente;

            _Empresa = lcEmpresa;
            _Ejercicio = lnEjercicio;
            _Orden = lnOrden;
            _Factura = lcFactura;

            _Load();
        }

        /// <summary>
        /// These initializers read session variables each time an instance is built, before any
        /// constructor body runs.
        /// </summary>
        private DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private bool _llNumasiref = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));
        /// <summary>
        /// Builds a session tag such as "ADMIN#PC01#jsmith". The application user and machine name
        /// are trimmed and upper-cased; the OS user name is only trimmed.
        /// </summary>
        internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Session year as text. The delete check parses it with Convert.ToInt16, so it must be
        /// numeric there.
        /// </summary>
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        internal string _lcGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        internal int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private bool _llDivisaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        private string _cBanco = EW_GLOBAL._GetVariable("wc_banco").ToString();
        private string _cEfec_dto = EW_GLOBAL._GetVariable("wc_efec_dto").ToString();
        private string _cEntrega = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEnt").ToString());
        internal string _cBancoIni = string.Empty;
        internal string _cBancoFin = string.Empty;

        #endregion //CONSTRUCTORES & INICIALIZACION

        private string _cNombre = "NOMBRE";
        private string _cObservacion = "";
        private string _cOldAsi = string.Empty;

        protected internal string lcCampoMoneda = string.Empty;
        protected internal string lcCamposMoneda = string.Empty;
        protected internal string lcEstado = string.Empty;
        protected internal string lcDevuelta = string.Empty;
        protected internal string lcAgrupacion = string.Empty;
        protected internal string lcRemesa = string.Empty;
        protected bool _lSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));
        private string _cGuidFactura = string.Empty;
        private brinoria.ewbase.Divisa _loDivisa = new brinoria.ewbase.Divisa();
        private string _cMensaje_Info_Cambio = string.Empty;

        /// <summary>
        /// Drops the cached client object before the base class releases the rest of the loaded
        /// data.
        /// </summary>
        protected override void _DescargarDatos()
        {
            _oCli = null;
            base._DescargarDatos();
        }

        /// <summary>
        /// Marks the document as printed ("S"); _UnPrinted below marks it "N" through the same
        /// call.
        /// </summary>
        public bool _Printed()
        {
            return _SetImpreso("S");
        }

        public bool _UnPrinted()
        {
            return _SetImpreso("N");
        }

        /// <summary>
        /// The flag is stored on the print object before _Show_Print reads it. The job is sent only
        /// if _Show_Print returns true.
        /// </summary>
        public void _Print(bool tlPresentarPantalla = false)
        {
            var loDocPrintPrevision = (DocPrintPrevisionCobro)_DocPrint;
            loDocPrintPrevision._PresentarPantallaImpresion = tlPresentarPantalla;
            if (_Show_Print(1))
            {
                _DocPrint._Print();
            }
        }

        /// <summary>
        /// Without the on-screen flag this returns true at once, so printing uses the print
        /// object's existing settings.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            var loDocPrintPrevision = (DocPrintPrevisionCobro)_DocPrint;
            brinoria.formul.Forms.frmReportAction form;
            if (loDocPrintPrevision._PresentarPantallaImpresion)
            {
                // _DocPrint is cast both as DocPrintPrevisionCobro and as DocPrintRecibo, so it
                // must be both. The receipt type chosen picks the report.
                var loRecibo = this._GetRecibo(((DocPrintRecibo)_DocPrint)._TipoRecibo);

                if (!string.IsNullOrEmpty(loRecibo._ReportBase))
                {
                    form = new brinoria.formul.Forms.frmReportAction();

                    form._ReportBase = loRecibo._ReportBase;
                    form._Nombre = loRecibo._Nombre;
                    form._Printer = loRecibo._Printer;
                    form._ImpresionNormalMultiple = loDocPrintPrevision._ImpresionNormalMultiple;
                    form._UserControlAdicional = loDocPrintPrevision._UserControlAdicional;
                    form._PrinterCopies = Convert.ToInt16(loDocPrintPrevision._Numero_Copias);
                    form._MostrarExportacionCSV = false;
                    form._MostrarOpcionColores = false;
                    form._ShowEditMode = loDocPrintPrevision._AllowEditMode;
                    form._ShowVistaPreliminar = true;

                    form._ShowDialog();
                    if (form.DialogResult == DialogResult.OK)
                    {
                        // The extra control given to the form comes from the print object. It must
                        // be an OpcionesImpresionRecibos for these casts to succeed.
                        loDocPrintPrevision._TipoRecibo = ((brinoria.cliente.UserControls.OpcionesImpresionRecibos)form._UserControlAdicional)._TipoRecibo;
                        loDocPrintPrevision._Numero_Copias = ((brinoria.cliente.UserControls.OpcionesImpresionRecibos)form._UserControlAdicional)._Copias;

                        // One receipt per page or preview gives Normal; otherwise Multiple. For
                        // example, unticked one-per-page with no preview prints Multiple.
                        loDocPrintPrevision._ImpresionNormalMultiple = (((brinoria.cliente.UserControls.OpcionesImpresionRecibos)form._UserControlAdicional)._UnReciboPorHoja || form._VistaPreliminar) ? brinoria.enumerations.ImpresionNormalMultiple.Normal : brinoria.enumerations.ImpresionNormalMultiple.Multiple;
                        loDocPrintPrevision._Vista_Preliminar = form._VistaPreliminar;
                        loDocPrintPrevision._Ruta_Fichero = form._FilePath;
                        loDocPrintPrevision._Printer = form._Printer;
                        loDocPrintPrevision._Exportar = form._Exportar;
                        loDocPrintPrevision._EditMode = form._EditMode;
                        loDocPrintPrevision._FieldRandomBackColor = form._FieldRandomBackColor;
                        loDocPrintPrevision._Formato_exportacion = form._FormatoExportacion;
                        return true;
                    }
                }
                else
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha establecido el fichero del Report",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
                // Reached when no report file is set, or when the dialog closes without OK. Either
                // way nothing is printed.
                return false;
            }
            else
            {
                return true;
            }
        }

        #region Sage reports

        /// <summary>
        /// Returns no filters; report data comes entirely from _Obtener_Datos_SageReports.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Delegates to the receipt object held by the print object, passing the parameters through
        /// unchanged.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            var loDocPrintPrevision = (DocPrintPrevisionCobro)_DocPrint;
            return loDocPrintPrevision._Recibo._Obtener_Datos_SageReports(tdicParametros);
        }

        #endregion

        /// <summary>
        /// Returns false at the first blocking rule, showing its message. Later rules are skipped
        /// through lbResult, except the two grouping checks. The After hook runs whatever the
        /// result.
        /// </summary>
        public bool _Permite_Delete_Prevision()
        {
            bool lbResult = true;
            var lcEmpresa = _lcEmpresa;
            DataTable lTbData = new DataTable();

            _Addons_Permite_Delete_Prevision(brinoria.interficies.TipoExecute.Before);

            // Any non-zero remittance blocks deletion. A looked-up value of "S" only changes the
            // message to the closed-remittance one.
            if (_Remesa != 0)
            {
                String[] lcKeys = new String[] { "empresa", "numero" };
                Object[] lxVal = new Object[] { lcEmpresa, _Remesa };
                var lcEstado = Convert.ToString(DB.SQLValor("remesa", lcKeys, lxVal, "emesa", "gestion"));

                if (lcEstado == "S")
                {
                    _Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión seleccionada esta incluida en la remesa " + Convert.ToString(_Remesa).Trim() + " que ya está cerrada y no puede borrarse.", "_Permite_Delete_Prevision");
                    _Mostrar_Mensajes = false;
                    lbResult = false;
                }
                else
                {
                    _Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión seleccionada esta incluida en la remesa " + Convert.ToString(_Remesa).Trim() + " y no puede borrarse.", "_Permite_Delete_Prevision");
                    _Mostrar_Mensajes = false;
                    lbResult = false;
                }
            }
            // Message display is switched on just around each message and switched off again
            // straight after.
            if (lbResult && !string.IsNullOrWhiteSpace(_Pagare))
            {
                _Mostrar_Mensajes = true;
                Gestionar_Mensaje("La previsión seleccionada esta incluida en el pagaré " + _Pagare.Trim() + " y no puede borrarse.", "_Permite_Delete_Prevision");
                _Mostrar_Mensajes = false;
                lbResult = false;
            }

            // Forecasts under the cash-accounting scheme (RECC) are blocked before any database
            // query runs.
            if (lbResult && _Recc)
            {
                _Mostrar_Mensajes = true;
                Gestionar_Mensaje("Esta previsión procede de una factura acogida al Régimen Especial de Criterio de Caja y no se podrá eliminar.", "_Permite_Delete_Prevision");
                _Mostrar_Mensajes = false;
                lbResult = false;
            }
            // Both grouping checks run inside this block without rechecking lbResult. A forecast
            // that is grouped and also looks like a group can show two messages.
            if (lbResult)
            {
                // Comprobaciones sobre la agrupación de pagos

                //SE AÑADEN COMPROBACIONES DEL ANTIGUO MODULO AGRUPACIÓN DE PREVISIONES CON EL NUEVO DE AGRUPACIÓN DE PREVISIONES 90 para que en el antiguo no pueda borrarse si esta afectada por el nuevo

                if (_Refundir != "")
                {
                    _Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión que intenta borrar está incluida de una agrupación de previsiones. Para eliminarla, debe ir a la pantalla de agrupación manual de previsiones, seleccionarla, y anular la agrupación.", "_Permite_Delete_Prevision");
                    _Mostrar_Mensajes = false;
                    lbResult = false;
                }

                // Detection is by heuristics on concept and invoice number. The database query
                // below confirms it.
                bool llEsAgrupacion = false;
                // Se controla en los anticipos que no se pueda borrar una previsión que es el resultado de refundir 
                // otras previsiones.
                // El campo cliente+periodo+factura+orden tiene que estar vacio, en la descripción debe contener 2 
                // apariciones de 'FRAS' y el número de factura empezar por 'A'
                string lcConcepto = _Concepto.Trim();
                if (!string.IsNullOrWhiteSpace(lcConcepto))
                {
                    // A single case-sensitive "FRAS" anywhere in the trimmed concept is enough.
                    llEsAgrupacion = lcConcepto.IndexOf("FRAS") >= 0;
                }
                if (!llEsAgrupacion)
                {
                    // With wl_serfact the untrimmed invoice must start with "A0", and _Factura
                    // must then be at least two characters long. Otherwise a trimmed leading "A"
                    // is enough.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
                    {
                        if (this._Factura.Substring(0, 2) == "A0")
                            llEsAgrupacion = true;
                    }
                    else if (this._Factura.ToString().Trim().Substring(0, 1) == "A")
                        llEsAgrupacion = true;
                }

                // Example: invoice "A000123" with concept "FRAS 1-2" is flagged. If any previ_cl
                // row in the company has refundir "A000123", deletion is blocked.
                if (this._Factura.Trim().Substring(0, 1) == "A" && llEsAgrupacion)
                {
                    // The same DataTable is reused for every query, so it is reset before each
                    // fill.
                    lTbData.Reset();
                    if (DB.SQLExec("select factura from " + DB.SQLDatabase("comunes", "previ_cl") + " where " +
                    "empresa = " + DB.SQLString(lcEmpresa) + " and " +
                    "refundir = " + DB.SQLString(this._Factura), ref lTbData) && lTbData.Rows.Count > 0)
                    {
                        _Mostrar_Mensajes = true;
                        Gestionar_Mensaje("La previsión que intenta borrar es una agrupación de previsiones. Para eliminarla, debe ir a la pantalla de agrupación manual de previsiones, " +
                            "seleccionarla y anular la agrupación.", "_Permite_Delete_Prevision");
                        _Mostrar_Mensajes = false;
                        lbResult = false;
                    }
                }
            }
            // Checked only when the forecast is marked as posted and has an entry reference. The
            // message gives the number of the first matching entry.
            if (lbResult && _Asiento && !string.IsNullOrWhiteSpace(_Asi))
            {
                lTbData.Reset();
                if (DB.SQLExec("select numero from " + DB.SQLDatabase("gestion", "asientos") + " where empresa = " + DB.SQLString(lcEmpresa) + " and " +
                    "asi = " + DB.SQLString(_Asi), ref lTbData) && lTbData.Rows.Count > 0)
                {
                    _Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión que intenta borrar está contabilizada en el asiento " + lTbData.Rows[0]["numero"].ToString().Trim(), "_Permite_Delete_Prevision");
                    _Mostrar_Mensajes = false;
                    lbResult = false;
                }
            }
            if (lbResult && _Cobrada)
            {
                // An _Impagado value of 83 on a collected forecast blocks deletion.
                if (_Impagado == 83)
                {
                    _Mostrar_Mensajes = true;
                    Gestionar_Mensaje("No se puede borrar la previsión por que está cobrada e impagada.", "_Permite_Delete_Prevision");
                    _Mostrar_Mensajes = false;
                    lbResult = false;
                }
                if (lbResult)
                {
                    if (_Fecha_Cobro.HasValue)
                    {
                        // A collected forecast with a cobro date in a year other than the session
                        // year is blocked. Without a cobro date this check passes.
                        if (Convert.ToDateTime(this._Fecha_Cobro).Year != Convert.ToInt16(_lcAny))
                        {
                            _Mostrar_Mensajes = true;
                            Gestionar_Mensaje("No se puede borrar la previsión por que está cobrada y pertenece a otro ejercicio.", "_Permite_Delete_Prevision");
                            _Mostrar_Mensajes = false;
                            lbResult = false;
                        }
                    }
                }
            }

            // Disposed before the After hook, once all queries are done.
            brinoria.functions.FUNCTIONS._DisposeDatatable(lTbData);

            _Addons_Permite_Delete_Prevision(brinoria.interficies.TipoExecute.After);

            return lbResult;
        }
    }
}
