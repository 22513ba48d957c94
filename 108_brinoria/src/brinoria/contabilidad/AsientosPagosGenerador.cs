/*
 * Builds payment journal entries from supplier payment forecasts held in the PREVIS table, for the
 * bank account, currency and date set on the generator. Forecasts get into the _Detalle lines in
 * three ways: picked in a selection dialog for one line, picked in the dialog for the whole
 * generator, or loaded automatically for every forecast due on _Fecha. _Comprobar_Previsiones
 * guards each of these paths so the same forecast is not added twice and posted ones are skipped.
 * The base generator then calls the protected overrides to build the entry. These build the
 * supplier debit line and the bank credit line, compute the running totals, post each forecast,
 * and can write TPV ticket rows. _LinkForm decides whether problems show a message box; they are
 * always stored in _Error_Message_Temporal.
 */
#region "Librerias utilizadas"

using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static brinoria.ewbase.Divisa;
#endregion

namespace brinoria.contabilidad
{
    #region "Clase AsientosPagosGenerador"

    /// <summary> Generador de asientos de previsiones de pago. </summary>
    public class AsientosPagosGenerador : AsientosPrevisionesGenerador, IDivisaOperable
    {
        #region "Constructores"

        /// <summary> Constructor por defecto. </summary>
        public AsientosPagosGenerador()
            : base()
        {
            // The constructor sets this default description. The search methods treat the same
            // literal in _Definicion as a placeholder that they may overwrite.
            _cDefinicion = "PAGOS DEL DIA";
        }

        #endregion

        #region "Funciones"

        /// <summary>Forma simple y sin unificacion de la forma de procesamiento de los asientos</summary>
        /// 
        public override bool _Show()
        {
            // Opens the form without waiting, so the method returns true whatever the user later
            // does in the form.
            frmAsientosPagos lp_frm = new frmAsientosPagos();
            lp_frm._GeneradorPagos = this;
            // Setting _LinkForm turns on the message boxes and the yes/no prompts in the other
            // methods of this class. Without it, they only write _Error_Message_Temporal.
            lp_frm._GeneradorPagos._LinkForm = true; // _GeneradorPagos es la misma instancia this
            lp_frm._Show();

            return true;
        }

        /// <summary>Forma modal y sin unificacion de la forma de procesamiento de los recibos. </summary>
        public override bool _ShowDialog()
        {
            // Stays false unless the modal form closes with DialogResult.OK, so any other way of
            // closing the form gives false.
            bool lb_Valor = false;
            using (frmAsientosPagos lp_frm = new frmAsientosPagos())
            {
                lp_frm._GeneradorPagos = this;
                // The form works on this same generator, so the lines it adds end up in this
                // instance's _Detalle.
                lp_frm._GeneradorPagos._LinkForm = true; // _GeneradorPagos es la misma instancia this
                lp_frm._ShowDialog();
                if (lp_frm.DialogResult == DialogResult.OK)
                {
                    lb_Valor = true;
                }
            }
            return lb_Valor;
        }

