/*
 * Records collections, unpaid returns and write-offs for a customer payment forecast, and builds
 * its due dates. The _Contabilizar overload without tcAsi builds a two-line journal entry (bank
 * debit, customer credit). It saves that entry itself or fills one the caller owns. The tcAsi
 * overload only links the forecast to an existing entry number. Both overloads then mark the
 * forecast posted and hand off to Contabilizar_Duplicar_Prevision. Marking as unpaid needs a
 * loaded, posted, not yet unpaid forecast and chains the save, the new unpaid forecast and the
 * bank-charge handling. Posting, unpaid marking and write-off wrap their work in _Addons_* calls
 * with TipoExecute.Before and After.
 */
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using Newtonsoft.Json;
using brinoria.cliente.DataAccess;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.ewbase.Clases;

namespace brinoria.cliente
{
    public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
    {


        #region "     ------------- " + "[ PROPIEDADES & ATRIBUTOS ]" + " ------------- "

        #endregion


        #region "     ------------- " + "[ MÉTODOS PÚBLICOS ]" + " ------------- "

        /// <summary>
        /// Metodo principal que marca la previsión como contabilizada. 
        /// El siguiente método permite pasarle a contabilizar la prevision a un asiento existente cuando la importación de cobros se hace de forma global (los datos no están guardados en PrevisionCobro)
        /// </summary>
        public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento = null, bool tlGroup = false, bool tlIdenticoClien = false)
        {
            // Unlike the tcAsi overload, the Before hook fires here ahead of validation, so
            // add-ons see the call even when Contabilizar_Comprobacion rejects the date or amount
            // and the method returns false.
            _Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);
            if (!Contabilizar_Comprobacion(tdFecha, tnImporteEntrega))
                return false;

            Asientos oAsiento;
            // The name comes from the loaded customer object when there is one, otherwise from a
            // lookup of CLIENTES by code in GESTION; it is used only in the bank line text.
            string lcNombreCliente = string.Empty;
            if (_oCliente == null)
                lcNombreCliente = Convert.ToString(brinoria.db.DB.SQLValor("CLIENTES", "CODIGO", _Cliente, "NOMBRE", "GESTION"));
            else
                lcNombreCliente = Convert.ToString(_oCliente._Campo("nombre"));

            // A null toAsiento means this call owns the entry: it creates it dated tdFecha in the
            // forecast's currency and saves it later. A supplied entry is only filled in, and the
            // caller saves it.
            if (toAsiento == null)
                oAsiento = new Asientos
                {
                    _Fecha = tdFecha,
                    _Divisa = _Divisa,
                };
            else
                oAsiento = toAsiento;

            this._Banco = tcBanco;

            IAsientosLinea oNuevaLinea;
            // Only the first call on an entry creates the bank line; later calls on the same
            // shared entry reuse its first line, so one bank line gathers every payment of a
            // grouped import. Its text names the invoice, one customer or the whole day, depending
            // on tlGroup and tlIdenticoClien.
            if (oAsiento._Lineas.Count <= 0)
            {
                oNuevaLinea = oAsiento._AddLinea();
                oNuevaLinea._Cuenta = tcBanco;
                if (!tlGroup)
                    oNuevaLinea._Definicion = "Cobro FRA. " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " " + lcNombreCliente;
                else
                    oNuevaLinea._Definicion = tlIdenticoClien ? "COBROS DE " + lcNombreCliente : "COBROS DEL DIA";
                oNuevaLinea._Cambio = tnCambio;
                oNuevaLinea._Haber = 0;
                oNuevaLinea._HaberDiv = 0;

                //Si hay más de un cliente en el asiento, no puede llevar contrapartida
                if (tlIdenticoClien)
                    oNuevaLinea._ContrapartidaAsiento = _Cliente;
                if (!string.IsNullOrWhiteSpace(_Referencia))
                    oNuevaLinea._Referencia = _Referencia;
            }
            else
                oNuevaLinea = oAsiento._Lineas.First();

