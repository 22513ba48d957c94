/*
 * Routes a navigation request from a listing to the screen that shows the chosen record. _Navegar
 * takes a Pantalla value naming the target and a list of string parameters whose meaning depends
 * on that value, and a switch opens the matching .NET form, maintenance button or VFP screen with
 * them. Nothing opens unless _NavegarSoloConta allows it; otherwise a message box explains why.
 * Several branches read EW_GLOBAL settings to pick between a .NET and a VFP screen, or between a
 * customer or supplier record and an accounting account. Some stock cases switch the fiscal year
 * with CambioEjercicio around showing the screen and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq; // Necesario para trabajar con colecciones de datos y ToList
using brinoria.docsven.Clases; // Necesario para las clases de Plantillas
using brinoria.functions;      // Necesario para SageBankFeeds
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Clases
{
    using CallaBex.S50.Modelos.Forms;
    using CallaBex.S50.SageNetwork.Visual;
    using gardenix.trazabilidad.Visual.Forms;
    using brinoria.@global;
    using brinoria.botones;
    using brinoria.contabilidad;
    using brinoria.docscompra;
    using brinoria.docsven;
    using brinoria.docsven.Forms;
    using brinoria.docventatpv;
    using brinoria.docventatpv.Clases;
    using brinoria.interficies;
    using brinoria.netvfp;
    using velnetor;
    using brinoria.tpv.Clases;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///Clase que contiene todos los listados de documentos y programa disponibles en SAGE 50
    ///</summary>
    public partial class Listados : IListados
    {
        /// <summary>
        /// Método que abre los documentos, programas, fichas dependiendo del formulario seleccionado.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void _Navegar(Pantalla teForm, List<string> tlParamList, DataTable _DataTableNavegacion = null)
        {
            string asiento = "";
            // Navigation goes ahead only when _NavegarSoloConta(teForm) returns true. Otherwise
            // one of two messages is shown, depending on whether the global flavour is
            // AsesorContable, and the method returns without opening any screen.
            if (!_NavegarSoloConta(teForm))
            {
                // The AsesorContable flavour gets a plain "option not available" message. Every
                // other flavour is told to enable commercial management in the company group
                // settings.
                if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
                {
                    FUNCTIONS._MessageBox("Opción no disponible en esta versión de Sage 50.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                   MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
                else
                {
                    FUNCTIONS._MessageBox("Navegación sólo disponible marcando la opción 'Activar gestión comercial' en el mantenimiento de grupos de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                   MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
                // Returning here keeps all the switch cases below from running when navigation is
                // not allowed.
                return;
            }

            object[] aParam;
            // True when the global variable wn_AsesorContable converts to any nonzero integer. The
            // Clientes and Proveedores cases use it to open the accounting account instead of the
            // customer or supplier record.
            bool vEsSoloContabilidad = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) != 0;
            // The fourth parameter, when present and not blank, becomes the last argument of the
            // document loads, and otherwise the literal "GESTION" is used. For example, a list of
            // three items gives "GESTION", while a fourth item "2023" gives "2023". The purchase
            // loads pass it as the named argument tcEjercicio.
            asiento = (tlParamList.Count > 3 && !string.IsNullOrWhiteSpace(tlParamList[3])) ? tlParamList[3] : "GESTION";

            // Most cases read tlParamList by position without checking Count, so the caller must
            // supply every position the chosen case reads, in the order that case expects. A
            // shorter list throws ArgumentOutOfRangeException.
            switch (teForm)
            {
                // Sales delivery notes and tickets share one form. The header check gets "TICKET"
                // when the second parameter ends in 'T' and "ALBAVEN" otherwise, so "12T" selects
                // TICKET and "12" selects ALBAVEN.
                case Pantalla.AlbaVen:
                case Pantalla.Ticket:

                    bool existeLinea1;
                    // The key for the header check is the third parameter followed by the second,
                    // so "A" and "12" give "A12". When the out value comes back true, the method
                    // returns before creating the form.
                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(tlParamList[1][tlParamList[1].Length - 1] != 'T' ? "ALBAVEN" : "TICKET", tlParamList[2] + tlParamList[1], out existeLinea1);
                    if (existeLinea1)
                    {
                        return;
                    }

                    // The form is set up in this order: keep-running flag, then load with the
                    // first three parameters plus asiento, then show. The Pediven, AlbaCom,
                    // Presupuestos and Depositos cases follow the same order.
                    docsven.Forms.frmDocVentaAlbaran vAlbaranVenta = new docsven.Forms.frmDocVentaAlbaran();
                    vAlbaranVenta._Mantener_Ejecucion = true;
                    vAlbaranVenta._Documento._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento);
                    vAlbaranVenta._Show();
                    break;

                case Pantalla.Pediven:
                    bool existeLinea;
                    // Same header check as the delivery note case, with the fixed type "PEDIVEN"
                    // and the same third-plus-second key.
                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas("PEDIVEN", tlParamList[2] + tlParamList[1], out existeLinea);
                    if (existeLinea)
                    {
                        return;
                    }
                    docsven.Forms.frmDocVentaPed vPedido = new docsven.Forms.frmDocVentaPed();
                    vPedido._Mantener_Ejecucion = true;
                    // The order is loaded with company, number and letter in the positions of the
                    // first three parameters, with asiento as the year argument.
                    vPedido._Documento._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento);
                    vPedido._Show();
                    break;

                case Pantalla.Clientes:
                    // wl_Sage50 picks the .NET maintenance buttons over the VFP maintenance
                    // screens. In both branches the account screen replaces the customer screen
                    // when _Solucion equals 1 or the session is accounting-only.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Sage50")))
                    {
                        if ((EW_GLOBAL._Solucion != 1) && (!vEsSoloContabilidad))
                        {
                            // Si es cliente
                            btManteClientes oMante = new btManteClientes();
                            // _Codigo must be set before PerformClick, because the button opens
                            // the record it names when its action runs.
                            oMante._Codigo = tlParamList[0];
                            oMante.PerformClick();
                        }
                        else
                        {
                            // In the accounting-only or _Solucion 1 setup, the same code is opened
                            // as an account through btManteCuentas.
                            btManteCuentas oMante = new btManteCuentas();
                            oMante._Codigo = tlParamList[0];
                            oMante.PerformClick();
                        }
                    }
                    else
                    {
                        if ((EW_GLOBAL._Solucion != 1) && (!vEsSoloContabilidad))
                        {
                            // Without wl_Sage50 the VFP "CLIENTES" maintenance opens directly with
                            // the code. Otherwise it falls back to "CUENTAS", as in the .NET
                            // branch.
                            NETVFP._Abrir_Mante_VFP("CLIENTES", tlParamList[0]);
                        }
                        else
                        {
                            NETVFP._Abrir_Mante_VFP("CUENTAS", tlParamList[0]);
                        }
                    }

                    break;

                case Pantalla.Articulo:
                    // Either wl_torbetro or wl_Sage50 uses the .NET article screen, and only when both
                    // are false does the VFP ARTICULO screen open.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) || (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Sage50"))))
                    {
                        btManteArticulos oMante = new btManteArticulos();
                        oMante._Codigo = tlParamList[0];
                        oMante.PerformClick();
                    }
                    else
                    {
                        aParam = new object[2] { tlParamList[0], 1 };
                        // Only the article code is passed to the VFP "ARTICULO" screen.
                        NETVFP._Abrir_Mante_VFP("ARTICULO", tlParamList[0]);
                    }
                    break;

                case Pantalla.Vendedor:
                    // btMantes is driven by three properties set before PerformClick: _ShowDialog,
                    // the maintenance name in _NombreMante and the record key in _Codigo. The
                    // Familia, Seccion, TipoCoste, Operacion, PlantillasDocumentos, Pagare and
                    // Prevision cases repeat this with other names and keys.
                    var oVendedorMante = new brinoria.botones.Clases.btMantes();
                    oVendedorMante._ShowDialog = true;
                    oVendedorMante._NombreMante = "VENDEDOR";
                    oVendedorMante._Codigo = tlParamList[0];
                    oVendedorMante.PerformClick();
                    break;

                case Pantalla.Factuven:
                    // Sales invoices open only when wl_normal is true. When it is false the case
                    // ends silently, with no message.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                    {
                        bool existeLinea2;
                        // Same header check as the other sales documents, with type "FACTUVEN".
                        FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas("FACTUVEN", tlParamList[2] + tlParamList[1], out existeLinea2);
                        if (existeLinea2)
                        {
                            return;
                        }

                        docsven.Forms.frmDocVentaFra vFactura = new docsven.Forms.frmDocVentaFra();
                        // _Documento is cast to obveVanFRA so that _Load's boolean result and
                        // _Mensaje_Error can be read. The cast throws InvalidCastException if the
                        // form holds another document type.
                        obveVanFRA _doc = (obveVanFRA)vFactura._Documento;
                        // The form gets the keep-running flag and is shown only when _Load returns
                        // true.
                        if (_doc._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento))
                        {
                            vFactura._Mantener_Ejecucion = true;
                            vFactura._Show();
                        }
                        else
                        {
                            // A failure whose message ends with "se ha generado desde
                            // contabilidad." becomes an informational notice that the record was
                            // entered from accounting. Any other non-empty message is shown as is
                            // with an error icon, and an empty message shows nothing.
                            if (!string.IsNullOrEmpty(_doc._Mensaje_Error) && _doc._Mensaje_Error.EndsWith(@"se ha generado desde contabilidad."))
                            {
                                FUNCTIONS._MessageBox("No hay documento de factura asociado ya que este registro se ha introducido desde contabilidad."
                                    , "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(_doc._Mensaje_Error))
                                {
                                    FUNCTIONS._MessageBox(_doc._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }

                    break;

                case Pantalla.AlbaTras:
                    // When a second parameter is given, CambioEjercicio._Cambiar switches to that
                    // fiscal year and the transfer note is shown in it. _Restablecer then puts the
                    // previous year back. With one parameter the note opens in the current year.
                    if (tlParamList.Count > 1)
                    {
                        brinoria.functions.Clases.CambioEjercicio vCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                        vCambioEjercicio._Cambiar(tlParamList[1]);
                        StockAlbTraspaso vAlbaran = new StockAlbTraspaso();
                        vAlbaran._Numero = tlParamList[0];
                        vAlbaran._Show();
                        // Restoring here, right after _Show, keeps the year change from outliving
                        // this navigation.
                        vCambioEjercicio._Restablecer();
                    }
                    else
                    {
                        StockAlbTraspaso vAlbaran = new StockAlbTraspaso();
                        vAlbaran._Numero = tlParamList[0];
                        vAlbaran._Show();
                    }
                    break;

                case Pantalla.AlbaRegu:
                    // Same year switch as the transfer note case, with the second parameter as the
                    // year, for regularisation notes.
                    if (tlParamList.Count > 1)
                    {
                        brinoria.functions.Clases.CambioEjercicio vCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                        vCambioEjercicio._Cambiar(tlParamList[1]);
                        StockAlbRegulari vAlbaran = new StockAlbRegulari();
                        vAlbaran._Numero = tlParamList[0];
                        vAlbaran._Show();
                        vCambioEjercicio._Restablecer();
                    }
                    else
                    {
                        StockAlbRegulari vAlbaran = new StockAlbRegulari();
                        vAlbaran._Numero = tlParamList[0];
                        vAlbaran._Show();
                    }
                    break;

                case Pantalla.Regulari:
                    // Here the year is the fourth parameter, because the first three are document,
                    // warehouse and date. The date goes through Convert.ToDateTime under the
                    // current culture, so a string that culture cannot parse throws
                    // FormatException.
                    if (tlParamList.Count > 3)
                    {
                        brinoria.functions.Clases.CambioEjercicio vCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                        vCambioEjercicio._Cambiar(tlParamList[3]);
                        StockInventario vInventario1 = new StockInventario();
                        vInventario1._Documento = tlParamList[0];
                        vInventario1._Almacen = tlParamList[1];
                        vInventario1._Fecha = Convert.ToDateTime(tlParamList[2]);
                        vInventario1._Show();
                        vCambioEjercicio._Restablecer();
                    }
                    else
                    {
                        StockInventario vInventario = new StockInventario();
                        vInventario._Documento = tlParamList[0];
                        vInventario._Almacen = tlParamList[1];
                        vInventario._Fecha = Convert.ToDateTime(tlParamList[2]);
                        vInventario._Show();
                    }
                    break;

                case Pantalla.SolicitudMaterial:
                    // The internal order is loaded into a DocPedInt first and then handed to the
                    // form through _DocPedInt, so the form receives an already loaded document.
                    DocPedInt vDocPedInt = new DocPedInt();
                    vDocPedInt._Load(tlParamList[0]);
                    frmDocPedInt vfrmDocPedInt = new frmDocPedInt();
                    vfrmDocPedInt._DocPedInt = vDocPedInt;
                    vfrmDocPedInt._Show();
                    break;

                case Pantalla.Reposicion:
                    // The parameters are company, date, cash register and an integer arqueo. After
                    // _Load, only the first entry of _lisDetalleRep is shown, and an empty list
                    // shows nothing.
                    brinoria.tpv.Reposicion vReposicion = new brinoria.tpv.Reposicion();
                    vReposicion._Empresa = Convert.ToString(tlParamList[0]);
                    vReposicion._Fecha = Convert.ToDateTime(tlParamList[1]);
                    vReposicion._Caja = Convert.ToString(tlParamList[2]);
                    vReposicion._Arqueo = Convert.ToInt32(tlParamList[3]);

                    vReposicion._Load();

                    if (vReposicion._lisDetalleRep.Count > 0)
                    {
                        vReposicion._lisDetalleRep[0]._Show();
                    }
                    break;

                case Pantalla.Retiro:
                    // Mirrors Reposicion: the same four parameters, then only the first loaded
                    // entry of _lisDetalleRet is shown, if there is one.
                    brinoria.tpv.Retiros vRetiro = new brinoria.tpv.Retiros();
                    vRetiro._Empresa = Convert.ToString(tlParamList[0]);
                    vRetiro._Fecha = Convert.ToDateTime(tlParamList[1]);
                    vRetiro._Caja = Convert.ToString(tlParamList[2]);
                    vRetiro._Arqueo = Convert.ToInt32(tlParamList[3]);

                    vRetiro._Load();

                    if (vRetiro._lisDetalleRet.Count > 0)
                    {
                        vRetiro._lisDetalleRet[0]._Show();
                    }
                    break;

                case Pantalla.Serie:
                    // The series code goes through the constructor instead of a _Codigo property
                    // before PerformClick.
                    var oSerie = new brinoria.botones.Clases.btInformacionSerie(tlParamList[0]);
                    oSerie.PerformClick();
                    break;

                case Pantalla.Vale:
                    // The four parameters are company, letter, ticket and an integer order.
                    brinoria.tpv.Vales vVale = new brinoria.tpv.Vales();
                    vVale._Empresa = Convert.ToString(tlParamList[0]);
                    vVale._Letra = Convert.ToString(tlParamList[1]);
                    vVale._Ticket = Convert.ToString(tlParamList[2]);
                    vVale._Orden = Convert.ToInt32(tlParamList[3]);
                    // The year comes from the global variable wc_any, not from the parameters.
                    vVale._Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

                    vVale._Load();
                    vVale._Show();
                    break;

                case Pantalla.CobrosVarios:
                    // Company, _Asi_Listado and operator are read from the first three parameters,
                    // then the object loads and shows itself.
                    brinoria.tpv.Clases.CobrosVarios vCobrosVarios = new brinoria.tpv.Clases.CobrosVarios();
                    vCobrosVarios._Empresa = Convert.ToString(tlParamList[0]);
                    vCobrosVarios._Asi_Listado = Convert.ToString(tlParamList[1]);
                    vCobrosVarios._Operario = Convert.ToString(tlParamList[2]);

                    vCobrosVarios._Load();
                    vCobrosVarios._Show();
                    break;

                case Pantalla.PagosVarios:
                    // Same three parameters and load-then-show order as CobrosVarios, on a
                    // PagosVarios object.
                    brinoria.tpv.Clases.PagosVarios pCobrosVarios = new brinoria.tpv.Clases.PagosVarios();
                    pCobrosVarios._Empresa = Convert.ToString(tlParamList[0]);
                    pCobrosVarios._Asi_Listado = Convert.ToString(tlParamList[1]);
                    pCobrosVarios._Operario = Convert.ToString(tlParamList[2]);

                    pCobrosVarios._Load();
                    pCobrosVarios._Show();
                    break;


                case Pantalla.CobrosPrevision:
                    // The only parameter goes to the constructor, and the result is shown with
                    // _ShowListado rather than _Show.
                    brinoria.tpv.Clases.CobrosPrevision vCobrosPrevision = new brinoria.tpv.Clases.CobrosPrevision(tlParamList[0]);

                    vCobrosPrevision._Load();
                    vCobrosPrevision._ShowListado();
                    break;

                case Pantalla.EntregasAlbaranes:
                    // The three cash-collection cases build a CobrosCaja from company, number and
                    // letter. They load the matching sales document with the fixed year "GESTION"
                    // rather than asiento. The document is attached as _Documento before
                    // CobrosCaja._Load, so it must be loaded first.
                    CobrosCaja vCobroAlba = new CobrosCaja();
                    // Delivery-note payments set the collection type and take _Asi_Listado from
                    // the fourth parameter.
                    vCobroAlba._Tipo = brinoria.tpv.Clases.MovCaja.TipoCobro.EntregasAlbaranes;
                    vCobroAlba._Empresa = Convert.ToString(tlParamList[0]);
                    vCobroAlba._Numero = Convert.ToString(tlParamList[1]);
                    vCobroAlba._Letra = Convert.ToString(tlParamList[2]);
                    vCobroAlba._Asi_Listado = Convert.ToString(tlParamList[3]);
                    obveVanTPV vAlbaranTpv = new obveVanTPV();
                    vAlbaranTpv._Load(vCobroAlba._Empresa, vCobroAlba._Numero, vCobroAlba._Letra, "GESTION");
                    vCobroAlba._Documento = vAlbaranTpv;
                    vCobroAlba._Load();

                    vCobroAlba._Show();
                    break;

                case Pantalla.EntregasPedidos:
                    CobrosCaja vCobroTicketPed = new CobrosCaja();
                    // Order payments use the same shape, but with type EntregasPedidos and an
                    // obveVanPED order in place of the ticket document.
                    vCobroTicketPed._Tipo = brinoria.tpv.Clases.MovCaja.TipoCobro.EntregasPedidos;
                    vCobroTicketPed._Empresa = Convert.ToString(tlParamList[0]);
                    vCobroTicketPed._Numero = Convert.ToString(tlParamList[1]);
                    vCobroTicketPed._Letra = Convert.ToString(tlParamList[2]);
                    vCobroTicketPed._Asi_Listado = Convert.ToString(tlParamList[3]);
                    obveVanPED vPedidoEntrega = new obveVanPED();
                    vPedidoEntrega._Load(vCobroTicketPed._Empresa, vCobroTicketPed._Numero, vCobroTicketPed._Letra, "GESTION");
                    vCobroTicketPed._Documento = vPedidoEntrega;
                    vCobroTicketPed._Load();

                    vCobroTicketPed._Show();
                    break;

                case Pantalla.CobrosCaja:
                    // Plain ticket collection sets neither _Tipo nor _Asi_Listado, so it reads
                    // only three parameters.
                    CobrosCaja vCobroTicket = new CobrosCaja();
                    vCobroTicket._Empresa = Convert.ToString(tlParamList[0]);
                    vCobroTicket._Numero = Convert.ToString(tlParamList[1]);
                    vCobroTicket._Letra = Convert.ToString(tlParamList[2]);
                    obveVanTPV vTicket = new obveVanTPV();
                    vTicket._Load(vCobroTicket._Empresa, vCobroTicket._Numero, vCobroTicket._Letra, "GESTION");
                    vCobroTicket._Documento = vTicket;
                    vCobroTicket._Load();

                    vCobroTicket._Show();
                    break;

                case Pantalla.Pedicom:
                    docscompra.Forms.frmDocCompraPedido vPedidoComp = new docscompra.Forms.frmDocCompraPedido();
                    vPedidoComp._Mantener_Ejecucion = true;
                    // Purchase orders are loaded from only two parameters, with asiento passed
                    // through the named argument tcEjercicio.
                    vPedidoComp._Documento._Load(tlParamList[0], tlParamList[1], tcEjercicio: asiento);
                    vPedidoComp._Show();
                    break;

                case Pantalla.Proveedores:
                    // The same branch rules as Clientes apply. Without wl_Sage50, however,
                    // Proveedor or Cuenta objects are shown directly instead of VFP screens.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Sage50")))
                    {
                        if ((EW_GLOBAL._Solucion != 1) && !vEsSoloContabilidad)
                        {// Si es proveedor
                            btManteProveedores oMante = new btManteProveedores();
                            oMante._Codigo = tlParamList[0];
                            oMante.PerformClick();
                        }
                        else
                        {
                            btManteCuentas oMante = new btManteCuentas();
                            oMante._Codigo = tlParamList[0];
                            oMante.PerformClick();
                        }
                    }
                    else
                    {
                        if ((EW_GLOBAL._Solucion != 1) && !vEsSoloContabilidad)
                        {
                            // Despite the variable name, this is the supplier record built from
                            // the code.
                            Proveedor oCliente = new Proveedor(tlParamList[0]);
                            oCliente._Show();
                        }
                        else
                        {
                            Cuenta oCuenta = new Cuenta(tlParamList[0]);
                            oCuenta._Show();
                        }
                    }
                    break;

                case Pantalla.AlbaCom:
                    docscompra.Forms.frmDocCompraAlbaran vAlbaranCom = new docscompra.Forms.frmDocCompraAlbaran();
                    vAlbaranCom._Mantener_Ejecucion = true;
                    // Purchase delivery notes take three parameters plus asiento, like the sales
                    // documents, but with no header check first.
                    vAlbaranCom._Documento._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento);
                    vAlbaranCom._Show();
                    break;

                case Pantalla.DepoCom:
                    docscompra.Forms.frmDocCompraDeposito vDepoCom = new docscompra.Forms.frmDocCompraDeposito();
                    vDepoCom._Mantener_Ejecucion = true;
                    // Purchase deposits take two parameters, with asiento as the named argument
                    // tcEjercicio.
                    vDepoCom._Documento._Load(tlParamList[0], tlParamList[1], tcEjercicio: asiento);
                    vDepoCom._Show();
                    break;

                case Pantalla.FactuCom:
                    // The invoice document is created first so it can go to the form's
                    // constructor. It then gets the form through _oForm before _Load runs.
                    ewDocCompraFACTURA _doc3 = new ewDocCompraFACTURA();
                    docscompra.Forms.frmDocCompraFactura vFacturaCom = new docscompra.Forms.frmDocCompraFactura(_doc3);
                    _doc3._oForm = vFacturaCom;
                    // As with sales invoices, the form gets the keep-running flag and is shown
                    // only when _Load returns true.
                    if (_doc3._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento))
                    {
                        vFacturaCom._Mantener_Ejecucion = true;
                        vFacturaCom._Show();
                    }
                    else
                    {
                        // Here a message starting with "No existen albaranes pertenecientes a la
                        // factura" is the one reported as a record entered from accounting. Other
                        // non-empty messages appear with an error icon, and an empty one shows
                        // nothing.
                        if (!string.IsNullOrEmpty(_doc3._Mensaje_Error) && _doc3._Mensaje_Error.StartsWith("No existen albaranes pertenecientes a la factura"))
                        {
                            FUNCTIONS._MessageBox("No hay documento de factura asociado ya que este registro se ha introducido desde contabilidad."
                                    , "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(_doc3._Mensaje_Error))
                            {
                                FUNCTIONS._MessageBox(_doc3._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }

                    break;

                case Pantalla.Presupuestos:
                    bool existeLinea3;
                    // Quotes use the header check with type "PRESUVEN" and the same
                    // third-plus-second key.
                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas("PRESUVEN", tlParamList[2] + tlParamList[1], out existeLinea3);
                    if (existeLinea3)
                    {
                        return;
                    }

                    docsven.Forms.frmDocVentaPresupuesto vPresupuesto = new docsven.Forms.frmDocVentaPresupuesto();
                    vPresupuesto._Mantener_Ejecucion = true;
                    vPresupuesto._Documento._Load(tlParamList[0], tlParamList[1], tlParamList[2], asiento);
                    vPresupuesto._Show();
                    break;

                case Pantalla.Propuestas:
                    docscompra.Forms.frmDocCompraPropuesta vPropuestaCom = new docscompra.Forms.frmDocCompraPropuesta();
                    vPropuestaCom._Mantener_Ejecucion = true;
                    // Purchase proposals load from two parameters with asiento as tcEjercicio.
                    vPropuestaCom._Documento._Load(tlParamList[0], tlParamList[1], tcEjercicio: asiento);
                    vPropuestaCom._Show();
                    break;

                case Pantalla.ClientePotencial:
                    // The prospective customer is opened from its code, with _ForzarShowDialog set
                    // in the initializer before _Show.
                    cliente.FuturoCliente miclient = new cliente.FuturoCliente { _Codigo = tlParamList[0], _ForzarShowDialog = true };
                    miclient._Show();
                    break;

                case Pantalla.Depositos:
                    bool existeLinea4;
                    // Sales deposits use type "DEPOVEN" and pass asiento by name after three
                    // positional parameters.
                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas("DEPOVEN", tlParamList[2] + tlParamList[1], out existeLinea4);
                    if (existeLinea4)
                    {
                        return;
                    }

                    docsven.Forms.frmDocVentaDeposito vDepos = new docsven.Forms.frmDocVentaDeposito();
                    vDepos._Mantener_Ejecucion = true;
                    vDepos._Documento._Load(tlParamList[0], tlParamList[1], tlParamList[2], tcEjercicio: asiento);
                    vDepos._Show();
                    break;

                case Pantalla.Asientos:
                    // Journal entries are handled by NavegarAsientos, which receives the screen
                    // value and the whole parameter list.
                    NavegarAsientos(teForm, tlParamList);
                    break;

                case Pantalla.Cuentas:
                    // The account, and the four level screens below, are each built from the code
                    // in the first parameter and shown.
                    Cuenta vCuenta = new Cuenta(tlParamList[0]);
                    vCuenta._Show();
                    break;

                case Pantalla.Nivel1:
                    Nivel1 vNivel1 = new Nivel1(tlParamList[0]);
                    vNivel1._Show();
                    break;

                case Pantalla.Nivel2:
                    Nivel2 vNivel2 = new Nivel2(tlParamList[0]);
                    vNivel2._Show();
                    break;

                case Pantalla.Nivel3:
                    Nivel3 vNivel3 = new Nivel3(tlParamList[0]);
                    vNivel3._Show();
                    break;

                case Pantalla.Nivel4:
                    Nivel4 vNivel4 = new Nivel4(tlParamList[0]);
                    vNivel4._Show();
                    break;

                case Pantalla.StockInicial:
                    // Initial stock takes warehouse and date. A third parameter, when present, is
                    // the year switched to while showing and restored after.
                    if (tlParamList.Count > 2)
                    {
                        brinoria.functions.Clases.CambioEjercicio vCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                        vCambioEjercicio._Cambiar(tlParamList[2]);
                        StockINI vStockInicial1 = new StockINI();
                        vStockInicial1._Almacen = tlParamList[0];
                        vStockInicial1._Fecha = Convert.ToDateTime(tlParamList[1]);
                        vStockInicial1._Show();
                        vCambioEjercicio._Restablecer();
                    }
                    else
                    {
                        StockINI vStockInicial = new StockINI();
                        vStockInicial._Almacen = tlParamList[0];
                        vStockInicial._Fecha = Convert.ToDateTime(tlParamList[1]);
                        vStockInicial._Show();
                    }
                    break;

                case Pantalla.Predefinidos:
                    AsientoPredefinido vAsientoPre = new AsientoPredefinido(tlParamList[0]);
                    vAsientoPre._Show();
                    break;

                case Pantalla.Programables:
                    string Nombre = tlParamList[0];
                    // Convert.ToInt32 throws FormatException when the second parameter is not an
                    // integer, before the dialog is built.
                    int Orden = Convert.ToInt32(tlParamList[1]);
                    frmAsientosPredefinidosProgramador vAsientoProg = new frmAsientosPredefinidosProgramador(Nombre, Orden);
                    vAsientoProg._ShowDialog();
                    break;

                case Pantalla.Envioetis:
                    // The shipping labels screen takes company and code, loads, then shows.
                    brinoria.cliente.EtiquetasEnvio vEtiquetasEnvio = new brinoria.cliente.EtiquetasEnvio();
                    vEtiquetasEnvio._Empresa = tlParamList[0];
                    vEtiquetasEnvio._Codigo = tlParamList[1];
                    vEtiquetasEnvio._Load();
                    vEtiquetasEnvio._Show();
                    break;

                case Pantalla.PrevisionCobro:
                    var oPrevisionCobro = new brinoria.botones.Clases.btMantes();
                    oPrevisionCobro._ShowDialog = true;
                    oPrevisionCobro._NombreMante = "PREV_COB";
                    // The key joins six parameters with '|', with the third trimmed and
                    // right-aligned to 10 characters. For example, "  45 " becomes eight spaces
                    // followed by "45". PadLeft never truncates, so a longer value is kept whole.
                    oPrevisionCobro._Codigo = tlParamList[0] + "|" + tlParamList[1] + "|" + tlParamList[2].Trim().PadLeft(10) + "|" + tlParamList[3] + "|" + tlParamList[4] + "|" + tlParamList[5];
                    oPrevisionCobro.PerformClick();
                    break;

                case Pantalla.Familia:
                    var oFamiliaArticuloMante = new brinoria.botones.Clases.btMantes();
                    oFamiliaArticuloMante._ShowDialog = true;
                    oFamiliaArticuloMante._NombreMante = "FAMILIAS";
                    oFamiliaArticuloMante._Codigo = tlParamList[0];
                    oFamiliaArticuloMante.PerformClick();
                    break;

                case Pantalla.Produccion:
                    aParam = new object[1] { tlParamList[0] };
                    // Production and transformation notes, and cost parts below, take the number
                    // from the first parameter and open as dialogs.
                    CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion oAlbProd = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion();
                    oAlbProd._Numero = tlParamList[0];
                    oAlbProd._ShowDialog();
                    break;

                case Pantalla.Transformacion:
                    aParam = new object[1] { tlParamList[0] };
                    CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion oAlbTrans = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion();
                    oAlbTrans._Numero = tlParamList[0];
                    oAlbTrans._ShowDialog();
                    break;

                case Pantalla.Entidad:
                    // Both the maintenance name and the key come from the caller. Nothing happens
                    // when fewer than two parameters are given or the name is blank.
                    if (tlParamList.Count > 1 && !string.IsNullOrWhiteSpace(tlParamList[0]))
                    {
                        var oMante = new brinoria.botones.Clases.btMantes();
                        oMante._ShowDialog = true;
                        oMante._NombreMante = tlParamList[0];
                        oMante._Codigo = tlParamList[1];
                        oMante.PerformClick();
                    }
                    break;

                case Pantalla.LimiteDeCredito:
                    // The customer is loaded before being passed to frmLimiteCredito, so the form
                    // receives a filled record.
                    brinoria.cliente.Cliente clienteNuevo = new brinoria.cliente.Cliente(tlParamList[0]);
                    clienteNuevo._Load();
                    brinoria.cliente.frmLimiteCredito miLimiteCredito = new brinoria.cliente.frmLimiteCredito(clienteNuevo);
                    miLimiteCredito._Show();
                    break;

                case Pantalla.RemesaCobro:
                    brinoria.contabilidad.RemesaBancariaCobro miRemesaCobro = new brinoria.contabilidad.RemesaBancariaCobro();
                    // The last load argument is the third parameter when at least three are given.
                    // With fewer it falls back to asiento, which is then always "GESTION", because
                    // asiento reads a fourth parameter only when the list has more than three
                    // items.
                    string fecha = tlParamList.Count < 3 ? asiento : tlParamList[2];
                    miRemesaCobro._Load(tlParamList[0], tlParamList[1], "", fecha);
                    miRemesaCobro._ShowDialog();
                    break;

                case Pantalla.RemesaPago:
                    brinoria.contabilidad.RemesaBancariaPago miRemesaPago = new brinoria.contabilidad.RemesaBancariaPago();
                    // Payment remittances always use asiento, so a fourth parameter, if given,
                    // becomes the last argument.
                    miRemesaPago._Load(tlParamList[0], tlParamList[1], "", asiento);
                    miRemesaPago._ShowDialog();
                    break;

                case Pantalla.Modelo:
                    aParam = new object[1] { tlParamList[0] };
                    // The VFP "MODELOS" form gets a one-item array holding the first parameter.
                    // The Incidencia case does the same with "GES_INCID".
                    NETVFP._Abrir_Formulario_VFP("MODELOS", aParam);
                    break;

                case Pantalla.Incidencia:
                    aParam = new object[1] { tlParamList[0] };
                    NETVFP._Abrir_Formulario_VFP("GES_INCID", aParam);
                    break;

                case Pantalla.Seccion:
                    aParam = new object[1] { tlParamList[0] };
                    var oSeccionMante = new brinoria.botones.Clases.btMantes();
                    oSeccionMante._ShowDialog = true;
                    // Sections open the "SECCIONES" maintenance with the first parameter as key.
                    oSeccionMante._NombreMante = "SECCIONES";
                    oSeccionMante._Codigo = tlParamList[0];
                    oSeccionMante.PerformClick();
                    break;

                case Pantalla.TipoCoste:
                    aParam = new object[1] { tlParamList[0] };
                    var oTipoCosteMante = new brinoria.botones.Clases.btMantes();
                    oTipoCosteMante._ShowDialog = true;
                    // Cost types open the "TIPO_COST" maintenance with the first parameter as key.
                    oTipoCosteMante._NombreMante = "TIPO_COST";
                    oTipoCosteMante._Codigo = tlParamList[0];
                    oTipoCosteMante.PerformClick();
                    break;

                case Pantalla.PartesCoste:
                    aParam = new object[1] { tlParamList[0] };
                    CallaBex.S50.Fabricacion.Negocio.Documentos.PartesCostes oPartesCostes = new CallaBex.S50.Fabricacion.Negocio.Documentos.PartesCostes();
                    // The cost part number comes from the first parameter and opens as a dialog.
                    oPartesCostes._Numero = tlParamList[0];
                    oPartesCostes._ShowDialog();
                    break;

                case Pantalla.Operacion:
                    aParam = new object[1] { tlParamList[0] };
                    var oOperacionMante = new brinoria.botones.Clases.btMantes();
                    oOperacionMante._ShowDialog = true;
                    // Operations open the "OPERACION" maintenance with the first parameter as key.
                    oOperacionMante._NombreMante = "OPERACION";
                    oOperacionMante._Codigo = tlParamList[0];
                    oOperacionMante.PerformClick();
                    break;

                case Pantalla.PagareCobro:
                    var oMantePagareCobro = new brinoria.botones.Clases.btMantes();
                    oMantePagareCobro._ShowDialog = true;
                    oMantePagareCobro._NombreMante = "RECEP_PA";
                    // Received promissory notes use a three-part key joined with '|', so
                    // parameters "a", "b" and "c" give "a|b|c", with no padding.
                    oMantePagareCobro._Codigo = tlParamList[0] + "|" + tlParamList[1] + "|" + tlParamList[2];
                    oMantePagareCobro.PerformClick();
                    break;

                case Pantalla.PagarePago:
                    var oMantePagarePago = new brinoria.botones.Clases.btMantes();
                    oMantePagarePago._ShowDialog = true;
                    oMantePagarePago._NombreMante = "EM_PAGAR";
                    // Issued promissory notes build the same three-part key for the "EM_PAGAR"
                    // maintenance.
                    oMantePagarePago._Codigo = tlParamList[0] + "|" + tlParamList[1] + "|" + tlParamList[2];
                    oMantePagarePago.PerformClick();
                    break;

                case Pantalla.PrevisionPago:
                    var oMantePrevisionPago = new brinoria.botones.Clases.btMantes();
                    oMantePrevisionPago._ShowDialog = true;
                    // The padding width for the fourth parameter is the configured length of the
                    // wn_factcompra field. With a length of 8, "123" becomes five spaces followed
                    // by "123".
                    int largoDocumento = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                    oMantePrevisionPago._NombreMante = "PREV_PAG";
                    // Unlike PREV_COB, the padded value is the fourth of the six '|'-joined parts,
                    // and its width is configurable rather than a fixed 10.
                    oMantePrevisionPago._Codigo = tlParamList[0] + "|" + tlParamList[1] + "|" + tlParamList[2] + "|" + tlParamList[3].Trim().PadLeft(largoDocumento) + "|" + tlParamList[4] + "|" + tlParamList[5];
                    oMantePrevisionPago.PerformClick();
                    break;

                case Pantalla.Banco:
                    // Banks need both a maintenance name and a code that are not blank. Otherwise
                    // the case does nothing.
                    if (tlParamList.Count > 1 && !string.IsNullOrWhiteSpace(tlParamList[0]) && !string.IsNullOrWhiteSpace(tlParamList[1]))
                    {
                        var vbanco = true;
                        // When wl_sagebankfeeds is set, the result of
                        // _MigrationBankinServiceToAuthServiceControl decides whether to go on. A
                        // false result opens nothing.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
                        {
                            SageBankFeeds vBankInicio = new SageBankFeeds();
                            vbanco = vBankInicio._MigrationBankinServiceToAuthServiceControl();
                        }
                        if (vbanco)
                        {
                            var oBanco = new brinoria.botones.Clases.btMantes();
                            oBanco._ShowDialog = true;
                            oBanco._NombreMante = tlParamList[0];
                            oBanco._Codigo = tlParamList[1];
                            oBanco.PerformClick();
                        }
                    }
                    break;

                case Pantalla.Conciliacion:
                    var vNavegarConciliacion = true;
                    // The same bank feeds check gates the reconciliation screen, and a false
                    // result skips it.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
                    {
                        SageBankFeeds vBankInicio = new SageBankFeeds();
                        vNavegarConciliacion = vBankInicio._MigrationBankinServiceToAuthServiceControl();
                    }

                    if (vNavegarConciliacion)
                    {
                        brinoria.contabilidad.frmConciliacion vConciliacion;
                        // A non-blank first parameter goes to the constructor. Otherwise the
                        // parameterless constructor is used, so this case also works with an empty
                        // list.
                        if (tlParamList.Count > 0 && !string.IsNullOrWhiteSpace(tlParamList[0]))
                        {
                            vConciliacion = new brinoria.contabilidad.frmConciliacion(Convert.ToString(tlParamList[0]));
                        }
                        else
                        {
                            vConciliacion = new brinoria.contabilidad.frmConciliacion();
                        }
                        vConciliacion._ShowDialog();
                    }
                    break;

                case Pantalla.Mandatos:
                    // The invoice is loaded from only the first two parameters and attached to
                    // btMandatos as _Documento before PerformClick.
                    obveVanFRA _docfra = new obveVanFRA();
                    _docfra._Load(tlParamList[0], tlParamList[1]);
                    btMandatos vMteMandatos = new btMandatos();
                    vMteMandatos._Documento = _docfra;
                    vMteMandatos.PerformClick();
                    break;

                case Pantalla.SII:
                    // The SII case ignores the parameters and opens the container dialog.
                    new FormModeloContainer()._ShowDialog();
                    break;

                case Pantalla.FrmLotesArticulo:
                    var vfrmLotesArticulo = new frmLotesArticulo();
                    // The first two parameters reach the lots form as an object array through
                    // _Init, which runs before the dialog opens.
                    var vArguments = new object[] { tlParamList[0], tlParamList[1] };
                    vfrmLotesArticulo._Init(vArguments);
                    vfrmLotesArticulo._ShowDialog();
                    break;

                case Pantalla.PlantillasDocumentos:
                    aParam = new object[1] { tlParamList[0] };
                    var oPlantilla = new brinoria.botones.Clases.btMantes();
                    oPlantilla._ShowDialog = true;
                    // Document templates open the "PLAVENTA" maintenance with the first parameter
                    // as key.
                    oPlantilla._NombreMante = "PLAVENTA";
                    oPlantilla._Codigo = tlParamList[0];
                    oPlantilla.PerformClick();
                    break;

                case Pantalla.PlantillasDocumentosGenerados:
                case Pantalla.PlantillasDocumentosAvisosIncidencias:
                    // Validación básica: Necesitamos el ID
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(tlParamList[0])))
                    {
                        string vdup = tlParamList[0];
                        DateTime? vdude = string.IsNullOrEmpty(tlParamList[1]) ? null : Convert.ToDateTime(tlParamList[1]);
                        int vorden = Convert.ToInt32(tlParamList[2]);
                        bool vEsAviso = Convert.ToBoolean(tlParamList[3]);
                        var objPlanificacionPlantillas = new clsPlanificacionPlantillaVenta();
                        // The table is disposed when the using block ends, which is after
                        // frm._ShowDialog returns.
                        using (DataTable vdtDocumentos = objPlanificacionPlantillas.LoadRegistro(vdup, vorden, vdude, vEsAviso))
                        {
                            // A null or empty result opens nothing.
                            if (vdtDocumentos != null && vdtDocumentos.Rows.Count > 0)
                            {
                                if (!vEsAviso)
                                {
                                    // For listings that are not alerts, rows whose aviso is empty
                                    // or DBNull are deleted. Field<string> yields null for DBNull,
                                    // so the first test does not throw and the second catches
                                    // those rows. ToList takes a snapshot so rows are not deleted
                                    // while Rows is being enumerated.
                                    vdtDocumentos.Rows.Cast<DataRow>().Where(r => r.Field<string>("aviso") == string.Empty || r["aviso"] == DBNull.Value).ToList().ForEach(r => r.Delete());
                                    // AcceptChanges commits the deletions, so the form receives
                                    // only rows that have an aviso value.
                                    vdtDocumentos.AcceptChanges();
                                }
                                // Abrimos el formulario pasándole los documentos cargados
                                var frm = new frmPlanificacionesDocGenerados(vdtDocumentos, vEsAviso);
                                frm._ShowDialog();
                            }
                        }
                    }
                    break;

                case Pantalla.Comunicaciones:
                    aParam = new object[3] { tlParamList[0], tlParamList[1], tlParamList[2] };
                    // The first three parameters go straight to the frmMasInformacion constructor.
                    Forms.frmMasInformacion vMasInformacion = new Forms.frmMasInformacion(tlParamList[0], tlParamList[1], tlParamList[2]);
                    vMasInformacion._ShowDialog();
                    break;

                // PreciosArticulo opens nothing, and neither does any Pantalla value without a
                // case, because the switch has no default.
                case Pantalla.PreciosArticulo:
                    break;
            }
        }
    }
}
