/*
 * Fills in the header of a destination sales document from the given date, customer, warehouse,
 * salesperson, operator, site, payment method and shipping values. It first normalises the date
 * and refuses a closed month when the destination is 2. It then applies the cash-customer rules,
 * including swapping in the cash customer when a non-cash customer is sent to document type 1.
 * Next it either fills only the empty header fields of an existing document or overwrites the
 * header of a new one. It returns false when the month is closed or a new document ends up with no
 * customer, and true otherwise.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.reports;
using brinoria.tpv;
using static brinoria.docsven.Docsven;

namespace gardenix.services.Negocio.Documentos {
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental {
        #region Metodos

        private Boolean To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha,
                                                      int tnDocumentoDestino, dynamic toDocumento,
                                                      bool tlEsNuevo, String tcCliente = "", String tcVendedor = "",
                                                      String tcOperario = "", String tcObra = "", bool tlActCoste = true,
                                                      String tcAlmacen = "", String tcFormaPago = "", int tnEnv_cli = 0) {
            bool wl_obra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool wl_operario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            bool lbCajaTPV = !String.IsNullOrWhiteSpace(_lcCajaTPV);

            // When the destination is 2 and a TPV cash register code is set, the operator is
            // copied into the header even if the global operator setting is off.
            if (tnDocumentoDestino == 2 & lbCajaTPV) {
                wl_operario = true;
            }

            //Comprovar fecha i mes tancat------------------------------------------------------------------------------			
            if (DBNull.Value.Equals(tdFecha)) {
                tdFecha = DateTime.Today;
            }
            // Drops any time part, so 14:30 on a given day becomes midnight of that same day
            // before the closed-month check and before it is stored in the header.
            TimeSpan time = tdFecha.TimeOfDay;
            if (time.TotalSeconds > 0) {
                tdFecha = tdFecha.Date;
            }
            // Only destination 2 is checked against closed months; as the message says, that is
            // the transfer to a sales delivery note.
            if (tnDocumentoDestino == 2 && FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha)) {
                _MessageBox(

                    "El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine +
                    "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                toDocumento = null;
                _Solo_Lectura_disabled = false;
                return false;
            }

            //Ini Control contado*******************************************************************************************************
            Cliente playcliente = new Cliente("");
            playcliente = new Cliente(tcCliente);

            // For a cash customer, stored cash-sale data (loaded with the code 6) is cloned onto
            // the target document and saved, but only when such data exists.
            if (playcliente._Es_Contado()) {
                ewDatosContado tlContado = new ewDatosContado(this, 6);
                tlContado._Load();
                if (tlContado._Existe) {
                    tlContado = tlContado._Clonar(toDocumento, 1);
                    tlContado._Save();
                }
            }

            bool lbTarifa;
            CajaVenta oCaja;
            // Document type 1 is the ticket, as the message below says; a ticket must carry a cash
            // customer.
            if (tnTipoDoc == 1) {
                if (!playcliente._Es_Contado()) {
                    lbTarifa = false;
                    // The tariff is read while the object still holds the original customer and
                    // site, so the replacement customer later keeps that customer's tariff.
                    string lcTarifa = playcliente._Tarifa_Cliente(ref lbTarifa, tcObra, null);

                    _MessageBox(
                        "Se está traspasando un servicio a ticket de un cliente que no es al contado." +
                        Environment.NewLine +
                        "Se cambiará el cliente automáticamente por el cliente al contado.",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    //La caja venda solo permite entrar clientes al contado.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) {
                        // With wl_torbetro set, the cash customer comes from the TPV cash register
                        // record; otherwise the global wc_CliVarios customer is used.
                        oCaja = new CajaVenta(_lcCajaTPV);
                        oCaja._Load();
                        toDocumento._Cabecera._Cliente = oCaja._Cliente;
                    }
                    else {
                        toDocumento._Cabecera._Cliente = EW_GLOBAL._GetVariable("wc_CliVarios").ToString();
                    }

                    // tcCliente is replaced and tcObra cleared so the header branches below use
                    // the cash customer and set no site from the original customer.
                    tcCliente = toDocumento._Cabecera._Cliente;
                    tcObra = "";
                    playcliente._Codigo = tcCliente;
                    // An empty tariff result leaves the document's current tariff untouched.
                    if (!String.IsNullOrWhiteSpace(lcTarifa)) toDocumento._Cabecera._Tarifa = lcTarifa;
                }

                //Ens assegurem que el Type s'estableixi a '1'
                if (!(toDocumento is obveVanPRESUP)) toDocumento._Cabecera._Tipo_Doc = 1;
            }

            playcliente = null;
            //FIN Control contado***********************************************************************************************				

            //El paràmetre tlEsNuevo es un paràmetre que guarda si el ticket era nou abans d'entrar al CalcularTicket
            //si el ticket era nou ja fa el calc dins del else o no entrar fins que ell l'ompli el client.
            if (tlEsNuevo == false) {
                // For an existing document, each field is only filled when it is empty and the
                // argument has a value, so data already in the header is never overwritten here.
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente) && !string.IsNullOrWhiteSpace(tcCliente)) {
                    toDocumento._Cabecera._Cliente = tcCliente;
                }
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Almacen) && !string.IsNullOrWhiteSpace(tcAlmacen)) {
                    toDocumento._Cabecera._Almacen = tcAlmacen;
                }

                if (wl_obra) {
                    if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra)) {
                        toDocumento._Cabecera._Obra = tcObra;
                    }
                }

                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago)) {
                    toDocumento._Cabecera._FormaPago = tcFormaPago;
                }

                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor) && !string.IsNullOrWhiteSpace(tcVendedor)) {
                    toDocumento._Cabecera._Vendedor = tcVendedor;
                }

                if (wl_operario) {
                    if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Operario) && !string.IsNullOrWhiteSpace(tcOperario)) {
                        toDocumento._Cabecera._Operario = tcOperario;
                    }
                }

                // Unlike the fields above, the shipping value is always overwritten, even with the
                // default 0.
                toDocumento._Cabecera._Env_cli = tnEnv_cli;
            }
            else {
                // New documents get the current fiscal year from wc_any, except budgets.
                if (!(toDocumento is obveVanPRESUP))
                    toDocumento._Cabecera._Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

                toDocumento._Cabecera._Fecha = tdFecha;
                toDocumento._Mensaje_Error = "";
                toDocumento._Cabecera._Cliente = tcCliente;

                if (!string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error)) {
                    _MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // A new document cannot go on without a customer, so the method stops and reports
                // failure.
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente)) {
                    toDocumento = null;
                    _Solo_Lectura_disabled = false;
                    return false;
                }

                // The site is still only filled when empty, and only when sites are enabled.
                if (wl_obra) {
                    if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra)) {
                        toDocumento._Cabecera._Obra = tcObra;
                    }
                }

                // For a new document these fields are overwritten unconditionally, so an empty
                // argument clears them.
                toDocumento._Cabecera._FormaPago = tcFormaPago;

                toDocumento._Cabecera._Almacen = tcAlmacen;
                toDocumento._Cabecera._Vendedor = tcVendedor;

                if (wl_operario) {
                    toDocumento._Cabecera._Operario = tcOperario;
                }

                toDocumento._Cabecera._Env_cli = tnEnv_cli;

                bool wl_divisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_DivisaVenta"));

                // lbDivisa is true only when sale currencies are enabled and the header has a
                // currency different from the global one.
                bool lbDivisa = wl_divisa && !String.IsNullOrWhiteSpace(toDocumento._Cabecera._Divisa) && toDocumento._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo;
                
                // For a foreign-currency document going to destination 2, the RECC flag is cleared
                // when RECC is enabled, and the mandate is always emptied.
                if (!(toDocumento is obveVanPRESUP) && tnDocumentoDestino == 2 && lbDivisa) {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"))) {
                        toDocumento._Cabecera._Recc = false;
                    }

                    toDocumento._Cabecera._Mandato = string.Empty;
                }
            }

            // Both branches end here: the observations are overwritten from _Observa, and the
            // customer's observations are then shown through _PresentarObsCliente.
            toDocumento._Cabecera._Observacio = _Observa;
            _PresentarObsCliente(toDocumento._Cabecera._oCliente);
            return true;
        }

        #endregion
    }
}