            // The bank amount is added, not assigned, so grouped calls accumulate. Example: two
            // calls on one entry with 100 and 50 leave the bank line at 150 debit and add two
            // customer lines crediting 100 and 50. Company currency goes to _Debe, any other
            // currency to _DebeDiv.
            if (oAsiento._Divisa == EW_GLOBAL._Empresa._Moneda)
                oNuevaLinea._Debe += tnImporteEntrega;
            else
                oNuevaLinea._DebeDiv += tnImporteEntrega;

            // Each call adds its own customer line, credited with the same amount in the matching
            // column as the bank debit, so every call keeps the entry balanced.
            IAsientosLinea oNuevaLinea2 = oAsiento._AddLinea();
            oNuevaLinea2._Cuenta = _Cliente;
            oNuevaLinea2._Definicion = "Cobro FRA. " + _Factura.Trim() + "/" + _Orden.ToString().Trim();
            oNuevaLinea2._Cambio = tnCambio;
            oNuevaLinea2._Debe = 0;
            oNuevaLinea2._DebeDiv = 0;

            if (oAsiento._Divisa == EW_GLOBAL._Empresa._Moneda)
                oNuevaLinea2._Haber = tnImporteEntrega;
            else
                oNuevaLinea2._HaberDiv = tnImporteEntrega;

            if (!string.IsNullOrWhiteSpace(_Referencia))
                oNuevaLinea2._Referencia = _Referencia;