        /// <summary> Busca previsiones. </summary>
        /// <param name="toLinea"> Línea. </param>
        /// <returns> True o false si todo ha ido bien. </returns>
        public override bool _Buscar_Previsiones(IAsientosPrevisionesGeneradorLinea toLinea)
        {
            string lcMensaje = string.Empty;
            DataTable ds_Datos;
            bool llMensaje = true;

            // Every search needs the bank account first. Without it the method returns false
            // before any query or dialog runs.
            if (string.IsNullOrWhiteSpace(_Cuenta))
            {
                //Comprobar que tenemos un cuenta.
                lcMensaje = "No se ha definido una cuenta bancaria.";
                if (_LinkForm)
                {
                    FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                _Error_Message_Temporal = lcMensaje;
                return false;
            }

            lcMensaje = string.Empty;
            ds_Datos = new DataTable();
            // llMensaje starts true, so the first selected forecast is written into toLinea
            // itself. It is set to false after that, so each later selection becomes a new detail
            // line.
            llMensaje = true;

            // This query only decides whether the dialog opens; only its row count is read. It
            // looks for forecasts of this supplier that are not marked paid ('S'), are in the
            // generator's currency and have an empty num_pag. With no such rows the method skips
            // the dialog and returns true.
            DB.SQLExec(
                " SELECT FACTURA FROM " + DB.SQLDatabase("COMUNES", "PREVIS") +
                " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                "   AND proveedor = " + DB.SQLString(toLinea._Cuenta) +
                "   AND pagada != " + DB.SQLString("S") +
                "   AND divisa = " + DB.SQLString(_Divisa) +
                "   AND num_pag = '' ",
            ref ds_Datos);

            if (ds_Datos != null && ds_Datos.Rows.Count > 0)
            {
                // The dialog opens filtered by the line's supplier and invoice, in the generator's
                // currency. A null lstSeleccionadas makes the method return false. A non-null list
                // returns true, even when it is empty or every item is rejected.
                using (brinoria.docscompra.frmPrevisionPago lpc_Frm = new brinoria.docscompra.frmPrevisionPago(toLinea._Cuenta, toLinea._Factura, true, this._Divisa))
                {
                    lpc_Frm._EstableceDivisa(_Divisa, true);
                    lpc_Frm._ShowDialog();
                    if (lpc_Frm.lstSeleccionadas != null)
                    {
                        //Si salimos dandole a seleccionar hay que añadir las seleccionadas
                        foreach (PrevisionPago lcpItem in lpc_Frm.lstSeleccionadas)
                        {
                            // Comprobamos si ya se encuentra introducida
                            if (_Comprobar_Previsiones(lcpItem))
                            {
                                // Example: the user selects F1/1 and F1/2. F1/1 fills toLinea, and
                                // F1/2 becomes a new AsientosPagosGeneradorLinea added to
                                // _Detalle. This holds only for forecasts that pass
                                // _Comprobar_Previsiones; a rejected one leaves llMensaje
                                // unchanged.
                                if (!llMensaje)
                                {
                                    AsientosPagosGeneradorLinea lpcLinea = new AsientosPagosGeneradorLinea(this);
                                    lpcLinea._Automatico = true;
                                    lpcLinea._Cuenta = lcpItem._Proveedor;
                                    lpcLinea._DefinicionAsiento = "PAGO FRA. " + lcpItem._Factura.Trim() + "/" + lcpItem._Numereb.ToString();
                                    lpcLinea._Factura = lcpItem._Factura;
                                    lpcLinea._Orden_Numereb = lcpItem._Numereb;
                                    // Here the payment amount is the forecast's currency amount
                                    // (_EntregaDiv). _Pagos_Dia chooses between _Importe and
                                    // _ImporteDiv instead.
                                    lpcLinea._Entrega = lcpItem._EntregaDiv;
                                    lpcLinea._Importe = lcpItem._Importe;
                                    lpcLinea._Emision = lcpItem._Fecha_Emision;
                                    lpcLinea._Prevision = true;
                                    lpcLinea._Periodo = lcpItem._Ejercicio;
                                    lpcLinea._Pendiente = lcpItem._Pendiente;
                                    lpcLinea._Vencimiento = lcpItem._Fecha_Vencim;
                                    lpcLinea._Divisa = lcpItem._Divisa;
                                    lpcLinea._CambioPrevision = lcpItem._Cambio;
                                    lpcLinea._Referencia = lcpItem._Referencia;

                                    _Detalle.Add(lpcLinea);
                                }
                                else
                                {
                                    ((AsientosPagosGeneradorLinea)toLinea)._Automatico = true;
                                    // Keeps toLinea's account only when, trimmed, it already
                                    // equals the supplier; otherwise the supplier is taken.
                                    // toLinea must be an AsientosPagosGeneradorLinea, or the cast
                                    // on the line above throws InvalidCastException.
                                    toLinea._Cuenta = string.IsNullOrEmpty(toLinea._Cuenta.Trim()) || toLinea._Cuenta.Trim() != lcpItem._Proveedor.Trim() ? lcpItem._Proveedor : toLinea._Cuenta;
                                    toLinea._DefinicionAsiento = "PAGO FRA. " + lcpItem._Factura.Trim() + "/" + lcpItem._Numereb.ToString();
                                    toLinea._Factura = lcpItem._Factura;
                                    toLinea._Orden_Numereb = lcpItem._Numereb;
                                    toLinea._Entrega = lcpItem._EntregaDiv;
                                    toLinea._Importe = lcpItem._Importe;
                                    toLinea._Emision = lcpItem._Fecha_Emision;
                                    toLinea._Prevision = true;
                                    toLinea._Periodo = lcpItem._Ejercicio;
                                    toLinea._Pendiente = lcpItem._Pendiente;
                                    toLinea._Vencimiento = lcpItem._Fecha_Vencim;
                                    toLinea._Divisa = lcpItem._Divisa;
                                    toLinea._CambioPrevision = lcpItem._Cambio;
                                    toLinea._Referencia = lcpItem._Referencia;
                                }
                                // Cleared after the first accepted forecast, so later ones are
                                // appended instead of overwriting toLinea.
                                llMensaje = false;

                                //Asignar definicion primera linea
                                if (string.IsNullOrWhiteSpace(_Definicion) || _Definicion == "PAGOS DEL DIA")
                                {
                                    // This runs only while _Definicion is blank or still the
                                    // default. With exactly one detail line it becomes, for
                                    // example, "PAGO FRA. F1/1 " plus the concept. Once it
                                    // changes, later additions do not match the condition and
                                    // leave it alone. With more than one line and the default
                                    // still set, it stays "PAGOS DEL DIA".
                                    _Definicion = _Detalle.Count == 1 ? _Detalle[0]._DefinicionAsiento.Trim() + " " + _Detalle[0]._Concepto.Trim() : "PAGOS DEL DIA";
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary> Busca previsiones. </summary>
        /// <returns> True o false si todo ha ido bien. </returns>
        public override bool _Buscar_Previsiones()
        {
            // Same account check as the per-line overload, and with the same message.
            string lcMensaje = string.Empty;

            //Comprobar que tenemos un cuenta
            if (string.IsNullOrWhiteSpace(_Cuenta))
            {
                lcMensaje = "No se ha definido una cuenta bancaria.";
                if (_LinkForm)
                {
                    FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                _Error_Message_Temporal = lcMensaje;
                return false;
            }

            // Eliminar líneas vacías
            for (int i = _Detalle.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrWhiteSpace(_Detalle[i]._Cuenta))
                {
                    _Detalle.RemoveAt(i);
                }
            }

            // Empty supplier and invoice give an unfiltered dialog; only the currency restricts
            // it. Each accepted selection always becomes a new line.
            using (brinoria.docscompra.frmPrevisionPago lpc_Frm = new brinoria.docscompra.frmPrevisionPago(string.Empty, string.Empty, true, this._Divisa))
            {
                lpc_Frm._EstableceDivisa(_Divisa, true);
                lpc_Frm._ShowDialog();
                if (lpc_Frm.lstSeleccionadas != null)
                {
                    //Si saimos dandole a seleccionar hay que añadir las seleccionadas
                    foreach (PrevisionPago lpc_Item in lpc_Frm.lstSeleccionadas)
                    {
                        // Comprobamos si ya se encuentra introducida
                        if (_Comprobar_Previsiones(lpc_Item))
                        {
                            AsientosPagosGeneradorLinea lpcLinea = new AsientosPagosGeneradorLinea(this);
                            lpcLinea._Automatico = true;
                            lpcLinea._Cuenta = lpc_Item._Proveedor;
                            lpcLinea._DefinicionAsiento = "PAGO FRA. " + lpc_Item._Factura.Trim() + "/" + lpc_Item._Numereb.ToString();
                            lpcLinea._Factura = lpc_Item._Factura;
                            lpcLinea._Orden_Numereb = lpc_Item._Numereb;
                            lpcLinea._Entrega = lpc_Item._EntregaDiv;
                            lpcLinea._Importe = lpc_Item._Importe;
                            lpcLinea._Emision = lpc_Item._Fecha_Emision;
                            lpcLinea._Prevision = true;
                            lpcLinea._Periodo = lpc_Item._Ejercicio;
                            lpcLinea._Pendiente = lpc_Item._Pendiente;
                            lpcLinea._Vencimiento = lpc_Item._Fecha_Vencim;
                            lpcLinea._Divisa = lpc_Item._Divisa;
                            lpcLinea._CambioPrevision = lpc_Item._Cambio;
                            lpcLinea._Referencia = lpc_Item._Referencia;

                            _Detalle.Add(lpcLinea);

                            //Asignar definicion primera linea
                            if (string.IsNullOrWhiteSpace(_Definicion) || _Definicion == "PAGOS DEL DIA")
                            {
                                _Definicion = _Detalle.Count == 1 ? _Detalle[0]._DefinicionAsiento.Trim() + " " + _Detalle[0]._Concepto.Trim() : "PAGOS DEL DIA";
                            }
                        }
                    }
                }
                else
                {
                    // A null selection list gives false; the using block still disposes the
                    // dialog.
                    return false;
                }
            }
            return true;
        }
        /// <summary> Contabilizar previsiones. </summary>
        /// <param name="loLineaBanco">Línea Banco.</param>
        /// <param name="loLinea">Línea.</param>
        /// <returns>Le retorna true o false a la funcion realitzada.</returns>
        protected override bool _Contabilizar_Prevision(IAsientosLinea loLineaBanco, AsientosPrevisionesGeneradorLinea loLinea)
        {
            // The forecast is identified by company, supplier account, invoice, receipt order,
            // pending flag and period, all taken from the generator line. _Mostrar_Mensajes makes
            // it report its own problems.
            PrevisionPago lpcPrevision = new PrevisionPago(_cEmpresa, loLinea._Cuenta, loLinea._Factura, loLinea._Orden_Numereb, loLinea._Pendiente, loLinea._Periodo) { _Mostrar_Mensajes = true };
            // Posts the payment using the line's bank account, the generator date, the amount paid
            // (_Entrega) and the entry number (_Asi) of the bank line it belongs to. The result is
            // whatever _Contabilizar returns.
            return lpcPrevision._Contabilizar(loLinea._CuentaBancaria, _Fecha, loLinea._Entrega, loLineaBanco._Asi);
        }
        /// <summary> Creación de la etapa de crear_asiento. </summary>
        /// <returns>Le retorna la clase de la etapa realizada.</returns>
        protected override Asientos _Nuevo_Asiento()
        {
            // Marks every entry created by this generator with the GeneradorPagos origin type.
            return new Asientos(eTipoOrigenAsiento.GeneradorPagos);
        }
        /// <summary> Generación de la linea Banco. </summary>
        /// <param name="tnTotalAsiento">Total Asiento.</param>
        /// <param name="tnTotalAsientoDiv">Total Asiento Div.</param>
        /// <param name="toLineaBanco">Línea Banco.</param>
        /// <param name="toLinea">Línea.</param>
        /// <param name="tnGastos">TGastos,si no se indica es 0.</param>
        /// <param name="tlIdenticaCuenta">Contraparitda Opcional.</param>

        protected override void _Generar_Linea_Banco(decimal tnTotalAsiento, decimal tnTotalAsientoDiv, AsientosLinea toLineaBanco, AsientosPrevisionesGeneradorLinea toLinea, decimal tnGastos = 0, bool tlIdenticaCuenta = false)
        {
            toLineaBanco._Cuenta = toLinea._CuentaBancaria;
            // With one entry per line, an automatic line gets its own "PAGO FRA. invoice/order
            // concept" text. Otherwise, and for manual lines, the generator-wide _Definicion is
            // used.
            if (this._AsientoPorLinea)
            {
                if (toLinea._Automatico)
                    toLineaBanco._Definicion = "PAGO FRA. " + toLinea._Factura.Trim() + "/" + toLinea._Orden_Numereb + " " + toLinea._Concepto;
                else
                    toLineaBanco._Definicion = _Definicion;
            }
            else
                toLineaBanco._Definicion = _Definicion;
            if (!string.IsNullOrWhiteSpace(toLinea._Referencia))
            {
                toLineaBanco._Referencia = toLinea._Referencia;
            }
            // The counter-account is set only when the caller says the bank line pairs with a
            // single account.
            if (tlIdenticaCuenta)
            {
                toLineaBanco._ContrapartidaAsiento = toLinea._Cuenta;
            }
            // The bank side of a payment is always a credit, so both debit amounts are zeroed.
            toLineaBanco._Debe = toLineaBanco._DebeDiv = 0;
            toLineaBanco._Cambio = toLinea._Cambio;
            // Expenses are added to the local-currency credit only when _GastoGenerado is false.
            // They are first converted from _Divisa to the company currency using the line's rate.
            // Example: totals 200 and 180, expenses 3, _GastoGenerado false. Then Haber is 200
            // plus the converted 3, and HaberDiv is 183.
            toLineaBanco._Haber = tnTotalAsiento + (_GastoGenerado ? 0 : _Convertir_Importe_Moneda(tnGastos, _Divisa, _MonedaEmpresa, toLinea._Cambio));
            // The currency credit always adds the expenses unconverted, whatever _GastoGenerado
            // says.
            toLineaBanco._HaberDiv = tnTotalAsientoDiv + tnGastos;
        }
        /// <summary> Generacion de la linea cuenta. </summary>
        /// <param name="toLineaCliente">La pertenece a la linea del cliente.</param>
        /// <param name="toLinea">Línea del generador.</param>
        protected override void _Generar_Linea_Cuenta(AsientosLinea toLineaCliente, AsientosPrevisionesGeneradorLinea toLinea)
        {
            // The supplier line receives the payment as a currency debit equal to the line's
            // _Entrega; its currency credit is zeroed. Only the currency-side amounts are set
            // here.
            toLineaCliente._Cuenta = toLinea._Cuenta;
            toLineaCliente._Definicion = toLinea._DefinicionAsiento;
            toLineaCliente._Cambio = toLinea._Cambio;
            toLineaCliente._HaberDiv = 0;
            toLineaCliente._DebeDiv = toLinea._Entrega;
            if (!string.IsNullOrWhiteSpace(toLinea._Referencia))
            {
                toLineaCliente._Referencia = toLinea._Referencia;
            }
        }
        /// <summary> Calcula El total del asiento. </summary>
        /// <param name="lnTotalAsiento">Total Asiento.</param>
        /// <param name="lnTotalAsientoDiv">Total Asiento en divisa.</param>
        /// <param name="llCanviBanc">Indica si ha cambiado el banco.</param>
        /// <param name="_AsientoPorLinea">Asiento por la Linea que ha seleccionado.</param>
        /// <param name="loLineaCliente">La linea del cliente en especifico.</param>
        /// <param name="loLinea">La linea que se ha seleccionado.</param>
        protected override void _CalculaTotal(ref decimal lnTotalAsiento, ref decimal lnTotalAsientoDiv, bool llCanviBanc, bool _AsientoPorLinea, AsientosLinea loLineaCliente, AsientosPrevisionesGeneradorLinea loLinea)
        {
            // A bank change restarts both running totals at zero. They are passed by ref, so the
            // caller's accumulators are reset.
            lnTotalAsiento = llCanviBanc ? 0 : lnTotalAsiento;
            lnTotalAsientoDiv = llCanviBanc ? 0 : lnTotalAsientoDiv;

            // The _AsientoPorLinea parameter hides the field of the same name, so the caller's
            // value decides. Example: running total 100 and a supplier debit of 40. Accumulated
            // mode gives 140; per-line mode gives 40.
            lnTotalAsiento = (!_AsientoPorLinea ? lnTotalAsiento : 0) + loLineaCliente._Debe;
            lnTotalAsientoDiv = (!_AsientoPorLinea ? lnTotalAsientoDiv : 0) + loLineaCliente._DebeDiv;
        }
        /// <summary> Inseccion de las previsiones de Tpv tikets. </summary>
        /// <param name="tcCajaActiva">Caja Activa.</param>
        protected override void _Insertar_Prevision_Tpv_Tikets(string tcCajaActiva)
        {
            string ls_cEjercicio, ls_cDivisa, ls_cFormaCobro;
            decimal lnCambio;
            // The year comes from the global "wc_any" variable and the currency and rate from the
            // generator. They are read once and used for every ticket row.
            ls_cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            ls_cDivisa = _Divisa;
            lnCambio = _Cambio;
            // The operator is recorded as app user, machine and Windows user joined by '#', with
            // the first two trimmed and upper-cased.
            string ls_cOperario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" +
                                 Environment.MachineName.Trim().ToUpper() + "#" +
                                 Environment.UserName.Trim();
            int nLinea = 0;
            String lcMessage = String.Empty;
            DataTable loDatos = new DataTable();
            String lcLetra = String.Empty;
            // The active till's record supplies the "operario" value written into each ticket row.
            // That key must be present, or the indexer throws KeyNotFoundException.
            Dictionary<string, object> O_Empleado = DB.SQLREGValor("CAJAS", "CODIGO", tcCajaActiva, "TPV");

            ls_cFormaCobro = string.Empty;

            // Finds the highest LINEA among type 6 tickets with empty NUMERO and LETRA for this
            // year and company. The inserted rows continue that sequence.
            DB.SQLExec("SELECT MAX(LINEA) AS LINEA " +
                      " FROM " + DB.SQLDatabase("TPV", "TIKETS") +
                      " WHERE EJERCICIO = " + DB.SQLString(ls_cEjercicio) +
                      " AND EMPRESA = " + DB.SQLString(_cEmpresa) +
                      " AND NUMERO = '' AND LETRA = '' AND TIPO = 6 ", ref loDatos);
            if (loDatos.Rows.Count == 1 && loDatos.Rows[0]["LINEA"] != DBNull.Value)
            {
                nLinea = Convert.ToInt32(loDatos.Rows[0]["LINEA"]);
            }

            // Each detail element is cast to AsientosPagosGeneradorLinea; any other line type
            // would throw InvalidCastException.
            foreach (AsientosPagosGeneradorLinea rpcLinea in _Detalle)
            {
                // Only bank accounts linked to a TPV payment form in F_COBROS produce tickets. Any
                // other line is skipped.
                ls_cFormaCobro = brinoria.db.DB.SQLValor("F_COBROS", "CUENTA", rpcLinea._CuentaBancaria, "CODIGO", "TPV").ToString();

                if (!string.IsNullOrWhiteSpace(ls_cFormaCobro))
                {
                    // The prompt needs _LinkForm; without a linked form, no ticket is written at
                    // all.
                    if (_LinkForm && FUNCTIONS._MessageBox(" ¿ Desea aplicar el " + rpcLinea._DefinicionAsiento + " a la caja activa ? ",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (!string.IsNullOrWhiteSpace(rpcLinea._Factura))
                        {
                            nLinea++;

                            // Añadir TIKETS
                            DB.SQLExec("Insert Into " + DB.SQLDatabase("TPV", "TIKETS") +
                            "(EMPRESA, NUMERO, EJERCICIO, CAJA, CUENTA, FORMA_COB, " +
                              "IMPORTE, COTIZACION, ENTREGA, CAMBIO, CAMBIO_E, MONEDA, TIPO, LINEA, OPERARIO, FECHA, ASI, " +
                              "CONCEPTO, ARQUEO, LETRA, USUARIO, NUMCOBRO, DEVOLUCION, HORA, CUENTAERP) " +
                               "Values(" + DB.SQLString(_cEmpresa) +
                                   ", " + DB.SQLString("") +
                                   ", " + DB.SQLString(ls_cEjercicio) +
                                   ", " + DB.SQLString(tcCajaActiva) +
                                   ", " + DB.SQLString(rpcLinea._CuentaBancaria) +
                                   ", " + DB.SQLString(ls_cFormaCobro) +
                                   ", " + DB.SQLString(rpcLinea._Entrega * (-1)) +
                                   ", " + DB.SQLString(lnCambio) +
                                   ", " + DB.SQLString(rpcLinea._Entrega * (-1)) +
                                   ", " + DB.SQLString(0) +
                                   ", " + DB.SQLString(0) +
                                   ", " + DB.SQLString(ls_cDivisa) +
                                   ", " + DB.SQLString(Convert.ToInt32("6")) +
                                   ", " + DB.SQLString(nLinea) +
                                   ", " + DB.SQLString(O_Empleado["operario"].ToString()) +
                                   ", " + DB.SQLString(_Fecha) +
                                   ", " + DB.SQLString(rpcLinea._Asi) +
                                   ", " + DB.SQLString("") +
                                   ", " + DB.SQLString(0) +
                                   ", " + DB.SQLString("") +
                                   ", " + DB.SQLString(ls_cOperario) +
                                   ", " + DB.SQLString(0) +
                                   ", " + DB.SQLString(0) +
                                    ", " + DB.SQLString(DateTime.Now) +
                                   ", " + DB.SQLString("") + ")");
                        }
                    }
                }
            }
        }
        /// <summary> Se escriben todas las previsiones del dia que se llama. </summary>
        public void _Pagos_Dia()
        {
            string lcMensaje = string.Empty;
            //Comprobar que tenemos un cuenta
            if (string.IsNullOrWhiteSpace(_Cuenta))
            {
                lcMensaje = "No se ha definido una cuenta bancaria.";
                if (_LinkForm)
                {
                    FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                _Error_Message_Temporal = lcMensaje;
                return;
            }

            lcMensaje = string.Empty;
            DataTable ds_Datos = new DataTable();

            // Eliminar líneas vacías
            for (int i = _Detalle.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrWhiteSpace(_Detalle[i]._Cuenta))
                {
                    _Detalle.RemoveAt(i);
                }
            }

            // Lists the suppliers that have unposted forecasts due exactly on _Fecha, with an
            // empty num_pag and in the generator's currency. Each supplier appears once, in order.
            DB.SQLExec(
                " SELECT DISTINCT proveedor " +
                " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") +
                " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                "   AND asiento = " + DB.SQLFalse() +
                "   AND vencim = " + DB.SQLString(_Fecha) +
                "   AND num_pag = ''  AND divisa = " + DB.SQLString(_Divisa) +
                " ORDER BY proveedor ",
            ref ds_Datos);

            if (ds_Datos != null && ds_Datos.Rows.Count > 0)
            {
                var lp_lDatos = new DataTable();
                BindingList<PrevisionPago> lbl_List = null;
                List<PrevisionPago> lpcList = new List<PrevisionPago>();
                List<PrevisionPago> lpcListado = new List<PrevisionPago>();

                foreach (DataRow ldr_Fila in ds_Datos.Rows)
                {
                    Proveedor loProv = new Proveedor(ldr_Fila["proveedor"].ToString());
                    // For each supplier, the pending forecasts are fetched with _Fecha as both
                    // ends of the date range, in the generator's currency. They are all gathered
                    // into a single list.
                    lpcListado = loProv._Lista_Previsiones_Pendientes(_Fecha, _Fecha, string.Empty, string.Empty, _Divisa);
                    lpcList.AddRange(lpcListado);
                }

                lbl_List = new BindingList<PrevisionPago>(lpcList);

                if (lbl_List == null)
                {
                    lcMensaje = "No hay previsiones a pagar para el día " + _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                    if (_LinkForm)
                    {
                        FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    _Error_Message_Temporal = lcMensaje;
                    return;
                }

                foreach (PrevisionPago lcpItem in lbl_List)
                {
                    if (_Comprobar_Previsiones(lcpItem))
                    {
                        AsientosPagosGeneradorLinea lpcLinea = new AsientosPagosGeneradorLinea(this);
                        lpcLinea._Automatico = true;
                        lpcLinea._Cuenta = lcpItem._Proveedor;
                        lpcLinea._DefinicionAsiento = "PAGO FRA. " + lcpItem._Factura.Trim() + "/" + lcpItem._Numereb.ToString();
                        lpcLinea._Factura = lcpItem._Factura;
                        lpcLinea._Orden_Numereb = lcpItem._Numereb;
                        // When the generator works in the company currency, the amount is the
                        // local _Importe; otherwise it is the currency amount _ImporteDiv.
                        lpcLinea._Entrega = _Divisa == EW_GLOBAL._Moneda._Codigo ? lcpItem._Importe : lcpItem._ImporteDiv;
                        lpcLinea._Importe = lcpItem._Importe;
                        lpcLinea._Emision = lcpItem._Fecha_Emision;
                        lpcLinea._Prevision = true;
                        lpcLinea._Periodo = lcpItem._Ejercicio;
                        lpcLinea._Pendiente = lcpItem._Pendiente;
                        lpcLinea._Vencimiento = lcpItem._Fecha_Vencim;
                        lpcLinea._Divisa = lcpItem._Divisa;
                        lpcLinea._CambioPrevision = lcpItem._Cambio;
                        lpcLinea._Referencia = lcpItem._Referencia;

                        _Detalle.Add(lpcLinea);

                        //Asignar definicion primera linea
                        if (string.IsNullOrWhiteSpace(_Definicion) || _Definicion == "PAGOS DEL DIA")
                        {
                            _Definicion = _Detalle.Count == 1 ? _Detalle[0]._DefinicionAsiento.Trim() + " " + _Detalle[0]._Concepto.Trim() : "PAGOS DEL DIA";
                        }
                    }
                }
            }
            else
            {
                // Reached when no supplier has forecasts due on that date, with the date shown in
                // the global custom format.
                lcMensaje = "No hay previsiones a pagar para el día " + _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                if (_LinkForm)
                {
                    FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                _Error_Message_Temporal = lcMensaje;
            }
        }
        /// <summary>Se comprueba que las previsiones no se repitan. </summary>
        /// <param name="lpcItem">La definicion del objeto de las previsionw de pago.</param>
        /// <returns>Le retorna true o false para confirmar la acción.</returns>
        private bool _Comprobar_Previsiones(PrevisionPago lpcItem)
        {
            bool llValor = true;
            // Checks every existing line, from the end. A forecast counts as already added when
            // period, invoice, account, receipt order and pending flag all equal the candidate's
            // year, invoice, supplier, receipt order and pending flag.
            for (int i = _Detalle.Count - 1; i >= 0; i--)
            {
                if (_Detalle[i]._Periodo == lpcItem._Ejercicio && _Detalle[i]._Factura == lpcItem._Factura && _Detalle[i]._Cuenta == lpcItem._Proveedor && _Detalle[i]._Orden_Numereb == lpcItem._Numereb && _Detalle[i]._Pendiente == lpcItem._Pendiente)
                {
                    // The message is built and shown once per matching line. Two duplicate lines
                    // therefore give two message boxes, though the result is false either way.
                    string lcMensaje = "La factura " + lpcItem._Factura.Trim() + "/" + lpcItem._Numereb.ToString() + " ya ha sido introducida. " + Environment.NewLine +
                                        "No se añadirá a la generación de asientos de pago.";
                    if (_LinkForm)
                    {
                        FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    _Error_Message_Temporal = lcMensaje;
                    llValor = false;
                }
            }
            // The "already posted" check runs only when no duplicate was found, so the user sees
            // at most one kind of message per candidate.
            if (llValor && lpcItem._Asiento)
            {
                string lcMensaje = "La factura " + lpcItem._Factura.Trim() + "/" + lpcItem._Numereb.ToString() + " ya ha sido contabilizada. " + Environment.NewLine +
                                    "No se añadirá a la generación de asientos de pago.";
                if (_LinkForm)
                {
                    FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                _Error_Message_Temporal = lcMensaje;
                llValor = false;
            }
            // True means the caller may add the forecast. False leaves the reason in
            // _Error_Message_Temporal, which each rejection overwrites.
            return llValor;
        }
        #endregion

    }
    #endregion
}
