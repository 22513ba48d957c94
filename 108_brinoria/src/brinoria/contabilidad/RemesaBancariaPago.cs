/*
 * Manages a bank payment remittance. The header lives in GESTION.REMESAPA; its lines are not a
 * table of their own but the matching rows of COMUNES.PREVIS, tied to the remittance by writing
 * its number into their remesa column. Previsiones enter in bulk through addPrevisiones, with
 * _isLoading raised so the line setters skip checks, or one at a time through grid edits, where
 * the Linea setters call validarPrevisionPago and save at once. _Contabilizar maps a posting mode
 * onto the posting routines, and the override generarAsientosPorConcepto builds one journal entry
 * per due date or per account and then marks each previsión paid. _DesContabilizar clears those
 * marks and deletes the entries.
 */
using brinoria.contabilidad.Form;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using brinoria.docscompra;
using brinoria.ewbase.Attributes;
using brinoria.usuario;
using System.Windows.Forms;
using System.Drawing;
using static brinoria.objetos.ewgrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Payment flavour of RemesaBancaria. Inicializar binds it to REMESAPA and to one detail of
    /// previsiones. The protected overrides below supply the payment-side entry listing, grouped
    /// posting and paid-field updates, and the public methods add previsiones, create headers, post
    /// and un-post.
    /// </summary>
    public class RemesaBancariaPago : RemesaBancaria
    {
        #region Propiedades generales
        /// <summary>
        /// _EsquemaSepa and _nEsquemaSepa both carry FieldName("Tiporemesa"), so they are two typed
        /// views of the same stored column. The enum view reads and writes through the integer one.
        /// </summary>
        [FieldName("Tiporemesa")]
        [DisplayName(@"Tipo de esquema SEPA:")]
        [ReportProperty("EsquemaSepa", "", "Tipo de esquema SEPA::")]
        [DefaultValue(TipoEsquemaRemesaSepaPagos.Ninguno), ]
        public TipoEsquemaRemesaSepaPagos _EsquemaSepa
        {
            // Reading can write. An integer with no matching enum member is reassigned as Ninguno
            // through the _nEsquemaSepa setter before the cast, which also rewrites TIPO, so the
            // record may change on a plain read.
            get
            {
                if (!Enum.IsDefined(typeof(TipoEsquemaRemesaSepaPagos), _nEsquemaSepa))
                    _nEsquemaSepa = (int)TipoEsquemaRemesaSepaPagos.Ninguno;
                return (TipoEsquemaRemesaSepaPagos)_nEsquemaSepa;
            }
            // Routing through _nEsquemaSepa keeps the TIPO column in step with the scheme.
            set
            { _nEsquemaSepa = (int)value; }
        }
        [FieldName("Tiporemesa")]
        [DisplayName(@"Tipo de esquema SEPA:")]
        [ReportProperty("EsquemaSepa", "", "Tipo de esquema SEPA::")]
        [DefaultValue(0)]
        public int _nEsquemaSepa
        {
            // Convert.ToInt32 on the raw field value; a null reference converts to 0 rather than
            // throwing.
            get { return Convert.ToInt32(_Campo(GetFieldName("_nEsquemaSepa"))); }
            set
            {
                // Undefined integers are normalised to Ninguno before storing. TIPO is then
                // derived from the stored integer: above 0 gives "D", zero or below gives "I". For
                // example, a scheme whose integer is 2 stores 2 and "D".
                int nValor = value;
                if (!Enum.IsDefined(typeof(TipoEsquemaRemesaSepaPagos), nValor))
                    nValor = (int)TipoEsquemaRemesaSepaPagos.Ninguno;
                _Campo(GetFieldName("_nEsquemaSepa"), nValor);
                _Campo("TIPO", nValor > 0 ? "D" : "I");
            }
        }

        [DefaultValue(false)]
        public bool _Sepa
        {
            get
            {
                // Read-only. It unboxes the raw field straight to int, so it expects the field to
                // hold a boxed int, and it treats any value of 1 or more as a SEPA scheme.
                return ((int)_Campo(GetFieldName("_EsquemaSepa")) >= 1);
            }
        }
        #endregion Propiedades generales

        #region _DocPrint
        public override IDocPrint _DocPrint
        {
            get
            {
                // Built lazily on first read by passing this remittance to the
                // DocPrintRemesaBancariaPago constructor, then cached in xok. The setter replaces
                // the cached printer, and a null assignment makes the next read build a fresh one.
                if (xok == null)
                    xok = (DocPrintRemesaBancariaPago)Activator.CreateInstance(typeof(DocPrintRemesaBancariaPago), this);
                return (DocPrintRemesaBancariaPago)xok;
            }
            set { xok = value; }
        }
        #endregion _DocPrint

        #region Constructores
        public RemesaBancariaPago() : base() { }
        public RemesaBancariaPago(int numero) : base(numero) { }
        #endregion Constructores

        #region Diccionario
        /// <summary>
        /// The single detail instance, created and registered in Inicializar. Grouping for posting,
        /// marking and clearing paid fields, and bulk adding all iterate this object.
        /// </summary>
        private RemesaBancariaDetallePrevis remesaBancariaDetallePrevis;

        /// <summary>
        /// Fixes the record's identity: keyed by EMPRESA and NUMERO in GESTION.REMESAPA, maintained
        /// through frmRemesaBancariaPago, with RemesaBancariaDetallePrevis and its Linea as detail
        /// and line types.
        /// </summary>
        protected override void Inicializar()
        {
            this._TipoRemesaBancaria = TipoRemesaBancaria.Pago;
            this._Clave = "EMPRESA,NUMERO";
            this._DataBase = "GESTION";
            this._Tabla = "REMESAPA";
            this._TituloMantenimiento = "Remesa bancaria de pago";
            this._TituloCabecera = "Remesa bancaria de pago";
            this._TituloMenu = "Remesa bancaria de pago";
            this._Pantalla = "REM_PAGO";//formulario de mantenimiento
            this._FormManteBaseType = typeof(brinoria.contabilidad.Form.frmRemesaBancariaPago);
            
            this._DetalleDocumentoType = typeof(RemesaBancariaDetallePrevis);
            this._TypeLinea = typeof(RemesaBancariaDetallePrevis.Linea);
            // These four values name where the remittance counter lives: the database, the table,
            // the company key column in that table, and the counter column.
            this._cBdTablaContadorRemesa = "GESTION";
            this._cTablaContadorRemesa = "EMPRESA";
            this._cCampoEmpresaTablaContadorRemesa = "CODIGO";
            this._cCampoContadorRemesa = "REMESAPA";

            // The detail is created once and registered with _AddManteTRel.
            // apuntarARemesaTipoDocumento later points detalleDocumento at this same instance, so
            // both references see the same lines.
            this.remesaBancariaDetallePrevis = new RemesaBancariaDetallePrevis();
            this._AddManteTRel(this.remesaBancariaDetallePrevis);
            this._ReportTitlePreview = this._TituloMantenimiento;

            this._ReportBase = "DocumentoRemBancPago";
        }
        #endregion Diccionario

        #region sobreescrituras apuntarARemesaTipoDocumento-obtenerListaAsis
        /// <summary>
        /// Only the Previsiones document type is handled. Any other value leaves detalleDocumento
        /// and the detail and line types exactly as they were.
        /// </summary>
        protected override void apuntarARemesaTipoDocumento(TipoDocumentoRemesa teTipoDocumentoRemesa)
        {
            switch (teTipoDocumentoRemesa)
            {
                case TipoDocumentoRemesa.Previsiones:
                    this.detalleDocumento = remesaBancariaDetallePrevis;
                    this._DetalleDocumentoType = typeof(RemesaBancariaDetallePrevis);
                    this._TypeLinea = typeof(RemesaBancariaDetallePrevis.Linea);
                    break;
            }
        }

        /// <summary>
        /// Collects the journal entry codes tied to this remittance. It first gathers the asi codes
        /// of its previsiones, then, for each one, the asi2 codes that asi_rel links to it in the
        /// current exercise. Duplicates are dropped, so order is first-seen. For example, previs
        /// rows with asi A1, A1, A2 and an asi_rel row A1→R1 give [A1, R1, A2]. With no matching
        /// previs rows the list is empty.
        /// </summary>
        protected override List<string> obtenerListaAsis()
        {
            List<string> lstAsi = new List<string>();

            DataTable dtAsisRel = new DataTable();
            DataTable dtPrevis = new DataTable();
            string lcAsi2 = "";

            // Only rows of this company and remittance whose empresa, factura, proveedor and asi
            // are all non-empty count. Ordering by vencim fixes the order in which codes enter the
            // list.
            DB.SQLExec(@"select asi from " + DB.SQLDatabase("comunes", "previs") +
                       @" where empresa=" + DB.SQLString(this._cEmpresa) +
                       @" and remesa=" + DB.SQLString(this._Numero) +
                       @" and empresa!=" + DB.SQLString("") +
                       @" and factura!=" + DB.SQLString("") +
                       @" and proveedor!=" + DB.SQLString("") +
                       @" and asi!=" + DB.SQLString("") +
                       @" order by vencim", out dtPrevis);

            string lcAsi = "";
            // asi_rel is queried once per previs row, including repeated asi values. The Contains
            // checks keep the list free of duplicates either way.
            foreach (DataRow dtPrevisRow in dtPrevis.Rows)
            {
                lcAsi = Convert.ToString(dtPrevisRow["asi"]);
                if (!lstAsi.Contains(lcAsi))
                    lstAsi.Add(lcAsi);

                // The relation lookup is limited to the exercise in _lcAny and skips rows whose
                // asi2 is a single space.
                DB.SQLExec(@"select asi2 from " + DB.SQLDatabase("gestion", "asi_rel") + @" where
                              ejercicio=" + DB.SQLString(this._lcAny) + @"
                              and asi1=" + DB.SQLString(lcAsi) + @"
                              and asi2!=' '", out dtAsisRel);
                foreach (DataRow dtAsisRelRow in dtAsisRel.Rows)
                {
                    lcAsi2 = Convert.ToString(dtAsisRelRow["asi2"]);
                    if (!lstAsi.Contains(lcAsi2))
                        lstAsi.Add(lcAsi2);
                }
            }

            return lstAsi;
        }
        #endregion sobreescrituras apuntarARemesaTipoDocumento-obtenerListaAsis


        #region sobreescrituras de _GenerarAsientosPorConcepto y _ActualizarCamposCobroPagoEnPrevisiones
        /// <summary>
        /// Posts the remittance as several journal entries. Full lines are grouped by due date or
        /// by supplier account. Each group gets one entry with a credit (H) line to the bank or
        /// discounted-effects account for the group total, plus one debit (D) line per previsión.
        /// After each entry is saved, the previsiones of that group are marked paid. It stops at
        /// the first save or update failure.
        /// </summary>
        protected override bool generarAsientosPorConcepto(AsiRemAgruparPor teAsiRemAgruparPor, AsiRemCtaEfecDesc teAsiRemCtaEfecDesc,
                                              string tcCuentaContableBanco, string tcCuentaContablaEfecDescBanco,
                                              Dictionary<string, List<string>> toDicAsiEfecRemCta, 
                                              ref string tcAsiRemesa,
                                              DateTime? tdFechaAsiento = null)
        {
            bool lbRet = false;

            #region declaraciones
            DateTime ldAux = DateTime.MinValue;
            int aux1y3 = 0;
            string auxfac = "";
            string auxpro = "";
            string lcCuentaPrevis = "";
            int lnOrden;
            int lnPendiente;
            decimal auximp = 0;
            DateTime ldAux2 = DateTime.MinValue;
            List<Tuple<int, string, int, int, int, string>> lstSaveCamposPrevis = new List<Tuple<int, string, int, int, int, string>>();
            // Effect posting applies only when _lEfecRemp is set and _cEfecRemP is not blank. It
            // then switches the debit account to cuentaEfecto and records entry relations after
            // saving.
            bool lbEfecRemPago = this._lEfecRemp && !string.IsNullOrWhiteSpace(this._cEfecRemP);
            // Captured once before the loop. If the caller passed a blank code, tcAsiRemesa is
            // overwritten after every group, so it ends holding the first-line asi of the last
            // group saved.
            bool lbAsiRemesaVacio = string.IsNullOrWhiteSpace(tcAsiRemesa) ? true : false;
            #endregion declaraciones

            // Groups full lines by due date. vencimMax equals the key here, since every line in a
            // group shares the same _Vencim, and it later dates the entry when no explicit date is
            // given.
            var groupRemPrevisPorFechas = (from p in this.remesaBancariaDetallePrevis._Items
                                           where p.Fila_Plena() == true
                                           orderby p._Vencim
                                           group p by p._Vencim
                                             into g
                                           select new { vencim = Convert.ToString(g.Key), importe = g.Sum(x => x._Importe), vencimMax = g.Max(x => x._Vencim), previsiones = g.ToList() }).ToList();

            // Groups full lines by account. The field named vencim actually holds the account
            // code. vencimMax takes the earliest due date in the group. For example, account 400.1
            // with lines due 10/03 (100) and 20/03 (50) yields one group totalling 150 and dated
            // 10/03.
            var groupRemPrevisPorCuenta = (from p in this.remesaBancariaDetallePrevis._Items
                                           where p.Fila_Plena() == true
                                           orderby p._Cuenta
                                           group p by p._Cuenta
                                            into g
                                           select new { vencim = Convert.ToString(g.Key), importe = g.Sum(x => x._Importe), vencimMax = g.Min(x => x._Vencim), previsiones = g.ToList() }).ToList();

            // Both groupings are computed, but only one is walked. Any value other than
            // Vencimiento, including Cuenta, uses the per-account grouping.
            foreach (var grupo in teAsiRemAgruparPor == AsiRemAgruparPor.Vencimiento ? groupRemPrevisPorFechas : groupRemPrevisPorCuenta)
            {
                // An explicit tdFechaAsiento overrides the group date for both the entry and the
                // paid date written to the previsiones.
                ldAux = Convert.ToDateTime(grupo.vencimMax);
                Asientos loAsi = asientoNuevo(tdFechaAsiento == null ? ldAux : Convert.ToDateTime(tdFechaAsiento));

                // The credit line carries the whole group total. NoUtilizarEfecD sends it to the
                // bank account; any other option sends it to the discounted-effects bank account.
                asientoNuevaLinea(loAsi, teAsiRemCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD ? tcCuentaContableBanco : tcCuentaContablaEfecDescBanco, "REMESA DE RECIBOS Nº " + this._Numero.Trim(), 1, "H", grupo.importe);

                // The tuple list is reused across groups and cleared here, so each call to
                // actualizarCamposCobroPagoEnPrevisiones sees only the current group's
                // previsiones.
                lstSaveCamposPrevis.Clear();
                foreach (var rowPrevis in grupo.previsiones)
                {
                    #region obtención valor a usar para buscar las previs pendientes
                    aux1y3 = rowPrevis._Periodo;
                    auxfac = rowPrevis._Factura;
                    auxpro = rowPrevis._Cuenta;
                    lnOrden = rowPrevis._Orden;
                    lnPendiente = rowPrevis._Pendiente;
                    auximp = rowPrevis._Importe;
                    ldAux2 = Convert.ToDateTime(rowPrevis._Vencim);
                    #endregion obtención valor a usar para buscar las previs pendientes

                    // The debit goes to the previsión's supplier account, or to the effects
                    // account derived from it by cuentaEfecto when effect posting is on.
                    if (!lbEfecRemPago)
                        lcCuentaPrevis = rowPrevis._Cuenta;
                    else
                        lcCuentaPrevis = this.cuentaEfecto(rowPrevis._Cuenta);

                    // The description joins the remittance number, the upper-cased trimmed
                    // invoice, the order and the due date in EW_GLOBAL._CustomFormatDate. For
                    // example, remittance 12, invoice ab-7, order 2 gives "REMESA Nº 12 FRA Nº
                    // AB-7/2 " followed by the date.
                    asientoNuevaLinea(loAsi, lcCuentaPrevis, "REMESA Nº " + this._Numero.Trim() + " FRA Nº " + auxfac.ToUpper().Trim() + "/" + lnOrden.ToString().Trim() + " " + ldAux2.ToString(EW_GLOBAL._CustomFormatDate), 1, "D", auximp);

                    // Tuple layout: Item1 periodo, Item2 factura, Item3 orden, Item4 fixed at 0,
                    // Item5 pendiente, Item6 account. actualizarCamposCobroPagoEnPrevisiones reads
                    // Items 1, 2, 3, 5 and 6 back by position.
                    lstSaveCamposPrevis.Add(new Tuple<int, string, int, int, int, string>(aux1y3, auxfac, lnOrden, 0, lnPendiente, auxpro));
                }

                // A failed save returns at once with the entry's own error message. Groups already
                // saved by earlier iterations stay saved, and their previsiones stay marked.
                lbRet = loAsi._Save();
                if (!lbRet)
                {
                    this._Error_Message = loAsi._Mensaje_Error;                    
                    return false;
                }

                // The code of the saved entry's first line identifies this entry when previsiones
                // are marked and when tcAsiRemesa is filled.
                string lcAsiRemesaAux = loAsi._Asi_Primera_Linea();

                if (lbEfecRemPago)
                    this.insertarRegistroAsiRela(loAsi, toDicAsiEfecRemCta);

                if (lbAsiRemesaVacio)
                    tcAsiRemesa = lcAsiRemesaAux;
                                
                // The bank account written to the previsiones is tcCuentaContableBanco even when
                // the credit line used the discounted-effects account. A failure ends the loop
                // with lbRet false.
                lbRet = actualizarCamposCobroPagoEnPrevisiones(lcAsiRemesaAux, tdFechaAsiento == null ? ldAux : Convert.ToDateTime(tdFechaAsiento), tcCuentaContableBanco, null, lstSaveCamposPrevis);
                if (!lbRet)
                    break;
            }
            // lbRet starts false, so a remittance with no full lines creates no entries and
            // reports failure.
            return lbRet;
        }

        /// <summary>
        /// Marks previsiones as paid by the given entry. With no list it walks every full line of
        /// the detail. With a list it looks each tuple up in the detail by periodo, account,
        /// invoice, order and pendiente. It stops at the first failed update, and any exception is
        /// logged and turns into false.
        /// </summary>
        protected override bool actualizarCamposCobroPagoEnPrevisiones(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null, List<Tuple<int, string, int, int, int, string>> tlstPrevisiones = null)
        {
            bool lbRet = true;
            string lcEmpresa = "";
            string lcFactura = "";
            string lcCuentaPrevis = "";
            int lnPeriodo;
            int lnOrden = 0;
            int lnPendiente = 0;
            try
            {
                // The whole-detail path also takes the company from each line, while the list path
                // reads it from the matched line further down.
                if (tlstPrevisiones == null)
                {
                    foreach (RemesaBancariaDetallePrevis.Linea lineaRemPrevis in this.remesaBancariaDetallePrevis)
                    {
                        if (lineaRemPrevis.Fila_Plena())
                        {
                            lcEmpresa = lineaRemPrevis._Empresa;
                            lnPeriodo = lineaRemPrevis._Periodo;
                            lcFactura = lineaRemPrevis._Factura;
                            lcCuentaPrevis = lineaRemPrevis._Cuenta;
                            lnOrden = lineaRemPrevis._Orden;
                            lnPendiente = Convert.ToInt32(lineaRemPrevis._Pendiente);

                            lbRet = actualizarCamposPagoEnPrevis(lcEmpresa, lnPeriodo, lcCuentaPrevis, lcFactura, lnOrden, lnPendiente, tcAsi, tdFechaAsiento, tcCuentaContableBanco);
                            if (!lbRet)
                                break;
                        }
                    }
                }
                else
                {
                    // The key dictionary is built once, then overwritten per tuple before each
                    // _GetItem lookup.
                    Dictionary<string, object> keysValues = new Dictionary<string, object>();
                    keysValues.Add("_Periodo", 0);
                    keysValues.Add("_Cuenta", "");
                    keysValues.Add("_Factura", "");
                    keysValues.Add("_Orden", 0);
                    keysValues.Add("_Pendiente", 0);

                    RemesaBancariaDetallePrevis.Linea lineaRemPrevis;
                    for (int i = 0; i <= tlstPrevisiones.Count - 1; i++)
                    {
                        lnPeriodo = tlstPrevisiones[i].Item1;
                        lcFactura = tlstPrevisiones[i].Item2;
                        lnOrden = tlstPrevisiones[i].Item3;
                        lnPendiente = tlstPrevisiones[i].Item5;
                        lcCuentaPrevis = tlstPrevisiones[i].Item6;

                        keysValues["_Periodo"] = lnPeriodo;
                        keysValues["_Cuenta"] = lcCuentaPrevis;
                        keysValues["_Factura"] = lcFactura;
                        keysValues["_Orden"] = lnOrden;
                        keysValues["_Pendiente"] = lnPendiente;

                        lineaRemPrevis = this.remesaBancariaDetallePrevis._GetItem(keysValues, false);
                        // Tuples with no matching detail line are skipped without affecting the
                        // result.
                        if (lineaRemPrevis != null)
                        {
                            lbRet = actualizarCamposPagoEnPrevis(lineaRemPrevis._Empresa, lineaRemPrevis._Periodo, lineaRemPrevis._Cuenta, lineaRemPrevis._Factura, lineaRemPrevis._Orden, lineaRemPrevis._Pendiente, tcAsi, tdFechaAsiento, tcCuentaContableBanco);
                            if (!lbRet)
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }
            return lbRet;
        }
        #endregion sobreescrituras de _GenerarAsientosPorConcepto y _ActualizarCamposCobroPagoEnPrevisiones


        #region _Show
        public override void _Show()
        {
            // The form is shown before the document is loaded into it. Loading happens only when
            // _Codigo is not blank, so a new remittance opens empty.
            this._FormMante = new frmRemesaBancariaPago(this);
            this._FormMante._Show();
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (this._FormMante != null)
                {
                    this._FormMante._Cargar_Documento();
                }
            }
        }
        #endregion _Show

        #region _Contabilizar
        /// <summary>
        /// Posts the remittance. The date comes from the "fechaasiento" parameter (default today)
        /// and the mode from "formacontabil" (default AsientoUnico). A false result without a
        /// message gets a generic one.
        /// </summary>
        public override bool _Contabilizar(Dictionary<string, object> toDicParametros)
        {
            bool lbRet = true;
            this._Error_Message = "";

            DateTime ldFechaAsiento = DateTime.Today;
            FormaContabilRemesaPago loFormaContabil = FormaContabilRemesaPago.AsientoUnico;

            object objValor;
            if (toDicParametros.TryGetValue("fechaasiento", out objValor))
            {
                // Convert.ToDateTime runs outside the try, so an unconvertible date reaches the
                // caller as an exception.
                ldFechaAsiento = Convert.ToDateTime(objValor);
            }
            if (toDicParametros.TryGetValue("formacontabil", out objValor))
            {
                // The mode is parsed from the value's string form by name or number. An
                // unrecognised name makes Enum.Parse throw outside the try, so it reaches the
                // caller instead of becoming _Error_Message.
                loFormaContabil = (FormaContabilRemesaPago)Enum.Parse(typeof(FormaContabilRemesaPago), objValor.ToString());
            }
            try
            {
                // The per-supplier modes group by Cuenta and the per-due-date modes by
                // Vencimiento. The EfecDto variants use the discounted-effects account, and the
                // NoEfecDto variants use the plain bank account. A mode matched by no case posts
                // nothing and keeps lbRet true.
                switch (loFormaContabil)
                {
                    case FormaContabilRemesaPago.AsientoUnico:
                        lbRet = contabRemPreviAsientoUnico(ldFechaAsiento);
                        break;
                    case FormaContabilRemesaPago.AsientoPorProveedNoEfecDto:
                        lbRet = contabRemPreviAsientoPorConcepto(ldFechaAsiento, AsiRemAgruparPor.Cuenta, AsiRemCtaEfecDesc.NoUtilizarEfecD, null, loFormaContabil);
                        break;
                    case FormaContabilRemesaPago.AsientoPorProveedNoEfecDtoAFechaAsiento:
                        // Same arguments as the previous case. Only the loFormaContabil value
                        // passed through distinguishes the two.
                        lbRet = contabRemPreviAsientoPorConcepto(ldFechaAsiento, AsiRemAgruparPor.Cuenta, AsiRemCtaEfecDesc.NoUtilizarEfecD, null, loFormaContabil);
                        break;
                    case FormaContabilRemesaPago.AsientoPorProveedEfecDto:
                        lbRet = contabRemPreviAsientoPorConcepto(ldFechaAsiento, AsiRemAgruparPor.Cuenta, AsiRemCtaEfecDesc.UtilizarEfecD, null, loFormaContabil);
                        break;
                    case FormaContabilRemesaPago.AsientoPorVencimNoEfecDto:
                        lbRet = contabRemPreviAsientoPorConcepto(ldFechaAsiento, AsiRemAgruparPor.Vencimiento, AsiRemCtaEfecDesc.NoUtilizarEfecD, null, loFormaContabil);
                        break;
                    case FormaContabilRemesaPago.AsientoPorVencimEfecDto:
                        lbRet = contabRemPreviAsientoPorConcepto(ldFechaAsiento, AsiRemAgruparPor.Vencimiento, AsiRemCtaEfecDesc.UtilizarEfecD, null, loFormaContabil);
                        break;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }

            if (!lbRet && string.IsNullOrWhiteSpace(this._Error_Message))
                this._Error_Message = "No se ha podido contabilizar la remesa.";

            return lbRet;
        }

        /// <summary>
        /// Undoes posting. Previsiones are cleared first, which also deletes each one's own entry.
        /// Then the remittance's entry is deleted, _Asi and _Asentada are reset and the header is
        /// saved. The result is true only if both the clearing and the save succeed.
        /// </summary>
        public override bool _DesContabilizar()
        {
            bool lbRet = false;
            bool lbSave = false;

            this._Error_Message = "";

            try
            {
                // A clearing failure does not stop the rest. It only makes the final result false.
                bool lbCamposPrevisiones = this.vaciarCamposPagoEnPrevisiones();

                // The header entry is deleted only when _Asi is set, and the outcome of _Delete is
                // not checked here.
                if (!string.IsNullOrWhiteSpace(this._Asi))
                {
                    Asientos loAsientos = new Asientos(this._Asi, eTipoOrigenAsiento.Defecto);
                    loAsientos._Delete();
                }
                this._Asi = "";
                this._Asentada = false;

                // _lDescontabilizando is raised only around this _Save.
                _lDescontabilizando = true;
                lbSave = this._Save();
                _lDescontabilizando = false;
                if (!lbSave && string.IsNullOrWhiteSpace(this._Error_Message))
                    this._Error_Message = "No se pudieron actualizar los cambios en la remesa.";

                lbRet = lbCamposPrevisiones && lbSave;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }

            return lbRet;
        }

        
        #endregion _Contabilizar


        #region _Comprobaciones_GenerarSepa
        /// <summary>
        /// Comprobaciones generales para poder generar el fichero SEPA
        /// </summary>
        /// <returns></returns>
        public override bool _Comprobaciones_GenerarSepa()
        {
            // The message is reset first, so a message left by base._Comprobaciones_GenerarSepa
            // survives its failure.
            this._Error_Message = "";

            if (!base._Comprobaciones_GenerarSepa())
                return false;

            // After the base checks pass, a SEPA file additionally requires a scheme other than
            // Ninguno.
            if (this._EsquemaSepa == TipoEsquemaRemesaSepaPagos.Ninguno)
            {
                this._Error_Message = "No ha seleccionado el tipo de esquema SEPA para la generación del fichero.";
                return false;
            }
            return true;
        }
        #endregion _Comprobaciones_GenerarSepa

            
        #region _AddPrevisiones
        /// <summary>
        /// Añadir las previsiones de la remesa
        /// </summary>
        /// <param name="taDataRowsPrevis">Previsiones de pago a incluir en la remesa</param>
        /// <param name="toDataRowsPrevisNoAnadidas">Previsiones de pago no incluidas en la remesa.</param>
        /// <param name="tlSave"></param>
        /// <returns></returns>
        public bool _AddPrevisiones(DataRow[] taDataRowsPrevis, out DataRow[] toDataRowsPrevisNoAnadidas, bool tlSave = false)
        {
            // Adds DataRow previsiones to an already loaded remittance and optionally saves it.
            // Rows that cannot be added come back in toDataRowsPrevisNoAnadidas rather than
            // failing the call.
            bool lbAdd = true;
            this._Error_Message = "";
            toDataRowsPrevisNoAnadidas = new DataRow[0];
            try
            {
                #region comprobaciones
                // Requires a loaded remittance number and the Previsiones document type. Either
                // failure returns false before any line is touched.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    this._Error_Message = "No está cargada ninguna remesa a la cual añadir previsiones.";
                    return false;
                }
                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Previsiones)
                {
                    this._Error_Message = "No se permite añadir previsiones a una remesa que no es de tipo documento previsiones.";
                    return false;
                }
                #endregion comprobaciones

                // addPrevisiones itself writes the remittance number into each accepted previs row
                // through _SaveItem, so those rows are linked even when tlSave is false.
                lbAdd = this.addPrevisiones(taDataRowsPrevis, out toDataRowsPrevisNoAnadidas);
                if (!lbAdd)
                    return false;    // no continuar si hay errores.

                if (tlSave)
                {
                    lbAdd = this._Save();
                    if (!lbAdd)
                    {
                        // The save error from _Error_Save wins over whatever message is current. A
                        // generic text is used only when both are empty.
                        if (!string.IsNullOrWhiteSpace(_Error_Save))
                            this._Error_Message = _Error_Save;
                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                            this._Error_Message = "No se han podido añadir las previsiones a la remesa correctamente.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }
            return lbAdd;
        }

        /// <summary>
        /// Same flow as the DataRow overload, but for PrevisionPago objects, with the rejected ones
        /// returned in tolstPrevisNoAnadidas.
        /// </summary>
        public bool _AddPrevisiones(List<brinoria.docscompra.PrevisionPago> toLstPrevis, out List<brinoria.docscompra.PrevisionPago> tolstPrevisNoAnadidas, bool tlSave = false)
        {
            bool lbAdd = true;
            this._Error_Message = "";
            tolstPrevisNoAnadidas = new List<PrevisionPago>();
            try
            {
                #region comprobaciones
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    this._Error_Message = "No está cargada ninguna remesa a la cual añadir previsiones.";
                    return false;
                }
                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Previsiones)
                {
                    this._Error_Message = "No se permite añadir previsiones a una remesa que no es de tipo documento previsiones.";
                    return false;
                }
                #endregion comprobaciones

                lbAdd = this.addPrevisiones(toLstPrevis, out tolstPrevisNoAnadidas);
                if (!lbAdd)
                    return false;    // no continuar si hay errores.

                if (tlSave)
                {
                    lbAdd = this._Save();
                    if (!lbAdd)
                    {
                        if (!string.IsNullOrWhiteSpace(_Error_Save))
                            this._Error_Message = _Error_Save;
                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                            this._Error_Message = "No se han podido añadir las previsiones a la remesa correctamente.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }
            return lbAdd;
        }
        #endregion _AddPrevisiones


        #region _CrearRemesaPrevisiones
        /// <summary>
        /// Crear la cabecera de la remesa e Incluir las previsiones de pago en la remesa
        /// </summary>
        /// <param name="loParamCreaCnf"></param>
        /// <param name="taDataRowsPrevis"></param>
        /// <param name="toDataRowsPrevisNoAnadidas">Previsiones de pago no incluidas en la remesa.</param>
        /// <param name="tlSave">Si se incorpora o no la remesa a la BD.</param>
        /// <returns></returns>
        public bool _CrearRemesaPrevisiones(ParamCreacionRemesaPago loParamCreaCnf, DataRow[] taDataRowsPrevis, out DataRow[] toDataRowsPrevisNoAnadidas, bool tlSave = true)
        {
            // Creates a new header, adds the previsiones and, by default, saves. It fails early if
            // no number can be obtained or adding fails. lbAdd is true on entry, so the header
            // step always runs.
            bool lbAdd = true;
            this._Error_Message = "";
            toDataRowsPrevisNoAnadidas = new DataRow[0];
            try
            {
                if (lbAdd)
                {
                    lbAdd = this.crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbAdd)
                        return false;    // no continuar si hay errores.
                }

                // Rows rejected by addPrevisiones do not fail the call. They only fill
                // toDataRowsPrevisNoAnadidas.
                lbAdd = this.addPrevisiones(taDataRowsPrevis, out toDataRowsPrevisNoAnadidas);
                if (!lbAdd)
                    return false;    // no continuar si hay errores.

                if (tlSave)
                {
                    lbAdd = this._Save();
                    if (!lbAdd)
                    {
                        if (!string.IsNullOrWhiteSpace(_Error_Save))
                            this._Error_Message = _Error_Save;
                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                            this._Error_Message = "No se han podido crear la remesa de pago correctamente.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }
            return lbAdd;
        }

        /// <summary>
        /// List counterpart of the DataRow version, with the same header, add and save sequence and
        /// the same messages.
        /// </summary>
        public bool _CrearRemesaPrevisiones(ParamCreacionRemesaPago loParamCreaCnf, List<brinoria.docscompra.PrevisionPago> toLstPrevis, out List<brinoria.docscompra.PrevisionPago> tolstPrevisNoAnadidas, bool tlSave = true)
        {
            bool lbAdd = true;
            this._Error_Message = "";
            tolstPrevisNoAnadidas = new List<PrevisionPago>();
            try
            {
                if (lbAdd)
                {
                    lbAdd = this.crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbAdd)
                        return false;    // no continuar si hay errores.
                }

                lbAdd = this.addPrevisiones(toLstPrevis, out tolstPrevisNoAnadidas);
                if (!lbAdd)
                    return false;    // no continuar si hay errores.

                if (tlSave)
                {
                    lbAdd = this._Save();
                    if (!lbAdd)
                    {
                        if (!string.IsNullOrWhiteSpace(_Error_Save))
                            this._Error_Message = _Error_Save;
                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                            this._Error_Message = "No se han podido crear la remesa de pago correctamente.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }
            return lbAdd;
        }
        #endregion _CrearRemesaPrevisiones


        #region _Set_GridDetalleRemesaPrevisiones
        /// <summary>
        /// Establece un objeto Mantegrid como grid generador de la remesa de pago
        /// </summary>
        /// <param name="mantegrid"></param>
        public void _Set_GridDetalleRemesaPrevisiones(Mantegrid mantegrid)
        {
            // Binds the detail to the given Mantegrid and applies ajustesVisualesGrid to its inner
            // grid.
            this.remesaBancariaDetallePrevis._Grid = mantegrid;
            var Grid = mantegrid._Grid;
            this.ajustesVisualesGrid(Grid);
        }
        #endregion _Set_GridDetalleRemesaPrevisiones


        #region _ShowDialog
        /// <summary>
        /// Mostrar un formulario modal de mantenimiento de remesa de pago
        /// </summary>
        public void _ShowDialog()
        {
            // Unlike _Show, the document is loaded before the form opens, and it opens modally
            // through FormBaseDocumento.ShowDialog.
            this._FormMante = new frmRemesaBancariaPago(this);

            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (this._FormMante != null)
                {
                    this._FormMante._CargarDocumento();
                }
            }

            ((brinoria.formul.FormBaseDocumento)_FormMante).ShowDialog();
        }
        #endregion _ShowDialog


        #region actualizarCamposPagoEnPrevis-vaciarCamposPagoEnPrevisiones
        /// <summary>
        /// Loads the previsión by company, periodo, supplier, invoice, order and pendiente. Only
        /// when it loads does it write the paid fields. A previsión that is not found leaves the
        /// result true.
        /// </summary>
        private bool actualizarCamposPagoEnPrevis(string tcEmpresa, int tnPeriodo, string tcProveedor, string tcFactura, int tnOrden,
                                                  int tnPendiente, string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco)
        {
            bool lbRet = true;
            try
            {
                PrevisionPago loPrevision = new PrevisionPago();

                loPrevision._Empresa = tcEmpresa;
                loPrevision._Ejercicio = tnPeriodo;
                loPrevision._Proveedor = tcProveedor;
                loPrevision._Factura = tcFactura;
                loPrevision._Numereb = tnOrden;
                loPrevision._Pendiente = tnPendiente;
                loPrevision._Load();

                if (loPrevision._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    // Marks the previsión as posted, paid ("S") on the entry date, against the
                    // bank account and the given entry code.
                    loPrevision._Asiento = true;
                    loPrevision._Fecha_Pago = tdFechaAsiento;
                    loPrevision._Banco = tcCuentaContableBanco;
                    loPrevision._Asi = tcAsi;
                    loPrevision._Pagada = "S";

                    lbRet = loPrevision._Save();
                    if (!lbRet)
                    {
                        this._Error_Message = "No se pudieron actualizar los campos de pago en la previsión de pago Proveedor " + tcProveedor + " Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }

            return lbRet;
        }

        /// <summary>
        /// Clears paid fields on every full line. Unlike the marking loop, a failure here does not
        /// stop the loop; it is only remembered, so later previsiones are still cleared.
        /// </summary>
        private bool vaciarCamposPagoEnPrevisiones()
        {
            bool lbRet = true;
            string lcEmpresa = "";
            string lcFactura = "";
            string lcCuenta = "";
            int lnPeriodo;
            int lnOrden = 0;
            int lnPendiente = 0;
            try
            {
                foreach (RemesaBancariaDetallePrevis.Linea lineaRemPrevis in this.remesaBancariaDetallePrevis)
                {
                    if (lineaRemPrevis.Fila_Plena())
                    {
                        lcEmpresa = lineaRemPrevis._Empresa;
                        lnPeriodo = lineaRemPrevis._Periodo;
                        lcCuenta = lineaRemPrevis._Cuenta;
                        lcFactura = lineaRemPrevis._Factura;
                        lnOrden = lineaRemPrevis._Orden;
                        lnPendiente = lineaRemPrevis._Pendiente;
                        if (!vaciarCamposPagoEnPrevision(lcEmpresa, lnPeriodo, lcCuenta, lcFactura, lnOrden, lnPendiente))
                            lbRet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }

            return lbRet;
        }

        /// <summary>
        /// Reverses actualizarCamposPagoEnPrevis for one previsión. It clears the posted flag,
        /// payment date, entry code and paid mark, then deletes the entry the previsión pointed to,
        /// switching exercise if needed. If effect posting is on, it also removes related entries.
        /// </summary>
        private bool vaciarCamposPagoEnPrevision(string tcEmpresa, int tnPeriodo, string tcProveedor, string tcFactura, int tnOrden, int tnPendiente)
        {
            bool lbRet = true;
            string lcAsi = "";
            // Evaluated from the current settings at un-post time, not from those in force when
            // the remittance was posted.
            bool lbEfecRemPago = this._lEfecRemp && !string.IsNullOrWhiteSpace(this._cEfecRemP);
            try
            {
                PrevisionPago loPrevision = new PrevisionPago();

                loPrevision._Empresa = tcEmpresa;
                loPrevision._Ejercicio = tnPeriodo;
                loPrevision._Proveedor = tcProveedor;
                loPrevision._Factura = tcFactura;
                loPrevision._Numereb = tnOrden;
                loPrevision._Pendiente = tnPendiente;
                loPrevision._Load();

                if (loPrevision._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    // The entry code is read before it is cleared so it can be deleted afterwards.
                    lcAsi = loPrevision._Asi;

                    loPrevision._Asiento = false;
                    loPrevision._Fecha_Pago = null;
                    loPrevision._Asi = "";
                    loPrevision._Pagada = "N";

                    // A failed save sets the message and false, but the entry deletion below still
                    // runs.
                    if (!loPrevision._Save())
                    {
                        this._Error_Message = "No se pudieron vaciar los campos de pago en la previsión de pago Proveedor " + tcProveedor + " Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString();
                        lbRet = false;
                    }

                    if (!string.IsNullOrWhiteSpace(lcAsi))
                    {
                        Asientos loAsi;
                        string lcEjercicioActual = DB.Ejercicio_EW;
                        // _ObtenerEjerciciosAsi gives the exercise of the entry. With no row,
                        // nothing is deleted and the result is unaffected.
                        DataTable dtAux = this._ObtenerEjerciciosAsi(new List<string>() { lcAsi });
                        if (dtAux.Rows.Count > 0)
                        {
                            DataRow dtRow = dtAux.Rows[0];
                            string lcAsiEjercicio = Convert.ToString(dtRow["EJERCICIO"]);
                            brinoria.functions.Clases.CambioEjercicio camEjer = new brinoria.functions.Clases.CambioEjercicio();
                            // The exercise is switched only when it differs from DB.Ejercicio_EW
                            // and is restored by the same test after deletion. For example, an
                            // entry from exercise 2023 deleted while working in 2024 is deleted
                            // inside 2023.
                            if (lcAsiEjercicio != lcEjercicioActual)
                                camEjer._Cambiar(lcAsiEjercicio);
                        
                            loAsi = new Asientos(lcAsi, eTipoOrigenAsiento.Defecto);
                            // _Delete(false) is passed false here, unlike the argument-free
                            // _Delete used for the header entry in _DesContabilizar.
                            if (!loAsi._Delete(false))
                            {
                                this._Error_Message = $"No se pudo eliminar el asiento de pago correspondiente a la previsión de pago proveedor {tcProveedor}, factura {loPrevision._Factura.Trim()}, orden {loPrevision._Numereb.ToString().Trim()} y ejercicio {lcAsiEjercicio} : {loAsi._Mensaje_Error}";
                                lbRet = false;
                            }
                            
                            if (lcAsiEjercicio != lcEjercicioActual)
                                camEjer._Restablecer();
                        }

                        loAsi = null;

                        // Related entries are removed whenever effect posting is on, even when no
                        // exercise row was found.
                        if (lbEfecRemPago)
                            this.borrarAsientosRelacionados(lcAsi);
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }

            return lbRet;
        }
        #endregion actualizarCamposPagoEnPrevisiones-vaciarCamposPagoEnPrevisiones

        #region addPrevisiones
        /// <summary>
        /// Añadir las previsiones de la remesa
        /// </summary>
        /// <param name="taDataRowsPrevis">Previsiones a añadir a la remesa</param>
        /// <param name="taDataRowPrevisNoAnadidas">Previsiones no añadidas a la remesa</param>
        /// <returns>devuelve true si se añaden correctamente las previsiones, false si hay errores en el proceso</returns>
        private bool addPrevisiones(DataRow[] taDataRowsPrevis, out DataRow[] taDataRowPrevisNoAnadidas)
        {
            // Bulk add from DataRows. _isLoading is raised so the Linea setters store values
            // without validation or immediate saving. It is lowered after the try/catch, so an
            // exception also leaves it lowered.
            bool lbAdd = true;
            this.remesaBancariaDetallePrevis._isLoading = true;
            taDataRowPrevisNoAnadidas = new DataRow[0];
            try
            {
                Dictionary<string, object> keysValues = new Dictionary<string, object>();
                keysValues["_Empresa"] = "";
                keysValues["_Periodo"] = 0;
                keysValues["_Cuenta"] = "";
                keysValues["_Factura"] = "";
                keysValues["_Orden"] = 0;
                keysValues["_Pendiente"] = 0;
                keysValues["_Emision"] = DateTime.Today;
                bool lbPrimerAdd = false;
                int contador = 0;

                foreach (DataRow dataRowPrevis in taDataRowsPrevis)
                {
                    // A row is rejected if it is already in a remittance, posted, has an entry
                    // code, or is paid "S". Rejected rows are appended to the output by growing
                    // the array one slot at a time.
                    if (Convert.ToInt32(dataRowPrevis["remesa"]) != 0 ||
                        Convert.ToBoolean(dataRowPrevis["asiento"]) ||
                        !string.IsNullOrWhiteSpace(Convert.ToString(dataRowPrevis["asi"])) ||
                        Convert.ToString(dataRowPrevis["pagada"]) == "S")
                    {
                        // La previsión de pago ya está remesada, o tiene asiento, o está pagada (parcial o completamente), ...
                        Array.Resize(ref taDataRowPrevisNoAnadidas, taDataRowPrevisNoAnadidas.GetLength(0) + 1);
                        taDataRowPrevisNoAnadidas[taDataRowPrevisNoAnadidas.GetLength(0) - 1] = dataRowPrevis;
                        continue;
                    }

                    // The duplicate lookup keys on company (as an int), periodo, supplier,
                    // invoice, order, pendiente and emission date, all taken from the row.
                    keysValues["_Empresa"] = Convert.ToInt32(dataRowPrevis["empresa"]);
                    keysValues["_Periodo"] = Convert.ToInt32(dataRowPrevis["periodo"]);
                    keysValues["_Cuenta"] = Convert.ToString(dataRowPrevis["proveedor"]);
                    keysValues["_Factura"] = Convert.ToString(dataRowPrevis["factura"]);
                    keysValues["_Orden"] = Convert.ToInt32(dataRowPrevis["numereb"]);
                    keysValues["_Pendiente"] = Convert.ToInt32(dataRowPrevis["pendiente"]);
                    keysValues["_Emision"] = Convert.ToDateTime(dataRowPrevis["emision"]);

                    // A previsión already present in this remittance is also returned as not
                    // added.
                    RemesaBancariaDetallePrevis.Linea lineaRemPrevis = this.remesaBancariaDetallePrevis._GetItem(keysValues, false);
                    if (lineaRemPrevis != null)
                    {
                        // Previsión ya está en la remesa, ignorar
                        Array.Resize(ref taDataRowPrevisNoAnadidas, taDataRowPrevisNoAnadidas.GetLength(0) + 1);
                        taDataRowPrevisNoAnadidas[taDataRowPrevisNoAnadidas.GetLength(0) - 1] = dataRowPrevis;
                        continue;
                    }
                    else
                    {
                        // Only the first accepted row may reuse the current item, and only when
                        // that item exists and is not full (a blank grid row). Otherwise, and for
                        // every later row, a new item is created. For example, with a half-typed
                        // grid row current, the first previsión fills that row and the second gets
                        // a new one.
                        if (contador == 0)
                        {
                            if (remesaBancariaDetallePrevis._CurrentItem == null)
                                lbPrimerAdd = true;
                            else if (remesaBancariaDetallePrevis._CurrentItem.Fila_Plena())
                                lbPrimerAdd = true;
                            else
                                lbPrimerAdd = false;
                        }
                        else
                            lbPrimerAdd = true;

                        if (lbPrimerAdd)
                        {
                            #region _Items[0]
                            // _NewItem(-1) creates the line, and the fields are copied from the
                            // row. importediv and cambio are assigned twice with the same values.
                            lineaRemPrevis = remesaBancariaDetallePrevis._NewItem(-1);

                            lineaRemPrevis._Periodo = Convert.ToInt32(dataRowPrevis["periodo"]);
                            lineaRemPrevis._Concepto = Convert.ToString(dataRowPrevis["concepto"]);
                            lineaRemPrevis._Emision = Convert.ToDateTime(dataRowPrevis["emision"]);
                            lineaRemPrevis._Factura = Convert.ToString(dataRowPrevis["factura"]);
                            lineaRemPrevis._Orden = Convert.ToInt32(dataRowPrevis["numereb"]);
                            lineaRemPrevis._Pendiente = Convert.ToInt32(dataRowPrevis["pendiente"]);
                            lineaRemPrevis._Cuenta = Convert.ToString(dataRowPrevis["proveedor"]);
                            lineaRemPrevis._Importe = Convert.ToDecimal(dataRowPrevis["importe"]);
                            lineaRemPrevis._ImporteDiv = Convert.ToDecimal(dataRowPrevis["importediv"]);
                            lineaRemPrevis._Cambio = Convert.ToDecimal(dataRowPrevis["cambio"]);
                            lineaRemPrevis._Divisa = Convert.ToString(dataRowPrevis["divisa"]);
                            lineaRemPrevis._ImporteDiv = Convert.ToDecimal(dataRowPrevis["importediv"]);
                            lineaRemPrevis._Cambio = Convert.ToDecimal(dataRowPrevis["cambio"]);
                            lineaRemPrevis._Vencim = Convert.ToDateTime(dataRowPrevis["vencim"]);
                            // A DBNull or null fecreme becomes a null remittance date; otherwise
                            // it is converted.
                            if (dataRowPrevis["fecreme"] == DBNull.Value || dataRowPrevis["fecreme"] == null)
                                lineaRemPrevis._FecReme = null;
                            else
                                lineaRemPrevis._FecReme = Convert.ToDateTime(dataRowPrevis["fecreme"]);

                            // _SaveItem writes the remittance number and concept into the previs
                            // row immediately, so the link exists before the header is saved.
                            remesaBancariaDetallePrevis._SaveItem(lineaRemPrevis);
                            contador++;
                            #endregion _Items[0]
                        }
                        else
                        {
                            #region _Items[i]
                            // The reused current item receives exactly the same field copy as a
                            // new one.
                            lineaRemPrevis = remesaBancariaDetallePrevis._CurrentItem;

                            lineaRemPrevis._Periodo = Convert.ToInt32(dataRowPrevis["periodo"]);
                            lineaRemPrevis._Concepto = Convert.ToString(dataRowPrevis["concepto"]);
                            lineaRemPrevis._Emision = Convert.ToDateTime(dataRowPrevis["emision"]);
                            lineaRemPrevis._Factura = Convert.ToString(dataRowPrevis["factura"]);
                            lineaRemPrevis._Orden = Convert.ToInt32(dataRowPrevis["numereb"]);
                            lineaRemPrevis._Pendiente = Convert.ToInt32(dataRowPrevis["pendiente"]);
                            lineaRemPrevis._Cuenta = Convert.ToString(dataRowPrevis["proveedor"]);
                            lineaRemPrevis._Importe = Convert.ToDecimal(dataRowPrevis["importe"]);
                            lineaRemPrevis._ImporteDiv = Convert.ToDecimal(dataRowPrevis["importediv"]);
                            lineaRemPrevis._Cambio = Convert.ToDecimal(dataRowPrevis["cambio"]);
                            lineaRemPrevis._Divisa = Convert.ToString(dataRowPrevis["divisa"]);
                            lineaRemPrevis._ImporteDiv = Convert.ToDecimal(dataRowPrevis["importediv"]);
                            lineaRemPrevis._Cambio = Convert.ToDecimal(dataRowPrevis["cambio"]);
                            lineaRemPrevis._Vencim = Convert.ToDateTime(dataRowPrevis["vencim"]);
                            if (dataRowPrevis["fecreme"] == DBNull.Value || dataRowPrevis["fecreme"] == null)
                                lineaRemPrevis._FecReme = null;
                            else
                                lineaRemPrevis._FecReme = Convert.ToDateTime(dataRowPrevis["fecreme"]);

                            remesaBancariaDetallePrevis._SaveItem(lineaRemPrevis);
                            contador++;
                            #endregion _Items[i]
                        }
                    }
                }

                // Totals are recomputed once after the loop rather than per line.
                _Totalizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }

            this.remesaBancariaDetallePrevis._isLoading = false;
            return lbAdd;
        }

        /// <summary>
        /// PrevisionPago version of the bulk add. The rejection rules, duplicate key, current-item
        /// reuse and _isLoading handling match the DataRow overload.
        /// </summary>
        private bool addPrevisiones(List<brinoria.docscompra.PrevisionPago> toLstPrevis, out List<brinoria.docscompra.PrevisionPago> tolstPrevisNoAnadidas)
        {
            bool lbAdd = true;
            this.remesaBancariaDetallePrevis._isLoading = true;
            tolstPrevisNoAnadidas = new List<brinoria.docscompra.PrevisionPago>();
            try
            {
                Dictionary<string, object> keysValues = new Dictionary<string, object>();
                keysValues["_Empresa"] = "";
                keysValues["_Periodo"] = 0;
                keysValues["_Cuenta"] = "";
                keysValues["_Factura"] = "";
                keysValues["_Orden"] = 0;
                keysValues["_Pendiente"] = 0;
                keysValues["_Emision"] = DateTime.Today;
                bool lbPrimerAdd= false;
                int contador = 0;
                foreach (brinoria.docscompra.PrevisionPago prev in toLstPrevis)
                {
                    // Same four rejection tests as the DataRow version, read from the object's
                    // properties.
                    if (prev._Remesa != 0 ||
                        prev._Asiento ||
                        !string.IsNullOrWhiteSpace(prev._Asi) ||
                        prev._Pagada == "S")
                    {
                        // La previsión de pago ya está remesada, o tiene asiento, o está pagada (parcial o completamente), ...
                        tolstPrevisNoAnadidas.Add(prev);
                        continue;
                    }

                    keysValues["_Empresa"] = prev._Empresa;
                    keysValues["_Periodo"] = prev._Ejercicio;
                    keysValues["_Cuenta"] = prev._Proveedor;
                    keysValues["_Factura"] = prev._Factura;
                    keysValues["_Orden"] = prev._Numereb;
                    keysValues["_Pendiente"] = prev._Pendiente;
                    // The duplicate key here uses the object's company value as is, where the
                    // DataRow version converts it to int.
                    keysValues["_Emision"] = prev._Fecha_Emision;

                    RemesaBancariaDetallePrevis.Linea lineaRemPrevis = this.remesaBancariaDetallePrevis._GetItem(keysValues, false);
                    if (lineaRemPrevis != null)
                    {
                        // Previsión ya está en la remesa, ignorar
                        tolstPrevisNoAnadidas.Add(prev);
                        continue;
                    }
                    else
                    {
                        if (contador == 0)
                        {
                            if (remesaBancariaDetallePrevis._CurrentItem == null)
                                lbPrimerAdd = true;
                            else if (remesaBancariaDetallePrevis._CurrentItem.Fila_Plena())
                                lbPrimerAdd = true;
                            else
                                lbPrimerAdd = false;
                        }
                        else
                            lbPrimerAdd = true;

                        if (lbPrimerAdd)
                        {
                            #region _Items[0]
                            lineaRemPrevis = remesaBancariaDetallePrevis._NewItem(-1);

                            lineaRemPrevis._Periodo = prev._Ejercicio;
                            lineaRemPrevis._Emision = prev._Fecha_Emision;
                            lineaRemPrevis._Factura = prev._Factura;
                            lineaRemPrevis._Orden = prev._Numereb;
                            lineaRemPrevis._Pendiente = prev._Pendiente;
                            lineaRemPrevis._Cuenta = prev._Proveedor;
                            lineaRemPrevis._Vencim = prev._Fecha_Vencim;
                            lineaRemPrevis._Concepto = prev._Concepto;
                            lineaRemPrevis._Importe = prev._Importe;
                            lineaRemPrevis._ImporteDiv = prev._ImporteDiv;
                            lineaRemPrevis._Cambio = prev._Cambio;
                            lineaRemPrevis._Divisa = prev._Divisa;
                            // This overload also copies _Num_Banco into _NumBanco, which
                            // _CuentaBancaria needs to find a bank account. The DataRow version
                            // leaves the default.
                            lineaRemPrevis._FecReme = prev._Fecha_Remesa;
                            lineaRemPrevis._NumBanco = prev._Num_Banco;

                            remesaBancariaDetallePrevis._SaveItem(lineaRemPrevis);
                            contador++;
                            #endregion _Items[0]
                        }
                        else
                        {
                            #region _Items[i]
                            lineaRemPrevis = remesaBancariaDetallePrevis._CurrentItem;

                            lineaRemPrevis._Periodo = prev._Ejercicio;
                            lineaRemPrevis._Emision = prev._Fecha_Emision;
                            lineaRemPrevis._Factura = prev._Factura;
                            lineaRemPrevis._Orden = prev._Numereb;
                            lineaRemPrevis._Pendiente = prev._Pendiente;
                            lineaRemPrevis._Cuenta = prev._Proveedor;
                            lineaRemPrevis._Vencim = prev._Fecha_Vencim;
                            lineaRemPrevis._Concepto = prev._Concepto;
                            lineaRemPrevis._Importe = prev._Importe;
                            lineaRemPrevis._ImporteDiv = prev._ImporteDiv;
                            lineaRemPrevis._Cambio = prev._Cambio;
                            lineaRemPrevis._Divisa = prev._Divisa;
                            lineaRemPrevis._FecReme = prev._Fecha_Remesa;
                            lineaRemPrevis._NumBanco = prev._Num_Banco;

                            remesaBancariaDetallePrevis._SaveItem(lineaRemPrevis);
                            contador++;
                            #endregion _Items[i]
                        }
                    }
                }

                _Totalizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbAdd = false;
            }

            this.remesaBancariaDetallePrevis._isLoading = false;
            return lbAdd;
        }
        #endregion addPrevisiones

        #region crearCabeceraRemesa
        /// <summary>
        /// Crear la cabecera de una nueva remesa de pago con los parámetros indicados
        /// </summary>
        /// <param name="loParamCreaCnf">Parámetros de creación de la remesa</param>
        /// <returns>true si se crea la cabecera, false si hay errores</returns>
        private bool crearCabeceraRemesa(ParamCreacionRemesaPago loParamCreaCnf)
        {
            // Builds and saves a new header. It gets the next number, sets _Codigo to
            // "empresa|number", starts a new record and applies the date, the Previsiones type,
            // the scheme and an optional bank. The result reflects numbering and exceptions, not
            // the outcome of this _Save.
            bool lbRet = true;
            string lcNumero = "";
            this._Error_Message = "";
            try
            {
                // A blank number from _Suma_Numero aborts with an error before _New.
                lcNumero = this._Suma_Numero("");
                if (!string.IsNullOrWhiteSpace(lcNumero))
                {
                    // Company and trimmed number joined by "|". For example, company "01" and
                    // number " 45" give "01|45".
                    this._Codigo = this._cEmpresa + "|" + lcNumero.Trim();
                    this._New("");
                    this._Fecha = loParamCreaCnf._Fecha;
                    this._TipoDocumentoRemesa = TipoDocumentoRemesa.Previsiones;
                    // Setting the scheme through _EsquemaSepa also sets TIPO.
                    this._EsquemaSepa = loParamCreaCnf._EsquemaSepa;
                    if (!string.IsNullOrWhiteSpace(loParamCreaCnf._Banco))
                        this._Banco = loParamCreaCnf._Banco;
                    this._Save();
                }
                else
                {
                    this._Error_Message = "No se pudo crear la remesa, no se pudo obtener un nuevo número de remesa.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbRet = false;
            }
            return lbRet;
        }
        #endregion crearCabeceraRemesa

        #region RemesaBancariaDetallePrevis
        /// <summary>
        /// Posibles combinaciones para las claves en la/s previsión/es:
        /// EMPRESA + PERIODO + CUENTA + FACTURA + ORDEN
        /// EMPRESA + PERIODO + CUENTA + FACTURA + ORDEN + PENDIENTE
        /// </summary>
        public class RemesaBancariaDetallePrevis : ewManteTRel<RemesaBancariaDetallePrevis.Linea, RemesaBancariaDetallePrevis.Clave>
        {
            #region Propiedades
            /// <summary>
            /// While true, the Linea setters for invoice, order and account store values without
            /// validating or saving. Set by _Load and both addPrevisiones overloads.
            /// </summary>
            public bool _isLoading;
            /// <summary>
            /// Casts the principal maintenance object, so it expects this detail to be registered
            /// on a RemesaBancariaPago.
            /// </summary>
            public RemesaBancariaPago _oRemesa { get { return (RemesaBancariaPago)this._ewMantePrincipal; } }
            /// <summary>
            /// Read from global settings when the detail is constructed. The company currency
            /// drives the amount mask, and the invoice length drives the invoice column width.
            /// </summary>
            protected string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            protected int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            protected int _nLenFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            protected ewMascara mascaraGranTotal;
            #endregion Propiedades


            #region Constructor y crearEstructura
            public RemesaBancariaDetallePrevis() : base()
            {
                crearEstructura();
            }

            /// <summary>
            /// Declares the detail's source (COMUNES.PREVIS ordered by VENCIM) and its grid
            /// columns. Each _AddCampoTRel call maps a line property to a previs column and sets
            /// its width, type, editability, visibility and lookups.
            /// </summary>
            private void crearEstructura()
            {
                Divisa oDivisaBase = new Divisa(_lcMonedaEmpresa);
                string lcTipoCuentaProv = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
                string lcTipoCuentaAcree = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed"));
                string lcTipoCuentaCuentaAnticipoRemHaberBancos = Convert.ToString(EW_GLOBAL._GetVariable("wc_remupenpag"));

                // One mask from the company currency is reused for the amount, foreign-currency
                // amount and rate columns.
                mascaraGranTotal = oDivisaBase._MascaraImporte;

                #region propiedades generales
                //propiedades generales
                base._DataBase = "COMUNES";
                base._Tabla = "PREVIS";
                base._OrdenarPor = "VENCIM";
                base._Condicion = "";
                base._Titulo_Browser = "";
                #endregion propiedades generales

                #region CamposTRel
                //CamposTRel
                ewCampoTRel loCampo = base._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Empresa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Numero", "Remesa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Número";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Periodo", "Periodo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Periodo";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Emision", "Emision", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Emision";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Factura", "Factura", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                
                // Invoice length up to 20 gives a fixed width of 12. A longer length uses length /
                // 1.7 truncated, e.g. 34 gives 20, and keeps the default auto-size mode.
                if (_nLenFactura <= 20)
                {
                    loCampo._AnchoColumna = 12;
                    loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                }
                else
                    loCampo._AnchoColumna = (int)(_nLenFactura / 1.7);

                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Factura";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                // Invoice and order both open the PREV_PAG maintenance and the previs browser, so
                // a previsión can be picked from either column.
                loCampo._Mante = new botones.btMante();
                loCampo._Mante._NombreManteNet = "PREV_PAG";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la previsión de pago seleccionada.";
                loCampo._Browser = new botones.btBrowser();
                loCampo._Browser._Campos = "Factura, Proveedor";
                loCampo._Browser._Campo_Predet = "Factura";
                loCampo._Browser._Clave = "Factura";
                loCampo._Browser._DataBase = "comunes";
                loCampo._Browser._Tabla = "previs";
                loCampo._Browser._Titulo = "Listado de previsiones de pago pendientes.";
                loCampo._Browser._Titulos_Campos = "Factura, Proveedor";
                loCampo._Browser.NombreMantenimiento = "PREV_PAG";
                loCampo._Browser._Tooltip = "Buscar y añadir previsiones de pago a la remesa";

                loCampo = base._AddCampoTRel("_Orden", "Numereb", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 4;
                // Order is masked to four digits, "9999".
                loCampo._Mascara = new ewMascara("9999");
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Entero;
                loCampo._Titulo = "Orden";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                loCampo._Mante = new botones.btMante();
                loCampo._Mante._NombreManteNet = "PREV_PAG";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la previsión de pago seleccionada";
                loCampo._Browser = new botones.btBrowser();
                loCampo._Browser._Campos = "Factura, Proveedor";
                loCampo._Browser._Campo_Predet = "Factura";
                loCampo._Browser._Clave = "Factura";
                loCampo._Browser._DataBase = "comunes";
                loCampo._Browser._Tabla = "previs";
                loCampo._Browser._Titulo = "Listado de previsiones de pago pendientes.";
                loCampo._Browser._Titulos_Campos = "Factura, Proveedor";
                loCampo._Browser.NombreMantenimiento = "PREV_PAG";
                loCampo._Browser._Tooltip = "Buscar y añadir previsiones de pago a la remesa";

                loCampo = base._AddCampoTRel("_Pendiente", "Pendiente", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 4;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Entero;
                loCampo._Titulo = "Pendiente";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Cuenta", "Proveedor", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "La cuenta introducida no existe.";
                loCampo._ExpandirPunto = true;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Proveedor";
                loCampo._Updatable = true;
                // The supplier is checked against GESTION.cuentas by CODIGO even while loading,
                // and its NOMBRE is copied into _NombreCuenta. The browser lists only codes
                // returned by CONTABILIDAD._CuentasProveedores.
                loCampo._Validar_Asignar_Cargando = true;
                loCampo._Validar_Dato_BaseDatos = "GESTION";
                loCampo._Validar_Dato_Campos = "NOMBRE";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_NombreCuenta";
                loCampo._Validar_Dato_Clave = "CODIGO";
                loCampo._Validar_Dato_Tabla = "cuentas";
                loCampo._Visible = true;
                loCampo._Browser = new botones.btBrowser();
                loCampo._Browser._Campos = "Codigo,Nombre";
                loCampo._Browser._Campo_Predet = "Nombre";
                loCampo._Browser._Clave = "CODIGO";
                loCampo._Browser._DataBase = "GESTION";
                loCampo._Browser._Tabla = "cuentas";
                loCampo._Browser._Titulo = "Buscar Cuenta";
                loCampo._Browser._Titulos_Campos = "Código,Nombre";
                loCampo._Browser._Condicion = "codigo in " + CONTABILIDAD._CuentasProveedores("codigo");
                loCampo._Browser._Tooltip = "Acceder a la consulta de cuentas";
                loCampo._Mante = new botones.btMante();
                loCampo._Mante._NombreManteNet = "CUENTAS";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la cuenta de la previsión seleccionada";

                // The name column has no source field and is not updatable. It is filled from the
                // account lookup.
                loCampo = base._AddCampoTRel("_Nombrecuenta", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 20;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Nombre";
                loCampo._Updatable = false;
                loCampo._Validar_Asignar_Cargando = true;
                loCampo._Validar_Dato_BaseDatos = "GESTION";
                loCampo._Validar_Dato_Campos = "NOMBRE";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Nombrecuenta";
                loCampo._Validar_Dato_Clave = "CODIGO";
                loCampo._Validar_Dato_Tabla = "CUENTAS";
                loCampo._Visible = true;

                loCampo = base._AddCampoTRel("_Vencim", "Vencim", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Vencimiento";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;

                loCampo = base._AddCampoTRel("_Importe", "Importe", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Importe";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                // Amounts display with the company currency mask.
                loCampo._Mascara = this.mascaraGranTotal;

                loCampo = base._AddCampoTRel("_ImporteDiv", "Importediv", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "ImporteDiv";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                loCampo._Mascara = this.mascaraGranTotal;

                loCampo = base._AddCampoTRel("_Cambio", "Cambio", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Cambio";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                loCampo._Mascara = this.mascaraGranTotal;

                loCampo = base._AddCampoTRel("_Divisa", "Divisa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Divisa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_Concepto", "Concepto", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Concepto";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;

                loCampo = base._AddCampoTRel("_FecReme", "Fecreme", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Fecha remesa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                loCampo = base._AddCampoTRel("_NumBanco", "Num_Banco", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Num_Banco";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;

                // TipoPag is added with different flags from the other columns and gets no further
                // column settings.
                base._AddCampoTRel("_TipoPag", "TipoPag", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
                #endregion CamposTRel
            }
            #endregion Constructor y crearEstructura


            #region Load y delete de linea
            /// <summary>
            /// Loads lines by the two filter keys, the header's company and its number converted to
            /// int, with _isLoading raised so setters skip validation. It expects the header number
            /// to be numeric.
            /// </summary>
            public override void _Load()
            {
                RemesaBancariaPago loParent = (RemesaBancariaPago)this._ewMantePrincipal;
                //se necesita cargar como claves la empresa + numero de remesa.
                _Claves._Empresa._Valor = loParent._Empresa;
                _Claves._Numero._Valor = Convert.ToInt32(loParent._Numero);
                this._isLoading = true;
                base._Load();
                this._isLoading = false;
            }

            /// <summary>
            /// After a successful base delete, a full line's previs row is released (remesa 0,
            /// fecreme null) and the header totals are recomputed. A line that is not full is
            /// dropped from the detail without touching previs.
            /// </summary>
            public override bool _DeleteItem(RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea toItem)
            {
                bool lbRet = false;
                lbRet = base._DeleteItem(toItem);
                if (lbRet)
                {
                    //en previs (empresa + proveedor + factura + orden + pendiente + periodo) se pone remesa=0 y fecreme=null
                    if (toItem.Fila_Plena())
                    {
                        DB.SQLExec(@"Update " + DB.SQLDatabase("comunes", "previs") +
                                    @" set remesa=0, fecreme=null" +
                                    @" Where empresa=" + DB.SQLString(toItem._Empresa) +
                                    @" and proveedor=" + DB.SQLString(toItem._Cuenta) +
                                    @" and factura=" + DB.SQLString(toItem._Factura) +
                                    @" and numereb=" + DB.SQLString(toItem._Orden) +
                                    @" and pendiente=" + DB.SQLString(toItem._Pendiente) +
                                    @" and periodo=" + DB.SQLString(toItem._Periodo));
                    }
                    _oRemesa._Totalizar();
                }
                return lbRet;
            }
            #endregion Load y delete de linea


            #region _SaveItem
            /// <summary>
            /// Saving a line only updates the existing previs row, setting the remittance number
            /// and the possibly edited concept. The row is matched on company, supplier, invoice,
            /// order, pendiente and periodo, and no row is ever inserted.
            /// </summary>
            public override bool _SaveItem(RemesaBancariaDetallePrevis.Linea toItem)
            {
                //actualiza el campo remesa de prevision con el numero de remesa
                return DB.SQLExec(@"Update " + DB.SQLDatabase("comunes", "previs") +
                                  @" set remesa = " + DB.SQLString(toItem._Numero) + @", concepto = " + DB.SQLString(toItem._Concepto) + 
                                  @" Where empresa = " + DB.SQLString(toItem._Empresa) +
                                  @" and proveedor = " + DB.SQLString(toItem._Cuenta) +
                                  @" and factura = " + DB.SQLString(toItem._Factura) +
                                  @" and numereb = " + DB.SQLString(toItem._Orden) +
                                  @" and pendiente = " + DB.SQLString(toItem._Pendiente) +
                                  @" and periodo = " + DB.SQLString(toItem._Periodo));
            }
            #endregion _SaveItem

            #region _BorrarRegistro
            /// <summary>
            /// Releasing a previs row sets remesa to 0, which marks it as in no remittance. Unlike
            /// _DeleteItem, fecreme is left unchanged.
            /// </summary>
            protected override bool _BorrarRegistro(DataRow dataroweliminar)
            {
                //hay que poner el campo remesa de prevision a 0, que es lo que indica que no esta incluido en ninguna remesa
                return DB.SQLExec(@"Update " + DB.SQLDatabase("comunes", "previs") +
                                  @" set remesa=0 " +
                                  @" Where empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) +
                                  @" and proveedor=" + DB.SQLString(Convert.ToString(dataroweliminar["proveedor"])) +
                                  @" and factura=" + DB.SQLString(Convert.ToString(dataroweliminar["factura"])) +
                                  @" and numereb=" + DB.SQLString(Convert.ToInt32(dataroweliminar["numereb"])) +
                                  @" and pendiente=" + DB.SQLString(Convert.ToInt32(dataroweliminar["pendiente"])) +
                                  @" and periodo=" + DB.SQLString(Convert.ToInt32(dataroweliminar["periodo"])));
            }
            /// <summary>
            /// Same release as the DataRow overload, keyed from the line object instead.
            /// </summary>
            protected override bool _BorrarRegistro(RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea loItem)
            {
                //hay que poner el campo remesa de prevision a 0, que es lo que indica que no esta incluido en ninguna remesa
                return DB.SQLExec(@"Update " + DB.SQLDatabase("comunes", "previs") +
                                  @" set remesa=0 " +
                                  @" Where empresa=" + DB.SQLString(loItem._Empresa) +
                                  @" and proveedor=" + DB.SQLString(loItem._Cuenta) +
                                  @" and factura=" + DB.SQLString(loItem._Factura) +
                                  @" and numereb=" + DB.SQLString(loItem._Orden) +
                                  @" and pendiente=" + DB.SQLString(loItem._Pendiente) +
                                  @" and periodo=" + DB.SQLString(loItem._Periodo));
            }
            #endregion _BorrarRegistro
            #region _BorrarTodosRegistros
            /// <summary>
            /// Releases every previs row of this company that carries this remittance number. It
            /// uses the current key values, so _Claves must already hold the header's company and
            /// number.
            /// </summary>
            protected override bool _BorrarTodosRegistros()
            {
                bool lbRet = true;
                try
                {
                    lbRet = DB.SQLExec(@"UPDATE " + DB.SQLDatabase("COMUNES", "PREVIS") +
                    @" SET REMESA=0" +
                    @" WHERE EMPRESA=" + DB.SQLString(this._Claves._Empresa._Valor) +
                    @" AND REMESA=" + DB.SQLString(Convert.ToString(this._Claves._Numero._Valor).Trim()));
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._oRemesa._Error_Message = ex.Message;
                    lbRet = false;
                }
                return lbRet;
            }
            #endregion _BorrarTodosRegistros

            #region RemesaBancariaDetallePrevis.Linea
            /// <summary>
            /// Key set for lines. Company and number are the filters that select the remittance;
            /// periodo, account, invoice, order, pendiente and emission identify a line within it.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Periodo { get; set; }
                public ClaveTRel _Cuenta { get; set; }
                public ClaveTRel _Factura { get; set; }
                public ClaveTRel _Orden { get; set; }
                public ClaveTRel _Pendiente { get; set; }
                public ClaveTRel _Emision { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    // Only _Empresa and _Numero have _EsFiltro set true. All eight keys have
                    // _EsCampoLinea false.
                    _Empresa._EsFiltro = true;
                    _Empresa._EsCampoLinea = false;
                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;
                    _Numero._EsCampoLinea = false;
                    _Periodo = new ClaveTRel();
                    _Periodo._EsFiltro = false;
                    _Periodo._EsCampoLinea = false;
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = false;
                    _Cuenta._EsCampoLinea = false;                    
                    _Factura = new ClaveTRel();
                    _Factura._EsFiltro = false;
                    _Factura._EsCampoLinea = false;
                    _Orden = new ClaveTRel();
                    _Orden._EsFiltro = false;
                    _Orden._EsCampoLinea = false;
                    _Pendiente = new ClaveTRel();
                    _Pendiente._EsFiltro = false;
                    _Pendiente._EsCampoLinea = false;
                    _Emision = new ClaveTRel();
                    _Emision._EsFiltro = false;
                    _Emision._EsCampoLinea = false;
                }
            }

            /// <summary>
            /// One previsión inside the remittance. Invoice, order and account setters validate and
            /// fill the line from the real previsión once all three are known, unless the parent is
            /// loading.
            /// </summary>
            public class Linea : ILinTRel, IRemesaBancariaLineaPrevision, IRemesaBancariaLinea
            {
                #region Campos

                #region _Empresa
                private string _cEmpresa = "";
                [ReportProperty("Empresa", "", "Empresa:")]
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }
                #endregion _Empresa

                #region _Numero
                private int _cNumero;
                [ReportProperty("Numero", "", "Nº Remesa:")]
                public int _Numero
                {
                    get { return _cNumero; }
                    set { _cNumero = value; }
                }
                #endregion _Numero

                #region _Periodo
                private int _nPeriodo;
                [ReportProperty("Periodo", "", "Periodo:")]
                public int _Periodo
                {
                    get { return _nPeriodo; }
                    set { _nPeriodo = value; }
                }
                #endregion _Periodo

                #region _Emision
                private DateTime? _dEmision = DateTime.Today;
                [ReportProperty("FecEmision", "dd/MM/yyyy", "Fecha emisión:")]
                public DateTime? _Emision
                {
                    get { return _dEmision; }
                    set { _dEmision = value; }
                }
                #endregion _Emision

                #region _Factura
                private string _cFactura = "";
                [ReportProperty("Factura", "", "Factura:")]
                public string _Factura
                {
                    get { return _cFactura; }
                    set
                    {
                        // The invoice is right-aligned to the configured length. For example, with
                        // length 10, "123" is stored as seven spaces plus "123". Null becomes all
                        // spaces, and a change is detected on trimmed text.
                        int nLenFra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                        string cFacturaAntigua = _cFactura;
                        if (value == null)
                            value = (new string(' ', nLenFra));
                        value = value.Trim().PadLeft(nLenFra, ' ');
                        if (value.Trim() != cFacturaAntigua.Trim())
                        {
                            // While loading, the value is stored as is.
                            if (_oParent._isLoading)
                            {   // Cargando Valores
                                _cFactura = value;
                            }
                            else
                            {
                                // When order and account are already set, the new invoice is kept
                                // only if validarPrevisionPago accepts it; otherwise the old
                                // invoice stays. When they are not both set, it is stored without
                                // checks.
                                if (!string.IsNullOrWhiteSpace(value) && _nOrden != 0 && !string.IsNullOrWhiteSpace(_cCuenta))
                                {
                                    PrevisionPago opre;
                                    if (this.validarPrevisionPago(value, _nOrden, _cCuenta, out opre))
                                    {
                                        _cFactura = value;
                                        this.rellenarLineaDatosPrevisionPago(opre);
                                    }
                                }
                                else
                                    _cFactura = value;
                            }
                        }
                    }
                }
                #endregion _Factura

                #region _Orden
                private int _nOrden;
                [ReportProperty("Orden", "", "Orden:")]
                public int _Orden
                {
                    get { return _nOrden; }
                    set
                    {
                        // Same rule as the invoice. A non-zero order completing a full key must
                        // pass validarPrevisionPago, or the old order stays. While loading, or
                        // while the key is incomplete, it is stored directly.
                        int nOrdenAntigua = _nOrden;
                        if (value != nOrdenAntigua)
                        {
                            if (_oParent._isLoading)
                            {   // Cargando Valores
                                _nOrden = value;
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(_cFactura) && value != 0 && !string.IsNullOrWhiteSpace(_cCuenta))
                                {
                                    PrevisionPago opre;
                                    if (this.validarPrevisionPago(_cFactura, value, _cCuenta, out opre))
                                    {
                                        _nOrden = value;
                                        this.rellenarLineaDatosPrevisionPago(opre);
                                    }
                                }
                                else
                                    _nOrden = value;
                            }
                        }
                    }
                }
                #endregion _Orden

                #region _Pendiente
                private int _nPendiente;
                [ReportProperty("Pendiente", "", "Pendiente:")]
                public int _Pendiente
                {
                    get { return _nPendiente; }
                    set { _nPendiente = value; }
                }
                #endregion _Pendiente

                #region _Cuenta
                private string _cCuenta = "";
                [ReportProperty("Cuenta", "", "Cuenta:")]
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set
                    {
                        string _cCuentaAntigua = _cCuenta;
                        if (value == null)
                            value = "";

                        // Null is turned into empty text and _Punto_Por_Ceros is applied before
                        // comparing with the current value on trimmed text.
                        value = FUNCTIONS._Punto_Por_Ceros(value);

                        if (value.Trim() != _cCuentaAntigua.Trim())
                        {
                            // When CamposTRel_Validar_Valor returns true, the incoming value is
                            // replaced by the current account, so nothing changes below.
                            if (_oParent != null)
                                if (_oParent.CamposTRel_Validar_Valor("_Cuenta", value, this))
                                    value = _cCuenta;

                            // While loading, the account is stored without the previsión check.
                            if (_oParent._isLoading)
                            {   // Cargando Valores
                                _cCuenta = value;
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(_cFactura) && _nOrden != 0 && !string.IsNullOrWhiteSpace(value))
                                {
                                    PrevisionPago opre;
                                    // With a full key, a rejected previsión keeps the old account
                                    // and clears the displayed name.
                                    if (this.validarPrevisionPago(_cFactura, _nOrden, value, out opre))
                                    {
                                        _cCuenta = value;
                                        this.rellenarLineaDatosPrevisionPago(opre);
                                    }
                                    else   // previs incorrecta, el proveedor deja de tener sentido, se elimina su nombre
                                        _NombreCuenta = "";
                                }
                                else
                                    _cCuenta = value;
                            }
                        }
                    }
                }
                #endregion _Cuenta      

                #region _NombreCuenta
                private string _cNombrecuenta = "";
                [ReportProperty("Nombrecuenta", "", "Nombre:")]
                public string _NombreCuenta
                {
                    get { return _cNombrecuenta; }
                    set { _cNombrecuenta = value; }
                }
                #endregion _NombreCuenta

                #region _Vencim
                private DateTime? _dVencim = DateTime.Today;
                [ReportProperty("Vencim", "dd/MM/yyyy", "Vencimiento:")]
                public DateTime? _Vencim
                {
                    get { return _dVencim; }
                    set { _dVencim = value; }
                }
                #endregion _Vencim

                #region _Importe
                private decimal _nImporte;
                [ReportProperty("Importe", "", "Importe:")]
                public decimal _Importe
                {
                    get { return _nImporte; }
                    set { _nImporte = value; }
                }
                #endregion _Importe

                #region _ImporteDiv
                private decimal _nImporteDiv;
                [ReportProperty("ImporteDiv", "", "Importe (Div):")]
                public decimal _ImporteDiv
                {
                    get { return _nImporteDiv; }
                    set { _nImporteDiv = value; }
                }
                #endregion _ImporteDiv

                #region _Cambio
                private decimal _nCambio;
                [ReportProperty("Cambio", "", "Cambio:")]
                public decimal _Cambio
                {
                    get { return _nCambio; }
                    set { _nCambio = value; }
                }
                #endregion _Cambio

                #region _Divisa
                private string _cDivisa = "";
                [ReportProperty("Divisa", "", "Divisa:")]
                public string _Divisa
                {
                    get { return _cDivisa; }
                    set { _cDivisa = value; }
                }
                #endregion _Divisa

                #region _Concepto
                private string _cConcepto = "";
                [ReportProperty("Concepto", "", "Concepto:")]
                public string _Concepto
                {
                    get { return _cConcepto; }
                    set { _cConcepto = value; }
                }
                #endregion _Concepto

                #region _TipoPag
                private string _cTipoPag = "";
                [ReportProperty("TipoPag", "", "TipoPag:")]
                public string _TipoPag
                {
                    get { return _cTipoPag; }
                    set { _cTipoPag = value; }
                }
                #endregion _TipoPag

                #region _NumeReb
                private int _nNumeReb;
                [ReportProperty("NumeReb", "", "NumeReb:")]
                public int _NumeReb
                {
                    get { return _nNumeReb; }
                    set { _nNumeReb = value; }
                }
                #endregion _NumeReb

                #region _NumBanco
                /// <summary>
                /// 99 is the default, and _CuentaBancaria treats it as "no bank number", returning
                /// empty text.
                /// </summary>
                private int _nNumBanco = 99;
                public int _NumBanco
                {
                    get { return _nNumBanco; }
                    set { _nNumBanco = value; }
                }
                #endregion _NumBanco

                #region _CuentaBancaria
                [ReportProperty("BANCO", "", "Cuenta bancaria:")]
                public string _CuentaBancaria
                {
                    get
                    {
                        // Looks up the payee's bank account by _NumBanco. It tries the supplier's
                        // banks (BANC_PRO), then the account's banks (BANC_CUE), then the BANC_CUE
                        // entry of the account whose anticiprem is this account, accepted only if
                        // exactly one row matches. The first row found is formatted.
                        string lcRet = "";
                        System.Data.DataTable dtAux = new System.Data.DataTable();

                        //Buscar banco en el proveedor (_NumBanco = CODIGO)
                        if (this._NumBanco != 99)
                        {
                            // Both lookups match CODIGO with _NumBanco and the owner with the
                            // line's account.
                            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "BANC_PRO")} WHERE CODIGO = {_NumBanco} AND PROVEEDOR = {DB.SQLString(this._Cuenta)}", out dtAux);

                            //Buscar banco en la cuenta
                            if (dtAux.Rows.Count == 0)
                                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "BANC_CUE")} WHERE CODIGO = {_NumBanco} AND CUENTA = {DB.SQLString(this._Cuenta)}", out dtAux);

                            //Buscar banco en la cuenta de anticipo del trabajador
                            if (dtAux.Rows.Count == 0 && !string.IsNullOrWhiteSpace(this._Cuenta) && CONTABILIDAD._EsAnticipoTrabajador(this._Cuenta) && !string.IsNullOrWhiteSpace(CONTABILIDAD._DigitosNivel3CuentaAnticipoTrabajador()))
                            {
                                System.Data.DataTable dtAux2 = new System.Data.DataTable();
                                // The join runs only for accounts
                                // CONTABILIDAD._EsAnticipoTrabajador accepts, and only when the
                                // level-3 digit setting is not blank. More than one matching row
                                // leaves the result empty.
                                if (DB.SQLExec($"SELECT b.banco, b.ctabanco, b.ctasucur, b.digcon, b.ctacuenta, b.iban, b.cuentaiban, b.orden, b.swift ,b.tipocta  FROM {DB.SQLDatabase("GESTION", "CUENTAS")} c LEFT JOIN {DB.SQLDatabase("GESTION", "BANC_CUE")} b ON c.codigo = b.cuenta WHERE c.anticiprem = {DB.SQLString(this._Cuenta)}", out dtAux2)
                                    && dtAux2 != null && dtAux2.Rows.Count == 1)
                                {
                                    dtAux = dtAux2.Copy();
                                }
                                FUNCTIONS._DisposeDatatable(ref dtAux2);
                            }

                            if (dtAux.Rows.Count > 0)
                            {
                                // IBAN printing is the negation of the current user's _Opcesp
                                // check for that option code.
                                bool lbImprimirIBAN = !usuario.Usuario._This._Opcesp("0084");
                                lcRet = FUNCTIONS._Formatear_Cuenta_Bancaria(Convert.ToString(dtAux.Rows[0]["tipocta"]), Convert.ToString(dtAux.Rows[0]["iban"]), Convert.ToString(dtAux.Rows[0]["cuentaiban"]).Trim(), lbImprimirIBAN);
                            }
                        }

                        return lcRet;
                    }
                }
                #endregion _CuentaBancaria

                #region _FecReme
                /// <summary>
                /// Defaults to today until a previsión's remittance date is copied in. Both add
                /// paths and rellenarLineaDatosPrevisionPago overwrite it.
                /// </summary>
                private DateTime? _dFecReme = DateTime.Today;
               
                [ReportProperty("Fecreme", "dd/MM/yyyy", "Fecha remesa:")]
                public DateTime? _FecReme
                {
                    get { return _dFecReme; }
                    set { _dFecReme = value; }
                }
                #endregion _FecReme

                #region _Parent y _oRemesa
                /// <summary>
                /// The setter casts to RemesaBancariaDetallePrevis, and _oRemesa reaches the header
                /// through it, so a line used before its parent is set has no remittance to read.
                /// </summary>
                public object _Parent { set { _oParent = (RemesaBancariaPago.RemesaBancariaDetallePrevis)value; } get { return _oParent; } }

                protected RemesaBancariaPago.RemesaBancariaDetallePrevis _oParent;
                public RemesaBancariaPago _oRemesa { get { return _oParent._oRemesa; } }
                #endregion _Parent y _oRemesa
                #endregion Campos

                #region Constructor
                public Linea() : base() { }
                #endregion Constructor


                #region fila ok
                /// <summary>
                /// A line counts only when invoice, order and account are all set. Periodo and
                /// pendiente are not required, and posting, clearing and grouping skip lines that
                /// are not full.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(this._Factura) && this._Orden != 0 && !string.IsNullOrWhiteSpace(this._Cuenta));
                }

                #endregion fila ok


                #region validarPrevisionPago
                /// <summary>
                /// Comprobar si los datos introducidos coinciden con los de una previsión de pago existente y da la opción de recuperar la cuenta bancaria del propietario de la misma
                /// </summary>
                /// <param name="tcFactura"></param>
                /// <param name="tnOrden"></param>
                /// <param name="tcProveedor"></param>
                /// <param name="toPrevisionPago"></param>
                /// <returns></returns>
                private bool validarPrevisionPago(string tcFactura, int tnOrden, string tcProveedor,
                                                  out PrevisionPago toPrevisionPago)
                {
                    #region variables locales
                    // The company comes from the global wc_empresa variable, not from the
                    // remittance header.
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    toPrevisionPago = new PrevisionPago();
                    DataTable dtPrevis = CONTABILIDAD._PrevisionesPagoFacturaOrden(lcEmpresa, tcProveedor, tcFactura, tnOrden);
                    int lnPeriodo = 0;
                    int lnPendiente = 0;
                    #endregion variables locales
                    #region previsión pago no existe
                    // No previsión with this supplier, invoice and order gives an error stored in
                    // _Error_Message_LineaRemesa, which is where every rejection in this method
                    // goes.
                    if (dtPrevis.Rows.Count == 0)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida no existe.";
                        return false;
                    }
                    #endregion previsión pago no existe
                    #region previsión/previsiones ya pagadas en su totalidad
                    DataView view1 = new DataView(dtPrevis);
                    // Available means not in a remittance, with an empty entry code and not paid
                    // "S". If none remains, every match is already remitted or paid.
                    view1.RowFilter = "remesa=0 and asi='' and pagada<>'S'";
                    DataTable dtPrevisPend = view1.ToTable();
                    if (dtPrevisPend.Rows.Count == 0 && dtPrevis.Rows.Count > 0)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida ya está remesada o pagada.";
                        return false;
                    }
                    #endregion previsión/previsiones ya pagadas en su totalidad
                    #region varias previsiones coinciden
                    // Several available previsiones share invoice and order. In a linked form the
                    // user picks one; otherwise the first available row is taken.
                    if (dtPrevisPend.Rows.Count > 1)
                    {
                        #region form llamado desde formulario ima
                        if (this._oRemesa._LinkForm || this._oRemesa._lLinkadoFormulario)
                        {
                            #region tratamiento de columnas de datatable
                            dtPrevisPend.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);
                            dtPrevisPend.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
                            dtPrevisPend.Columns["importediv"].ExtendedProperties.Add("NoVisible", true);
                            dtPrevisPend.Columns["remesa"].ExtendedProperties.Add("NoVisible", true);
                            dtPrevisPend.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                            dtPrevisPend.Columns["pagada"].ExtendedProperties.Add("NoVisible", true);

                            dtPrevisPend.Columns["numereb"].Caption = "Orden";
                            dtPrevisPend.Columns["emision"].Caption = "Emisión";
                            dtPrevisPend.Columns["vencim"].Caption = "Vencimiento";
                            #endregion tratamiento de columnas de datatable
                            #region Personalizar formulario de selección
                            brinoria.formul.Forms.Seleccionar seleccionar = new brinoria.formul.Forms.Seleccionar();
                            seleccionar._Boto_Aceptar = true;
                            seleccionar.MinimumSize = new Size(400, 250);
                            seleccionar.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                            seleccionar._Ajustar_Alto_A_Registros = true;
                            seleccionar._HeightMin = 250;
                            seleccionar._Texto_Cancelar = "&Salir";
                            seleccionar._ReadOnly = true;
                            seleccionar._Solo_lectura = true;
                            seleccionar._Redimensionable = false;
                            // Multiple selection is enabled, but only _DataRowSelect is read,
                            // giving one periodo and pendiente.
                            seleccionar._MultipleSeleccion = true;
                            seleccionar._Titulo = "Previsiones de pago pendientes con idéntico nº de factura y orden";
                            seleccionar._Texto_Aceptar = "S&eleccionar";
                            seleccionar._DataTable = dtPrevisPend;
                            bool lbProcesarCompletado = false;
                            bool lbAceptar = false;
                            #endregion Personalizar formulario de selección

                            // Either outcome ends the loop after one pass. OK with a selected row
                            // completes, and anything else counts as cancel and returns false.
                            do
                            {
                                seleccionar._ShowDialog();
                                if (DialogResult.OK == seleccionar.DialogResult && seleccionar._DataRowSelect != null)
                                {
                                    lnPeriodo = Convert.ToInt32(seleccionar._DataRowSelect["periodo"]);
                                    lnPendiente = Convert.ToInt32(seleccionar._DataRowSelect["pendiente"]);
                                    lbProcesarCompletado =  true;
                                }
                                else
                                    lbAceptar = true;

                            } while (!lbProcesarCompletado && !lbAceptar);

                            if (!lbProcesarCompletado)
                                return false;
                        }
                        #endregion form llamado desde formulario ima
                        #region form llamado desde formulario compra
                        else
                        {
                            // se toma la primera previsión pendiente
                            lnPeriodo = Convert.ToInt32(dtPrevisPend.Rows[0]["periodo"]);
                            lnPendiente = Convert.ToInt32(dtPrevisPend.Rows[0]["pendiente"]);
                        }
                        #endregion form llamado desde formulario compra
                    }
                    else
                    {
                        #region una previs sin repetición
                        // Exactly one available previsión supplies periodo and pendiente directly.
                        lnPeriodo = Convert.ToInt32(dtPrevisPend.Rows[0]["periodo"]);
                        lnPendiente = Convert.ToInt32(dtPrevisPend.Rows[0]["pendiente"]);
                        #endregion una previs sin repetición
                    }
                    #endregion varias previsiones coinciden
                    #region solo se permiten previsiones del proveedor si se utiliza el formato SEPA
                    // In a SEPA remittance, a supplier that loads without the _CSB_Sepa mark is
                    // rejected. A supplier that does not load passes this check.
                    if (this._oRemesa._EsquemaSepa != TipoEsquemaRemesaSepaPagos.Ninguno)
                    {
                        Proveedor opro = new Proveedor();
                        opro._Codigo = tcProveedor;
                        if (opro._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && !opro._CSB_Sepa)
                        {
                            this._oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida corresponde a un proveedor ('" + tcProveedor + "') que no tiene marcado en su ficha 'Gestión de SEPA', en cambio, la remesa es de tipo SEPA. No se puede agregar la previsión de pago a la remesa.";
                            return false;
                        }
                    }
                    #endregion solo se permiten previsiones del proveedor si se utiliza el formato SEPA
                    #region comprobar si la previsión ya está en la remesa
                    // Rejects a previsión already among this detail's lines, keyed with the
                    // resolved periodo and pendiente.
                    Dictionary<string, object> opcionesGetItem = new Dictionary<string, object>();
                    opcionesGetItem.Add("_Empresa", lcEmpresa);
                    opcionesGetItem.Add("_Periodo", lnPeriodo);
                    opcionesGetItem.Add("_Cuenta", tcProveedor);
                    opcionesGetItem.Add("_Factura", tcFactura);
                    opcionesGetItem.Add("_Orden", tnOrden);
                    opcionesGetItem.Add("_Pendiente", lnPendiente);
                    if (this._oParent._GetItem(opcionesGetItem, false) != null)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida ya está incorporada a la remesa.";
                        return false;
                    }
                    #endregion comprobar si la previsión ya está en la remesa
                    #region fin de la comprobación generalizada
                    toPrevisionPago._Empresa = lcEmpresa;
                    toPrevisionPago._Ejercicio = lnPeriodo;
                    toPrevisionPago._Proveedor = tcProveedor;
                    toPrevisionPago._Factura = tcFactura;
                    toPrevisionPago._Numereb = tnOrden;
                    toPrevisionPago._Pendiente = lnPendiente;
                    // The full previsión is loaded so its amount, currency, promissory note and
                    // grouping can be checked and later copied into the line.
                    toPrevisionPago._Load();

                    // SEPA remittances refuse negative amounts; a Ninguno remittance accepts them.
                    if (this._oRemesa._EsquemaSepa != TipoEsquemaRemesaSepaPagos.Ninguno && toPrevisionPago._Importe < 0)
                    {
                        // no permitir incluir previsiones con signo negativo en los formatos SEPA
                        this._oRemesa._Error_Message_LineaRemesa = "No es posible incluir previsiones con signo negativo en los ficheros SEPA, utilice el tipo de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.";
                        return false;
                    }

                    // A previsión in another currency is refused. The message names the company
                    // currency by its first non-blank field among _Nombre, _NombreMoneda and
                    // _Abrev.
                    if (!string.IsNullOrWhiteSpace(toPrevisionPago._Divisa) && toPrevisionPago._Divisa != EW_GLOBAL._Empresa._Moneda)
                    {
                        Divisa odiv = new Divisa(EW_GLOBAL._Empresa._Moneda);
                        string lcNombreMon = odiv._Nombre.Trim();
                        lcNombreMon = !string.IsNullOrWhiteSpace(lcNombreMon) ? lcNombreMon : odiv._NombreMoneda.Trim();
                        lcNombreMon = !string.IsNullOrWhiteSpace(lcNombreMon) ? lcNombreMon : odiv._Abrev.Trim();
                        this._oRemesa._Error_Message_LineaRemesa = "No se puede añadir la previsión indicada a la remesa. Solo se pueden añadir previsiones de divisa " + lcNombreMon;
                        odiv = null;
                        return false;
                    }

                    // A previsión already in a promissory note (_Num_Pag) or in a grouping
                    // (_Refundir) is refused.
                    if (!string.IsNullOrWhiteSpace(toPrevisionPago._Num_Pag))
                    {
                        this._oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida ya está incluida en un pagaré (" + toPrevisionPago._Num_Pag.Trim() + ")." + Environment.NewLine + Environment.NewLine + "Para gestionar el pago deberá hacerlo desde el pagaré.";
                        return false;
                    }

                    if (!string.IsNullOrWhiteSpace(toPrevisionPago._Refundir))
                    {
                        this._oRemesa._Error_Message_LineaRemesa = "La previsión de pago introducida está incluida en una agrupación de previsiones (" + toPrevisionPago._Refundir.Trim() + ")." + Environment.NewLine + Environment.NewLine + "No se puede agregar esta previsión.";
                        return false;
                    }

                    // The credit check gets the change in total: the new amount minus the line's
                    // current amount. For example, a line holding 100 replaced by a previsión of
                    // 250 checks 150, and a blank line checks the full 250.
                    if (!_oRemesa._RevisarCreditoEntidad(((-_Importe) + toPrevisionPago._Importe), true))
                        return false;
                    #endregion fin de la comprobación generalizada
                    #region correcto
                    return true;
                    #endregion correcto
                }
                #endregion validarPrevisionPago


                #region rellenarLineaDatosPrevisionPago
                /// <summary>
                /// Copies the validated previsión into the line, recomputes the header totals, then
                /// writes the remittance number and concept into the previs row through _SaveItem.
                /// A grid edit therefore links the previsión in the database immediately, before
                /// the header is saved.
                /// </summary>
                private void rellenarLineaDatosPrevisionPago(PrevisionPago toPrevisionPago)
                {
                    #region datos de la previsión de pago
                    _Periodo = toPrevisionPago._Ejercicio;
                    _Emision = toPrevisionPago._Fecha_Emision;
                    _Pendiente = toPrevisionPago._Pendiente;
                    _Vencim = toPrevisionPago._Fecha_Vencim;
                    _Concepto = toPrevisionPago._Concepto;
                    _Importe = toPrevisionPago._Importe;
                    _ImporteDiv = toPrevisionPago._ImporteDiv;
                    _Divisa = toPrevisionPago._Divisa;
                    _Cambio = toPrevisionPago._Cambio;
                    _FecReme = toPrevisionPago._Fecha_Remesa;
                    _NumBanco = toPrevisionPago._Num_Banco;
                    #endregion datos de la previsión de pago

                    _oRemesa._Totalizar();
                    _oParent._SaveItem(this);
                }
                #endregion rellenarLineaDatosPrevisionPago
            }
            #endregion RemesaBancariaDetallePrevis.Linea
        }
        #endregion RemesaBancariaDetallePrevis
    }
}
