/*
 * Handles a returned (unpaid) instalment of a customer invoice and the helpers around it.
 * Generar_Prevision_Impago clones this forecast into a new row marked unpaid and clears the
 * collection and unpaid settings on this instance. Impago_Cargo_Empresa and
 * Impago_Gastos_Nueva_Factura then call Asentar_Impago to post the return and any bank charges;
 * the charges are passed on either by a sales invoice (Repercutir_Gastos_Nueva_Factura) or by a
 * new instalment (Repercutir_Gastos_Cliente). Each new record is linked back through
 * _Insertar_Trazabilidad_Impagos. Message helpers only show dialogs when _Mostrar_Mensajes is set,
 * so unattended runs get default answers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;

namespace brinoria.cliente
{
    public partial class PrevisionCobro : ewbase.ewMante,
        interficies.IDivisaOperable,
        interficies.IDivisaOperableTipoCambio,
        interficies.IDocumentoImprimible,
        interficies.ISageReportsFilterProvider,
        interficies.ISageReportsDataProvider,
        interficies.IMarcaImpreso,
        interficies.IPrevisionCobroRECC,
        interficies.IPrevisionRECC
    {
        /// <summary>
        /// Without an invoice number it only shows an error. Otherwise the result of
        /// __Abrir_Formulario_En picks the screen: 0 or 1 open the "VENCIM" form through NETVFP
        /// with positional arguments, 2 opens frmVencimientos, and any other value shows nothing.
        /// </summary>
        private void showVencimientosInternal(
          object toDocumento,
          bool tlModoConsulta,
          List<PrevisionCobro> toListaPrevCob,
          bool tlContabilizarCobro)
        {
            if (string.IsNullOrWhiteSpace(this._Factura))
            {
                using (FormBase formBase = new FormBase())
                {
                    int num = (int)formBase._MessageBox("Para visualizar los vencimientos debe indicar un número de factura.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                string _Factura = this._Factura;
                string _Cliente = this._Cliente;
                // Company currency, read from the global variable wc_moneda and passed to the form
                // next to the invoice's own currency.
                string s1 = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
                string _Divisa = this._Divisa;
                // _Fecha_Emision is a nullable date, so a null value boxes to null and
                // Convert.ToDateTime returns DateTime.MinValue instead of throwing.
                DateTime fechaDocumento = Convert.ToDateTime((object)this._Fecha_Emision);
                bool flag = true;
                switch (functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(new docsven.Clases.btVencimientos()))
                {
                    case 0:
                    case 1:
                        // The order of these eight values is the argument order the "VENCIM" form
                        // receives; the three flags are all true.
                        object[] objArray = new object[8]
                        {
              _Factura,
              _Cliente,
              s1,
              fechaDocumento,
              flag,
              flag,
              flag,
              _Divisa
                        };
                        netvfp.NETVFP._Abrir_Formulario_VFP("VENCIM", objArray);
                        break;
                    case 2:
                        using (docsven.Forms.frmVencimientos frmVencimientos = new docsven.Forms.frmVencimientos((dynamic)toDocumento, tlModoConsulta, tlContabilizarCobro, toListaPrevCob))
                            frmVencimientos._ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the Recibo subclass for the requested receipt type, with a plain Recibo for any
        /// other value. When an invoice number is present the receipt id is invoice and orden
        /// joined by an underscore, e.g. "A12" and orden 2 give "A12_2"; otherwise _Recibo is left
        /// as the constructor set it.
        /// </summary>
        private Recibo _GetRecibo(
          DocPrintRecibo.TipoRecibo toTipoRecibo)
        {
            Recibo recibo;
            switch (toTipoRecibo)
            {
                case DocPrintRecibo.TipoRecibo.LetraCanvio:
                    recibo = new ReciboLetraCnv();
                    break;
                case DocPrintRecibo.TipoRecibo.ReciboEspecial:
                    recibo = new ReciboEspecial();
                    break;
                case DocPrintRecibo.TipoRecibo.Cuota:
                    recibo = new ReciboCuota();
                    break;
                default:
                    recibo = new Recibo();
                    break;
            }
            if (!string.IsNullOrEmpty(this._Factura))
                recibo._Recibo = $"{this._Factura}_{(object)this._Orden}";
            return recibo;
        }

        /// <summary>
        /// Calls _Save only when the printed mark actually changes, so setting the same value again
        /// writes nothing. It always returns true.
        /// </summary>
        private bool _SetImpreso(string tcValor)
        {
            if (this._Impreso != tcValor)
            {
                this._Impreso = tcValor;
                this._Save();
            }
            return true;
        }

        /// <summary>
        /// When messages are disabled it returns OK without asking, so callers carry on as if the
        /// user had confirmed. It differs from the one-argument overload in letting the caller
        /// choose the buttons and default result.
        /// </summary>
        private DialogResult Gestionar_Pregunta(
          string tcPregunta = "",
          MessageBoxButtons toMessageButtons = MessageBoxButtons.OKCancel,
          DialogResult toDefaultDialogResult = DialogResult.OK)
        {
            DialogResult dialogResult = DialogResult.OK;
            if (this._Mostrar_Mensajes)
            {
                using (FormBase formBase = new FormBase())
                    dialogResult = formBase._MessageBox(tcPregunta, toMessageButtons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, toDefaultDialogResult);
            }
            return dialogResult;
        }

        /// <summary>
        /// Returns the new unpaid forecast. Callers must use the returned row for the bank and
        /// unpaid settings, because this instance has them cleared here.
        /// </summary>
        private PrevisionCobro Generar_Prevision_Impago(int lnOtroImp)
        {
            PrevisionCobro impago = new PrevisionCobro();
            // The clone keeps empresa, ejercicio, factura, orden and the pending amount, and gets
            // lnOtroImp as its _Impagado, so it differs from this row in the IMPAGADO part of the
            // key set in Establecer_Clave.
            impago._Clonar(this, this._Empresa, this._Ejercicio, this._Factura, this._Orden, lnOtroImp, this._Pendiente);
            impago._Impago = "S";
            impago._Impagado = lnOtroImp;
            impago._Fecha_Vencim2 = new DateTime?();
            // The clone is saved before this instance is cleared, so it keeps the bank, remittance
            // and unpaid settings copied from this row.
            impago._Save();
            // This row is also marked unpaid and stripped of bank, entry, remittance, collection,
            // promissory-note and every unpaid-handling field. Nothing here saves it;
            // Impago_Cargo_Empresa and Impago_Gastos_Nueva_Factura call this._Save() once the
            // return entry has been posted.
            this._Impago = "S";
            this._Banco = "";
            this._Asi = "";
            this._Asiento = false;
            this._Remesa = 0;
            this._Fecha_Cobro = new DateTime?();
            this._Pagare = "";
            this._Imppagare = 0.0M;
            this._Fecha_Vencim2 = new DateTime?();
            this._Fecha_Descuento = new DateTime?();
            this._ImpagoGastosBancariosContabilizar = false;
            this._ImpagoGastosBancariosFecha = new DateTime?();
            this._ImpagoGastosBancariosDivisa = string.Empty;
            this._ImpagoGastosBancariosCambio = 0.0M;
            this._ImpagoGastosBancariosImporte = 0.0M;
            this._ImpagoGastosBancariosCuenta = string.Empty;
            this._ImpagoNuevaFacturaGenerar = false;
            this._ImpagoNuevaFacturaNumero = string.Empty;
            this._ImpagoNuevaFacturaCuenta = string.Empty;
            this._ImpagoNuevaFacturaTipoIva = string.Empty;
            this._ImpagoNuevaFacturaContabilizar = false;
            this._ImpagoRepercutirGastos = false;
            this._ImpagoRepercutirImporte = 0.0M;
            this._ImpagoRepercutirFacturaGenerar = false;
            this._ImpagoRepercutirTipoIva = string.Empty;
            this._ImpagoRepercutirCuenta = string.Empty;
            // Links this forecast to the new unpaid row with the "PREV_NUEVA" trace type.
            this._Insertar_Trazabilidad_Impagos(impago._Guid_Id, "PREV_NUEVA");
            return impago;
        }

        /// <summary>
        /// Only runs when the COMUNES MODULOS table has a row named "TPV" and a till is set in
        /// wc_cajatpv. Otherwise it returns without touching tickets.
        /// </summary>
        private void Revisar_Tpv_Tikets(int lnOtroImp)
        {
            if (Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES")).Trim() != "TPV")
                return;
            DataTable aoDatatable = new DataTable();
            if (string.IsNullOrWhiteSpace(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"))))
                return;
            // Drops the first two characters of the year, e.g. 2024 gives "24", to match the year
            // suffix in ticket numbers.
            string str2 = this._Ejercicio.ToString().Trim().Substring(2);
            // The ticket's ejercicio column is compared against the session year right-padded to
            // 15 characters, the width the query expects.
            string str3 = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
            // Renumbers the point-of-sale ticket key from factura/orden/pendiente/ejercicio to
            // factura/orden/lnOtroImp/ejercicio, left-padded to 20 characters, the year by its
            // last two digits as the till stores it. For example, invoice "A12", orden 1,
            // lnOtroImp 2 and ejercicio 2024 give "A12/1/2/24" padded with 10 leading spaces.
            string s1 = (this._Factura.Trim() + "/" + this._Orden.ToString().Trim() + "/" + lnOtroImp.ToString().Trim() + "/" + str2).PadLeft(20, ' ');
            // Looks for a type 4 ticket with blank letra and this row's entry number, keyed by the
            // old factura/orden/pendiente/year number.
            DB.SQLExec("select numero from " + DB.SQLDatabase("tpv", "tikets") + " where ejercicio = " + DB.SQLString((object)str3.PadRight(15, ' '), 0, ' ', false) + " and empresa = " + DB.SQLString((object)this._lcEmpresa, 0, ' ', false) + " and numero = " + DB.SQLString((object)(this._Factura.Trim() + "/" + this._Orden.ToString().Trim() + "/" + this._Pendiente.ToString().Trim() + "/" + str2).PadLeft(20, ' '), 0, ' ', false) + " and letra = '  ' and tipo = 4 and asi = " + DB.SQLString((object)this._Asi, 0, ' ', false), ref aoDatatable, 0, false);
            // With no matching ticket, or a blank number, nothing is renumbered.
            if (aoDatatable.Rows.Count <= 0 || string.IsNullOrWhiteSpace(Convert.ToString(aoDatatable.Rows[0]["numero"])))
                return;
            // Applies the same filter as the lookup, so every matching ticket gets the new number.
            // aoDatatable is passed only because SQLExec takes it by ref.
            DB.SQLExec("update " + DB.SQLDatabase("tpv", "tikets") + " set numero = " + DB.SQLString((object)s1, 0, ' ', false) + " where ejercicio = " + DB.SQLString((object)str3.PadRight(15, ' '), 0, ' ', false) + " and empresa = " + DB.SQLString((object)this._lcEmpresa, 0, ' ', false) + " and numero = " + DB.SQLString((object)(this._Factura.Trim() + "/" + this._Orden.ToString().Trim() + "/" + this._Pendiente.ToString().Trim() + "/" + str2).PadLeft(20, ' '), 0, ' ', false) + " and letra = '  ' and tipo = 4 and asi = " + DB.SQLString((object)this._Asi, 0, ' ', false), ref aoDatatable, 0, false);
        }

        /// <summary>
        /// Used when the bank charges are billed through a purchase invoice. The return entry is
        /// posted without charges (tlAsentarGastos false, amount 0), and the charges go into the
        /// purchase invoice instead.
        /// </summary>
        private bool Impago_Gastos_Nueva_Factura(
          PrevisionCobro loPrevisionNueva,
          DateTime tdFechaAsientoImpago)
        {
            string tcAsi = string.Empty;
            bool flag = this.Asentar_Impago(tdFechaAsientoImpago, false, 0.0M, loPrevisionNueva, ref tcAsi);
            if (flag)
            {
                // The new forecast's concept keeps this row's concept if it has one, and otherwise
                // records the return entry number, e.g. "ASIENTO DEVOLUCION  " followed by tcAsi.
                loPrevisionNueva._Concepto = !string.IsNullOrWhiteSpace(this._Concepto) ? this._Concepto : "ASIENTO DEVOLUCION  " + tcAsi;
                loPrevisionNueva._Save();
                // This instance is saved only after a successful entry, which also stores the
                // fields cleared by Generar_Prevision_Impago.
                this._Save();
                contabilidad.ParamGenFactCompra paramGenFactCompra = new contabilidad.ParamGenFactCompra();
                paramGenFactCompra._FechaAsiento = tdFechaAsientoImpago;
                paramGenFactCompra._FechaFactura = tdFechaAsientoImpago;
                paramGenFactCompra._Proveedor = loPrevisionNueva._ImpagoNuevaFacturaCuenta;
                paramGenFactCompra._Factura = loPrevisionNueva._ImpagoNuevaFacturaNumero;
                paramGenFactCompra._Divisa = loPrevisionNueva._ImpagoGastosBancariosDivisa;
                paramGenFactCompra._Cambio = loPrevisionNueva._ImpagoGastosBancariosCambio;
                paramGenFactCompra._IvaIncluido = false;
                paramGenFactCompra._PresentarVencimientos = false;
                paramGenFactCompra._ContabilizarPago = loPrevisionNueva._ImpagoNuevaFacturaContabilizar;
                paramGenFactCompra._PresentarFechaBancoPago = false;
                // The payment is posted only when _ImpagoNuevaFacturaContabilizar is set. In that
                // case the new forecast's bank pays it on the entry date; otherwise the bank is
                // blank and the payment date is null.
                paramGenFactCompra._CuentaBancoPago = loPrevisionNueva._ImpagoNuevaFacturaContabilizar ? loPrevisionNueva._Banco : "";
                paramGenFactCompra._FechaPago = !loPrevisionNueva._ImpagoNuevaFacturaContabilizar ? new DateTime?() : new DateTime?(tdFechaAsientoImpago);
                paramGenFactCompra._PresentarAsiento = false;
                paramGenFactCompra._PrcDtoPP = new Decimal?(0.0M);
                paramGenFactCompra._AplicaRetPro = new bool?(false);
                contabilidad.ParamGenFactCompra model = paramGenFactCompra;
                // The charges amount is used both as the single VAT base and as the single
                // counterpart line, against the charges account.
                model._AnadirTipoIva(loPrevisionNueva._ImpagoNuevaFacturaTipoIva, loPrevisionNueva._ImpagoGastosBancariosImporte);
                model._AnadirContrapartida(loPrevisionNueva._ImpagoGastosBancariosCuenta, loPrevisionNueva._ImpagoGastosBancariosImporte);
                if (contabilidad.CONTABILIDAD._GenerarFacturaCompra(model))
                {
                    interficies.IAsientos asientoGenerado = model._AsientoGenerado;
                    if (asientoGenerado != null)
                    {
                        // Opens the payment forecast for the generated purchase invoice, orden 1,
                        // in the new forecast's year.
                        docscompra.PrevisionPago previsionPago = new docscompra.PrevisionPago(asientoGenerado._Empresa, asientoGenerado._Proveedor, asientoGenerado._Factura, 1, 0, loPrevisionNueva._Ejercicio, "");
                        previsionPago._Concepto = !string.IsNullOrWhiteSpace(this._Concepto) ? this._Concepto : "ASIENTO PREVISIÓN   " + asientoGenerado._Lineas[0]._Asi;
                        previsionPago._Save();
                        this._Insertar_Trazabilidad_Impagos(previsionPago._Guid_Id, "PREV_PAGO");
                    }
                }
            }
            // The result reflects only the return entry. If the purchase invoice or its payment
            // forecast fails, true is still returned.
            return flag;
        }

        /// <summary>
        /// Charges borne by the company. The return entry includes the bank charges only when
        /// _ImpagoGastosBancariosContabilizar is set and the amount is non-zero (see the first
        /// branch of Asentar_Impago).
        /// </summary>
        private bool Impago_Cargo_Empresa(
          PrevisionCobro loPrevisionNueva,
          DateTime tdFechaAsientoImpago)
        {
            string tcAsi = string.Empty;
            bool flag = this.Asentar_Impago(tdFechaAsientoImpago, loPrevisionNueva._ImpagoGastosBancariosContabilizar, loPrevisionNueva._ImpagoGastosBancariosImporte, loPrevisionNueva, ref tcAsi);
            if (flag)
            {
                // Unlike Impago_Gastos_Nueva_Factura, the concept is always replaced with the
                // return entry number, even when this row has its own concept.
                loPrevisionNueva._Concepto = "ASIENTO DEVOLUCION  " + tcAsi;
                loPrevisionNueva._Save();
                this._Save();
            }
            return flag;
        }

        /// <summary>
        /// Bills the passed-on charges to the customer as a sales invoice with one VAT line and one
        /// counterpart line for _ImpagoRepercutirImporte. A blank _Factura is sent as the invoice
        /// number.
        /// </summary>
        private bool Repercutir_Gastos_Nueva_Factura(
          PrevisionCobro loPrevisionNueva,
          DateTime tdFechaAsientoImpago)
        {
            // When wl_serfact is set the invoice takes the company's default series letter for
            // type 3; otherwise the series is blank.
            bool flag = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));
            contabilidad.ParamGenFactVenta paramGenFactVenta = new contabilidad.ParamGenFactVenta()
            {
                _FechaAsiento = tdFechaAsientoImpago,
                _FechaFactura = tdFechaAsientoImpago,
                _Cliente = loPrevisionNueva._Cliente,
                _SerieFra = flag ? brinoria.global.EW_GLOBAL._Empresa._Letra_Defecto(3) : ""
            };
            paramGenFactVenta._Factura = "";
            paramGenFactVenta._TipoFactura = 0;
            paramGenFactVenta._IvaIncluido = false;
            paramGenFactVenta._PresentarVencimientos = false;
            paramGenFactVenta._ContabilizarCobro = false;
            paramGenFactVenta._PresentarFechaBancoCobro = false;
            paramGenFactVenta._PresentarAsiento = false;
            // One instalment carrying 100% of the invoice.
            paramGenFactVenta._GirosPrc = new List<ewbase.Clases.LineaGiro>()
      {
        new ewbase.Clases.LineaGiro() {
          _NumGiro = 1,
          _Giro = 0,
          _Porcentaje = new Decimal(100)
        }
      };
            paramGenFactVenta._PrcDtoPP = new Decimal?(0.0M);
            paramGenFactVenta._AplicaRetCli = new bool?(false);
            paramGenFactVenta._PrcRecFinan = new Decimal?(0.0M);
            paramGenFactVenta._AnadirTipoIva(loPrevisionNueva._ImpagoRepercutirTipoIva, loPrevisionNueva._ImpagoRepercutirImporte);
            paramGenFactVenta._AnadirContrapartida(loPrevisionNueva._ImpagoRepercutirCuenta, loPrevisionNueva._ImpagoRepercutirImporte);
            if (contabilidad.CONTABILIDAD._GenerarFacturaVenta(paramGenFactVenta))
            {
                interficies.IAsientos asientoGenerado = paramGenFactVenta._AsientoGenerado;
                if (asientoGenerado != null)
                {
                    // Opens the collection forecast for the generated invoice with orden 1 and the
                    // other key parts 0.
                    PrevisionCobro previsionCobro = new PrevisionCobro(asientoGenerado._Empresa, loPrevisionNueva._Ejercicio, asientoGenerado._Factura, 1, 0, 0);
                    previsionCobro._Concepto = !string.IsNullOrWhiteSpace(this._Concepto) ? this._Concepto : "ASIENTO REPERCUTIR  " + asientoGenerado._Lineas[0]._Asi;
                    previsionCobro._Save();
                    this._Insertar_Trazabilidad_Impagos(previsionCobro._Guid_Id, "PREV_FACT");
                }
            }
            // Returns true even when _GenerarFacturaVenta fails or yields no entry, so callers
            // cannot detect that failure from the result.
            return true;
        }

        /// <summary>
        /// Passes the charges on without an invoice, by adding a new instalment to the same invoice
        /// for _ImpagoRepercutirImporte. It always returns true.
        /// </summary>
        private bool Repercutir_Gastos_Cliente(
          PrevisionCobro loPrevisionNueva,
          DateTime tdFechaAsientoImpago)
        {
            PrevisionCobro prevCobro = new PrevisionCobro();
            // The new instalment takes the next free orden, e.g. a highest orden of 3 gives 4,
            // with 0 in the other two key parts.
            int lnOtroImp = this._Obtener_Orden_Maximo() + 1;
            prevCobro._Clonar(this, this._Empresa, this._Ejercicio, this._Factura, lnOtroImp, 0, 0);
            // The clone starts as a normal, uncollected instalment, issued on the entry date and
            // due on this row's due date.
            prevCobro._Impago = "N";
            prevCobro._Banco = "";
            prevCobro._Asi = "";
            prevCobro._Asiento = false;
            prevCobro._Remesa = 0;
            prevCobro._Fecha_Remesa = new DateTime?();
            prevCobro._Fecha_Cobro = new DateTime?();
            prevCobro._Pagare = "";
            prevCobro._Imppagare = 0.0M;
            prevCobro._Fecha_Vencim2 = new DateTime?();
            prevCobro._Fecha_Descuento = new DateTime?();
            prevCobro._Concepto = "";
            prevCobro._Vendedor = this._Vendedor;
            prevCobro._Cobrador = this._Cobrador;
            prevCobro._Forma_Pago = this._Forma_Pago;
            prevCobro._Fecha_Emision = new DateTime?(tdFechaAsientoImpago);
            prevCobro._Fecha_Vencim = this._Fecha_Vencim;
            // The exchange rate is the one agreed with the customer for the clone's currency on
            // the entry date.
            Decimal num = Cliente._CambioPactado(prevCobro._Cliente, prevCobro._Divisa, tdFechaAsientoImpago);
            prevCobro._Cambio = num;
            // In company currency the amount goes to _Importe; in any other currency it goes to
            // _ImporteDiv and the other amount is left as cloned.
            if (prevCobro._Divisa == this._lcMonedaEmpresa)
                prevCobro._Importe = loPrevisionNueva._ImpagoRepercutirImporte;
            else
                prevCobro._ImporteDiv = loPrevisionNueva._ImpagoRepercutirImporte;
            prevCobro._Save();
            this._Insertar_Trazabilidad_Impagos(prevCobro._Guid_Id, "PREV_REPER");
            return true;
        }

        /// <summary>
        /// Returns the next PENDIENTE value under the same empresa, periodo, factura, orden and
        /// impagado. It returns 1 when there are no rows or the maximum is NULL, e.g. a stored
        /// maximum of 2 gives 3.
        /// </summary>
        private int Buscar_Pendiente()
        {
            DataTable aoDatatable = new DataTable();
            int num = 1;
            DB.SQLExec("select max(pendiente) as pendiente from " + DB.SQLDatabase("comunes", "previ_cl") + " where empresa = " + DB.SQLString((object)this._Empresa, 0, ' ', false) + " and periodo = " + DB.SQLString((object)this._Ejercicio, 0, ' ', false) + " and factura = " + DB.SQLString((object)this._Factura, 0, ' ', false) + " and orden = " + DB.SQLString((object)this._Orden, 0, ' ', false) + " and impagado = " + DB.SQLString((object)this._Impagado, 0, ' ', false), ref aoDatatable, 0, false);
            if (aoDatatable.Rows.Count > 0 && aoDatatable.Rows[0]["pendiente"] != DBNull.Value)
                num = Convert.ToInt32(aoDatatable.Rows[0]["pendiente"]) + 1;
            aoDatatable = null;
            return num;
        }

        /// <summary>
        /// Keeps the cash-accounting record in step with the entry number, and only acts when _Asi
        /// differs from the last value synced in _cOldAsi.
        /// </summary>
        private void SaveCriterioCaja()
        {
            if (!(this._cOldAsi != this._Asi))
                return;
            if (this._Recc)
            {
                bool flag = true;
                string oldAsi = this._cOldAsi;
                contabilidad.CriterioCaja criterioCaja = new contabilidad.CriterioCaja();
                bool lCobroParcial;
                // A blank new entry means the collection entry was removed, so the record is
                // deleted using the previous entry number. Otherwise it is saved with the
                // partial-collection flag.
                if (string.IsNullOrWhiteSpace(this._Asi))
                {
                    flag = criterioCaja._Delete(this, oldAsi);
                }
                else
                {
                    lCobroParcial = this._lCobroParcial;
                    flag = criterioCaja._Save(this, lCobroParcial);
                }
                // Failures are reported only when the cash-criterion object supplies a message; a
                // failure with an empty message passes silently.
                if (!flag && !string.IsNullOrWhiteSpace(criterioCaja._Mensaje_Error))
                    this.Gestionar_Mensaje(criterioCaja._Mensaje_Error, "");
            }
            // The old value is updated even when the sync failed or _Recc is off, so a failed sync
            // is not retried on the next save.
            this._cOldAsi = this._Asi;
        }

        private void Establecer_Clave()
        {
            // Six-column composite key; Buscar_Pendiente filters on the first five of these
            // columns to number the sixth.
            this._Clave = "EMPRESA,PERIODO,FACTURA,ORDEN,IMPAGADO,PENDIENTE";
            this._DataBase = "COMUNES";
            this._Tabla = "PREVI_CL";
            this._TituloMantenimiento = "Previsiones de cobro";
            this._Pregunta_Borrar = "¿Desea eliminar el registro?";
            this._FormManteBaseType = typeof(brinoria.cliente.Forms.frmPrevisionCobroMante);
            // Record navigation is limited to the current session company.
            this.Navegacion._Condicion = "EMPRESA = " + DB.SQLString((object)this._lcEmpresa, 0, ' ', false);
        }

        /// <summary>
        /// Same as the three-argument overload with OKCancel and OK as default; it also returns OK
        /// without asking when messages are disabled.
        /// </summary>
        private DialogResult Gestionar_Pregunta(string tcPregunta = "")
        {
            DialogResult dialogResult = DialogResult.OK;
            if (this._Mostrar_Mensajes)
            {
                using (FormBase formBase = new FormBase())
                    dialogResult = formBase._MessageBox(tcPregunta, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            return dialogResult;
        }

        /// <summary>
        /// The message is stored in _Error_Message even when no dialog is shown. The origin is then
        /// appended in parentheses, e.g. "Error" with an empty origin becomes "Error ()".
        /// </summary>
        private void Gestionar_Mensaje(string tcMensaje = "", string tcOrigen = "")
        {
            this._Error_Message = tcMensaje;
            if (this._Mostrar_Mensajes)
            {
                using (FormBase formBase = new FormBase())
                {
                    int num = (int)formBase._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            this._Error_Message = this._Error_Message + " (" + tcOrigen + ")";
        }

        /// <summary>
        /// A blank entry number does nothing; otherwise it opens the entry with the default origin
        /// type.
        /// </summary>
        private void Mostrar_Asiento(string tcAsi = "")
        {
            if (string.IsNullOrWhiteSpace(tcAsi))
                return;
            new contabilidad.Asientos(tcAsi, contabilidad.eTipoOrigenAsiento.Defecto)._Show();
        }

        /// <summary>
        /// Posts the accounting for the return, choosing one of four layouts by whether charges are
        /// posted (non-zero and tlAsentarGastos), whether they are passed on without an invoice,
        /// and whether the forecast is in company currency. Bank, amounts and settings come from
        /// toPrevisionNueva, because this row has them cleared.
        /// </summary>
        private bool Asentar_Impago(
          DateTime tdFechaAsientoImpago,
          bool tlAsentarGastos,
          Decimal tnGastos,
          PrevisionCobro toPrevisionNueva,
          ref string tcAsi)
        {
            string str1 = toPrevisionNueva._Divisa;
            Decimal num1 = toPrevisionNueva._Cambio;
            Decimal num2 = toPrevisionNueva._Importe;
            Decimal importeDiv = toPrevisionNueva._ImporteDiv;
            string str2 = toPrevisionNueva._ImpagoGastosBancariosDivisa;
            Decimal num3 = toPrevisionNueva._ImpagoGastosBancariosCambio;
            Decimal num4 = toPrevisionNueva._ImpagoRepercutirImporte;
            string str3 = toPrevisionNueva._Banco;
            bool flag = toPrevisionNueva._ImpagoRepercutirGastos;
            string str4 = toPrevisionNueva._ImpagoGastosBancariosCuenta;
            string str5 = toPrevisionNueva._ImpagoRepercutirCuenta;
            bool repercutirFacturaGenerar = toPrevisionNueva._ImpagoRepercutirFacturaGenerar;
            // Default charges account: "626", then zeros, then "1", filling the account length.
            // With 8 digits this gives "626" + "0000" + "1" = "62600001". Only the passed-on
            // company-currency branch uses it; other branches use the charges account as given.
            int longitudCuentasContables = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            string str6 = string.IsNullOrWhiteSpace(str4) ? "626" + new string('0', longitudCuentasContables - 4) + "1" : str4;
            // This first entry, with company and empty invoice and supplier, is kept only in the
            // second and fourth branches. Entries created later set just date, currency and rate.
            contabilidad.Asientos asientos1 = new contabilidad.Asientos();
            asientos1._Empresa = this._Empresa;
            asientos1._Fecha = tdFechaAsientoImpago;
            asientos1._Factura = string.Empty;
            asientos1._Proveedor = string.Empty;
            asientos1._Divisa = this._Divisa;
            asientos1._Arqueo = 0;
            asientos1._Cambio = num1;
            // No charges posted. The optional pass-on entry debits the customer and credits the
            // pass-on account. Then the return entry credits the bank and debits the customer with
            // _Importe and _ImporteDiv.
            if (tnGastos == 0.0M || !tlAsentarGastos)
            {
                if (flag && !repercutirFacturaGenerar)
                {
                    // The pass-on entry uses the invoice currency and rate when that is the
                    // company currency, and the charges currency and rate otherwise.
                    bool flag1 = str1 == this._lcMonedaEmpresa;
                    asientos1 = new contabilidad.Asientos();
                    asientos1._Fecha = tdFechaAsientoImpago;
                    asientos1._Divisa = flag1 ? str1 : str2;
                    asientos1._Cambio = flag1 ? num1 : num3;
                    string tcConcepto = "Repercusión impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num4, num4);
                    this.CrearLineaAsientoHABER(ref asientos1, str5, tcConcepto, num4, num4);
                    asientos1._Save();
                }
                asientos1 = new contabilidad.Asientos();
                asientos1._Fecha = tdFechaAsientoImpago;
                asientos1._Divisa = str1;
                asientos1._Cambio = num1;
                string tcConcepto1 = "Devolución N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto1, num2, importeDiv);
                this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto1, num2, importeDiv);
            }
            else if (!flag)
            {
                // Company currency, not passed on: a single balanced entry. The bank is credited
                // with amount plus charges, and the customer and charges account are debited, e.g.
                // 100 and 5 give a credit of 105 against debits of 100 and 5.
                if (str1 == this._lcMonedaEmpresa)
                {
                    asientos1._Cambio = num3;
                    string tcConcepto = "Devolución N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto, num2 + tnGastos, num2 + tnGastos);
                    this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num2, num2);
                    tcConcepto = "Gastos impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoDEBE(ref asientos1, str4, tcConcepto, tnGastos, tnGastos);
                }
                else
                {
                    // Foreign currency: the charges are saved as their own entry in the charges
                    // currency, then the return entry is built in the invoice currency.
                    asientos1._Divisa = str2;
                    asientos1._Cambio = num3;
                    string tcConcepto = "Gastos impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto, tnGastos, tnGastos);
                    this.CrearLineaAsientoDEBE(ref asientos1, str4, tcConcepto, tnGastos, tnGastos);
                    asientos1._Save();
                    asientos1 = new contabilidad.Asientos();
                    asientos1._Fecha = tdFechaAsientoImpago;
                    asientos1._Divisa = str1;
                    asientos1._Cambio = num1;
                    tcConcepto = "Devolución N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto, num2, importeDiv);
                    this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num2, importeDiv);
                }
            }
            else if (str1 == this._lcMonedaEmpresa)
            {
                // Charges passed on in company currency. When no pass-on invoice is generated, a
                // separate pass-on entry is saved first.
                string tcConcepto = string.Empty;
                if (!repercutirFacturaGenerar)
                {
                    asientos1 = new contabilidad.Asientos();
                    asientos1._Fecha = tdFechaAsientoImpago;
                    asientos1._Divisa = str1;
                    asientos1._Cambio = num1;
                    tcConcepto = "Repercusión impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num4, num4);
                    this.CrearLineaAsientoHABER(ref asientos1, str5, tcConcepto, num4, num4);
                    asientos1._Save();
                }
                asientos1 = new contabilidad.Asientos();
                asientos1._Fecha = tdFechaAsientoImpago;
                asientos1._Divisa = str1;
                asientos1._Cambio = num1;
                tcConcepto = "Devolución N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                // The bank is credited with amount plus charges, balanced by the customer for the
                // amount and the default-or-given charges account for the charges.
                this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto, num2 + tnGastos, importeDiv + tnGastos);
                this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num2, importeDiv);
                tcConcepto = "Gastos impago Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                this.CrearLineaAsientoDEBE(ref asientos1, str6, tcConcepto, tnGastos, tnGastos);
            }
            else
            {
                // Foreign currency, passed on: up to three entries, for charges in the charges
                // currency, the optional pass-on, and the return in the invoice currency.
                asientos1._Divisa = str2;
                asientos1._Cambio = num3;
                string tcConcepto1 = "Gastos impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto1, tnGastos, tnGastos);
                this.CrearLineaAsientoDEBE(ref asientos1, str4, tcConcepto1, tnGastos, tnGastos);
                asientos1._Save();
                if (!repercutirFacturaGenerar)
                {
                    asientos1 = new contabilidad.Asientos();
                    asientos1._Fecha = tdFechaAsientoImpago;
                    asientos1._Divisa = str2;
                    asientos1._Cambio = num3;
                    string tcConcepto = "Repercusión impago N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                    this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto, num4, num4);
                    this.CrearLineaAsientoHABER(ref asientos1, str5, tcConcepto, num4, num4);
                    asientos1._Save();
                }
                asientos1 = new contabilidad.Asientos();
                asientos1._Fecha = tdFechaAsientoImpago;
                asientos1._Divisa = str1;
                asientos1._Cambio = num1;
                string tcConcepto2 = "Devolución N/Fra. " + this._Factura.Trim() + "/" + (object)this._Orden;
                this.CrearLineaAsientoHABER(ref asientos1, str3, tcConcepto2, num2, importeDiv);
                this.CrearLineaAsientoDEBE(ref asientos1, this._Cliente, tcConcepto2, num2, importeDiv);
            }
            // Only this last save decides the result. Entries saved earlier in the same call stay
            // in place when it fails.
            if (!asientos1._Save())
            {
                tcAsi = "";
                return false;
            }
            // The returned entry number is taken from the first line of the last saved entry,
            // which is the return entry.
            tcAsi = asientos1._Lineas[0]._Asi;
            return true;
        }
    }

}
