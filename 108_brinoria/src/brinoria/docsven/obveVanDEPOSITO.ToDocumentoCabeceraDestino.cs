/*
 * Copies the header of this deposit document into a destination document during a transfer.
 * Customer, warehouse, salesperson, operator, job, payment method and date come from the
 * parameters; tariff, footer discount, retention and several other header fields come from this
 * document. Global settings decide whether job and operator are copied, and an origin code of 2 is
 * refused when the target date's month is closed. An existing destination only has its blank
 * fields filled, while a new one is overwritten and must end up with a customer. The method
 * returns false when it stops early and true after presenting the customer's observations.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.tpv;
using brinoria.cliente;
using static brinoria.docsven.Docsven;
using brinoria.@global;

namespace brinoria.docsven
{   public partial class obveVanDEPOSITO : obveVan<obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP
    {
        #region "Traspasos"
        /// <summary>
        /// Rellena los datos del documento destino con los datos del origen (Cabacera)
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <param name="tdFecha"></param>
        /// <param name="tnDocumentoOrigen"></param>
        /// <param name="tlEsNuevo"></param>
        /// <returns></returns>
        private Boolean To_Documento_Cabecera_Destino(Int32 tnTipoDoc, DateTime tdFecha, Int32 tnDocumentoOrigen, dynamic toDocumento, Boolean tlEsNuevo, String tcCliente = "", String tcVendedor = "", String tcOperario = "", String tcObra = "", Boolean tlActCoste = true, String tcAlmacen = "", String tcFormaPago = "")
        {
            // Job and operator are copied only when these global flags are on; a non-blank till
            // code in wc_cajatpv also turns operator copying on.
            Boolean llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            Boolean llOperari = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            if (!Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim().Equals(""))
                llOperari = true;

            if (DBNull.Value.Equals(tdFecha))
                tdFecha = DateTime.Today;

            // Any time part is dropped so the destination gets a plain date: 10:30 on a given day
            // becomes midnight of that same day.
            if (tdFecha.TimeOfDay.TotalSeconds > 0)
                tdFecha = tdFecha.Date;

            // The message shown refers to a sales delivery note. A closed month for the target
            // date stops the transfer before anything is written to the destination.
            if (tnDocumentoOrigen == 2 && functions.FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
            {
                _MessageBox("El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                toDocumento = null;
                // _Solo_Lectura_disabled is reset to false on each early exit, here and when a new
                // destination has no customer.
                _Solo_Lectura_disabled = false;
                return false;
            }
            Boolean llEsContado = false;
            cliente.Cliente oCliente = new Cliente("");

            oCliente = new Cliente(tcCliente);
            llEsContado = oCliente._Es_Contado();


            // Type 1 is a ticket: a ticket for a non-cash customer gets the till's customer when
            // _llTorbetro is set, otherwise the general miscellaneous customer.
            if (tnTipoDoc == 1 && (!llEsContado))
            {
                _MessageBox("Se está traspasando un depósito a ticket de un cliente que no es al contado." + Environment.NewLine + "Se cambiará el cliente en el ticket automáticamente por el cliente de contado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (_llTorbetro)
                {
                    tpv.CajaVenta oCajaVenta = new tpv.CajaVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
                    oCajaVenta._Load();

                    toDocumento._Cabecera._Cliente = oCajaVenta._Cliente;
                }
                else
                {
                    toDocumento._Cabecera._Cliente = EW_GLOBAL._GetVariable("wc_CliVarios").ToString();
                }

                // The substituted code is written back to tcCliente and oCliente. This makes the
                // cash check below and the new-destination branch use the replaced customer rather
                // than the one passed in.
                tcCliente = toDocumento._Cabecera._Cliente;
                oCliente._Codigo = tcCliente;
            }

            // For a cash customer, the cash-sale data loaded for this document is cloned onto the
            // destination and saved, but only when such data exists.
            if (oCliente._Es_Contado())
            {
                Docsven.ewDatosContado oDatosContado = new Docsven.ewDatosContado(this, _nTipoDoc);
                oDatosContado._Load();
                if (oDatosContado._Existe)
                    ((Docsven.ewDatosContado)oDatosContado._Clonar(toDocumento, 1))._Save();
            }
            oCliente = null;

            // An existing destination keeps what it already holds. Each field is filled only when
            // it is blank there and the supplied value is not, so an empty parameter never clears
            // anything.
            if (!tlEsNuevo)
            {
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente) && !String.IsNullOrWhiteSpace(tcCliente))
                    toDocumento._Cabecera._Cliente = tcCliente;

                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Almacen) && !String.IsNullOrWhiteSpace(tcAlmacen))
                    toDocumento._Cabecera._Almacen = tcAlmacen;

                if (llObra)
                {
                    if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !String.IsNullOrWhiteSpace(tcObra))
                        toDocumento._Cabecera._Obra = tcObra;
                }

                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._FormaPago) && !String.IsNullOrWhiteSpace(tcFormaPago))
                    toDocumento._Cabecera._FormaPago = tcFormaPago;

                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor) && !String.IsNullOrWhiteSpace(tcVendedor))
                    toDocumento._Cabecera._Vendedor = tcVendedor;

                // The tariff comes from this document's header rather than from a parameter, in
                // both branches.
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Tarifa) && !String.IsNullOrWhiteSpace(_Cabecera._Tarifa))
                    toDocumento._Cabecera._Tarifa = _Cabecera._Tarifa;

                if (llOperari)
                {
                    if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Operario) && !String.IsNullOrWhiteSpace(tcOperario))
                        toDocumento._Cabecera._Operario = tcOperario;

                }
            }
            else
            {
                // A new destination is overwritten without checks, so blank parameters here do
                // leave blank fields in the destination.
                toDocumento._Cabecera._Fecha = tdFecha;
                toDocumento._Cabecera._Mensaje_Error = "";
                toDocumento._Cabecera._Cliente = tcCliente;

                // The error message was cleared just before the customer was set, so any text
                // found here arose after that clearing.
                if (!String.IsNullOrWhiteSpace(toDocumento._Cabecera._Mensaje_Error))
                    _MessageBox(toDocumento._Cabecera._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                // A new destination cannot go on without a customer, so the transfer is abandoned
                // and false is returned.
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente))
                {
                    toDocumento = null;
                    _Solo_Lectura_disabled = false;
                    return false;
                }

                if (llObra)
                    toDocumento._Cabecera._Obra = tcObra;

                toDocumento._Cabecera._FormaPago = tcFormaPago;

                toDocumento._Cabecera._Almacen = tcAlmacen;

                toDocumento._Cabecera._Vendedor = tcVendedor;

                toDocumento._Cabecera._Tarifa = _Cabecera._Tarifa;

                if (llOperari)
                    toDocumento._Cabecera._Operario = tcOperario;


                // Only a new destination receives these values. The footer discount, the retention
                // percentage and the header fields that follow are copied from this document.
                toDocumento._Pie._DtoPP = _Pie._DtoPP;
                toDocumento._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);
                toDocumento._Cabecera._Ruta = _Cabecera._Ruta;
                toDocumento._Cabecera._Env_cli = _Cabecera._Env_cli;
                toDocumento._Cabecera._Observacio = _Cabecera._Observacio;
                toDocumento._Cabecera._Canal = _Cabecera._Canal;
                toDocumento._Cabecera._CalculoDivisaSegunBase = _Cabecera._CalculoDivisaSegunBase;


                // For origin code 2 with multicurrency on, the mandate is cleared. When the
                // WL_RECC setting is also on, the Recc flag is turned off as well.
                if (tnDocumentoOrigen == 2 && _Multidivisa)
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC")) == true)
                        toDocumento._Cabecera._Recc = false;
                    toDocumento._Cabecera._Mandato = String.Empty;
                }
            }  //else
            // Both branches reach this point, and the observations are presented for the
            // destination's customer object.
            _PresentarObsCliente(toDocumento._Cabecera._oCliente);
            return true;
        }
        #endregion
    }
}
