/*
 * Copies the header of a quote into a destination sales document, after working out which customer
 * the destination gets. The method reads global settings for works, operators and the
 * point-of-sale cash box. It refuses a delivery note dated in a closed month, turns a potential
 * customer into a real one, and swaps a non-cash customer for the cash customer when the target is
 * a ticket. An existing destination only has its blank header fields filled, while a new one has
 * its header and footer values overwritten from the quote. Each refusal shows a message box and
 * returns false.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using brinoria.ewbase;
using brinoria.cliente;
using brinoria.functions;
using brinoria.interficies;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using brinoria.@global;
using brinoria.tpv;

namespace brinoria.docsven
{
    public partial class obveVanPRESUP : Docsven.obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        private bool To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, dynamic toDocumento, bool tlEsNuevo, string tcCliente = "", string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = true, string tcAlmacen = "", string tcFormaPago = "")
        {
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool llOper = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            // The cash-box setting counts as configured when it is not empty or blank after
            // trimming.
            bool llCliVarios = !String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim());
            // For a delivery note, a configured cash box forces the operator to be copied even
            // when the operator setting is off.
            if ((tnDocumentoDestino == 2) && llCliVarios) llOper = true;
            //fechas con hora
            if (DBNull.Value.Equals(tdFecha)) tdFecha = DateTime.Today;
            // Removes any time of day, so 14:30 on a date becomes midnight of that same date. This
            // is the date the month check below and the new destination's header both receive.
            if (tdFecha.TimeOfDay.TotalSeconds > 0) tdFecha = tdFecha.Date;
            Cliente _oCli;
            #region MES CERRADO
            // Only delivery notes are checked against a closed month. A quote going to any other
            // kind of document passes this check whatever its date.
            if ((tnDocumentoDestino == 2) && FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
            {
                _MessageBox("El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                toDocumento = null;
                _Solo_Lectura_disabled = false;
                return false;
            }
            #endregion
            #region CLIENTES POTENCIALES
            // A potential customer is converted only when the caller gave no customer code. An
            // explicit tcCliente skips the conversion.
            if (String.IsNullOrWhiteSpace(tcCliente) && _Cabecera._Futuro)
            {
                // The document is unlocked while the potential customer is converted and locked
                // again once the conversion succeeds.
                this._Bloquear_Documento(false);
                using (Cliente CliFuturo = _Cabecera._oFuturo_Cliente._Convertir_a_Cliente(false))
                {
                    if (CliFuturo == null)
                    {
                        _MessageBox("No se ha podido convertir el cliente potencial a cliente." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        toDocumento = null;
                        _Solo_Lectura_disabled = false;
                        return false;
                    }
                    tcCliente = CliFuturo._Codigo;
                    if (CliFuturo._Direcciones().Rows.Count > 0)// si tiene direcciones de entrega, poner el flag a 1 para indicar que mostramos la direccion de entrega del cliente potencial
                    {
                        _Cabecera._Env_cli = 1;
                    }
                }
                this._Bloquear_Documento(true);
            }
            #endregion
            new Cliente("");
            _oCli = new Cliente(tcCliente);
            #region FUTUROS
            //LO ultimo para que no se muestre su direccion en _Load
            if (_Cabecera._Futuro)
            {
                // Stores the resolved code as both the old and new value of the customer field.
                // The field then shows no pending change when the quote is no longer marked as a
                // potential customer.
                _Cabecera._ewCampoCliente._OldVal = _Cabecera._ewCampoCliente._NewVal = tcCliente;
                _Cabecera._oCli = _oCli;

                _Cabecera._Futuro = false;
            }

            #endregion
            #region TICKET
            // A ticket for a customer who does not pay cash is allowed only when the quote has no
            // down payments. Otherwise the customer is replaced by a cash customer.
            if (tnTipoDoc == 1 && !_oCli._Es_Contado())
            {
                if (_Entregas.Count > 0)
                {
                    _MessageBox("No se puede traspasar un presupuesto con entregas a cuenta a ticket, si el cliente no es un cliente al contado." + Environment.NewLine + Environment.NewLine + "Active en la ficha de cliente la opción de 'Cliente de solicitud de datos al contado', si desea realizar el traspaso del presupuesto con entregas a cuenta a ticket.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                _MessageBox("Se está traspasando un presupuesto a ticket de un cliente que no es al contado." + Environment.NewLine + "Se cambiará el cliente automáticamente por el cliente al contado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // The cash customer comes from the configured cash box when _llTorbetro is set,
                // and from the wc_CliVarios setting otherwise.
                if (_llTorbetro)
                {
                    var CajaVenta = new CajaVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
                    CajaVenta._Load();
                    toDocumento._Cabecera._Cliente = CajaVenta._Cliente;
                }
                else toDocumento._Cabecera._Cliente = EW_GLOBAL._GetVariable("wc_CliVarios").ToString();
                // tcCliente now holds the cash customer's code, so both branches below use it
                // rather than the quote's customer.
                tcCliente = toDocumento._Cabecera._Cliente;
                _oCli._Codigo = tcCliente;
            }
            _oCli = null;
            #endregion
            // An existing destination keeps whatever it already has. Each field is filled only
            // when the destination's value is blank and the source value is not. For example, a
            // blank _Almacen with tcAlmacen "A1" becomes "A1", while an existing "B2" stays
            // unchanged.
            if (!tlEsNuevo)
            {
                #region RELLENA SI EXISTE EN EL DOCUMENTO DESTINO
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente) && !String.IsNullOrWhiteSpace(tcCliente)) toDocumento._Cabecera._Cliente = tcCliente;
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Almacen) && !String.IsNullOrWhiteSpace(tcAlmacen)) toDocumento._Cabecera._Almacen = tcAlmacen;
                if (llObra)
                {
                    if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !String.IsNullOrWhiteSpace(tcObra)) toDocumento._Cabecera._Obra = tcObra;
                }
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._FormaPago) && !String.IsNullOrWhiteSpace(tcFormaPago)) toDocumento._Cabecera._FormaPago = tcFormaPago;
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor) && !String.IsNullOrWhiteSpace(tcVendedor)) toDocumento._Cabecera._Vendedor = tcVendedor;
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Tarifa) && !String.IsNullOrWhiteSpace(_Cabecera._Tarifa)) toDocumento._Cabecera._Tarifa = _Cabecera._Tarifa;
                if (llOper)
                {
                    if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Operario) && !String.IsNullOrWhiteSpace(tcOperario)) toDocumento._Cabecera._Operario = tcOperario;
                }
                #endregion
            }
            else
            {
                #region SI ES NUEVO ASIGNA LOS VALORES DEL PRESUPUESTO
                toDocumento._Cabecera._Fecha = tdFecha;
                // The error text is cleared before the customer is assigned. Any text found on the
                // next check was therefore produced by that assignment.
                toDocumento._Mensaje_Error = "";
                toDocumento._Cabecera._Cliente = tcCliente;
                #region VACIO EL CLIENTE Y MENSAJE DE ERROR
                if (!String.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                    _MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // A new destination with no customer after the assignment is rejected, and the
                // method returns false.
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente))
                {
                    toDocumento = null;
                    _Solo_Lectura_disabled = false;
                    return false;
                }
                #endregion
                // When works are in use, the work is copied only if the destination has none yet,
                // even for a new document.
                if (llObra) //SI ES /utilizo_obras permitimos meter obra
                {
                    if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !String.IsNullOrWhiteSpace(tcObra)) toDocumento._Cabecera._Obra = tcObra;
                }
                // Unlike the existing-document branch, these assignments overwrite
                // unconditionally. Empty arguments therefore leave these fields empty.
                toDocumento._Cabecera._FormaPago = tcFormaPago;
                toDocumento._Cabecera._Almacen = tcAlmacen;
                toDocumento._Cabecera._Vendedor = tcVendedor;
                toDocumento._Cabecera._Tarifa = _Cabecera._Tarifa;
                if (llOper)
                {
                    toDocumento._Cabecera._Operario = tcOperario;
                }
                toDocumento._Pie._DtoPP = _Pie._DtoPP;
                // The footer takes the quote's early-payment discount and applies the quote's
                // retention percentage through _AplicarRetencionFiscal rather than plain
                // assignment.
                toDocumento._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);
                toDocumento._Cabecera._Ruta = _Cabecera._Ruta;
                toDocumento._Cabecera._Env_cli = _Cabecera._Env_cli;
                toDocumento._Cabecera._Observacio = _Cabecera._Observacio;
                toDocumento._Cabecera._Canal = _Cabecera._Canal;
                toDocumento._Cabecera._CalculoDivisaSegunBase = _Cabecera._CalculoDivisaSegunBase;
                if (tnDocumentoDestino == 1) { toDocumento._Cabecera._Entrega = _Cabecera._Entrega; }
                //SI EL TIPO DEL DESTINO ES ALBARAN  DE VENTA Y UTILIZA MULTIDIVISA
                if (tnDocumentoDestino == 2 && _Multidivisa)
                {
                    // For a delivery note with multiple currencies, the cash-basis flag is cleared
                    // only when the WL_RECC setting is on, and the mandate is always emptied.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"))) toDocumento._Cabecera._Recc = false;
                    toDocumento._Cabecera._Mandato = string.Empty;
                }
                #endregion
            }
            // Both branches reach this point, so the destination customer's observations are shown
            // before the method reports success.
            _PresentarObsCliente(toDocumento._Cabecera._oCliente);

            return true;
        }
    }
}