            // Saving and exchange differences happen only for an entry created here; with a
            // caller's entry both are left to the caller and the method goes straight to marking
            // the forecast.
            if (toAsiento == null)
            {
                if (!oAsiento._Save())
                {
                    // Takes the last character of the trimmed error text to decide whether to
                    // append a full stop. Example: "Cuenta bloqueada" becomes "Cuenta bloqueada."
                    // and "Cuenta bloqueada." is left as it is. An empty error text gets a full
                    // stop appended.
                    string lcMensaje = (oAsiento._Mensaje_Error ?? "").Trim().EndsWith(".") ? "" : ".";
                    lcMensaje = oAsiento._Mensaje_Error + lcMensaje;

                    if (this._LinkForm)
                        FUNCTIONS._MessageBox("No se ha contabilizado la previsión. " + Environment.NewLine + lcMensaje,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        _Error_Message = @"No se ha contabilizado la previsión. " + lcMensaje;
                    // On a failed save the forecast fields stay untouched, the After hook is
                    // skipped and the caller gets false.
                    return false;
                }

                /*
                 Generamos diferencia de cambio.
                 */
                this._GeneraDiferenciasCambio(tdFecha, tnImporteEntrega, tnCambio,
                    this._GenerarDiferenciasCobro);
            }

            _Asiento = true;
            _Fecha_Cobro = tdFecha;
            // The entry number is read from the first line, the bank line, after any save done
            // above.
            _Asi = oAsiento._Lineas.First()._Asi.Trim();

            //Aqui haremos las operaciones necesarias que dependiendo si la previsión es parcial o total comportaran de una manera o de otra.
            bool llRes = Contabilizar_Duplicar_Prevision(tnImporteEntrega);

            // The After hook gets the same arguments as the Before hook and runs whatever
            // Contabilizar_Duplicar_Prevision returned.
            _Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);
            return llRes;
        }

        /// <summary>
        /// Sets the posted flag, collection date, entry number and bank, then returns the result of
        /// _Save. It runs no validation, no add-on hooks, no fiscal-year check and no partial or
        /// total handling.
        /// </summary>
        public bool _Contbilizar_VincularPrevisionConAsiento(DateTime tdFecha, string tcAsi, string tcBanco)
        {
            _Asiento = true;
            _Fecha_Cobro = tdFecha;
            _Asi = tcAsi;
            _Banco = tcBanco;
            return _Save();
        }

        /// <summary>
        /// Links the forecast to the existing entry tcAsi instead of building one. Validation runs
        /// before the Before hook here, so a rejected call fires no hooks at all.
        /// </summary>
        public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
        {
            bool llRes;

            if (!Contabilizar_Comprobacion(tdFecha, tnImporteEntrega))
                return false;

            _Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, tcAsi);
            _Banco = tcBanco;
            _Asiento = true;
            _Fecha_Cobro = tdFecha;
            _Asi = tcAsi;

            // May undo the link just set when the collection date lies before the open fiscal
            // period, so the partial or total handling below sees an unposted forecast.
            GestionarAsientoFueraEjercicio();
            //Aqui haremos las operaciones necesarias que dependiendo si la previsión es parcial o total comportaran de una manera o de otra.
            llRes = Contabilizar_Duplicar_Prevision(tnImporteEntrega);
            _Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, tcAsi);
            return llRes;
        }

        private void GestionarAsientoFueraEjercicio()
        {
            // Works out the start of the open period: month and day come from wd_periodoini, and
            // the year comes from the first key of DB._oAliasDBEjer. When _Fecha_Cobro is earlier,
            // _Asiento and _Asi are cleared.
            DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            ldPeriodoIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.First().Key), ldPeriodoIni.Month,
                    ldPeriodoIni.Day);

            var llParti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            // Without wl_Parti both bounds move to the year of the last key. Example: last key
            // 2023 and wd_periodoini on 1 January give a start of 1 January 2023, so a collection
            // on 15 December 2022 loses its entry link.
            if (!llParti)
            {
                ldPeriodoIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key),
                    ldPeriodoIni.Month, ldPeriodoIni.Day);
                ldPeriodoFin =
                    new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key), ldPeriodoFin.Month, ldPeriodoFin.Day);
            }
            else
            {
                // With wl_Parti the start keeps the first key's year, and the end is the second
                // element returned by FechasEjercicio for the last key.
                ArrayList alejer = new ArrayList();
                alejer = _previsionCobroDA.FechasEjercicio(DB._oAliasDBEjer.Last().Key);
                ldPeriodoFin = Convert.ToDateTime(alejer[1].ToString());
            }

            // With wl_Parti an earlier date clears the link only when it falls in the same
            // calendar year as the period start; without it any earlier date does.
            if (_Fecha_Cobro < ldPeriodoIni && (!llParti || ((DateTime)_Fecha_Cobro).Year == ldPeriodoIni.Year))
            {
                _Asiento = false; _Asi = "";
            }
        }

        /// <summary>
        /// Devuelve en una tabla la ficha relacionada de impagados. Si la previsión es impagado, es lo que representa y si no, viceversa
        /// </summary>
        public DataTable _HistoricoRecibos()
        {
            var oDTOrigen = new DataTable();
            var oDTOrigenFinal = new DataTable();
            var oDTDestino = new DataTable();
            var oDTHerencia = new DataTable();
            var lcSQL = string.Empty;
            var lcSQLConstruident = string.Empty;
            var llXens = false;
            var lcGuidIdOrigen = string.Empty;

            // Step one looks in IMPAGOS for a link whose destination is this forecast. Exactly one
            // match makes its source the root; none or several leave this forecast as the root.
            lcSQL = " SELECT guid_idori as GUID_ID, tipo, 2 as origen"
                  + " FROM " + DB.SQLDatabase("COMUNES", "IMPAGOS");
            lcSQL = lcSQL + " WHERE guid_iddes = " + DB.SQLString(_Guid_Id) + " ";
            DB.SQLExec(lcSQL, ref oDTOrigen);

            lcGuidIdOrigen = _Guid_Id;
            if (oDTOrigen != null && oDTOrigen.Rows.Count == 1)
                lcGuidIdOrigen = Convert.ToString(oDTOrigen.Rows[0]["guid_id"]);

            // Step two reuses oDTOrigen for every destination linked from the root. Example:
            // called on B while IMPAGOS holds A→B and A→C, the root is A and the filter becomes A,
            // B and C.
            lcSQL = " SELECT guid_iddes as GUID_ID, tipo, 1 as origen"
                  + " FROM " + DB.SQLDatabase("COMUNES", "IMPAGOS");
            lcSQL = lcSQL + " WHERE guid_idori = " + DB.SQLString(lcGuidIdOrigen) + " ";

            DB.SQLExec(lcSQL, ref oDTOrigen);

            if (oDTOrigen != null)
            {
                lcSQLConstruident = " p.guid_id = " + DB.SQLString(lcGuidIdOrigen) + " ";
                foreach (DataRow row in oDTOrigen.Rows)
                {
                    lcSQLConstruident = lcSQLConstruident + " OR  p.guid_id = " + DB.SQLString(row["GUID_ID"].ToString().Trim()) + " ";
                    // llXens is set only when at least one destination exists. With none, both
                    // queries fall back to WHERE 1=2 and return empty tables that still have the
                    // right columns.
                    llXens = true;
                }

                // Customer forecasts come from PREVI_CL tagged 'PC'. impagado is true when
                // impago='S', and cobrada is true when banco is not empty.
                lcSQL = "SELECT p.Empresa,p.periodo,p.cliente as cuenta,c.nombre as nombre_cuenta,p.factura,p.orden,p.divisa,p.emision,p.vencim,'PC' as tipo,p.guid_id, p.impagado as num_impago,p.pendiente,p.importe,p.ImporteDiv, "
                      + Divisa._ObtenerSqlDivisa("MONEDA", "divisa")
                      + ", p.asi,p.concepto,(CASE WHEN impago='S' THEN cast(1 as bit) ELSE cast(0 as bit) END) AS impagado,(CASE WHEN banco<>'' THEN cast(1 as bit) ELSE cast(0 as bit) END) AS cobrada"
                      + " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p"
                      + " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " c ON p.cliente=c.codigo"
                      + " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " MONEDA  ON p.divisa=MONEDA.codigo ";

                if (!string.IsNullOrWhiteSpace(lcSQLConstruident) & llXens)
                    lcSQL = lcSQL + " WHERE ( " + lcSQLConstruident + " ) And p.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                else
                    lcSQL = lcSQL + " WHERE 1=2  And p.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));

                DB.SQLExec(lcSQL, ref oDTDestino);

                // Supplier forecasts come from PREVIS tagged 'PP'. They use the same column names
                // and order (proveedor as cuenta, numereb as orden, zero unpaid count, false
                // impagado), so the two tables can be unioned.
                lcSQL = "SELECT p.Empresa,p.periodo,p.proveedor as cuenta,c.nombre as nombre_cuenta,p.factura,p.numereb as orden,p.divisa,p.emision,p.vencim,'PP' as tipo,p.guid_id, 0 AS num_impago,p.pendiente,p.importe,p.ImporteDiv, "
                      + Divisa._ObtenerSqlDivisa("MONEDA", "divisa")
                      + ", p.asi,p.concepto," + DB.SQLFalse() + " as impagado,(CASE WHEN pagada='S' THEN cast(1 as bit) ELSE cast(0 as bit) END) as cobrada"
                      + " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + " p"
                      + " LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " c ON p.proveedor=c.codigo"
                      + " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " MONEDA  ON p.divisa=MONEDA.codigo ";


                if (!string.IsNullOrWhiteSpace(lcSQLConstruident) & llXens)
                    lcSQL = lcSQL + " WHERE ( " + lcSQLConstruident + " )  And p.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                else
                    lcSQL = lcSQL + " WHERE 1=2  And p.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));

                DB.SQLExec(lcSQL, ref oDTHerencia);

                // The result is the customer table, with supplier rows appended only when there
                // are any. If oDTOrigen comes back null, an empty table with no columns is
                // returned.
                oDTOrigenFinal = oDTDestino;
                if ((oDTHerencia != null) && oDTHerencia.Rows.Count > 0)
                    DBfunctions.SQLUnionDatatable(ref oDTOrigenFinal, oDTHerencia);
            }

            return oDTOrigenFinal;
        }




        public bool _Impagar(DateTime tdFechaAsientoImpago)
        {
            _Addons_Impagar(TipoExecute.Before, tdFechaAsientoImpago);

            // These three checks return false before anything changes, and the After hook is not
            // called.
            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Empresa))
            {
                Gestionar_Mensaje("El objeto PrevisionCobro no está cargado.", "_Impagar");
                return false;
            }

            // A non-zero _Impagado means this forecast is already an unpaid one.
            if (_Impagado != 0)
            {
                Gestionar_Mensaje("La previsión de cobro " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " ya es un impagado.", "_Impagar");
                return false;
            }

            if (!_Asiento)
            {
                Gestionar_Mensaje("La previsión de cobro " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " no ha sido contabilizada.", "_Impagar");
                return false;
            }

            // Determinar la cantidad de impagados 
            // Contamos todas las previsiones con el mismo nombre pero con diferente número de impagado.

            int lFila = _Obtener_Numero_Impagos() + 1;
            // lFila is the next unpaid number: one more than the current count, e.g. 2 when one
            // already exists. The same number goes to Revisar_Tpv_Tikets and to the new forecast
            // built by Generar_Prevision_Impago.
            Revisar_Tpv_Tikets(lFila);

            //Guardamos el impagado en la previsión de cobro destino.
            bool llResPrev = _Save();
            // If saving this forecast fails, no unpaid forecast or charges are generated and false
            // is returned. The After hook and the Sage network send below still run.
            if (llResPrev)
            {
                //Generamos la previsión de impago, guardándola.
                PrevisionCobro oPrevCobroImpago = Generar_Prevision_Impago(lFila);
                // Each bank-charge option sets llResPrev. When charges are passed on to the
                // customer, that result is combined with the earlier one, so any failed step
                // makes the return value false.
                if (!oPrevCobroImpago._ImpagoNuevaFacturaGenerar)
                    llResPrev = Impago_Cargo_Empresa(oPrevCobroImpago, tdFechaAsientoImpago);
                else
                    llResPrev = Impago_Gastos_Nueva_Factura(oPrevCobroImpago, tdFechaAsientoImpago);

                if (oPrevCobroImpago._ImpagoRepercutirGastos)
                {
                    if (!oPrevCobroImpago._ImpagoRepercutirFacturaGenerar)
                        llResPrev &= Repercutir_Gastos_Cliente(oPrevCobroImpago, tdFechaAsientoImpago);
                    else
                        llResPrev &= Repercutir_Gastos_Nueva_Factura(oPrevCobroImpago, tdFechaAsientoImpago);
                }
            }

            _Addons_Impagar(TipoExecute.After, tdFechaAsientoImpago);

            //Si es sage connect mandamos el impagado
            if (_lSageNetwork)
            {
                // The unpaid forecast is sent to the Sage network whatever llResPrev holds.
                CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU negocio = new CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU();
                negocio.ImpagoPrevision(this);
            }
            return llResPrev;
        }

        /// <summary>
        /// Marks an uncollected forecast as collected without posting it, once the user confirms
        /// and picks the bank and date in frmCobros.
        /// </summary>
        public bool _Perdonar()
        {
            var lcMensaje = string.Empty;
            _Addons_Perdonar(TipoExecute.Before);
            // An already collected forecast is refused with false.
            if (_Cobrada)
            {
                Gestionar_Mensaje("La previsión ya está cobrada.", "_Perdonar");
                return false;
            }

            // For a RECC invoice the message is shown and true is returned with nothing changed
            // and the After hook skipped.
            if (_Recc)
            {
                Gestionar_Mensaje("Esta previsión corresponde a una factura acogida a RECC. No es posible marcarla como cobrada sin contabilizarla.", "_Perdonar");
                return true;
            }

            // With wl_Contaplus the promissory-note text omits the warning that nothing will be
            // posted. Without a promissory note, either setting falls through to the generic
            // warning below.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Contaplus")))
            {
                if (!(string.IsNullOrWhiteSpace(_Pagare)))
                {
                    lcMensaje = "La previsión está incluida en el pagaré nº " + _Pagare.Trim() +
                                Environment.NewLine +
                                Environment.NewLine + "¿ Desea dar como cobrada esta previsión ?";
                }
            }
            else if (!(string.IsNullOrWhiteSpace(_Pagare)))
            {
                lcMensaje = "La previsión está incluida en el pagaré nº " + _Pagare.Trim() + Environment.NewLine +
                            Environment.NewLine + "IMPORTANTE: la previsión no se contabilizará. " +
                            Environment.NewLine + "Por tanto no se tendrá registro de esta previsión " +
                            Environment.NewLine + "en asientos ni en el extracto para este cliente " +
                            Environment.NewLine + Environment.NewLine + "¿ Desea dar como cobrada esta previsión ?";
            }

            if (string.IsNullOrWhiteSpace(lcMensaje))
                lcMensaje = "IMPORTANTE: La previsión no se contabilizará. " + Environment.NewLine +
                                "Por tanto no se tendrá registro de esta previsión en asientos ni en el extracto para este cliente. " +
                                Environment.NewLine + "¿ Desea dar como cobrada esta previsión ? ";

            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                // The dialog defaults to No. Past the two checks the method returns true whether
                // the user confirms, cancels or _Save fails.
                if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2,
                        DialogResult.No))
                {
                    // The proposed bank is the customer's expected bank, then the forecast's, then
                    // the global wc_banco. Each one is used only when the one before is blank or
                    // there is no customer object.
                    var cBanco1 = string.Empty;
                    cBanco1 = _oCliente?._BancoPrevisto;
                    if (string.IsNullOrWhiteSpace(cBanco1))
                        cBanco1 = _BancoPrevisto;
                    if (string.IsNullOrWhiteSpace(cBanco1))
                        cBanco1 = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));

                    var lfrmCobros =
                          new frmCobros(_Cliente, false, this, cBanco1, true, this._Fecha_Vencim)
                          {
                              _SoloBanco = true
                          };

                    lfrmCobros.ShowDialog();
                    // Only an OK from the form copies its bank and collection date onto the
                    // forecast and saves it.
                    if (lfrmCobros.DialogResult == DialogResult.OK)
                    {
                        _Banco = lfrmCobros._Banco;
                        _Fecha_Cobro = lfrmCobros._FechaCobro;
                        _Save();
                    }

                }
            }
            _Addons_Perdonar(TipoExecute.After);
            return true;
        }



        /// <summary>
        /// Returns an empty string when the first two characters of tcCuenta contain the
        /// two-character prefix of any configured account (TPV cash-desk collection or payment,
        /// bank, efec dto, bridge account), or the first three contain the entrega prefix.
        /// Otherwise returns "La cuenta no existe ". tcCuenta needs at least three characters.
        /// </summary>
        public string _Validar_Cuentas_Bancarias(string tcCuenta)
        {
            string lcResult = "";
            bool llValidaCuenta = false;
            string lnCajatpvCobro = string.Empty;
            string lnCajatpvPago = string.Empty;
            string lcIvaCobroComb = string.Empty;
            string lcIvaPagoComb = string.Empty;
            string lcCtapuente = string.Empty;
            string lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            string lcCtaCaja = tcCuenta.ToString().Substring(0, 2);

            // TPV cash-desk accounts are checked only when wc_cajatpv is set, and each blank
            // account is skipped.
            if (!string.IsNullOrWhiteSpace(lcCajaTpv))
            {
                lnCajatpvCobro = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCajaTpv, "COBRO", "TPV"));
                if (!string.IsNullOrWhiteSpace(lnCajatpvCobro))
                {
                    lnCajatpvCobro = lnCajatpvCobro.ToString().Substring(0, 2);
                    if (lcCtaCaja.Contains(lnCajatpvCobro))
                        llValidaCuenta = true;
                }

                lnCajatpvPago = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCajaTpv, "PAGO", "TPV"));
                if (!string.IsNullOrWhiteSpace(lnCajatpvPago))
                {
                    lnCajatpvPago = lnCajatpvPago.ToString().Substring(0, 2);
                    if (lcCtaCaja.Contains(lnCajatpvPago))
                        llValidaCuenta = true;
                }

                lcIvaCobroComb = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCajaTpv, "COBRO", "TPV"));
                if (!string.IsNullOrWhiteSpace(lcIvaCobroComb))
                {
                    lcIvaCobroComb = lcIvaCobroComb.ToString().Substring(0, 2);
                    if (lcCtaCaja.Contains(lcIvaCobroComb))
                        llValidaCuenta = true;
                }

                lcIvaPagoComb = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCajaTpv, "PAGO", "TPV"));
                if (!string.IsNullOrWhiteSpace(lcIvaPagoComb))
                {
                    lcIvaPagoComb = lcIvaPagoComb.ToString().Substring(0, 2);
                    if (lcCtaCaja.Contains(lcIvaPagoComb))
                        llValidaCuenta = true;
                }
            }


            if (!string.IsNullOrWhiteSpace(this._cEntrega))
            {
                // The truncated prefix is written back to the field itself, so later reads of
                // _cEntrega, _cBanco and _cEfec_dto see only the prefix. Example: tcCuenta
                // "5720001" with _cBanco "572000" gives "57" on both sides, which is a match.
                this._cEntrega = this._cEntrega.ToString().Substring(0, 3);
                if (tcCuenta.ToString().Substring(0, 3).Contains(this._cEntrega))
                    llValidaCuenta = true;
            }

            if (!string.IsNullOrWhiteSpace(this._cBanco))
            {
                this._cBanco = this._cBanco.ToString().Substring(0, 2);
                if (lcCtaCaja.Contains(this._cBanco))
                    llValidaCuenta = true;
            }

            if (!string.IsNullOrWhiteSpace(this._cEfec_dto))
            {
                this._cEfec_dto = this._cEfec_dto.ToString().Substring(0, 2);
                if (lcCtaCaja.Contains(this._cEfec_dto))
                    llValidaCuenta = true;
            }

            DataTable oDataTable = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "CODCOM")}", ref oDataTable);
            // Only the first CODCOM row is read; an empty table means no bridge account is
            // checked.
            lcCtapuente = (oDataTable.Rows.Count > 0) ? Convert.ToString(oDataTable.Rows[0]["ctapuente"]) : "";
            if (!string.IsNullOrWhiteSpace(lcCtapuente))
            {
                lcCtapuente = lcCtapuente.ToString().Substring(0, 2);
                if (lcCtaCaja.Contains(lcCtapuente))
                    llValidaCuenta = true;
            }

            if (!llValidaCuenta)
            {
                lcResult = "La cuenta no existe ";
            }

            return lcResult;
        }


        /// <summary>
        /// ATENCIÓN: ESTA SOBRECARGA DE ESTE MÉTODO ESTÁ MARCADA COMO OBSOLETA A PARTIR DE 01/10/2023, A RAIZ DE LAS ADAPTACIONES REALIZADAS PARA
        /// PODER APLICAR % DE REPARTO DEL IMPORTE DE LA FACTURA ENTRE LOS DIFERENTES GIROS, PERMITIENDO APLICAR UNA DISTRIBUCIÓN NO PROPORCIONAL
        /// ENTRE LOS DIFERENTES GIROS CONTRARIAMENTE A COMO HACÍA HASTA AHORA. UTILICE LA MISMA SOBRECARGA DE ESTE MÉTODO QUE UTILIZA COMO PARÁMETRO
        /// PARA RECIBIR LOS GIROS UNA LIST DE LineaGiro.
        /// 
        /// Para enviar los giros en el formato anterior, conviértalos a una lista de LineaGiro haciendo lo siguiente:
        /// 
        /// List de int oGiros = { 30, 60, 90 };
        ///
        /// List de LineaGiro oGirosPct = CONTABILIDAD._Giros2GirosPrc(oGiros);
        /// 
        /// </summary>
        [Obsolete("Método obsoleto a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice la sobrecarga de este mismo método que utiliza como parámetro para recibir los giros una List<LineaGiro>.", false)]
        public List<PrevisionCobro> Generar_Vencimientos(List<int> tlisGiros, bool tlPrevRetNoFisc = false)
        {
            // Plain day offsets such as 30, 60 and 90 become LineaGiro entries through
            // CONTABILIDAD._Giros2GirosPrc. The shared generator then runs with tlMesesCompletos
            // left at its default.
            List<LineaGiro> oGirosPct = CONTABILIDAD._Giros2GirosPrc(tlisGiros);
            return generarVencimientos(oGirosPct, tlPrevRetNoFisc);
        }

        public List<PrevisionCobro> Generar_Vencimientos(List<LineaGiro> tlisGiros, bool tlPrevRetNoFisc = false, bool? tlMesesCompletos = null)
        {
            // Passes everything straight through to generarVencimientos; tlMesesCompletos is null
            // when the caller omits it.
            return generarVencimientos(tlisGiros, tlPrevRetNoFisc, tlMesesCompletos);
        }

        #endregion
    }
}
