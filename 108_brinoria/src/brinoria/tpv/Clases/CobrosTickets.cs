/*
 * Collects a customer's payment against their outstanding TPV sales tickets. Given a customer and
 * an amount handed over, it loads that customer's uninvoiced tickets in the chosen currency and
 * spreads the amount over them oldest first. The user can then adjust each ticket's share, and the
 * class writes the payments to the database and feeds the print reports. Setting the customer,
 * _Entrega, _Divisa or _IncluirAparcados can trigger _Load, which rebuilds _Tickets and resets
 * _Cambio to the full delivery. Each CobrosTicketsEntrega keeps a reference to its parent and
 * takes from, or gives back to, the shared _Cambio pool, so ticket shares and the remaining change
 * always move together. _Save then walks the tickets that carry a nonzero share, recording full
 * payments as invoiced tickets and partial ones as on-account deliveries with an accounting entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.tpv;
using System.ComponentModel;
using brinoria.empresa;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.tpv;
using System.ComponentModel.DataAnnotations;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Clases
{
    /// <summary>
    /// _Error_Message is not declared here and comes from the base class. Validation in _Save and
    /// the ticket setters report problems through it instead of throwing.
    /// </summary>
    public class CobrosTickets : brinoria.ewbase.ewMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region "Declaraciones"

        [DefaultValue("")]
        public string _Operario { get { return _cOperario; } set { _cOperario = value; } }
        [DefaultValue("")]
        public string _Caja { get { return _cCaja; } set { _cCaja = value; } }
        public brinoria.cliente.Cliente _oCliente { get { return _oCli; } set { _oCli = value; } }
        [DefaultValue("")]
        public string _Cliente
        {
            get
            {
                return _cCliente;
            }
            set
            {
                // Used only when wl_torbetro is off. The code is normalised before comparing, and
                // tickets reload only when the code actually changed and a delivery is set.
                if (!_llTorbetro)
                {
                    string lcCodigoCliente = "";
                    // The normalised code is what gets stored and compared, so two inputs that
                    // normalise to the same code do not trigger a reload.
                    lcCodigoCliente = FUNCTIONS._Punto_Por_Ceros(value);
                    if (_oCli == null) { _oCli = new cliente.Cliente(lcCodigoCliente); }
                    else
                    {
                        if (lcCodigoCliente != _cCliente) { _oCli._Codigo = lcCodigoCliente; }
                    }
                    // A reload is wanted only when the new code differs from the stored one and at
                    // least one of them is non-blank. Changing from empty to a code loads;
                    // assigning the same code again does not.
                    bool llLoad = (!string.IsNullOrWhiteSpace(lcCodigoCliente) || !string.IsNullOrWhiteSpace(_cCliente)) && (lcCodigoCliente != _cCliente);
                    _cCliente = lcCodigoCliente;
                    // The ERP code is read from the customer record so that both customer codes
                    // stay in step.
                    _cClienteERP = Convert.ToString(_oCli._Campo("clienteerp"));
                    // With no delivery amount there is nothing to distribute, so the tickets are
                    // not fetched yet.
                    if (llLoad && _nEntrega != 0)
                    {
                        _Load();
                    }
                }
            }
        }
        [DefaultValue("")]
        public string _ClienteERP
        {
            get
            {
                return _cClienteERP;
            }
            set
            {
                // Used only when wl_torbetro is on. The ERP code is padded to the configured length
                // and mapped back to the internal customer code.
                if (_llTorbetro)
                {
                    string lcCodigoCliente = "";
                    string lcClienteERP = "";
                    lcClienteERP = value;
                    // Padding to the width from the longclipro ERP setting lets a typed value
                    // compare equal to the stored fixed-width ERP code, both here and in the
                    // lookup below.
                    lcClienteERP = lcClienteERP.Trim().PadRight(Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro")));
                    bool llLoad = (!string.IsNullOrWhiteSpace(lcClienteERP) || !string.IsNullOrWhiteSpace(_cClienteERP)) && (lcClienteERP != _cClienteERP);
                    _cClienteERP = lcClienteERP;
                    // The internal code is found in gestion clientes by ERP code. That internal
                    // code is what _Load filters tickets on.
                    lcCodigoCliente = Convert.ToString(DB.SQLValor("clientes", "clienteerp", lcClienteERP, "codigo", "gestion"));
                    if (_oCli == null) { _oCli = new cliente.Cliente(lcCodigoCliente); }
                    else
                    {
                        if (lcCodigoCliente != _cCliente) { _oCli._Codigo = lcCodigoCliente; }
                    }
                    _cCliente = lcCodigoCliente;
                    if (llLoad && _nEntrega != 0) { _Load(); }
                }
            }
        }
        [DefaultValue("")]
        public string _FormaCobroTpv { get { return _cFormaCobroTpv; } set { _cFormaCobroTpv = value; } }
        [DefaultValue(0d)]
        public decimal _Entrega
        {
            get { return _nEntrega; }
            set
            {
                bool llLoad = false;
                // The reload flag is raised only on a real change of amount.
                if (value != _nEntrega) { llLoad = true; }
                _nEntrega = value;
                // With llLoad false, LoadTickets empties the ticket list and zeroes the totals.
                // Assigning the same amount again therefore discards the current distribution.
                LoadTickets(llLoad);
            }
        }
        [DefaultValue(false)]
        public bool _IncluirAparcados
        {
            get { return _lIncluirAparcados; }
            set
            {
                // The parked filter is part of the _Load query, so toggling it fetches the tickets
                // again.
                if (value != _lIncluirAparcados)
                {
                    _lIncluirAparcados = value;
                    LoadTickets(true);
                }
            }
        }
        [DefaultValue(0d)]
        public decimal _TotalPendiente { get { return _nTotalPendiente; } }
        [DefaultValue(0d)]
        public decimal _Cambio { get { return _nCambio; } set { _nCambio = value; } }
        public DateTime _Fecha { get { return _dFecha; } set { _dFecha = value; } }
        public List<CobrosTicketsEntrega> _Tickets { get { return _lstTickets; } set { _lstTickets = value; } }
        public string _Divisa
        {
            get { return _lcDivisa; }
            set
            {
                // The currency filters the ticket query, so a change reloads. An unchanged value
                // clears the list, as _Entrega does.
                bool llLoad = _lcDivisa != value;
                _lcDivisa = value;
                LoadTickets(llLoad);
            }
        }
        public decimal _Cotizacion
        {
            get
            {
                // Zero means the rate has not been fetched yet. The latest rate for the currency
                // on _dFecha is then read once and cached until it is set, and _Save refreshes it
                // again.
                if (_lnCotizacion == 0)
                {
                    _lnCotizacion = Divisa._Ultima_Cotizacion(_lcDivisa, _dFecha);
                }
                return _lnCotizacion;
            }
            set { _lnCotizacion = value; }
        }

        /// <summary>
        /// Mask for grand totals, used to format amounts placed in the report filters.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        /// <summary>
        /// wl_torbetro decides whether the customer is given by internal code (_Cliente) or by ERP
        /// code (_ClienteERP). The other setter does nothing.
        /// </summary>
        private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
        private string _lcOperarioTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// _lcMonedaEmpresa stays the company currency. _lcDivisa starts equal to it and can be
        /// changed through _Divisa, and Asiento_Entrega compares the two.
        /// </summary>
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));//LA MONEDA DE LA EMPRESA
        private string _lcDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// wl_factser adds the ticket letter to the returned ticket list, the report numbers and
        /// the accounting description.
        /// </summary>
        private bool _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
        /// <summary>
        /// wl_pverde forces every ticket total to be recomputed from its document in _Load.
        /// </summary>
        private bool _llPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde"));
        private string _cCliente = string.Empty;
        private string _cClienteERP = string.Empty;
        private string _cOperario = string.Empty;
        private string _cCaja = string.Empty;
        private string _cFormaCobroTpv = string.Empty;
        private DateTime _dFecha = DateTime.Today;
        /// <summary>
        /// Sum of the full amounts of the loaded tickets, set only by _Load and zeroed by
        /// LoadTickets and _DescargarDatos.
        /// </summary>
        private decimal _nTotalPendiente = 0.0M;//0.0M es igual a decimal.Zero
        private decimal _nEntrega = 0.0M;//0.0M es igual a decimal.Zero
        /// <summary>
        /// Part of the delivery not yet given to any ticket. Ticket selection and share changes
        /// take from it and give back to it.
        /// </summary>
        private decimal _nCambio = 0.0M;//0.0M es igual a decimal.Zero
        private List<CobrosTicketsEntrega> _lstTickets = new List<CobrosTicketsEntrega>();
        private DocPrintTPVCobrosTickets _oDocPrintTPV;
        private decimal _lnCotizacion;
        private Cliente _oCli;
        private bool _lIncluirAparcados = false;
        #endregion

        #region"Constructores"
        /// <summary>
        /// The delivery is written to the field before the customer is set, so the customer setter
        /// sees a nonzero amount and loads the tickets at once. With a blank customer, nothing is
        /// loaded and tnEntrega is not stored.
        /// </summary>
        public CobrosTickets(string tcCliente, decimal tnEntrega = 0.0M)
            : base()
        {
            // The TPV cash register and operator from the global settings become defaults. Blank
            // settings leave the fields empty, and _Save then rejects the payment.
            if (!string.IsNullOrWhiteSpace(_lcCajaTpv))
            {
                _cCaja = _lcCajaTpv;
            }
            if (!string.IsNullOrWhiteSpace(_lcOperarioTpv))
            {
                _cOperario = _lcOperarioTpv;
            }
            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                _nEntrega = tnEntrega;
                if (!_llTorbetro)
                {
                    _Cliente = tcCliente;
                }
                else
                {
                    _ClienteERP = tcCliente;
                }
            }

        }
        /// <summary>
        /// Only fills in the defaults. Tickets load later, once the caller sets a customer and a
        /// nonzero delivery.
        /// </summary>
        public CobrosTickets() : base()
        {
            if (!string.IsNullOrWhiteSpace(_lcCajaTpv))
            {
                _cCaja = _lcCajaTpv;
            }
            if (!string.IsNullOrWhiteSpace(_lcOperarioTpv))
            {
                _cOperario = _lcOperarioTpv;
            }
        }
        #endregion

        #region "Métodos Públicos"
        public void _Load()
        {
            // Without a customer there is nothing to query, and the current ticket list is left as
            // it is.
            if (string.IsNullOrWhiteSpace(_cCliente))
            {
                return;
            }
            /* antes de añadir una nueva entrega, traemos los cobros, tanto nuestros como de ew, todavía no realizadas,
             aunque estén parcialmente cubiertas por lo que se ha incluido en la entrega, de momento
             ew las hace full **************/
            decimal lnTotalPendiente = 0.0M;//0.0M es igual a decimal.Zero
            // loCobrosTPV receives one row per sales ticket of this customer. Each row has
            // tipo_doc 1, a blank invoice, a nonzero amount and the current currency, and parked
            // ones are included only on request. The row carries the sum of its VAT-inclusive line
            // amounts, oldest first.
            DataTable loCobrosTPV = new DataTable();
            DataTable loCobradosErp = new DataTable();
            DB.SQLExec("select a.empresa, b.caja, b.tipo_doc, b.ejercicio, a.letra, a.numero as ticket, sum(c.importeiva) as importe, " +
                "a.pronto, a.iva_inc, a.divisa , cli.recargo, a.fecha, a.numero " +
            "from ((" + DB.SQLDatabase("tpv", "c_albven") + " b " +
                "inner join " + DB.SQLDatabase("gestion", "c_albven") + " a on b.empresa=a.empresa AND b.numero=a.numero AND b.letra=a.letra) " +
                " inner join " + DB.SQLDatabase("gestion", "d_albven") + " c on a.empresa=c.empresa and a.numero=c.numero and a.letra=c.letra)" +
                " inner join " + DB.SQLDatabase("gestion", "clientes") + " cli on a.cliente=cli.codigo " +
            "where a.empresa=" + DB.SQLString(_lcEmpresa) +
            " and b.ejercicio=" + DB.SQLString(_lcAny)
            + " and b.tipo_doc=1 "
            + (_lIncluirAparcados ? "" : " and b.aparcado=" + DB.SQLFalse())
            + "and a.cliente=" + DB.SQLString(_cCliente) +
            " and a.factura=" + DB.SQLString(new String(' ', 10)) +
            " and a.importe!=0 and a.divisa=" + DB.SQLString(_lcDivisa) +
            " group by a.empresa,a.numero,a.letra,b.caja,b.tipo_doc,b.ejercicio,a.letra,a.numero,a.pronto,a.iva_inc, a.divisa, cli.recargo, a.fecha order by a.fecha",
                ref loCobrosTPV);

            // One TPV document object is reused for every ticket that needs it, and its data are
            // released after each use.
            dynamic loDocVentTPV = new brinoria.docventatpv.obveVanTPV();
            foreach (DataRow item in loCobrosTPV.Rows)
            {
                // The summed line amounts are kept only in the plain case. The total is taken from
                // the document footer instead when any of these holds: a prompt-payment discount,
                // prices without VAT included, a customer with surcharge, a character at index 9
                // of the number other than 'T', or wl_pverde on.
                if (Convert.ToDecimal(item["pronto"]) != 0 || !Convert.ToBoolean(item["iva_inc"]) || Convert.ToBoolean(item["recargo"])
                     || Convert.ToString(item["numero"]).Substring(9, 1) != "T" || _llPVerde)
                {
                    loDocVentTPV._Load(_lcEmpresa, Convert.ToString(item["numero"]), Convert.ToString(item["letra"]));
                    item["importe"] = loDocVentTPV._TotalDocumento._Pie;

                    // DescargarDatos del documento tpv
                    loDocVentTPV._DescargarDatos();
                }
            }

            // Sums what earlier partial payments already collected per ticket: tikets rows of tipo
            // 2, net of change, for tickets still without invoice. The number is trimmed and
            // left-padded to 10 so it matches the c_albven number in the join below.
            string Sql = "select t.ejercicio, t.empresa, t.letra, "
                + DB.SQLPadl(DB.SQLAlltrim("t.numero"), 10) + " as numero, "
                + " sum(t.entrega-t.cambio_e) as cobrado " +
                " from " + DB.SQLDatabase("tpv", "tikets") + " t inner join " + DB.SQLDatabase("gestion", "c_albven") + " c on c.empresa=t.empresa " +
                "and c.numero=t.numero+'          ' and c.letra = t.letra where t.empresa="
                + DB.SQLString(_lcEmpresa) + " and t.tipo=2 and t.ejercicio=" + DB.SQLString(_lcAny.Trim().PadRight(15))
                + " and c.factura=" + DB.SQLString(new String(' ', 10)) +
                " group by t.ejercicio, t.empresa, t.numero, t.letra";
            DB.SQLExec(Sql, ref loCobradosErp);

            // Left join in memory, so tickets with no earlier payments count zero collected.
            // imp_or is the ticket total minus that amount: importe 80 with 30 collected gives
            // imp_or 50 while importe stays 80. Rows whose total is not positive are dropped.
            var Resultado = from c in loCobrosTPV.AsEnumerable()
                            join d in loCobradosErp.AsEnumerable()
                            on new { ejercicio = c.Field<string>("ejercicio"), empresa = c.Field<string>("empresa"), numero = c.Field<string>("numero"), letra = c.Field<string>("letra") }
                            equals new { ejercicio = d.Field<string>("ejercicio"), empresa = d.Field<string>("empresa"), numero = d.Field<string>("numero"), letra = d.Field<string>("letra") }
                            into Cobrados
                            from itemCobrados in Cobrados.DefaultIfEmpty()
                            where c.Field<decimal>("importe") > 0
                            orderby c.Field<DateTime>("fecha")
                            select new
                            {
                                ejercicio = c.Field<string>("ejercicio"),
                                letra = c.Field<string>("letra"),
                                ticket = c.Field<string>("ticket"),
                                fecha = c.Field<DateTime>("fecha"),
                                importe = c.Field<decimal>("importe"),
                                imp_or = (c.Field<decimal>("importe")) - (itemCobrados == null ? 0.0M : itemCobrados.Field<decimal>("cobrado")),
                                numero = c.Field<string>("numero")
                            };


            // The pending total adds the full ticket amounts, not the remainders in imp_or.
            var Sum = Resultado.Select(p => p.importe).Sum();
            lnTotalPendiente = Sum;
            _nTotalPendiente = lnTotalPendiente;
            // The whole delivery starts unassigned, and the selections below use it up.
            _nCambio = _nEntrega;
            _lstTickets.Clear();
            CobrosTickets.CobrosTicketsEntrega loCobro = null;
            foreach (var item in Resultado)
            {
                loCobro = new CobrosTickets.CobrosTicketsEntrega(this);
                loCobro._Ejercicio = item.ejercicio;
                loCobro._Letra = item.letra;
                loCobro._Ticket = item.ticket;
                loCobro._Fecha = Convert.ToDateTime(item.fecha);
                loCobro._Imp_Or = item.imp_or;
                loCobro._Importe = item.importe;
                loCobro._Numero = item.numero;
                // Tickets are selected oldest first while change remains, each taking the smaller
                // of the change and its importe. Delivery 100 over tickets of 60, 50 and 30: the
                // first takes 60, the second takes 40 and is partial, and the third stays
                // unselected because _Cambio is 0. _Importe is set before _Sel because the
                // selection reads it.
                if (_nCambio > 0.0M && loCobro._Importe != 0.0M)
                {
                    loCobro._Sel = true;
                }
                _lstTickets.Add(loCobro);
            }
        }
        public void _RecalcularEntregaTickets()
        {
            // Selected tickets with a partial share give back their share and take it again, in
            // list order. This lets change freed by a deselected ticket reach them. The set is
            // copied with ToList before any share changes, because the filter reads _Entrega.
            var SeleccionadosQueDebenRecalcularEntrega = _lstTickets
                            .Where(tick => tick._Sel
                                            && tick._Importe != tick._Entrega
                                            && tick._Entrega != 0.0M);
            if (SeleccionadosQueDebenRecalcularEntrega != null)
            {
                SeleccionadosQueDebenRecalcularEntrega.ToList().ForEach(tick => tick._RecalcularEntrega());
            }
        }
        /// <summary>
        /// Returns false with _Error_Message set, writing nothing, when the register, operator,
        /// payment method or its ledger account is missing. Otherwise it returns true after the
        /// loop. The ref arguments give back the summed full amounts, the summed shares and the
        /// comma-separated ticket list.
        /// </summary>
        public bool _Save(ref decimal tnImportePendiAlb, ref decimal tnImporteEntregas, ref string tcTickets, ref string tcRecibo)
        {
            string lcFactura = "";
            string lcAsiento = "";
            string lcNuevaCuenta = "";
            DataTable loTemporal = new DataTable();
            decimal lnEntrega = 0.0M;//0.0M es igual a decimal.Zero
            int lnLinea = 0;
            int lnIdentificacion = 0;

            tnImportePendiAlb = 0.0M;
            tnImporteEntregas = 0.0M;
            tcTickets = "";
            _Error_Message = "";

            if (string.IsNullOrWhiteSpace(_cCaja))
            {
                _Error_Message = "No ha declarado código de caja TPV.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_cOperario))
            {
                _Error_Message = "No ha declarado código de operario.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_cFormaCobroTpv))
            {
                _Error_Message = "No ha declarado la forma de cobro TPV para las entregas a realizar.";
                return false;
            }

            // The payment method's ledger account from tpv f_cobros is used in the accounting
            // entry, the entregas rows and the tikets rows.
            lcNuevaCuenta = Convert.ToString(DB.SQLValor("f_cobros", "codigo", _cFormaCobroTpv, "cuenta", "tpv"));
            if (string.IsNullOrWhiteSpace(lcNuevaCuenta))
            {
                _Error_Message = "La cuenta contable para la forma de cobro '" + _cFormaCobroTpv + "' no está declarada.";
                return false;
            }
            // The rate is read again for the current currency and date, replacing any cached or
            // manually set value, so every row written in this save uses the same rate.
            _lnCotizacion = Divisa._Ultima_Cotizacion(_lcDivisa, _dFecha);
            foreach (var loTicket in _lstTickets)
            {
                // Only tickets with a share are processed, and only these count in the returned
                // totals.
                if (loTicket._Entrega != 0.0M)
                {
                    if (_llFactSer)
                    {
                        tcTickets = tcTickets + loTicket._Letra.Trim() + "-" + loTicket._Ticket.Trim() + ",";
                    }
                    else
                    {
                        tcTickets = tcTickets + loTicket._Ticket.Trim() + ",";
                    }
                    // tcRecibo holds the letter plus the ticket number padded to 8 only while one
                    // ticket has a share. A second such ticket empties it.
                    lnIdentificacion += 1;
                    if (lnIdentificacion == 1)
                    {
                        tcRecibo = loTicket._Letra.Trim() + loTicket._Ticket.Trim().PadLeft(8);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(tcRecibo))
                        {
                            tcRecibo = "";
                        }
                    }
                    // Checks that the sales ticket exists in gestion c_albven. If it does not,
                    // nothing is written for it, but its amounts still count in the returned
                    // totals.
                    DB.SQLExec("select numero from " + DB.SQLDatabase("gestion", "c_albven") + " where empresa=" + DB.SQLString(_lcEmpresa)
                    + " and numero=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + " and letra=" + DB.SQLString(loTicket._Letra), ref loTemporal);
                    if (loTemporal.Rows.Count > 0)
                    {
                        // Highest line already used in tpv tikets for this ticket, or 0 when there
                        // is none. The new tikets row goes one past it.
                        DB.SQLExec("select ejercicio,empresa,numero,letra,max(linea) as maxim from "
                            + DB.SQLDatabase("tpv", "tikets") + " where empresa=" +
                        DB.SQLString(_lcEmpresa) + " and numero=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10))
                        + " and letra=" + DB.SQLString(loTicket._Letra) + " and ejercicio=" + DB.SQLString(loTicket._Ejercicio) + " group by ejercicio,empresa,numero,letra", ref loTemporal);
                        lnLinea = loTemporal.Rows.Count > 0 ? Convert.ToInt32(loTemporal.Rows[0]["Maxim"]) : 0;
                        // A partial payment becomes an on-account delivery. The accounting entry
                        // is posted first so its number can be stored in both the entregas and the
                        // tikets rows.
                        if (loTicket._L_Ent)
                        {
                            lcAsiento = Asiento_Entrega(_dFecha, loTicket._Ticket.Trim().PadLeft(10), loTicket._Letra, loTicket._Entrega, lcNuevaCuenta);
                            DB.SQLExec("select empresa,albaran,letra,max(linea) as maxim from " +
                            DB.SQLDatabase("gestion", "entregas") + " where empresa=" + DB.SQLString(_lcEmpresa)
                            + " and albaran=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + " and letra=" + DB.SQLString(loTicket._Letra) + " group by empresa,albaran,letra", ref loTemporal);
                            // lnLinea is replaced by the highest entregas line. For partial
                            // payments, both the entregas row and the tikets row below therefore
                            // use that number plus one.
                            lnLinea = loTemporal.Rows.Count > 0 ? Convert.ToInt32(loTemporal.Rows[0]["Maxim"]) : 0;
                            // The importe column holds the share in the company currency and
                            // importediv holds it as entered. In a foreign currency, a share of 50
                            // is converted with _lnCotizacion for importe while 50 goes to
                            // importediv.
                            if (_lcDivisa != EW_GLOBAL._Moneda._Codigo)
                            {
                                lnEntrega = Divisa._Convertir_Importe_Moneda(
                                                                            loTicket._Entrega, _lcDivisa,
                                                                            EW_GLOBAL._Moneda._Codigo,
                                                                            _lnCotizacion);
                            }
                            else
                            {
                                lnEntrega = loTicket._Entrega;
                            }
                            DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "entregas") +
                                  " (empresa,albaran,letra,linea,importe,importediv,divisa,cambio,asi,cuenta,fecha) values (" +
                                  DB.SQLString(_lcEmpresa) + ", " +
                                  DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + "," +
                                  DB.SQLString(loTicket._Letra) + "," +
                                  DB.SQLString(lnLinea + 1) + "," +
                                  DB.SQLString(lnEntrega) + "," +
                                  DB.SQLString(loTicket._Entrega) + "," +
                                  DB.SQLString(_lcDivisa) + "," +
                                  DB.SQLString(_lnCotizacion) + "," +
                                  DB.SQLString(lcAsiento) + "," +
                                  DB.SQLString(lcNuevaCuenta) + "," +
                                  DB.SQLString(_dFecha) + ")");

                        }
                        //6-10-2018 no siempre existe una misma letra para todos los tickets del cobro multiple, así es que forzamos la 
                        // grabación de la misma letra que la tpe_lin.
                        if (DB.SQLExec("insert into " + DB.SQLDatabase("tpv", "tikets") +
                                " (usuario,empresa,numero,letra,caja,ejercicio,cuenta,forma_cob,asi,importe,entrega,tipo,cotizacion,cambio,cambio_e,moneda,linea,operario,fecha) values ('PROCESO COBRO CLIENTE'," +
                                DB.SQLString(_lcEmpresa) + ", " +
                                DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + "," +
                                DB.SQLString(loTicket._Letra) + "," +
                                DB.SQLString(_cCaja) + "," +
                                DB.SQLString(loTicket._Ejercicio) + "," +
                                DB.SQLString(lcNuevaCuenta) + "," +
                                DB.SQLString(_cFormaCobroTpv) + "," +
                                DB.SQLString((loTicket._L_Ent ? lcAsiento : "")) + "," +
                                DB.SQLString(loTicket._Entrega) + "," +
                                DB.SQLString(loTicket._Entrega) + "," +
                                DB.SQLString((loTicket._L_Ent ? 2 : 1)) + "," +
                                DB.SQLString(_lnCotizacion) + "," +
                                DB.SQLString((loTicket._L_Ent && loTicket._Entrega > loTicket._Importe ? loTicket._Entrega - loTicket._Importe : 0.0M)) +
                                ", " + DB.SQLString(0) + "," +
                                DB.SQLString(_lcDivisa) + "," +
                                DB.SQLString(lnLinea + 1) + "," +
                                DB.SQLString(_cOperario) + "," +
                                DB.SQLString(_dFecha) + ")") && !loTicket._L_Ent)
                        {
                            // Runs only when the tikets row was inserted and the ticket is paid in
                            // full. That row gets tipo 1 for full and tipo 2 for partial payments,
                            // and _Load sums only tipo 2. The ticket is then marked invoiced with
                            // 'T' plus today's two-digit year, month and day, which removes it
                            // from later _Load results because they need a blank invoice.
                            lcFactura = "T" + DateTime.Today.Year.ToString().Substring(2, 2) + DateTime.Today.Month.ToString().Trim().PadLeft(2, '0') + DateTime.Today.Day.ToString().Trim().PadLeft(2, '0');
                            DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_albven") + " set factura=" + DB.SQLString(lcFactura) + " where empresa="
                                + DB.SQLString(_lcEmpresa) + " and numero=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + " and letra=" + DB.SQLString(loTicket._Letra));

                            // A fully paid ticket is also taken out of the parked state in the tpv
                            // copy of the document.
                            DB.SQLExec("update " + DB.SQLDatabase("tpv", "c_albven") + " set aparcado=" + DB.SQLFalse() + " where ejercicio=" +
                                DB.SQLString(loTicket._Ejercicio) + " and empresa=" + DB.SQLString(_lcEmpresa) + " and numero=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + " and letra=" + DB.SQLString(loTicket._Letra));
                        }
                        // Una vez generados los asientos de la entrega anulamos la opción de exportar para no machacar el documento TPV con el específico de SageCloud RST que no distingue multiples entregas. 
                        DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_albven") + "  set exportar = null  where empresa=" + DB.SQLString(_lcEmpresa) + " and  numero=" + DB.SQLString(loTicket._Ticket.Trim().PadLeft(10)) + " and  letra=" + DB.SQLString(loTicket._Letra));
                    }
                    // Added for every ticket with a share, whether or not its document was found.
                    tnImportePendiAlb = tnImportePendiAlb + loTicket._Importe;
                    tnImporteEntregas = tnImporteEntregas + loTicket._Entrega;
                }
            }
            // Drops the comma left after the last ticket.
            if (tcTickets.Length > 0 && tcTickets.Substring(tcTickets.Length - 1, 1) == ",")
            {
                tcTickets = tcTickets.Substring(0, tcTickets.Length - 1);
            }
            return true;
        }
        /// <summary>
        /// Clears customer, register, operator, payment method, amounts, date, parked flag and
        /// tickets directly through the fields, so no reload runs. The currency, the cached rate
        /// and _nCambio keep their values.
        /// </summary>
        public void _DescargarDatos()
        {
            _oCli = null;
            _cFormaCobroTpv = string.Empty;
            _cCaja = string.Empty;
            _cOperario = string.Empty;
            _cCliente = string.Empty;
            _cClienteERP = string.Empty;
            _nEntrega = 0.0M;
            _nTotalPendiente = 0.0M;
            _dFecha = DateTime.Today;
            _lIncluirAparcados = false;
            _lstTickets.Clear();
        }
        #endregion




        #region "Métodos Privados"
        /// <summary>
        /// Reloads only when a trigger changed, a delivery is set and a customer is known. Every
        /// other case empties the list and zeroes the pending total and the change, so a zero
        /// delivery always leaves no tickets.
        /// </summary>
        private void LoadTickets(bool tlChange)
        {
            if (tlChange && _nEntrega != 0 && !string.IsNullOrWhiteSpace(_cCliente))
            {
                _Load();
            }
            else
            {
                if (_lstTickets.Count > 0)
                {
                    _lstTickets.Clear();
                }
                _nTotalPendiente = 0.0M;
                _nCambio = 0.0M;
            }
        }
        /// <summary>
        /// Posts a two-line entry: a debit on the payment method's account and a credit on the
        /// customer code used as account, both for tnEntrega. Amounts go into the currency columns
        /// when _lcDivisa differs from the company currency. Returns the entry number of the first
        /// line once saved, or an empty string if saving fails.
        /// </summary>
        private string Asiento_Entrega(DateTime tdFecha, String tcNumero, string tcLetra, decimal tnEntrega, string tcCuentaCob)
        {
            string lcTextoSerie = "";
            string lcDescripcion;
            string lcAsiIesCli = string.Empty;
            bool lllDivisa = _lcDivisa != _lcMonedaEmpresa;
            if (_llFactSer)
            {
                lcTextoSerie = tcLetra.Trim();
            }
            else
            {
                lcTextoSerie = "";
            }
            // With wl_factser on, letter 'A' and number '15', the text is 'ENTREGA A CUENTA ALB.
            // A/15 '. Without it, the letter and the slash are omitted.
            lcDescripcion = "ENTREGA A CUENTA ALB. " + lcTextoSerie + (_llFactSer ? "/" : "") + tcNumero.Trim() + " ";
            Asientos oAsiento = new Asientos();
            oAsiento._Fecha = tdFecha;
            oAsiento._Divisa = _lcDivisa;
            if (lllDivisa)
            {
                Divisa._Ultima_Cotizacion(_lcDivisa, tdFecha);
            }
            var _lineaAsientoFormaCobro = oAsiento._AddLinea();
            _lineaAsientoFormaCobro._Cuenta = tcCuentaCob;
            // Only the payment-method line adds the customer code to the shared description.
            _lineaAsientoFormaCobro._Definicion = (string)(lcDescripcion + _cCliente);

            if (lllDivisa)
            {
                _lineaAsientoFormaCobro._DebeDiv = tnEntrega;
            }
            else
            {
                _lineaAsientoFormaCobro._Debe = tnEntrega;
            }
            var _lineaAsientoCliente = oAsiento._AddLinea();
            _lineaAsientoCliente._Cuenta = _cCliente;
            _lineaAsientoCliente._Definicion = lcDescripcion;
            if (lllDivisa)
            {
                _lineaAsientoCliente._HaberDiv = tnEntrega;
            }
            else
            {
                _lineaAsientoCliente._Haber = tnEntrega;
            }
            if (oAsiento._Save())
            {
                lcAsiIesCli = oAsiento._Lineas[0]._Asi;
            }
            return lcAsiIesCli;
        }
        #endregion


        #region "Implementación DocPrint"
        /// <summary>
        /// Always reports the session company, and assignments are ignored.
        /// </summary>
        public string _Empresa { get { return _lcEmpresa; } set { } }
        /// <summary>
        /// Created on first use with the copy count from the company's TPV settings. A value of any
        /// other type passed to the setter is ignored.
        /// </summary>
        public IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVCobrosTickets(this);
                    _oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes;
                };
                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVCobrosTickets)
                {
                    this._oDocPrintTPV = (DocPrintTPVCobrosTickets)value;
                }
            }
        }
        string IDocumentoImprimible._Fecha { get { return _Fecha.ToString(EW_GLOBAL._CustomFormatDate); } }
        string IDocumentoImprimible._Nombre
        {
            get
            {
                return "ENTREGA";
            }
        }
        public string _ReportBase { get { return "ENTREGA"; } set { } }
        public string _ReportTitlePreview { get { return this._Nombre; } set { } }

        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }
        /// <summary>
        /// Starts from the company's report filters. It adds the register and operator codes and
        /// names, the delivery formatted with the totals mask as both delivery and charged amount,
        /// zero change, the payment method name and empty currency fields. The time comes from
        /// _Fecha.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            FormasCobro loFormasCobro = new FormasCobro();
            Dictionary<string, object> ldicParametros = new Dictionary<string, object>();
            // Wraps the .NET mask into a String.Format placeholder, used for every amount below.
            String lcMascaraFinal = "{0:" + loMascaraImport._Mascara_Net + "}";
            String lcCaja = DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();
            String lcOperario = DB.SQLValor("OPERARIO", "CODIGO", _Operario.Trim(), "NOMBRE", "COMUNES").ToString();
            Dictionary<string, object> ldicEmpresa = brinoria.empresa.Empresa._NewEmpresa(_Empresa)?._Obtener_Filtros_SageReports(null);
            // wn_Tipo carries the numeric value of MovCaja.TipoCobro.EntregasAlbaranes as text.
            ldicEmpresa.Add("wn_Tipo", Convert.ToInt32(MovCaja.TipoCobro.EntregasAlbaranes).ToString());
            ldicEmpresa.Add("wl_Paylink", Convert.ToString(EW_GLOBAL._GetVariable("wl_paylink")));
            ldicEmpresa.Add("wc_Hora", _Fecha.ToShortTimeString());
            ldicEmpresa.Add("wc_Caja", _Caja);
            ldicEmpresa.Add("wc_Operario", _Operario);
            ldicEmpresa.Add("wc_NombreCaja", lcCaja);
            ldicEmpresa.Add("wc_NombreOperario", lcOperario);
            ldicEmpresa.Add("wc_EntregaCobro", string.Format(lcMascaraFinal, _Entrega));
            ldicEmpresa.Add("wc_CambioCobro", string.Format(lcMascaraFinal, 0));


            string lcDivisa, lcImportedivisa;
            lcDivisa = lcImportedivisa = "";

            loFormasCobro._Codigo = _FormaCobroTpv;
            ldicEmpresa.Add("wc_FormasCobro", loFormasCobro._Nombre);
            ldicEmpresa.Add("wc_ImporteCobro", string.Format(lcMascaraFinal, _Entrega));
            ldicEmpresa.Add("wc_Divisas", lcDivisa);
            ldicEmpresa.Add("wc_ImporteDivisas", lcImportedivisa);
            return ldicEmpresa;
        }
        /// <summary>
        /// Returns a single summary row over the tickets with a positive share, or an empty table
        /// with the columns when there are none. Tickets of 60 and 50 with shares 60 and 40 and
        /// nothing collected before give TOTAL 110 (sum of imp_or), 100 in the three delivery
        /// columns, and PENDIENTE 110 - 100 = 10.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable loDataTable = new DataTable();
            string lcNumeros;
            decimal lnTotalEntregas, lnTotal, lnTotalOriginal;
            ewMascara loMascaraImport = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            FormasCobro loFormasCobro = new FormasCobro();
            Operario loOperario = new Operario(_Operario);
            Divisa loDivisa = new Divisa(_lcDivisa);

            loDataTable.Columns.Add("FECHA");
            loDataTable.Columns.Add("OPERARIO");
            loDataTable.Columns.Add("NOMBRE_OPERARIO");
            loDataTable.Columns.Add("CAJA");
            loDataTable.Columns.Add("NOMBRE_CAJA");
            loDataTable.Columns.Add("FORMACOBRO");
            loDataTable.Columns.Add("NOMBRE_FORMACOBRO");
            loDataTable.Columns.Add("TOTAL");//Esto es el importe de cobro, calculado en resumen cobros a partidr de la interrogación
            loDataTable.Columns.Add("DEVOLUCION");
            loDataTable.Columns.Add("NOMBRE_DIVISA");
            loDataTable.Columns.Add("ENTREGA_CAMBIO");
            loDataTable.Columns.Add("SUMA_ENTREGAS");
            loDataTable.Columns.Add("PENDIENTE");
            loDataTable.Columns.Add("TICKETSENTREGA");
            loDataTable.Columns.Add("NUMERO");
            loDataTable.Columns.Add("TOTAL_ENTREGAS");

            String lcCaja = DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();

            // The mask is stored on the amount columns as an extended property named Mascara for
            // the report to format them.
            loDataTable.Columns["TOTAL"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            loDataTable.Columns["TOTAL_ENTREGAS"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            loDataTable.Columns["ENTREGA_CAMBIO"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            loDataTable.Columns["SUMA_ENTREGAS"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            loDataTable.Columns["PENDIENTE"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);


            List<CobrosTickets.CobrosTicketsEntrega> loTickets = _Tickets.Where(loCobro => loCobro._Entrega > decimal.Zero).ToList();

            if (loTickets.Count > 0)
            {

                lnTotalEntregas = loTickets.Select(loCobro => loCobro._Entrega).Sum();
                lnTotal = loTickets.Select(loCobro => loCobro._Importe).Sum();
                lnTotalOriginal = loTickets.Select(loCobro => loCobro._Imp_Or).Sum();
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                {
                    // The ticket list is joined with ' , ', with letters included only when
                    // wl_factser is on.
                    lcNumeros = string.Join(" , ", loTickets.Select(a => a._Letra.Trim() + "-" + a._Ticket.Trim()));
                }
                else
                {
                    lcNumeros = string.Join(" , ", loTickets.Select(a => a._Ticket));
                }

                DataRow loRow = loDataTable.NewRow();
                loFormasCobro._Codigo = _FormaCobroTpv;
                loRow["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                loRow["OPERARIO"] = _Operario;
                loRow["NOMBRE_OPERARIO"] = loOperario._Nombre;
                loRow["CAJA"] = _Caja;
                loRow["NOMBRE_CAJA"] = lcCaja;
                loRow["DEVOLUCION"] = false;
                loRow["TOTAL"] = lnTotalOriginal;
                loRow["NOMBRE_DIVISA"] = loDivisa._Nombre;
                loRow["ENTREGA_CAMBIO"] = lnTotalEntregas;
                loRow["SUMA_ENTREGAS"] = lnTotalEntregas;
                loRow["TOTAL_ENTREGAS"] = lnTotalEntregas;
                loRow["PENDIENTE"] = lnTotal - lnTotalEntregas;
                loRow["FORMACOBRO"] = _FormaCobroTpv;
                loRow["NOMBRE_FORMACOBRO"] = loFormasCobro._Nombre;
                // TICKETSENTREGA is always left empty.
                loRow["TICKETSENTREGA"] = "";
                loRow["NUMERO"] = lcNumeros;

                loDataTable.Rows.Add(loRow);

            }
            return loDataTable;
        }
        #endregion

        #region "Clases privadas"
        /// <summary>
        /// One ticket in the collection. Its share is always taken from the parent's _Cambio, so
        /// the parent given to the constructor must exist before any selection or share is set.
        /// </summary>
        public class CobrosTicketsEntrega
        {
            public CobrosTickets _CobrosTickets { get { return _oCobrosTickets; } set { _oCobrosTickets = value; } }
            [DefaultValue(false)]
            public bool _Sel
            {
                get { return _lSel; }
                set
                {
                    // The selection work runs only on a change, and before _lSel is updated. After
                    // a deselection, other partial tickets can take the freed change.
                    bool llCalcularEntrega = !(value == _lSel);
                    if (llCalcularEntrega)
                    {
                        CalcularEntrega(value);
                    }
                    _lSel = value;
                    if (llCalcularEntrega && !_lSel)
                    {
                        _oCobrosTickets._RecalcularEntregaTickets();
                    }
                }
            }
            [DefaultValue("")]
            public string _Ejercicio { get { return _cEjercicio; } set { _cEjercicio = value; } }
            [DefaultValue("  ")]
            public string _Letra { get { return _cLetra; } set { _cLetra = value; } }
            [DefaultValue("            ")]
            public string _Ticket { get { return _cTicket; } set { _cTicket = value; } }
            [DefaultValue("          ")]
            public string _Numero { get { return _cNumero; } set { _cNumero = value; } }
            public DateTime _Fecha { get { return _dFecha; } set { _dFecha = value; } }
            [DefaultValue(0)]
            public decimal _Importe { get { return _nImporte; } set { _nImporte = value; } }
            [DefaultValue(0.0)]
            public decimal _Imp_Or { get { return _nImp_Or; } set { _nImp_Or = value; } }
            [DefaultValue(0.0)]
            public decimal _Entrega
            {
                get { return _nEntrega; }
                set
                {
                    // A share whose sign does not fit the ticket is refused with a message and the
                    // old share is kept. Otherwise the old share goes back to the change, the new
                    // one is capped by the change and by the ticket amount, and the result is
                    // taken out again. With change 20, old share 30, importe 50 and a request of
                    // 60, the change becomes 50, the share becomes 50, it is not partial, and the
                    // change ends at 0.
                    if (value != _nEntrega)
                    {
                        if (_nImporte > 0.0M && value < 0.0M)
                        {
                            _oCobrosTickets._Error_Message = "El importe de entrega debe ser positivo.";
                            return;
                        }
                        if (_nImporte < 0.0M && value > 0.0M)
                        {
                            _oCobrosTickets._Error_Message = "El importe de entrega debe ser negativo.";
                            return;
                        }
                        _oCobrosTickets._Cambio = _oCobrosTickets._Cambio + _nEntrega;
                        decimal lnEntrega = value;
                        if (lnEntrega > _oCobrosTickets._Cambio)
                        {
                            lnEntrega = _oCobrosTickets._Cambio;
                        }
                        if (Math.Abs(lnEntrega) > Math.Abs(_nImporte))
                        {
                            lnEntrega = _nImporte;
                        }
                        _nEntrega = lnEntrega;
                        // _L_Ent marks a partial payment, which _Save records as an on-account
                        // delivery with its accounting entry.
                        _lL_Ent = Math.Abs(_nEntrega) < Math.Abs(_nImporte);
                        _oCobrosTickets._Cambio = _oCobrosTickets._Cambio - _nEntrega;

                    }
                }
            }
            [DefaultValue(false)]
            public bool _L_Ent
            {
                get { return _lL_Ent; }
                set { _lL_Ent = value; }
            }

            private bool _lSel = false;
            private string _cEjercicio = "";
            /// <summary>
            /// Default blank widths: 12 for the ticket, 10 for the number and 2 for the letter.
            /// </summary>
            private string _cTicket = new String(' ', 12);
            private String _cNumero = new String(' ', 10);
            private DateTime _dFecha = DateTime.Today;
            private decimal _nImporte = 0.0M;//0.0M es igual a decimal.Zero
            private decimal _nEntrega = 0.0M;//0.0M es igual a decimal.Zero
            private bool _lL_Ent = false;
            private String _cLetra = new String(' ', 2);
            private decimal _nImp_Or = 0.0M;//0.0M es igual a decimal.Zero
            private CobrosTickets _oCobrosTickets;

            /// <summary>
            /// Returns the whole share to the parent's change and clears the partial flag.
            /// </summary>
            private void DeseleccionarEntrega()
            {
                _oCobrosTickets._Cambio = _oCobrosTickets._Cambio + _nEntrega;
                _nEntrega = 0.0M;//0.0M es igual a decimal.Zero
                _lL_Ent = false;
            }
            /// <summary>
            /// Acts only on a ticket with no share yet, so repeated calls never take change twice.
            /// With no change left, it only sets the parent's message, and the caller still marks
            /// the ticket selected.
            /// </summary>
            private void SeleccionarEntrega()
            {
                if (_nEntrega == 0.0M)//0.0M es igual a decimal.Zero
                {
                    //calculamos la margen máxima que nos permite entregar el tope de lo que cubre el ticket y la marge disponible en cambio
                    if (_oCobrosTickets._Cambio != 0.0M)
                    {
                        // Takes the full amount when the change covers it, otherwise all remaining
                        // change. Change 25 on a ticket of 40 gives a share of 25, partial, with
                        // change 0.
                        if (_oCobrosTickets._Cambio >= _nImporte)
                        {
                            _nEntrega = _nImporte;
                        }
                        else
                        {
                            _nEntrega = _oCobrosTickets._Cambio;
                        }
                        if (Math.Abs(_nEntrega) < Math.Abs(_nImporte))
                        {
                            _lL_Ent = true;
                        }
                        _oCobrosTickets._Cambio = _oCobrosTickets._Cambio - _nEntrega;
                    }
                    else
                    {
                        _oCobrosTickets._Error_Message = "No hay entrega disponible para asignar a tickets";
                    }
                }
            }
            private void CalcularEntrega(bool tlSeleccionar)
            {
                if (tlSeleccionar)
                {
                    SeleccionarEntrega();
                }
                else
                {
                    DeseleccionarEntrega();
                }

            }
            /// <summary>
            /// Releases the share and takes it again. _RecalcularEntregaTickets uses this to top up
            /// partial tickets after change has been freed.
            /// </summary>
            protected internal void _RecalcularEntrega()
            {
                DeseleccionarEntrega();
                SeleccionarEntrega();
            }

            public CobrosTicketsEntrega(CobrosTickets toCobrosTickets)
            {
                _oCobrosTickets = toCobrosTickets;
            }
        }
        #endregion



    }
}
