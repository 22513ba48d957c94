/*
 * Prints, exports, emails and queues for SageNetwork the sales invoices a billing run has
 * produced, and guards runs with lock rows in SEM_FACT. _Empezar_Factuven checks for an
 * overlapping lock, optionally releases it, inserts its own and sets wl_enprocfactmasiva;
 * _Acabar_Factuven deletes the lock and clears the flag. _Imprimir_Facturas orders the invoices in
 * _lisFacturas and passes each to ConfigurarRealizarImpresion, which fills a shared mail DataTable
 * and a shared SageNetwork document list. Afterwards it sends the grouped mails, unlocks the
 * delivery notes and submits the documents. _PrintOpciones carries the print settings through
 * every step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using brinoria.objetos;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.botones.Clases;
using brinoria.txtbox;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System.Threading;
using CallaBex.Onboarding.Interfaces;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using CallaBex.ERP.SignXAdES;


using static brinoria.ewbase.DocPrint;
using brinoria.interficies.Diccionario;
using brinoria.enumerations;
using brinoria.listados.Clases;
using CallaBex.S50.SageNetwork.Negocio;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// The virtual members with empty or pass-through bodies (_ImpresionAdicional, _AnadirError,
    /// checkInternetActive, _ActualizarDatosAlbaranes, _SerieCliente) are the points where derived
    /// processes can add behaviour, while the lock, print, mail and send flow stays in this class.
    /// </summary>
    public class FacturacionBase : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Print settings for the whole run. Null means printing was not switched on in the
        /// options; _Imprimir_Facturas then builds a default instance if it still has work to do.
        /// Every invoice's DocPrint is configured from this object.
        /// </summary>
        public ewDocPrintFraProcesos _PrintOpciones;
        /// <summary>
        /// Read from the process option lImprimirfacturas, false when absent. It decides whether
        /// invoices go to the printer and, together with the e-invoice and SageNetwork conditions,
        /// whether the print block in _Imprimir_Facturas runs at all.
        /// </summary>
        protected virtual bool _ImprimirFacturas => _Opcion_Logico("lImprimirfacturas", false);
        /// <summary>
        /// Filled by the constructor only when wl_einvoice is on. The send decisions further down
        /// call empresaConectadaSincronizadaSageNetwork again instead of reading this field.
        /// </summary>
        protected bool _lEmpresaConectadaSageNetwork;
        /// <summary>
        /// Option nAutomaticoInmedia, 0 when absent. Only values below 2 let invoices be queued and
        /// sent through SageNetwork, and the value is passed unchanged to
        /// SendSalesInvoicesOneSending.
        /// </summary>
        protected virtual int _EnviarFacturasSageNetwork => _Opcion_Entero("nAutomaticoInmedia", 0);

        /// <summary>
        /// Invoices produced by the run. _Imprimir_Facturas consumes and clears it, and
        /// desbloquearAlbaranes walks it to unlock their delivery notes, so the list must still be
        /// filled when that method is called.
        /// </summary>
        public List<obveVanFRA> _lisFacturas = new List<obveVanFRA>();
        public bool _Torbetro = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

        public bool _MostrarErrores = true;

        /// <summary>
        /// Field length wn_digitos. It is used to cut client codes for mail rows when wl_torbetro
        /// is off.
        /// </summary>
        private int _lnDigitos = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Initial value of wl_envmailcl. The second ConfigurarRealizarImpresion overload reloads
        /// it before each use.
        /// </summary>
        private bool UnSoloEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailcl"));
        /// <summary>
        /// wl_dirmail. In the main ConfigurarRealizarImpresion overload a mail row is flagged for
        /// automatic sending only when this is true.
        /// </summary>
        private bool _EnvioDirectoActivo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
        /// <summary>
        /// Exercise value wc_any, copied into each documentToSend as Ejercicio.
        /// </summary>
        protected string _lcAny = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// wl_einvoice. Every SageNetwork step below, and the constructor's connection check, is
        /// gated on it.
        /// </summary>
        protected bool _lSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));
        /// <summary>
        /// Width used to cut client codes: the longclipro ERP setting when wl_torbetro is on,
        /// otherwise the wn_digitos field length. The Substring calls that use it need codes at
        /// least this long.
        /// </summary>
        protected int _lnTorbetroLong = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")) ? System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetConfigERP("longclipro")) : System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        #region constructor
        /// <summary>
        /// Checks the SageNetwork connection once at creation, but only when wl_einvoice is on, so
        /// the lookup is skipped when the feature is off.
        /// </summary>
        public FacturacionBase()
        {
            if (_lSageNetwork)
            {
                _lEmpresaConectadaSageNetwork = empresaConectadaSincronizadaSageNetwork();
            }
        }

        #endregion

        #region metodos

        /// <summary>
        /// Builds a SageNetworkEmpresaBU for the current company and asks whether that company,
        /// identified by its code and GUID, is connected and synchronised. It can run once per
        /// invoice from ConfigurarRealizarImpresion and twice more from _Imprimir_Facturas, and
        /// each call repeats the check.
        /// </summary>
        protected bool empresaConectadaSincronizadaSageNetwork()
        {
            var foEmpresa = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
            bool lbEmpresaConectadaSincronizada = foEmpresa.EmpresaConectadaSincronizada(EW_GLOBAL._Empresa._Codigo,
                    EW_GLOBAL._Empresa._Guid_Id);
            foEmpresa = null;
            return lbEmpresaConectadaSincronizada;
        }
        /// <summary>
        /// Hook run after an invoice has been printed, including the fallback print made when a
        /// mail row could not be queued. Empty here.
        /// </summary>
        protected virtual void _ImpresionAdicional(obveVanFRA toImpFact)
        {

        }
        /// <summary>
        /// The only return is true, so callers get no failure result from it. With a null or empty
        /// _lisFacturas nothing is printed, unlocked or sent, and the list is left as it is.
        /// </summary>
        protected virtual bool _Imprimir_Facturas()
        {
            int lnProgres;
            DataTable ldtEmailAuto;
            if (_lisFacturas != null && _lisFacturas.Count() > 0)
            {
                // Only companies with _EFactura get the e-invoice selection. Each tuple pairs an
                // invoice with whether its electronic file should be signed and attached.
                var lofactdescargados = EW_GLOBAL._Empresa._EFactura ? _ShowInfoFacturaElectronica(_lisFacturas) : new List<Tuple<obveVanFRA, bool>>();
                // Collects the documents queued by ConfigurarRealizarImpresion so they can be sent
                // in one call at the end.
                var factSendSageNetwork = new List<documentToSend>();

                // The print block runs when printing was asked for, when at least one e-invoice
                // was kept selected, or when SageNetwork sending is on (mode below 2) and the
                // company is connected. The SageNetwork case is needed because the PDFs for
                // submission are produced inside this block.
                if (_ImprimirFacturas || (!_ImprimirFacturas && lofactdescargados.Any(f => f.Item2) || (_lSageNetwork && _EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork())))
                {
                    if (_PrintOpciones == null)
                    {
                        _PrintOpciones = new ewDocPrintFraProcesos();
                    }
                    // The copies flag first follows the print option; an email run may override it
                    // just below.
                    _PrintOpciones._Imprimir_Numero_Copias = _ImprimirFacturas;

                    if (_PrintOpciones._EnviarFacturasEmail)
                    {
                        // When email is on, the user chooses whether emailed invoices are also
                        // printed, with No as the default. Scheduled tasks and configurable
                        // reports set the flag to true without asking.
                        _PrintOpciones._Imprimir_Numero_Copias = _EjecucionTareaProgramada || _EjecucionInformeConfigurable || functions.FUNCTIONS._MessageBox("Se ha marcado el envío de factura por email " +
                                Environment.NewLine + "y se ha solicitado la impresión de las facturas." +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea imprimir las facturas enviadas por email?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2, DialogResult.No, true,
                                "Impresión de facturas") == DialogResult.Yes;
                    }
                    // Generated files go to the export path plus \PDF. The folder is created if
                    // missing so that the exports in the loop can write to it.
                    string lcRutaExportacionFacturas = brinoria.global.EW_GLOBAL._Ruta_Exportacion_Docs() + @"\PDF";
                    if (!Directory.Exists(lcRutaExportacionFacturas))
                    {
                        Directory.CreateDirectory(lcRutaExportacionFacturas);
                    }

                    ldtEmailAuto = new DataTable();
                    // Mail queue, filled per invoice and read by _SendUnSoloEmailCliente. The
                    // Cliente width follows the same wl_torbetro choice used to cut the codes.
                    // Nombre is declared with length 120, and _AddRowEmail truncates names to the
                    // column's MaxLength.
                    ldtEmailAuto = brinoria.db.DBfunctions._Crear_DtTable(new object[,] {
                            {"Cliente",          "string",  (_Torbetro ? _lnTorbetroLong : _lnDigitos),        "Y"},
                            {"Nombre",           "string", 120,     "Y"},
                            {"Factura",          "string", 10,      "Y"},
                            {"Email",            "string", 150,    "Y"},
                            {"Adjunto",          "string", 255,    "Y"},
                            {"AdjuntoFacElec",   "string", 255,    "Y"},
                            {"EmailAut",         "boolean", 1,      "Y"},
                            {"ImpFacElec",       "boolean", 1,      "Y"},
                            {"xsig",             "boolean", 1,      "Y"},
                            {"BodyExtraClienteFactElec", "string", 255,      "Y"}
                        });

                    // lbPrimeraVez is not changed afterwards, so the printer settings are saved at
                    // the end of each pass through this block.
                    bool lbPrimeraVez = true;
                    lnProgres = 0;
                    int iCount = 0;
                    // Progress step chosen so the last invoice reaches 99. With 4 invoices the
                    // step is 24.75, and after Convert.ToInt32 rounding the reported values are
                    // 25, 50, 74 and 99.
                    decimal ldDecimalPorcentagemProgres = _lisFacturas.Count() > 0 ? (decimal)99 / _lisFacturas.Count() : decimal.Zero;

                    // Processing and printing order is by client code or by client name, as chosen
                    // in the options, with ties broken by invoice number. Otherwise it is by
                    // invoice number alone.
                    var lofactordenarimpres = _PrintOpciones._OrdenImpresionFactura == brinoria.empresa.Empresa.TipoOrdenImpresionFactura.CodigoCliente ?
                                                _lisFacturas.OrderBy(fact => fact._Cabecera._Cliente).ThenBy(fact => fact._Numero).ToList() :
                                                (_PrintOpciones._OrdenImpresionFactura == brinoria.empresa.Empresa.TipoOrdenImpresionFactura.NombreCliente ?
                                                _lisFacturas.OrderBy(fact => fact._Cabecera._oCliente._Nombre).ThenBy(fact => fact._Numero).ToList() :
                                                _lisFacturas.OrderBy(fact => fact._Numero).ToList());
                    // Observers get OnStart, one OnNext per invoice with the progress percentage,
                    // and OnCompleted after the grouped mails are sent.
                    _lisObservadores.ForEach(loEle => loEle.OnStart());
                    // The language and template chosen in the print options are captured once and
                    // passed to every invoice, where they are used to pick the template of a
                    // SageNetwork PDF.
                    string tcIdiomaBtConfigImpresion = _PrintOpciones._Idioma, tcTemplateBtConfigImpresion = _PrintOpciones._Template;
                    foreach (obveVanFRA lofact in lofactordenarimpres)
                    {
                        iCount++;
                        lnProgres = Convert.ToInt32((iCount * ldDecimalPorcentagemProgres));
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));
                        // Prints and exports this invoice, adds its mail rows to ldtEmailAuto and
                        // appends it to factSendSageNetwork when it qualifies.
                        ConfigurarRealizarImpresion(lofact, ref ldtEmailAuto, lcRutaExportacionFacturas, _PrintOpciones._Imprimir_Numero_Copias, _PrintOpciones._EnviarFacturasEmail, lofactdescargados, tcIdiomaBtConfigImpresion, tcTemplateBtConfigImpresion, factSendSageNetwork);
                    }

                    if (ldtEmailAuto.Rows.Count > 0)
                    {
                        // Sends all queued mails, grouped by client and address when wl_envmailcl
                        // is on.
                        _SendUnSoloEmailCliente(ldtEmailAuto);
                    }

                    _lisObservadores.ForEach(loEle => loEle.OnCompleted());

                    // If any mail went out automatically, the table is cut down to those rows and
                    // to the columns Cliente, Nombre, Factura, Email and xsig, then shown as a
                    // summary. Configurable reports skip the summary.
                    if (ldtEmailAuto.AsEnumerable().Any(f => System.Convert.ToBoolean(f["EmailAut"])))
                    {
                        // The rows to drop are copied with ToList before removal, so removing them
                        // does not disturb the enumeration.
                        ldtEmailAuto.AsEnumerable().Where(f => !System.Convert.ToBoolean(f["EmailAut"])).ToList().ForEach(f => ldtEmailAuto.Rows.Remove(f));
                        new List<string>() { "Adjunto", "ImpFacElec", "AdjuntoFacElec", "EmailAut", "BodyExtraClienteFactElec" }.ForEach(f => ldtEmailAuto.Columns.Remove(f));
                        if (!_EjecucionInformeConfigurable)
                        {
                            Presentacion_Facturas_Email_Automatico(ldtEmailAuto);
                        }
                    }

                    // Stores the chosen printer and report for the user; see _GuardarImpresora for
                    // when this is skipped.
                    if (lbPrimeraVez)
                        _GuardarImpresora();

                    // Releases the mail table once its rows have been sent and shown.
                    functions.FUNCTIONS._DisposeDatatable(ldtEmailAuto);

                    lofactordenarimpres.Clear();
                    lofactordenarimpres = null;
                }

                // Delivery notes are unlocked before _lisFacturas is cleared, because
                // desbloquearAlbaranes reads that list.
                if (_lisFacturas.Count > 0)
                {
                    desbloquearAlbaranes();

                }

                _lisFacturas.Clear();

                // Queued invoices are submitted in one call. The origin comes from the screen
                // code: FACTUVEN, FACTCUO and REPEFAC map to the three billing kinds, and any
                // other screen leaves Desconocido. The list may be empty when no invoice
                // qualified.
                if (_lSageNetwork && _EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork())
                {
                    SageNetworkSincroMethodManager.OrigenEnvio loOrigen = SageNetworkSincroMethodManager.OrigenEnvio.Desconocido;
                    switch (_Form._Pantalla)
                    {
                        case "FACTUVEN":
                            loOrigen = SageNetworkSincroMethodManager.OrigenEnvio.Facturacion_albaranes;
                            break;
                        case "FACTCUO":
                            loOrigen = SageNetworkSincroMethodManager.OrigenEnvio.Facturacion_cuotas;
                            break;
                        case "REPEFAC":
                            loOrigen = SageNetworkSincroMethodManager.OrigenEnvio.Contabilizacion_facturas;
                            break;
                    }

                    SageNetworkSincroControler.Instance.Methods.SendSalesInvoicesOneSending(_EnviarFacturasSageNetwork, factSendSageNetwork, null, loOrigen);
                }
            }
            return true;
        }

        /// <summary>
        /// Calls _Bloquear_Documento(false) on every delivery note attached to each invoice in
        /// _lisFacturas. An empty list returns at once.
        /// </summary>
        protected void desbloquearAlbaranes()
        {
            if (_lisFacturas.Count == 0) return;
            foreach (var fact in _lisFacturas)
            {
                foreach (var albaran in fact._dicAlbaranes.Values)
                {
                    albaran._Bloquear_Documento(false);
                }
            }
        }
        /// <summary>
        /// Returns the invoices whose client prints electronic invoices and whose _Asi is
        /// non-blank, each first marked true. Interactive runs show frmPrintEFacturaSel so the user
        /// can untick invoices; any result other than OK returns an empty list, so no e-invoice is
        /// attached. Scheduled tasks and configurable reports keep the whole list. Companies
        /// without _EFactura, and null or empty input, get an empty list.
        /// </summary>
        protected virtual List<Tuple<obveVanFRA, bool>> _ShowInfoFacturaElectronica(List<obveVanFRA> toListFacturas)
        {
            List<obveVanFRA> factparamostrar;
            var lofactdescargados = new List<Tuple<obveVanFRA, bool>>();
            if (EW_GLOBAL._Empresa._EFactura && toListFacturas != null && toListFacturas.Count > 0)
            {
                factparamostrar = toListFacturas.Where(f => f._Cabecera._oCliente._ImprimirFacturaElectronica && !string.IsNullOrEmpty(f._Asi.Trim())).ToList();
                if (factparamostrar.Count > 0)
                {
                    lofactdescargados = factparamostrar.Select(f => new Tuple<obveVanFRA, bool>(f, true)).ToList();
                    if (!_EjecucionTareaProgramada && !_EjecucionInformeConfigurable)
                        using (var frmPrEFact = new brinoria.formul.Forms.frmPrintEFacturaSel())
                        {
                            frmPrEFact._Facturas = lofactdescargados;
                            frmPrEFact._ShowDialog();
                            lofactdescargados = frmPrEFact.DialogResult == DialogResult.OK ? frmPrEFact._Facturas : new List<Tuple<obveVanFRA, bool>>();
                        }
                }
            }
            return lofactdescargados;
        }

        /// <summary>
        /// Sends the mails queued in tdtEmailAuto. With wl_envmailcl on, rows are grouped by client
        /// code and address, so one mail carries all of that client's invoices, and a group counts
        /// as e-invoice or automatic if any of its rows does. Otherwise each row becomes its own
        /// mail. Between mails that are not automatic, the thread sleeps for SLEEP_TIME_SENDMAIL
        /// milliseconds from the shared VARIABLE table, or 1000 when that value is absent or not
        /// numeric.
        /// </summary>
        protected void _SendUnSoloEmailCliente(DataTable tdtEmailAuto)
        {
            int lnSleepTime = 1000;
            string lcAsuntoPrefijo = "";
            string lcAsuntoMail = "";
            List<string> toListCCFacturaElectronicaEmpresa = new List<string>();

            // A non-blank subject text from the company becomes a prefix ending in " : ".
            if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Mensaje_FactElec_Asunto))
            {
                lcAsuntoPrefijo = EW_GLOBAL._Empresa._Mensaje_FactElec_Asunto + " : ";
            }

            dynamic loGrpEmailClientes;
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_envmailcl")))
            {
                // Columns are named CLIENTE and EMAIL here. DataTable column lookup by name
                // ignores case, so these reach the Cliente and Email columns.
                loGrpEmailClientes = tdtEmailAuto.AsEnumerable().OrderBy(loRow => Convert.ToString(loRow["CLIENTE"]))
                    .GroupBy(loRow => new { Codigo = Convert.ToString(loRow["CLIENTE"]), EMail = Convert.ToString(loRow["EMAIL"]) })
                    .Select(g => new { g.Key.Codigo, g.Key.EMail, ImpFacElec = g.Any(f => Convert.ToBoolean(f["ImpFacElec"])), EnvioAutomatico = g.Any(f => Convert.ToBoolean(f["EmailAut"])), BodyExtraClienteFactElec = _GetBodyExtra(g), Rows = g })
                    .ToList();
            }
            else
            {
                // Ungrouped mode: one entry per row, carrying the row's own flags and extra body
                // text.
                loGrpEmailClientes = tdtEmailAuto.AsEnumerable()
                    .Select(loRow => new
                    {
                        Codigo = Convert.ToString(loRow["CLIENTE"]),
                        EMail = Convert.ToString(loRow["EMAIL"]),
                        ImpFacElec = Convert.ToBoolean(loRow["ImpFacElec"]),
                        EnvioAutomatico = Convert.ToBoolean(loRow["EmailAut"]),
                        BodyExtraClienteFactElec = loRow["BodyExtraClienteFactElec"],
                        Rows = new List<DataRow> { loRow }
                    })
                    .ToList();
            }

            if (loGrpEmailClientes.Count > 0)
            {
                if (!int.TryParse(Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "SLEEP_TIME_SENDMAIL", "VALOR", "COMUNES"))
                                , out lnSleepTime))
                    lnSleepTime = 1000;

                // Company copy addresses come from _EFEmailCo, separated by ';'. They are used
                // only for e-invoice mails.
                if (!string.IsNullOrEmpty(EW_GLOBAL._Empresa._EFEmailCo))
                {
                    toListCCFacturaElectronicaEmpresa = new List<string>(EW_GLOBAL._Empresa._EFEmailCo.Split(';'));
                }

                foreach (var lEmailCliente in loGrpEmailClientes)
                {
                    string lcCliente = lEmailCliente.Codigo;
                    var lcFactura = "";
                    var lcResumen = "";
                    var loFileAdjuntos = new List<string>();
                    var loEmailsDestino = new List<string>();
                    var lcListaFactura = new List<string>();

                    // A value holding two ';'-separated entries yields two recipients; a value
                    // without ';' is used as a single recipient.
                    if (lEmailCliente.EMail.Contains(";"))
                    {
                        loEmailsDestino = new List<string>(lEmailCliente.EMail.Split(';'));
                    }
                    else
                    {
                        loEmailsDestino.Add(lEmailCliente.EMail);
                    }

                    // Each row adds its exported file to the attachments and its file name to the
                    // body list. E-invoice groups also add the signed electronic file when it is
                    // not already attached, plus its xsig companion when the row asks for it and
                    // the file exists.
                    foreach (DataRow row in lEmailCliente.Rows)
                    {
                        var lcFichero = Convert.ToString(row["Adjunto"]);
                        if (!string.IsNullOrEmpty(lcFactura))
                            lcFactura += ", ";
                        lcFactura += System.IO.Path.GetFileName(lcFichero);
                        loFileAdjuntos.Add(lcFichero);
                        lcListaFactura.Add(Convert.ToString(row["Factura"]));

                        if (lEmailCliente.ImpFacElec)
                        {
                            lcFichero = Convert.ToString(row["AdjuntoFacElec"]);
                            if (!string.IsNullOrEmpty(lcFichero) && !loFileAdjuntos.Contains(lcFichero))
                            {
                                if (!string.IsNullOrEmpty(lcFactura))
                                    lcFactura += ", ";
                                lcFactura += System.IO.Path.GetFileName(lcFichero);

                                loFileAdjuntos.Add(lcFichero);
                                if (Convert.ToBoolean(row["xsig"]))
                                {
                                    // The xsig path is the electronic file path with every "xml"
                                    // replaced by "xsig"; for example, FA15.xml becomes FA15.xsig.
                                    var lcFileXsig = lcFichero.Replace("xml", "xsig");
                                    if (File.Exists(lcFileXsig))
                                    {
                                        if (!string.IsNullOrEmpty(lcFactura))
                                            lcFactura += ", ";
                                        lcFactura += System.IO.Path.GetFileName(lcFileXsig);
                                        loFileAdjuntos.Add(lcFileXsig);
                                    }
                                }
                            }
                        }
                    }

                    // The subject lists each invoice number prefixed with FA. For example, prefix
                    // "Aviso : " with invoices "A15" and "A16" gives "Aviso : FAA15, FAA16".
                    lcAsuntoMail = lcAsuntoPrefijo + string.Join(", ", lcListaFactura.Select(f => "FA" + f.Trim()).ToList());

                    // Summary text passed to _Send along with the client code.
                    lcResumen = "Facturas de venta:" + string.Join(", ", lcListaFactura);
                    EnviarMail(lcCliente, loEmailsDestino, lcAsuntoMail, lcFactura, loFileAdjuntos, lcResumen, lEmailCliente.ImpFacElec, lEmailCliente.EnvioAutomatico, lEmailCliente.ImpFacElec ? toListCCFacturaElectronicaEmpresa : new List<string>(), lEmailCliente.BodyExtraClienteFactElec);

                    // The pause applies only after mails not flagged automatic.
                    if (!lEmailCliente.EnvioAutomatico)
                    {
                        System.Threading.Thread.Sleep(lnSleepTime);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first non-blank extra body text among the group's rows, or an empty string,
        /// so one client text survives the grouping.
        /// </summary>
        private string _GetBodyExtra(IGrouping<object, DataRow> g)
        {
            var lsString = g.Where(f => !string.IsNullOrWhiteSpace(Convert.ToString(f["BodyExtraClienteFactElec"]).Trim())).FirstOrDefault();
            return lsString == null ? "" : Convert.ToString(lsString["BodyExtraClienteFactElec"]);
        }

        /// <summary>
        /// Builds and sends one mail. The body starts with an attachment line, using plural wording
        /// when there is more than one attachment, followed by the file names. An extra text is
        /// prepended, taken in this order: the client's e-invoice text, then the company's _EFMail
        /// (both only for e-invoice mails of companies with _EFactura), then the company's
        /// _Mensaje_FactElec_Cuerpo. It is converted to HTML and followed by two line breaks.
        /// </summary>
        private void EnviarMail(string lcCliente, List<string> loEmailsDestino, string lcSubject, string lcBody, List<string> toFicherosAdjuntos, string lcResumen, bool lbImpFacElec, bool tbEnvioAutomatico, List<string> toListCCFacturaElectronicaEmpresa, string tcBodyExtraClienteFactElec)
        {
            lcBody = (toFicherosAdjuntos.Count > 1 ? "Se adjuntan los siguientes archivos o vínculos: " : "Se adjunta el siguiente archivo o vínculo: ") + lcBody;
            string lcBodyExtraClienteFactElecAux = "";

            if (lbImpFacElec && EW_GLOBAL._Empresa._EFactura && !string.IsNullOrWhiteSpace(tcBodyExtraClienteFactElec))
            {
                 lcBodyExtraClienteFactElecAux = tcBodyExtraClienteFactElec;
            }
            else if (lbImpFacElec && EW_GLOBAL._Empresa._EFactura && !string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._EFMail))
            { 
                lcBodyExtraClienteFactElecAux = EW_GLOBAL._Empresa._EFMail;
            }
            else if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Mensaje_FactElec_Cuerpo))
            {
                lcBodyExtraClienteFactElecAux = EW_GLOBAL._Empresa._Mensaje_FactElec_Cuerpo;
            }

            if (!string.IsNullOrWhiteSpace(lcBodyExtraClienteFactElecAux))
            {
                lcBody = functions.FUNCTIONS.TextToHtml(lcBodyExtraClienteFactElecAux) + "<br><br>" + lcBody;
            }

            SendMail loEnMail = new SendMail();
            loEnMail._Emails = loEmailsDestino;
            loEnMail._Subject = lcSubject;
            loEnMail._Body = lcBody;
            loEnMail._Attachments = toFicherosAdjuntos;
            // Automatic mails are sent without showing the email form.
            loEnMail._ShowEmailForm = !tbEnvioAutomatico;
            // With an empty company copy list, both active-user copy flags are on. Otherwise the
            // company list goes into _EmailsCCO and the user is not copied.
            loEnMail._CCOUsuarioActivo = toListCCFacturaElectronicaEmpresa.Count == 0;
            loEnMail._CCUsuarioActivo = loEnMail._CCOUsuarioActivo;
            loEnMail._EmailsCCO = toListCCFacturaElectronicaEmpresa;
            // Configurable report runs send only when the mailer is in direct mode, and then never
            // show the form; all other runs go to _Send.
            if (loEnMail._EnvioDirecto || !_EjecucionInformeConfigurable)
            {
                if (_EjecucionInformeConfigurable)
                    loEnMail._ShowEmailForm = false;

                // An error box appears only when _Send fails and leaves a message.
                if (!loEnMail._Send(lcCliente, "", lcResumen) &&
                    !string.IsNullOrWhiteSpace(loEnMail._Error_Message))
                    functions.FUNCTIONS._MessageBox(loEnMail._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
        }

        /// <summary>
        /// Saves the report file, path and printer for the current user unless wc_cajatpv holds a
        /// value other than NO. With wl_sage50 and a template chosen, the template number and
        /// language are saved too, which needs _Template to parse as an integer.
        /// </summary>
        private void _GuardarImpresora()
        {
            string lcCajaTpv = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
            if (string.IsNullOrEmpty(lcCajaTpv) || lcCajaTpv == "NO")
            {
                brinoria.usuario.Usuario loUsr = new brinoria.usuario.Usuario();
                if (Convert.ToBoolean((brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"))) && !(string.IsNullOrEmpty(_PrintOpciones._Template)))
                {
                    loUsr.SageReportSaveByTemplate(System.Convert.ToInt32(brinoria.enumerations.TiposReport.Factuven), _PrintOpciones._GetReportFileName(), 0, _PrintOpciones._Ruta_Fichero,
                            _PrintOpciones._Printer, _PrintOpciones._Idioma, Convert.ToInt32(_PrintOpciones._Template));
                }
                else
                {
                    loUsr.SageReportSave(_PrintOpciones._GetReportFileName(), 0, _PrintOpciones._Ruta_Fichero, _PrintOpciones._Printer);
                }
            }
        }
        /// <summary>
        /// Shows the pending delivery notes dialog, then copies its accepted client and document
        /// tables back into the ref arguments. On Cancel, every row in both copies gets sel = false
        /// and the method returns false, so nothing stays selected; any other result returns true.
        /// </summary>
        protected virtual bool _ShowDocumentos(ref DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {
            var frmPendientes = new brinoria.docsven.Forms.frmFactAlbaranesPendientes(tdtAgrupado, tdtDetalle, this);

            var dr = frmPendientes.ShowDialog();
            frmPendientes._Clientes.AcceptChanges();
            frmPendientes._Documentos.AcceptChanges();
            tdtAgrupado = frmPendientes._Clientes.Copy();
            tdtDetalle = frmPendientes._Documentos.Copy();

            if (dr == DialogResult.Cancel)
            {
                tdtAgrupado.Select().ToList().ForEach(lin => lin["sel"] = false);
                tdtDetalle.Select().ToList().ForEach(lin => lin["sel"] = false);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Overload that passes true for showing messages.
        /// </summary>
        protected virtual bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle)
        {
            return _ValidacionDocumentosClientes(ref tdtDetalle, true);
        }
        /// <summary>
        /// Client email validation runs only when print options exist and email sending is on. The
        /// method returns false only when Validar_EMail_Clientes stops the run.
        /// </summary>
        protected virtual bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle, bool tlMostrarMensajes = true)
        {
            if (_PrintOpciones != null && _PrintOpciones._EnviarFacturasEmail && !Validar_EMail_Clientes(ref tdtDetalle))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty hook for derived processes.
        /// </summary>
        protected virtual void checkInternetActive()
        {
           
        }

        /// <summary>
        /// Takes the billing lock for a client range and a date range. tnTipo separates the kinds
        /// of run: 0 delivery note billing, 1 fee billing, 2 invoice posting, as the messages below
        /// show. Returns false when the user keeps an existing lock, when a scheduled task finds
        /// one, or when the insert fails. On success wl_enprocfactmasiva is set true until
        /// _Acabar_Factuven clears it.
        /// </summary>
        protected virtual bool _Empezar_Factuven(string tcClienteInicial, string tcClienteFinal,
                                                DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo = 0)
        {
            bool lbResp = true;
            // The query looks for lock rows of the same company and kind, dated today or later,
            // whose client range and date range both overlap the requested ones. The four clauses
            // per range cover: an existing start inside the request, the request start inside the
            // lock, an existing end inside, and the request end inside. For example, request
            // clients 100-200 against a lock on 150-300 matches through 100 <= 150 <= 200.
            DataTable ldtTemp = new DataTable();
            ///Comprobación existente de sesiones e incompatitibilidad de facturar
            lbResp = DB.SQLExec("Select * from " + DB.SQLDatabase("gestion", "sem_fact") +
                                           " where " +
                                               "empresa=" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                                               " and tipo = " + DB.SQLString(tnTipo) +
                                               " and diahora > = " + DB.SQLString(DateTime.Now.Date) +
                                               " and " + DB.SQLString(DateTime.Now.Date) + "<=diahora" +
                                               " and ((" + DB.SQLString(tcClienteInicial) + "<= clientini and clientini <= " + DB.SQLString(tcClienteFinal) + ")" +
                                                  " or  (clientini <= " + DB.SQLString(tcClienteInicial) + " and  " + DB.SQLString(tcClienteInicial) + " <= clientfin )" +
                                                  " or  ( " + DB.SQLString(tcClienteInicial) + "<= clientfin and clientfin <= " + DB.SQLString(tcClienteFinal) + " )" +
                                                  " or  (clientini <= " + DB.SQLString(tcClienteFinal) + " and " + DB.SQLString(tcClienteFinal) + " <= clientfin ))" +
                                               " and (( " + DB.SQLString(tdFechaInicial) + "<= fechaini and fechaini <= " + DB.SQLString(tdFechaFinal) + " )" +
                                                  " or ( fechaini <= " + DB.SQLString(tdFechaInicial) + " and " + DB.SQLString(tdFechaInicial) + "<= fechafin)" +
                                                  " or ( " + DB.SQLString(tdFechaInicial) + "<= fechafin and fechafin <= " + DB.SQLString(tdFechaFinal) + " )" +
                                                  " or ( fechaini <= " + DB.SQLString(tdFechaFinal) + " and " + DB.SQLString(tdFechaFinal) + " <= fechafin )) "
                                           , ref ldtTemp);

            // Only the first conflicting row is reported and released.
            if (ldtTemp.Rows.Count > 0)
            {
                System.Windows.Forms.DialogResult lfrBorrar = System.Windows.Forms.DialogResult.No;

                string lcClienteini = ldtTemp.Rows[0]["clientini"].ToString();
                string lcClientefin = ldtTemp.Rows[0]["clientfin"].ToString();
                DateTime ldFechaini = Convert.ToDateTime(ldtTemp.Rows[0]["fechaini"]);
                DateTime ldFechafin = Convert.ToDateTime(ldtTemp.Rows[0]["fechafin"]);
                string lcUsuario = ldtTemp.Rows[0]["usuario"].ToString();
                string lcAccion = string.Empty;
                string lcListadoAccion = string.Empty;
                int tnTipoEmp = Convert.ToInt32(ldtTemp.Rows[0]["tipo"]);

                // Because the query filters on tipo, this equals tnTipo. It chooses the verb and
                // the process named in the question.
                switch (tnTipoEmp)
                {
                    case 0:
                        lcAccion = "facturando el";
                        lcListadoAccion = "facturación de albaranes?";
                        break;
                    case 1:
                        lcAccion = "facturando las cuotas del";
                        lcListadoAccion = "facturación de cuotas?";
                        break;
                    case 2:
                        lcAccion = "contabilizando el";
                        lcListadoAccion = "contabilización de facturas?";
                        break;
                }

                string lcMesage = "En estos momentos el usuario " + lcUsuario.Trim() + Environment.NewLine +
                 "está " + lcAccion + " intervalo " + Environment.NewLine +
                 "de clientes (" + lcClienteini.Trim() + "-" + lcClientefin.Trim() + ") " + Environment.NewLine +
                 "entre las fechas (" + ldFechaini.Date.ToString(brinoria.global.EW_GLOBAL._CustomFormatDate) + "-" + ldFechafin.Date.ToString(brinoria.global.EW_GLOBAL._CustomFormatDate) + ").";

                // Scheduled tasks cannot ask. The message goes to _Error_Message and lfrBorrar
                // stays No, so the run stops.
                if (!_EjecucionTareaProgramada)
                {
                    lfrBorrar = functions.FUNCTIONS._MessageBox(lcMesage + Environment.NewLine + Environment.NewLine +
                                                               "¿Desea desbloquear la " + lcListadoAccion,
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Warning,
                                                              MessageBoxDefaultButton.Button2,
                                                              DialogResult.No, true, "Facturación");
                }
                else /*Se envia por _Error_Message, al necesitar un desbloqueo, y no poder preguntar mediante mensaje*/
                {
                    _Error_Message = lcMesage;
                }

                if (lfrBorrar == DialogResult.No)
                    return false;

                // Yes releases the other user's lock by deleting it with its exact stored ranges
                // and kind; the new lock is then inserted below.
                _Acabar_Factuven(lcClienteini, lcClientefin, ldFechaini, ldFechafin, tnTipoEmp);
            }

            // The new row stamps diahora with the server's getdate() and records the current user,
            // which is what later overlap checks and conflict messages read.
            if (!DB.SQLExec("Insert into " + DB.SQLDatabase("SEM_FACT") +
                "(empresa,clientini,clientfin,fechaini,fechafin,diahora,usuario,tipo) VALUES( " +
                DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + ", " +
                DB.SQLString(tcClienteInicial) + ", " +
                DB.SQLString(tcClienteFinal) + ", " +
                DB.SQLString(tdFechaInicial) + ", " +
                DB.SQLString(tdFechaFinal) + "," +
                "getdate(), " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + ", " +
                DB.SQLString(tnTipo) + ") "))
            {
                return false;
            }

            // Global flag marking that a mass billing run is in progress.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_enprocfactmasiva", true);
            return lbResp;
        }

        /// <summary>
        /// Releases a delivery note billing lock, which is kind 0.
        /// </summary>
        protected bool _Acabar_Factuven(string tcClienteInicial, string tcClienteFinal,
                                                DateTime tdFechaInicial, DateTime tdFechaFinal)
        {
            return _Acabar_Factuven(tcClienteInicial, tcClienteFinal, tdFechaInicial, tdFechaFinal, 0);
        }
        /// <summary>
        /// Deletes the lock row matching company, kind and both ranges exactly, then clears
        /// wl_enprocfactmasiva. If the delete statement fails it returns false and leaves the flag
        /// as it was.
        /// </summary>
        protected virtual bool _Acabar_Factuven(string tcClienteInicial, string tcClienteFinal,
                                                DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo)
        {
            bool lbResp = true;
            if (!DB.SQLExec("Delete from " + DB.SQLDatabase("SEM_FACT") + " Where empresa = " +
                    DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                    " and tipo = " + DB.SQLString(tnTipo) +
                    " and clientini = " + DB.SQLString(tcClienteInicial) +
                    " and clientfin = " + DB.SQLString(tcClienteFinal) +
                    " and fechaini = " + DB.SQLString(tdFechaInicial) +
                    " and fechafin = " + DB.SQLString(tdFechaFinal)))
                return false;

            EW_GLOBAL.ValorEnClave_VarGlob("wl_enprocfactmasiva", false);
            return lbResp;
        }
        /// <summary>
        /// Handles one invoice of the main loop. It copies the print options onto the invoice's
        /// DocPrintVentaFRA, snapshots that state, and prints when asked. For email or selected
        /// e-invoices it signs the electronic file, exports the document in the chosen format and
        /// queues a mail row; if no row could be queued and printing was off, it prints instead.
        /// When SageNetwork sending applies it attaches a PDF and queues the invoice, and it marks
        /// the invoice printed when it was printed or a document was produced for it.
        /// </summary>
        private void ConfigurarRealizarImpresion(obveVanFRA toImpFact, ref DataTable toDtEmailAuto, string tcRutaExportaFacturas, bool tbImprimir, bool tbEnviarFacturasEmail, List<Tuple<obveVanFRA, bool>> toList, string tcIdiomaBtConfigImpresion, string tcTemplateBtConfigImpresion, List<documentToSend> facturasToSendSageNetwork)
        {
            bool lbFacturaPDFGenerada = false, lbAdjuntarEmail, lbXsig, lbImprimidaYDocGenerado = false;
            var lcRutaFichero = string.Empty;

            DocPrintVentaFRA loDocTemporal = new DocPrintVentaFRA();

            brinoria.ewbase.DocPrint.eFormato_exportacion fichFormatoExp;

            // The invoice must carry a DocPrintVentaFRA; any other print object stops the whole
            // run with this exception.
            DocPrintVentaFRA loDocPrint = (toImpFact._DocPrint as DocPrintVentaFRA);
            if (loDocPrint == null)
            {
                throw new NullReferenceException("Imprimir_Facturas: No se ha podido convertir IDocPrint a ewDocPrintFRA.");
            }
            loDocPrint._Tipo_Agrupacion = _PrintOpciones._Tipo_Agrupacion;
            // Language and template come from the options or from the client's language; see
            // _ObtenerIdiomaTemplate.
            loDocPrint = (DocPrintVentaFRA)_ObtenerIdiomaTemplate(loDocPrint, brinoria.enumerations.TiposReport.Factuven, toImpFact._Cabecera._oCliente._Idioma);
            loDocPrint._Imprimir_Agrupado = _PrintOpciones._Imprimir_Agrupado;
            loDocPrint._Agrupar_Articulo = _PrintOpciones._Imprimir_Agrupado;
            loDocPrint._Imprimir_Cabecera = _PrintOpciones._Imprimir_Cabecera;
            loDocPrint._Imprimir_Series = _PrintOpciones._Imprimir_Series;
            loDocPrint._Imprimir_Lotes = _PrintOpciones._Imprimir_Lotes;
            loDocPrint._EmailAut = _PrintOpciones._EnviarFacturasEmail && _PrintOpciones._EmailAut;
            loDocPrint._Imprimir_Numero_Copias = _PrintOpciones._Imprimir_Numero_Copias;
            loDocPrint._Mensaje_Impresion = false;
            loDocPrint._Printer = _PrintOpciones._Printer;
            loDocPrint._ImprimirMarcaCopia=_PrintOpciones._ImprimirMarcaCopia;
            loDocPrint._Imprimir_Cuenta_Bancaria_Desencriptada = _PrintOpciones._Imprimir_Cuenta_Bancaria_Desencriptada;

            // Copy count follows _CopiasImprimir; see CopiasImprimir.
            CopiasImprimir(toImpFact);

            // Snapshot of the settings taken before the export fields are set. It is used for the
            // fallback print and for SageNetwork.
            loDocTemporal = loDocPrint._Clonar(loDocTemporal) as DocPrintVentaFRA;

            // Configurable reports never print here.
            if (tbImprimir && !_EjecucionInformeConfigurable)
            {
                toImpFact._DocPrint._Print();
                _ImpresionAdicional(toImpFact);

                lbImprimidaYDocGenerado = true;
            }

            // The invoice counts as a selected e-invoice only if the list from
            // _ShowInfoFacturaElectronica pairs it with true.
            lbAdjuntarEmail = (toList.Any(f => f.Item1 == toImpFact && Convert.ToBoolean(f.Item2)));
            if (tbEnviarFacturasEmail || lbAdjuntarEmail)
            {
                string lcClienteAuxPrint = string.Empty;
                string lcNombreAux = string.Empty;
                string lcNumFactura = string.Empty;
                string lcEmailencriptado = string.Empty;
                string fichFormato;
                string lcMensajeFichero = "";
                bool lbElecEmailAutomatico = false;
                string lcBody = "";

                // Selected e-invoices are signed first. The returned path of the electronic file
                // later becomes the mail attachment, signing errors go to _AnadirError, and the
                // e-invoice data is saved either way.
                if (lbAdjuntarEmail)
                {
                    lcMensajeFichero = toImpFact._FirmarFactura(false);
                    if (!string.IsNullOrWhiteSpace(toImpFact._Mensaje_Error))
                    {
                        _AnadirError(toImpFact);
                    }
                    toImpFact._DatosFraElectronicaDoc._Save();
                }

                // Export happens for plain email invoices, or for e-invoices whose data asks to
                // email them with a PDF, XLSX, HTML or XML copy. E-invoices without that flag get
                // only the signed file.
                if (tbEnviarFacturasEmail && !lbAdjuntarEmail || lbAdjuntarEmail && (toImpFact._DatosFraElectronicaDoc._EnviarFraElectrEmail && toImpFact._DatosFraElectronicaDoc._AdjuntarPdfXlsHtmlXmlEnEmail))
                {
                    // The file name is FA plus the trimmed letter and number, with '/' replaced by
                    // '_'. For example, letter "A" and number "15" give FAA15 in the export
                    // folder.
                    lcClienteAuxPrint = toImpFact._Letra.Trim() + toImpFact._Numero.Trim();
                    lcClienteAuxPrint = lcClienteAuxPrint.Replace("/", "_");
                    loDocPrint._Ruta_Fichero = tcRutaExportaFacturas + "\\FA" + lcClienteAuxPrint + ".PDF";

                    fichFormatoExp = eFormato_exportacion.Pdf;
                    fichFormato = "pdf";
                    if (lbAdjuntarEmail && toImpFact._DatosFraElectronicaDoc._EnviarFraElectrEmail && toImpFact._DatosFraElectronicaDoc._AdjuntarPdfXlsHtmlXmlEnEmail)
                    {
                        // Plain email invoices are always PDF. E-invoices take the format from
                        // their data, falling back to PDF for any other value.
                        switch (toImpFact._DatosFraElectronicaDoc._FormatoFicheroFraAdjuntar)
                        {
                            case ewTiposExportacion.HTML:
                                fichFormatoExp = eFormato_exportacion.Html;
                                fichFormato = "html";
                                break;
                            case ewTiposExportacion.Excel:
                                fichFormatoExp = eFormato_exportacion.Excel_xlsx;
                                fichFormato = "xlsx";
                                break;
                            case ewTiposExportacion.XML:
                                fichFormatoExp = eFormato_exportacion.Xml;
                                fichFormato = "xml";
                                break;
                            default:
                                fichFormatoExp = eFormato_exportacion.Pdf;
                                fichFormato = "pdf";
                                break;
                        }
                    }
                    loDocPrint._Formato_exportacion = fichFormatoExp;
                    loDocPrint._Ruta_Fichero = tcRutaExportaFacturas + "\\FA" + lcClienteAuxPrint + "." + fichFormato;
                    loDocPrint._Exportar = true;
                    // From here the invoice holds the export-configured print object, so later
                    // prints through toImpFact._DocPrint use these settings.
                    toImpFact._DocPrint = loDocPrint;
                    lbFacturaPDFGenerada = loDocPrint._Print();
                    // Only a PDF path is kept for SageNetwork. Other formats leave it empty, so a
                    // PDF is produced later.
                    lcRutaFichero = fichFormato == "pdf" ? loDocPrint._Ruta_Fichero : string.Empty;
                }

                // A signed e-invoice is mailed automatically only when its data asks for email
                // sending.
                lbElecEmailAutomatico = !string.IsNullOrEmpty(lcMensajeFichero) ? toImpFact._DatosFraElectronicaDoc._EnviarFraElectrEmail : false;

                // A mail row is prepared when an e-invoice is to be mailed or an export succeeded.
                if (lbElecEmailAutomatico || lbFacturaPDFGenerada)
                {
                    // Substring needs the client code to be at least _lnTorbetroLong or _lnDigitos
                    // characters long.
                    lcClienteAuxPrint = _Torbetro
                        ? toImpFact._Cabecera._ClienteERP.Substring(0, _lnTorbetroLong)
                        : toImpFact._Cabecera._Cliente.Substring(0, _lnDigitos);
                    
                    // Plain email invoices go to the client's billing address; e-invoices go to
                    // the address stored in their own data.
                    lcEmailencriptado = (tbEnviarFacturasEmail && !lbAdjuntarEmail) ? toImpFact._Cabecera._oCliente._EmailFacturacion : toImpFact._DatosFraElectronicaDoc._EmailDestino;
                    lcNombreAux = toImpFact._Cabecera._oCliente._Nombre;
                    lcNumFactura = toImpFact._Cabecera._Factura;

                    // Automatic sending needs wl_dirmail, plus the company's _EFEMailAut for
                    // e-invoices or the print options' _EmailAut for the rest.
                    bool lbEnvioAutomatico = _EnvioDirectoActivo && (lbAdjuntarEmail ? EW_GLOBAL._Empresa._EFEMailAut : _PrintOpciones._EmailAut);

                    lbXsig = lbElecEmailAutomatico ? toImpFact._DatosFraElectronicaDoc._EXsig : false;

                    lcBody = toImpFact._Cabecera._oCliente._EF_TextoEmail;
                    // A mailed e-invoice is marked printed only if its data says so; any other
                    // mailed invoice is marked.
                    lbImprimidaYDocGenerado = (lbAdjuntarEmail && lbElecEmailAutomatico) ? toImpFact._DatosFraElectronicaDoc._MarcarDocumentoImpreso : true;

                    // When the row is not added, because the address is empty or an error
                    // occurred, and printing was off, the invoice is printed using the snapshot,
                    // so it still gets output. The snapshot also replaces a missing _oDocPrint.
                    if (!_AddRowEmail(ref toDtEmailAuto, lcEmailencriptado.Trim(), lcClienteAuxPrint, lcNombreAux
                        , lcNumFactura, !string.IsNullOrWhiteSpace(lcMensajeFichero), lcMensajeFichero, lbEnvioAutomatico, loDocPrint._Ruta_Fichero, lbXsig, lcBody)
                        && !tbImprimir)
                    {
                        lbImprimidaYDocGenerado = true;
                        loDocPrint = loDocTemporal._Clonar(loDocPrint) as DocPrintVentaFRA;
                        if(toImpFact._oDocPrint == null)
                        {
                            toImpFact._DocPrint = loDocTemporal;
                        }
                        loDocPrint._Print();
                        _ImpresionAdicional(toImpFact);
                    }
                }
            }
           
            // Invoices with a non-blank _Asi that have not yet been sent through SageNetwork are
            // queued with a PDF attachment.
            if(_lSageNetwork && _EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork())
            {
                if (!string.IsNullOrWhiteSpace(toImpFact._Asi) && !toImpFact._DocumentoEnviadoSageNetwork)
                {
                    loDocTemporal._Clonar(toImpFact._DocPrint as DocPrintVentaFRA);
                    (toImpFact._DocPrint as DocPrintVentaFRA)._Ruta_Fichero = lcRutaFichero;
                    string idiomaSN=string.Empty;
                    string templateSN=string.Empty;
                    // Without a usable PDF from the export above, the language and template for
                    // regenerating one are resolved first.
                    if (!lbFacturaPDFGenerada || string.IsNullOrWhiteSpace(lcRutaFichero) || !File.Exists(lcRutaFichero) || Path.GetExtension(lcRutaFichero).ToLower().Trim() != ".pdf")
                    {
                        obtenerIdiomaTemplateGenPdfSN(tcIdiomaBtConfigImpresion, tcTemplateBtConfigImpresion, toImpFact, out idiomaSN, out templateSN);                       
                    }                    
                    List<SageNetworkFicheroAdjuntar> lstFicherosAdjuntar = prepararFicherosAdjuntosEnvioSageNetwork(toImpFact, lbFacturaPDFGenerada, lcRutaFichero, idiomaSN,templateSN);
                    anadirFacturaEnviarSN(toImpFact, lstFicherosAdjuntar, facturasToSendSageNetwork);
                }
            }

            // The invoice is marked printed after a real print, or when a document was produced or
            // printed for it along the mail path.
            if ((tbImprimir && !_EjecucionInformeConfigurable) || lbImprimidaYDocGenerado)
            {
                toImpFact._Printed();
            }
        }

        /// <summary>
        /// Resolves the language and template for a SageNetwork PDF. A template from the print
        /// options wins. Otherwise the user's last saved values for the process's options form are
        /// read, falling back to its default values. The template is the text after the first '|'
        /// of printTemplateSelector, so "abc|12" gives "12", and the language comes from txtIdioma
        /// with '|' removed. If there is still no template, the invoice supplies both.
        /// </summary>
        private void obtenerIdiomaTemplateGenPdfSN(string tcIdiomaBtConfigImpresion, string tcTemplateBtConfigImpresion, obveVanFRA toFactura, out string tcIdioma, out string tcTemplate)
        {
            tcIdioma = string.Empty;
            tcTemplate = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcTemplateBtConfigImpresion))
            {
                tcIdioma = tcIdiomaBtConfigImpresion;
                tcTemplate = tcTemplateBtConfigImpresion;
                return;
            }
            string lcConfigUserForm = string.Empty;
            // The options form key depends on the runtime type: OPCIMP for Facturacion and
            // FacturacionRepeticion, OPCIMP3 for FacturacionCuotas, and empty for any other type.
            switch (GetType().Name)
            {
                case nameof(Facturacion):
                case nameof(FacturacionRepeticion):
                    lcConfigUserForm = "OPCIMP"; break;
                case nameof(FacturacionCuotas):
                    lcConfigUserForm = "OPCIMP3"; break;
            }
            ConfigUserForm loUserMark = new ConfigUserForm();
            loUserMark._Load(brinoria.usuario.Usuario._This._Codigo, lcConfigUserForm, ConfigUserForm.ConfigUserType.LastValuesConfig.__GetDescription());
            if (loUserMark._dicOpciones.Count == 0)
            {
                loUserMark._Load(brinoria.usuario.Usuario._This._Codigo, lcConfigUserForm, ConfigUserForm.ConfigUserType.PredetValuesConfig.__GetDescription());
            }
            if (loUserMark._dicOpciones.Count > 0)
            {
                ConfigUserOption loConfig = null;
                if (loUserMark._dicOpciones.TryGetValue("printTemplateSelector", out loConfig) && loConfig.Value is string && Convert.ToString(loConfig.Value).Contains("|"))
                {
                    var value = Convert.ToString(loConfig.Value);
                    int index = value.IndexOf("|");
                    // At least one character must follow '|'; "abc|" leaves the template empty.
                    if (index >= 0 && value.Length >= (index + 2))
                    {
                        tcTemplate = value.Substring(index + 1);
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcTemplate) && loUserMark._dicOpciones.TryGetValue("txtIdioma", out loConfig))
                {
                    tcIdioma = loConfig.Value is string ? Convert.ToString(loConfig.Value).Replace("|", "") : string.Empty;
                }
            }
            loUserMark = null;
            if (string.IsNullOrWhiteSpace(tcTemplate))
            {
                toFactura._ObtenerTemplateGeneracionPdfSageNetwork(out tcIdioma, out tcTemplate);
            }
        }

        /// <summary>
        /// Returns a one-item attachment list, or null. A given PDF is reused only if it exists and
        /// was both created and last written today. Otherwise the PDF is regenerated under the
        /// export path's Pdf folder as FA plus the invoice number, without spaces and with '/' as
        /// '_', and that file is flagged for deletion after the zip is built. If no file exists
        /// afterwards, null is returned.
        /// </summary>
        private List<SageNetworkFicheroAdjuntar> prepararFicherosAdjuntosEnvioSageNetwork(obveVanFRA toFactura, bool tlFicheroGenerado, string tcRutaFichero = "", string tcIdioma = null, string tcTemplate = null)
        {
            bool lbFichGenerado = false;
            string lcRutaFicheroAdjuntar = string.Empty;
            string lcFichero = string.Empty;
            var loDocPrint = toFactura._DocPrint as DocPrintVentaFRA;
            if (tlFicheroGenerado && !string.IsNullOrWhiteSpace(tcRutaFichero) && File.Exists(tcRutaFichero) && Path.GetExtension(tcRutaFichero).ToLower().Trim() == ".pdf")
            {
                lbFichGenerado = true;                
                lcRutaFicheroAdjuntar = tcRutaFichero;
                if (lbFichGenerado)
                {
                    var loFichInfo = new FileInfo(lcRutaFicheroAdjuntar);
                    DateTime ldFchCrea = loFichInfo.CreationTime;
                    DateTime ldFchMod = loFichInfo.LastWriteTime;
                    // Files from other days are not reused; a same-named PDF created yesterday is
                    // regenerated.
                    if (ldFchCrea.Date != DateTime.Today.Date || ldFchMod.Date != DateTime.Today.Date)
                    {
                        lbFichGenerado = false;
                        lcRutaFicheroAdjuntar = string.Empty;
                    }
                }
            }
            if (!lbFichGenerado)
            {
                lcFichero = "FA" + toFactura._Cabecera._Factura.Replace(" ", "").Replace("/", "_") + ".pdf";
                lcRutaFicheroAdjuntar = Path.Combine(EW_GLOBAL._Ruta_Exportacion_Docs(), "Pdf", lcFichero);
                // Language and template are applied only when a template was resolved; otherwise
                // the print object keeps its current ones.
                if (!string.IsNullOrWhiteSpace(tcTemplate))
                {
                    loDocPrint._Idioma = tcIdioma;
                    loDocPrint._Template = tcTemplate;
                }
                loDocPrint._Exportar = true;
                loDocPrint._Formato_exportacion = eFormato_exportacion.Pdf;
                loDocPrint._Ruta_Fichero = lcRutaFicheroAdjuntar;
                // No recipient is set, so this export only writes a file.
                loDocPrint._Destinatario_Email = string.Empty;
                var lcRutaDirectorio = Path.GetDirectoryName(lcRutaFicheroAdjuntar);
                if (!Directory.Exists(lcRutaDirectorio))
                {
                    Directory.CreateDirectory(lcRutaDirectorio);
                }
                loDocPrint._Print();
            }

            List<SageNetworkFicheroAdjuntar> lstFichero = null;
            if (!string.IsNullOrWhiteSpace(lcRutaFicheroAdjuntar) && File.Exists(lcRutaFicheroAdjuntar))
            {
                lstFichero = new List<SageNetworkFicheroAdjuntar>();
                lstFichero.Add(new SageNetworkFicheroAdjuntar()
                {
                    _FilePath = lcRutaFicheroAdjuntar,
                    _DeleteAfterZipBuild = lbFichGenerado ? false : true
                });
            }

            return lstFichero;
        }

        /// <summary>
        /// Appends one documentToSend of type "Factura de venta" carrying the exercise, company,
        /// number, letter, client, invoice date, GUID and the attachments, which may be null.
        /// </summary>
        private void anadirFacturaEnviarSN(obveVanFRA toFra, List<SageNetworkFicheroAdjuntar> lstFicherosAdjuntar, List<documentToSend> facturaEnviarSN)
        {
            var lofacttosend = new documentToSend
            {
                Ejercicio = _lcAny,
                Empresa = toFra._Empresa,
                Numero = toFra._Numero,
                Letra = toFra._Letra,
                TipoDocumento = "Factura de venta",
                Cliente = toFra._Cabecera._Cliente,
                Fecha = toFra._Cabecera._FechaFac,
                GuidId = toFra._Cabecera._Guid_Id,
                ficherosAdjuntar = lstFicherosAdjuntar
            };

            facturaEnviarSN.Add(lofacttosend);
        }

        /// <summary>
        /// Adds one mail row and returns true. A null or empty address returns false without a row,
        /// and any error while filling the row is logged and returns false; the caller treats false
        /// as the cue for the fallback print. The client name is cut to the Nombre column's
        /// MaxLength, so 130 characters become 120.
        /// </summary>
        private bool _AddRowEmail(ref DataTable toDtEmailAuto, string tcMail, string tcCliente, string tcNombre,
                                  string tcFactura, bool tbFacturaE, string tcAdjuntoFacElec, bool tbEmailAut, string tcAdjunto, bool tbXSig, string tcBodyExtraClienteFactElec)
        {
            if (tcMail != null && tcMail != "")
            {
                DataRow ldrfila;
                bool llRetorno = true;
                try
                {
                    int lnLenNombre = toDtEmailAuto.Columns["Nombre"].MaxLength;
                    if (lnLenNombre > 0 && tcNombre.Length > lnLenNombre)
                    {
                        tcNombre = tcNombre.Substring(0, lnLenNombre);
                    }

                    ldrfila = toDtEmailAuto.NewRow();
                    ldrfila["Cliente"] = tcCliente;
                    ldrfila["Nombre"] = tcNombre;
                    ldrfila["Factura"] = tcFactura;
                    ldrfila["Email"] = tcMail;
                    ldrfila["Adjunto"] = tcAdjunto;
                    ldrfila["AdjuntoFacElec"] = tcAdjuntoFacElec;
                    ldrfila["EmailAut"] = tbEmailAut;
                    ldrfila["ImpFacElec"] = tbFacturaE;
                    ldrfila["xsig"] = tbXSig;
                    ldrfila["BodyExtraClienteFactElec"] = tcBodyExtraClienteFactElec;
                    toDtEmailAuto.Rows.Add(ldrfila);
                    llRetorno = true;
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(new Exception(ex.Message));
                    llRetorno = false;
                }
                return llRetorno;
            }
            return false;
        }
        /// <summary>
        /// Alternative per-invoice handler. It signs e-invoices flagged for email, and exports to
        /// PDF when tlEmail and email sending are on and the client has a billing address. It then
        /// prints, marks the invoice printed, and adds a mail row only when the print succeeded.
        /// Its mail row joins attachment paths with '|' in Adjunto instead of using AdjuntoFacElec.
        /// </summary>
        private void ConfigurarRealizarImpresion(obveVanFRA toImpFact, ref DataTable ldtEmailAuto, string tcRutaExportaFacturas, bool tlEmail = false)
        {
            DocPrintVentaFRA loDocPrint = (toImpFact._DocPrint as DocPrintVentaFRA);
            if (loDocPrint == null)
            {
                throw new NullReferenceException("Imprimir_Facturas: No se ha podido convertir IDocPrint a ewDocPrintFRA.");
            }
            loDocPrint._Tipo_Agrupacion = _PrintOpciones._Tipo_Agrupacion;
            loDocPrint = (DocPrintVentaFRA)_ObtenerIdiomaTemplate(loDocPrint, brinoria.enumerations.TiposReport.Factuven, toImpFact._Cabecera._oCliente._Idioma);
            loDocPrint._Imprimir_Agrupado = _PrintOpciones._Imprimir_Agrupado;
            loDocPrint._Agrupar_Articulo = _PrintOpciones._Imprimir_Agrupado;
            loDocPrint._Imprimir_Cabecera = _PrintOpciones._Imprimir_Cabecera;
            loDocPrint._Imprimir_Series = _PrintOpciones._Imprimir_Series;
            loDocPrint._Imprimir_Lotes = _PrintOpciones._Imprimir_Lotes;
            loDocPrint._EmailAut = _PrintOpciones._EnviarFacturasEmail && _PrintOpciones._EmailAut;
            loDocPrint._Imprimir_Numero_Copias = _PrintOpciones._Imprimir_Numero_Copias;
            loDocPrint._Mensaje_Impresion = false;
            loDocPrint._Printer = _PrintOpciones._Printer;
            loDocPrint._ImprimirMarcaCopia=_PrintOpciones._ImprimirMarcaCopia;
            loDocPrint._Imprimir_Cuenta_Bancaria_Desencriptada = _PrintOpciones._Imprimir_Cuenta_Bancaria_Desencriptada;
            CopiasImprimir(toImpFact);

            // Re-reads wl_envmailcl, so a change to the variable since construction is honoured.
            UnSoloEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailcl"));
            string lcFichero = "";
            // E-invoice flagged for email: it is signed, its file name is stored on the print
            // object, and the automatic flag is taken from the e-invoice data.
            if (toImpFact._DatosFraElectronicaDoc._EnviarFraElectrEmail)
            {
                lcFichero = toImpFact._FirmarFactura(false);
                if (!string.IsNullOrWhiteSpace(toImpFact._Mensaje_Error))
                {
                    _AnadirError(toImpFact);
                }
                if (!string.IsNullOrWhiteSpace(lcFichero))
                {
                    loDocPrint._FacturaElectronica = System.IO.Path.GetFileName(lcFichero);
                }
                loDocPrint._EmailAut = toImpFact._DatosFraElectronicaDoc._EnvioAutomaticoEMail;
            }

            bool lbMeterCorreo = false;
            // The row is created up front but added only at the end, after a successful print.
            var ldrFila = ldtEmailAuto.NewRow();

            if (tlEmail && _PrintOpciones._EnviarFacturasEmail && !string.IsNullOrWhiteSpace(toImpFact._Cabecera._oCliente._EmailFacturacion))
            {
                loDocPrint._Destinatario_Email = toImpFact._Cabecera._oCliente._EmailFacturacion;
                string lcClienteAuxPrint = toImpFact._Letra.Trim() + toImpFact._Numero.Trim();
                lcClienteAuxPrint = lcClienteAuxPrint.Replace("/", "_");
                loDocPrint._Ruta_Fichero = tcRutaExportaFacturas + "\\FA" + lcClienteAuxPrint + ".PDF";
                loDocPrint._Formato_exportacion = eFormato_exportacion.Pdf;
                loDocPrint._Exportar = true;

                // A row is filled when mails are automatic or grouped per client.
                if (_PrintOpciones._EmailAut || UnSoloEmail)
                {
                    ldrFila["Cliente"] = _Torbetro ? toImpFact._Cabecera._ClienteERP.Substring(0, _lnTorbetroLong) : toImpFact._Cabecera._Cliente.Substring(0, _lnDigitos);
                    ldrFila["Nombre"] = toImpFact._Cabecera._oCliente._Campo("nombre").ToString();
                    ldrFila["Factura"] = toImpFact._Letra + toImpFact._Numero;
                    ldrFila["Email"] = toImpFact._Cabecera._oCliente._EmailFacturacion;
                    ldrFila["Adjunto"] = loDocPrint._Ruta_Fichero;
                    ldrFila["ImpFacElec"] = toImpFact._Cabecera._oCliente._ImprimirFacturaElectronica;

                    if (UnSoloEmail && !string.IsNullOrWhiteSpace(lcFichero))
                    {
                        // In grouped mode Adjunto holds "pdf path|xml path". With the company's
                        // _EXsig and an existing xsig file, "|xsig path" is appended as well.
                        ldrFila["Adjunto"] = ldrFila["Adjunto"]?.ToString() + "|" + lcFichero;

                        if (Convert.ToBoolean(EW_GLOBAL._Empresa._EXsig))
                        {
                            var lcFileXsig = lcFichero.Replace("xml", "xsig");

                            if (File.Exists(lcFileXsig))
                            {
                                ldrFila["Adjunto"] = ldrFila["Adjunto"]?.ToString() + "|" + lcFileXsig;
                            }
                        }

                    }
                    lbMeterCorreo = true;
                }
            }

            // In grouped mode the print object gets no recipient; the address stays only in the
            // queued row.
            if (UnSoloEmail) loDocPrint._Destinatario_Email = "";

            bool lbImpreso = toImpFact._DocPrint._Print();
            // _Printed is called whatever the print result. The extra print hook runs only after a
            // successful print outside email mode.
            toImpFact._Printed();
            if (lbImpreso && !tlEmail) _ImpresionAdicional(toImpFact);

            if (lbImpreso && lbMeterCorreo)
            {
                ldtEmailAuto.Rows.Add(ldrFila);
            }
        }

        /// <summary>
        /// Hook to record an invoice whose signing left a _Mensaje_Error. Empty here.
        /// </summary>
        protected virtual void _AnadirError(obveVanFRA toImpFac)
        {

        }
        /// <summary>
        /// Sets language and template on a print object. With wl_sage50 and no options language,
        /// the client's language is used, and the template is the default for the report type in
        /// that language or the options template's equivalent in it. With an options language, that
        /// language is used with the options template or the default. Without wl_sage50, the
        /// language is the options one or else the client's, and the template is the options
        /// template, possibly empty.
        /// </summary>
        protected DocPrintVenta _ObtenerIdiomaTemplate(DocPrintVenta toDocPrint, brinoria.enumerations.TiposReport toTipo, string tcCodigoIdiomaCliente)
        {
            if (Convert.ToBoolean((brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"))))
            {
                if (string.IsNullOrWhiteSpace(_PrintOpciones._Idioma))
                {
                    toDocPrint._Idioma = tcCodigoIdiomaCliente;
                    if (string.IsNullOrEmpty(_PrintOpciones._Template))
                    {
                        toDocPrint._Template = ReportTemplates._GetTemplatePredet(System.Convert.ToInt32(toTipo), toDocPrint._Idioma);
                    }
                    else
                    {
                        toDocPrint._Template = ReportTemplates._GetEquivalTemplate(_PrintOpciones._Template, toDocPrint._Idioma);
                    }
                }
                else
                {
                    toDocPrint._Idioma = _PrintOpciones._Idioma;
                    toDocPrint._Template = string.IsNullOrEmpty(_PrintOpciones._Template) ?
                        ReportTemplates._GetTemplatePredet(System.Convert.ToInt32(toTipo), _PrintOpciones._Idioma) : _PrintOpciones._Template;
                }
            }
            else
            {
                toDocPrint._Idioma = string.IsNullOrWhiteSpace(_PrintOpciones._Idioma) ?
                    tcCodigoIdiomaCliente : _PrintOpciones._Idioma;
                toDocPrint._Template = _PrintOpciones._Template;
            }
            return toDocPrint;
        }
        /// <summary>
        /// Shows a read-only, resizable list of the invoices mailed automatically, with only a
        /// close button.
        /// </summary>
        private void Presentacion_Facturas_Email_Automatico(DataTable tdtFacturaEmail)
        {
            if (tdtFacturaEmail.Rows.Count > 0)
            {
                var frmSelFacturasEnviadas = new Seleccionar();
                frmSelFacturasEnviadas._Titulo = "Facturas enviadas por email";
                frmSelFacturasEnviadas._Boto_Aceptar = false;
                frmSelFacturasEnviadas._Width = 945;
                frmSelFacturasEnviadas._Height = 400;
                frmSelFacturasEnviadas._Texto_Cancelar = "Cerrar";
                frmSelFacturasEnviadas._ReadOnly = true;
                frmSelFacturasEnviadas._Solo_lectura = true;
                frmSelFacturasEnviadas._Redimensionable = true;
                frmSelFacturasEnviadas._DataTable = tdtFacturaEmail;
                frmSelFacturasEnviadas.MinimumSize = frmSelFacturasEnviadas.Size;
                frmSelFacturasEnviadas._MultipleSeleccion = true;
                frmSelFacturasEnviadas.ShowDialog();
            }

        }

        /// <summary>
        /// Sets the copy count. Case 0 adds the company, client and current counts, so 1 + 2 + 1
        /// gives 4; case 1 uses the company count, case 2 the client count and case 3 the current
        /// count. Any other value leaves the existing count.
        /// </summary>
        private void CopiasImprimir(obveVanFRA toImpFact)
        {
            switch (_PrintOpciones._CopiasImprimir)
            {
                case 0: // según ficha
                    toImpFact._DocPrint._Numero_Copias = _PrintOpciones._NumeroCopiasEmpresa +
                        toImpFact._Cabecera._oCliente._ImprimirCopiasFRA + _PrintOpciones._NumeroCopiasActual;
                    break;

                case 1: // según empresa
                    toImpFact._DocPrint._Numero_Copias = _PrintOpciones._NumeroCopiasEmpresa;
                    break;

                case 2: // según cliente
                    toImpFact._DocPrint._Numero_Copias = toImpFact._Cabecera._oCliente._ImprimirCopiasFRA;
                    break;

                case 3: // elegido en configuración
                    toImpFact._DocPrint._Numero_Copias = _PrintOpciones._NumeroCopiasActual;
                    break;
            }
        }
        #endregion

        #region EVENTOS

        /// <summary>
        /// Print checkbox handler. It enables the print options button and, when checked, attaches
        /// a fresh ewDocPrintFraProcesos to it, copying the one-invoice-per-delivery-note choice
        /// for Facturacion and loading saved options unless in a configurable report. Unchecking
        /// sets _PrintOpciones to null, which skips email validation and lets _Imprimir_Facturas
        /// build a default later.
        /// </summary>
        private void lchImprimirFRA_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            btOpcionesImpresion lobtOpcionesImpresion = ((btOpcionesImpresion)toControlsOpciones["btOpcionesImpresion"]);
            ewcheckbox loChBox = (ewcheckbox)sender;
            lobtOpcionesImpresion.Enabled = loChBox.Checked;

            if (loChBox.Checked)
            {
                _PrintOpciones = null;
                _PrintOpciones = new ewDocPrintFraProcesos();

                if (this is Facturacion)
                {
                    ewcheckbox lochFacturaPorAlbaran = ((ewcheckbox)toControlsOpciones["chUnafacturaporalbar"]);
                    _PrintOpciones._FacturaPorAlbaran = lochFacturaPorAlbaran.Checked;
                }

                lobtOpcionesImpresion._PrintFra = _PrintOpciones;

                if (!_EjecucionInformeConfigurable)
                    lobtOpcionesImpresion.CargarOpcionesImpresion();
            }
            else
            {
                _PrintOpciones = null;
            }
        }

        #endregion

        #region VALIDACION
        /// <summary>
        /// Finds selected detail rows without a billing email, one entry per client and name. If
        /// any exist, the user may continue: the default is Yes, and scheduled tasks continue
        /// without asking. No opens a list of those clients in which Ver cliente opens the client
        /// form, looping until Salir; the method then returns false to stop the run.
        /// </summary>
        private bool Validar_EMail_Clientes(ref DataTable tdtDetalle)
        {
            bool lbResult = true;
            var dtEmails = tdtDetalle.AsEnumerable().Where(sinemail => Convert.ToBoolean(sinemail.Field<bool>("sel")) && string.IsNullOrWhiteSpace(sinemail.Field<string>("email_f")))
                                                    .GroupBy(sinemail => new { Cliente = sinemail.Field<string>("cliente"), Nombre = sinemail.Field<string>("nomcli") })
                                                    .Select(g => new { g.Key.Cliente, g.Key.Nombre })
                                                    .__CopyToDataTable();
            if (dtEmails.Rows.Count > 0)
            {

                var lfrSinEmails = DialogResult.Yes;
                if (!_EjecucionTareaProgramada)
                {
                    lfrSinEmails = functions.FUNCTIONS._MessageBox("Se ha activado la opción de envío de facturas por email pero hay clientes que no tienen asignado " + Environment.NewLine + "email de facturación." +
                                                                Environment.NewLine + Environment.NewLine + "¿Desea continuar?",
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button1,
                                                                DialogResult.Yes, true, "Envío de factura por email");
                }
                if (lfrSinEmails == DialogResult.No)
                {
                    var frmSelClientesSinEmails = new Seleccionar();
                    bool lbSalir = false;

                    frmSelClientesSinEmails._Titulo = "Clientes sin email de facturación";
                    frmSelClientesSinEmails._Boto_Aceptar = true;
                    frmSelClientesSinEmails._Width = 580;
                    frmSelClientesSinEmails._Height = 300;
                    frmSelClientesSinEmails._Texto_Cancelar = "Salir";
                    frmSelClientesSinEmails._Solo_lectura = true;
                    frmSelClientesSinEmails._Redimensionable = false;
                    frmSelClientesSinEmails._Texto_Aceptar = "Ver cliente";
                    frmSelClientesSinEmails._DataTable = dtEmails;

                    do
                    {
                        if (DialogResult.OK == frmSelClientesSinEmails.ShowDialog() && frmSelClientesSinEmails._DataRowSelect != null)
                        {
                            using (var frmCliente = new brinoria.cliente.Forms.frmClientes(new brinoria.cliente.Cliente(Convert.ToString(frmSelClientesSinEmails._DataRowSelect["cliente"]))))
                            {
                                frmCliente.ShowDialog();
                            }
                        }
                        else
                        {
                            lbSalir = true;
                        }
                    }
                    while (!lbSalir);
                    return false;
                }
                else
                {
                    lbResult = true;
                }
            }

            return lbResult;
        }
        #endregion

        #region Procesos
        /// <summary>
        /// The cache time is set to 2 for the duration of the process and back to 0 at its end.
        /// </summary>
        protected override void OnProcessStart()
        {
            DB._SetTimeCacheTo(2);
        }

        protected override void OnProcessEnd()
        {
            DB._SetTimeCacheTo(0);
        }
        #endregion
        #region SET VALUES
        /// <summary>
        /// Presets the options form. It hides the client filter when _Torbetro is on, wires the
        /// print checkbox, sets it and two more checkboxes from the billing configuration keys
        /// impfact2, presprev2 and fechaoper, and sets the end of the date range to today.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (_Torbetro)
            {
                ((ewlabel)toControlsOpciones["ewlabelFiltrarpor"]).Visible = false;
                ((ewcombobox)toControlsOpciones["cmbClienteClientefac"]).Visible = false;
            }

            if (toControlsOpciones.ContainsKey("chImprimirfacturas"))
            {
                ewcheckbox loChekItemPrint = (ewcheckbox)toControlsOpciones["chImprimirfacturas"];
                // The handler is attached before Checked is set, so a change made by the next line
                // goes through lchImprimirFRA_CheckedChanged and builds _PrintOpciones.
                loChekItemPrint.CheckedChanged += new EventHandler((sender, e) => lchImprimirFRA_CheckedChanged(sender, e, toControlsOpciones));
                loChekItemPrint.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("impfact2"));
            }
            if (toControlsOpciones.ContainsKey("chPresentarprevision"))
            {
                ((ewcheckbox)toControlsOpciones["chPresentarprevision"]).Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("presprev2"));
            }
            if (toControlsOpciones.ContainsKey("chVencimientosporfec"))
            {
                ((ewcheckbox)toControlsOpciones["chVencimientosporfec"]).Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("fechaoper"));
            }
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }

            _CerrarForm = false;
        }

        /// <summary>
        /// Hook for derived processes to adjust the delivery note tables; does nothing here.
        /// </summary>
        public virtual void _ActualizarDatosAlbaranes(ref DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {
            return;
        }
        
        /// <summary>
        /// The default series for a client is the sales letter; tcCliente and tcLetraRec do not
        /// affect the result here.
        /// </summary>
        public virtual string _SerieCliente(string tcCliente,string tcLetraVen, string tcLetraRec)
        {
            return tcLetraVen;
        }
        #endregion
    }
}
