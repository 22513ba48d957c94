/*
 * Extends purchase orders with a companion table, d_pedicoes in the GAPED database, which ties
 * each purchase-order line to a sales-order line through a shared relation id. Most document
 * events run in two phases, chosen by _eBeforeAfter. In the Before phase the class validates or
 * asks the user. In the other phase it updates the linked sales lines or the table. Loaded and new
 * documents shown in a form are registered with GAPED and removed on abandon or finalization, and
 * sales orders are fetched through GAPED helpers. Deleting, cancelling or marking as transferred
 * unlinks or deletes the paired sales lines. After a transfer, partly served lines are split so
 * the served and pending quantities each keep a linked pair.
 */
namespace gardenix.gaped.Negocio.Clases;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.gaped.Negocio.Enums;
using brinoria.db;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;

/// <summary>
/// Extensión del pedido de compra para la gestión avanzada de pedidos.
/// </summary>
public class ExtPedicom_GAPed : _ExtensionDocCompraDocumento
{
    #region "Fields"

    // Indica si el cliente se informa en la línea del pedido
    protected internal bool _ClienteLinea;

    public string _Error_Message = "";

    // Rellenamos el año de la Base de datos: Poner el año actual o la opción "Todos los ejercicios"
    private string wc_any = EW_GLOBAL._GetVariable("wc_any").ToString();
    #endregion "Fields"

    #region "Constructor"
    /// <summary>
    /// Constructor de la clase.
    /// </summary>
    public ExtPedicom_GAPed()
    {
        // Read before CrearEstructura runs, because the visibility of the client grid columns
        // built there depends on this flag; it also decides whether a line's Cliente change is
        // forwarded.
        this._ClienteLinea = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LINCOCL"));

        // Registers the table mapping and every extension property; the base class needs these
        // before any load, new or save.
        this.CrearEstructura();
    }
    #endregion "Constructor"

    #region "Funciones"

    /// <summary>
    /// Validar los cambios en los campos de la cabecera del pedido.
    /// </summary>
    /// <param name="teCampo"></param>
    /// <param name="toewCampo"></param>
    /// <returns></returns>
    public override bool _Camps_Cab_Change_Before(CampsDocCompraCab teCampo, ewCampo toewCampo)
    {
        // Starts as true, so changes to any field outside the four checked below depend only on
        // the base validation.
        bool llOk = true;

        // Supplier, date, warehouse and currency are the header fields that cannot change while
        // any line is paired with another document.
        if (teCampo == CampsDocCompraCab.Proveedor || teCampo == CampsDocCompraCab.Fecha || teCampo == CampsDocCompraCab.Almacen || teCampo == CampsDocCompraCab.Divisa)
        {
            // Returns false as soon as one line has a non-blank relation id; the user gets an
            // error box and the change is refused.
            llOk = this._ValidaLineasRelacionadas();
            if (!llOk)
            {
                this._Mensaje_Error = "El pedido tiene líneas relacionadas con pedidos de compra o albaranes de producción, para modificar los datos de la cabecera del pedido, es necesario previamente deshacer la relación.";

                this._Documento._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        // The compound &= still calls the base validation when llOk is already false, and a false
        // from either side rejects the change.
        llOk &= base._Camps_Cab_Change_Before(teCampo, toewCampo);

        return llOk;
    }

    /// <summary>
    /// Devuelve true si ninguna línea está relacionada.
    /// </summary>
    /// <returns></returns>
    private bool _ValidaLineasRelacionadas()
    {
        // Counts the lines whose relation id is non-empty after trimming. Zero such lines, which
        // includes an order with no lines, gives true.
        return this._Lineas
                .Where(loLin => !String.IsNullOrEmpty(((_Extension_Lin_PC)loLin)._Relacion_d_pedicoes.Trim()))
                .Count() == 0;
    }

    /// <summary>
    /// CrearEstructura.
    /// </summary>
    private void CrearEstructura()
    {
        // Rows live in GAPED.d_pedicoes and are matched to document lines by Empresa, Numero and
        // Linia.
        this._DataBase = "GAPED";
        this._Tabla = "d_pedicoes";

        this._CampoEmpresa = "Empresa";
        this._CampoNumero = "Numero";
        this._CampoLinea = "Linia";
        // Restricts every read and write to the exercise read into wc_any when the object was
        // built, so later changes to that global do not reach this instance.
        this._Condicion = "Ejercici = " + DB.SQLString(this.wc_any);
        this._TipoUpdate = TiposUpdate.Update;

        this._ExtensionDocsDocumentoLineaType = typeof(_Extension_Lin_PC);

        // Ejercici is updatable, but the three key columns are not, so existing rows are updated
        // and never re-keyed.
        this._AddPropiedad("_Ejercici_d_pedicoes", "Ejercici");
        this._AddPropiedad("_Empresa_d_pedicoes", "Empresa")._Updatable = false;
        this._AddPropiedad("_Numero_d_pedicoes", "Numero")._Updatable = false;
        this._AddPropiedad("_Linia_d_pedicoes", "Linia")._Updatable = false;

        this._AddPropiedad("_Articulo_d_pedicoes", "Articulo");
        // The sales-order series and number are shown in the line grid as read-only columns; they
        // are set only by the relation logic.
        this._AddPropiedad("_Pdv_Let_d_pedicoes", "Pdv_Let")._ColumnaGrid = new DefColumna()
        { _Header = "Serie", _NoPararEnColumna = true, _PosicionColumna = -1, _ReadOnly = true, _TipoColumna = _TiposColumnaGrid.Texto, _Visible = true, _Width = 4 };
        this._AddPropiedad("_Pdv_Num_d_pedicoes", "Pdv_Num")._ColumnaGrid = new DefColumna()
        { _Header = "P. venta", _NoPararEnColumna = true, _PosicionColumna = -1, _ReadOnly = true, _TipoColumna = _TiposColumnaGrid.Texto, _Visible = true, _Width = 8 };

        #region "Configuración PC"
        // Client of the linked sales order. Validation looks up CODIGO in GESTION.CLIENTES, even
        // while loading, and copies Nombre into _Pdv_Cli_Nombre_d_pedicoes.
        var propCli = this._AddPropiedad("_Pdv_Cli_d_pedicoes", "Pdv_Cli");
        propCli._ColumnaGrid = new DefColumna()
        { _Header = "Cliente", _NoPararEnColumna = true, _PosicionColumna = -1, _ReadOnly = true, _TipoColumna = _TiposColumnaGrid.Texto, _Visible = !this._ClienteLinea, _Width = 8 };
        propCli._Validar_Asignar_Cargando = true;
        propCli._Validar_Dato_BaseDatos = "GESTION";
        propCli._Validar_Dato_Campos = "Nombre";
        propCli._Validar_Dato_Columna_Asignar = "_Pdv_Cli_Nombre_d_pedicoes";
        propCli._Validar_Dato_Clave = "CODIGO";
        propCli._Validar_Dato_Tabla = "CLIENTES";

        // Registered with an empty column name; its value comes from the client validation above.
        var propClinom = this._AddPropiedad("_Pdv_Cli_Nombre_d_pedicoes", "");
        propClinom._ColumnaGrid = new DefColumna()
        { _Header = "Nombre cliente", _NoPararEnColumna = true, _PosicionColumna = -1, _ReadOnly = true, _TipoColumna = _TiposColumnaGrid.Texto, _Visible = !this._ClienteLinea, _Width = 12 };
        #endregion

        // Datos para PC
        this._AddPropiedad("_Ejer_Rel_d_pedicoes", "Ejer_Rel");
        // Relacion holds the same id as the paired sales line's _Relacion_d_pedivees. Every lookup
        // between the two documents in this class goes through it.
        this._AddPropiedad("_Relacion_d_pedicoes", "Relacion");

        this._AddPropiedad("_Almacen_d_pedicoes", "Almacen");
    }

    /// <summary>
    /// Capturar los cambios en los campos de la línea del pedido.
    /// </summary>
    /// <param name="teCampo"></param>
    /// <param name="toLinia"></param>
    /// <param name="toewCampo"></param>
    public override void _Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
    {
        // A null line, or one with no extension, stops here without any change.
        _Extension_Lin_PC loLinExt = null;

        if (toLinia != null)
        {
            loLinExt = (_Extension_Lin_PC)this._Get_Linea_Ext((IDocumentLinea)toLinia);
        }

        if (loLinExt == null)
        {
            return;
        }

        // Forwards each handled field change to the line extension; other fields are ignored.
        switch (teCampo)
        {
            case CampsDocCompraLin.Articulo:
                loLinExt._Articulo_Change(toewCampo);
                break;

            case CampsDocCompraLin.Talla:
                loLinExt._Talla_Change(toewCampo);
                break;

            case CampsDocCompraLin.Color:
                loLinExt._Color_Change(toewCampo);
                break;

            case CampsDocCompraLin.Cajas:
                loLinExt._Cajas_Change(toewCampo);
                break;

            case CampsDocCompraLin.Unidades:
                loLinExt._Unidades_Change(toewCampo);
                break;

            case CampsDocCompraLin.Cliente:
                // The client is edited on the line only in client-on-line mode; otherwise the
                // change is dropped.
                if (this._ClienteLinea)
                {
                    loLinExt._Cliente_Change(toewCampo);
                }

                break;
        }
    }

    /// <summary>
    /// _Load.
    /// </summary>
    /// <param name="tcEmpresa"></param>
    /// <param name="tcNumero"></param>
    /// <param name="tcProveedor"></param>
    /// <returns></returns>
    public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
    {
        // The document is registered with GAPED only when the load worked and the document is tied
        // to a form.
        bool success = base._Load(tcEmpresa, tcNumero, tcProveedor);

        if (success && this._Documento._LinkForm)
        {
            GAPED._AddPedCompra(this._Documento);
        }

        return success;
    }
    /// <summary>
    /// Finalizer: it runs on the garbage collector's schedule, so removal from GAPED can happen
    /// well after the document is closed. _Abandonar_Documento removes it earlier when abandoning
    /// succeeds.
    /// </summary>
    ~ExtPedicom_GAPed()
    {
        GAPED._RemovePedCompra(this._Documento);
    }
    /// <summary>
    /// _New.
    /// </summary>
    /// <param name="tcEmpresa"></param>
    /// <param name="tcNumero"></param>
    /// <param name="tcProveedor"></param>
    /// <returns></returns>
    public override bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "")
    {
        // Registration happens before the base creates the document, so it takes place whatever
        // _New returns.
        if (this._Documento._LinkForm)
        {
            GAPED._AddPedCompra(this._Documento);
        }

        return base._New(tcEmpresa, tcNumero, tcProveedor);
    }

    /// <summary>
    /// _Abandonar_Documento.
    /// </summary>
    /// <param name="tbNoValidarDocumento"></param>
    /// <param name="tlSalirDocumento"></param>
    /// <returns></returns>
    public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
    {
        // The document stays registered if the base refuses to abandon it.
        bool success = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

        if (success)
        {
            GAPED._RemovePedCompra(this._Documento);
        }

        return success;
    }

    /// <summary>
    /// Always reports that the document can be transferred; the destination is checked in
    /// _To_Documento.
    /// </summary>
    public override bool _IsTraspasable()
    {
        return true;
    }

    /// <summary>
    /// Al traspasar, creamos las líneas de pedido de compra.
    /// </summary>
    /// <param name="toParams"></param>
    /// <param name="toDocumentoDestino"></param>
    /// <param name="tbEsNou"></param>
    public override bool _To_Documento(Dictionary<string, object> toParams, object toDocumentoDestino, bool tbEsNou)
    {
        // Only the deposit check in the Before phase can make this return false.
        bool llOk = true;

        if (this._eBeforeAfter == TipoExecute.Before)
        {
            // Si el destino es un documento de tipo depósito
            if (toDocumentoDestino is ewDocCompraDEPOSITO)
            {
                // A transfer to a deposit document is refused, and the reason is left in toParams
                // under "mensajeerror", replacing any earlier message.
                var loconsulta = Environment.NewLine + "No puedes realizar el traspaso hacia depósito porqué tienes activada la gestión avanzada de pedidos";
                if (toParams.ContainsKey("mensajeerror"))
                {
                    toParams["mensajeerror"] = loconsulta;
                }
                else
                {
                    toParams.Add("mensajeerror", loconsulta);
                }
                // Salimos del proceso
                return false;
            }
        }
        else
        {
            #region "AFTER"
            // After the transfer, collects the related lines that were marked for transfer and
            // have a served quantity above zero. Only these can need a split.
            var loLineasAEvaluar = new List<_Extension_Lin_PC>();
            foreach (_Extension_Lin_PC loLinea in this._Lineas)
            {
                if (!String.IsNullOrWhiteSpace(loLinea._Relacion_d_pedicoes))
                {
                    ewDocCompraLinPEDIDO loLineaPedComp = (ewDocCompraLinPEDIDO)loLinea._LineaDocumento;
                    //Si esta marcada para traspasar y tiene servidas entonces añadimos a la lista para ver si hay que crear otra línea de pedido
                    if ((loLineaPedComp._TraspasarLinea && loLineaPedComp._Servidas > 0) && (loLineaPedComp._Servidas > 0))
                    {
                        loLineasAEvaluar.Add(loLinea);
                    }
                }
            }

            // Si  hay líneas que evaluar, iniciamos el proceso para comprobar que queda cantidades pendientes que crear nuevas líneas de pedido
            if (loLineasAEvaluar.Count == 0)
            {
                // Nothing to split: the method returns true without saving the purchase order.
                return llOk;
            }
            //Cogemos el pedido de compra origen.

            ewDocCompraPEDIDO loDocumentoOrigenPedCom = (ewDocCompraPEDIDO)this._Documento;

            // Cogemos la extensión del pedido de compra
            ExtPedicom_GAPed loAddOnPedCompra = (ExtPedicom_GAPed)loDocumentoOrigenPedCom._Addons[GAPED._NombreAddOn];

            #region "Procesar Líneas"
            // For each line, finds the paired sales line through the sales order's number and
            // series and then its relation id. If the sales order or line is missing, the line is
            // skipped.
            foreach (_Extension_Lin_PC c in loLineasAEvaluar)
            {
                if (!String.IsNullOrWhiteSpace(c._Relacion_d_pedicoes))
                {
                    //Bucamos la línea del pedido de compra:

                    ewDocCompraLinPEDIDO loLineaPedidoCompra = (ewDocCompraLinPEDIDO)c._LineaDocumento;
                    //Buscamos el pedido de venta y la línea que tiene la relación:
                    obveVanPED loPedVenTemp = null;
                    ExtPediven_GAPed loPedVenTemp_Ext = null;
                    _Extension_Lin_PV loLinPedVenta = null;

                    loPedVenTemp = GAPED._GetPedVenta(loDocumentoOrigenPedCom._Empresa, c._Pdv_Num_d_pedicoes, c._Pdv_Let_d_pedicoes);

                    if (loPedVenTemp != null && !String.IsNullOrWhiteSpace(loPedVenTemp._Numero))
                    {
                        loPedVenTemp_Ext = (ExtPediven_GAPed)loPedVenTemp._Addons[GAPED._NombreAddOn];
                        if (loPedVenTemp_Ext != null)
                        {
                            loLinPedVenta = loPedVenTemp_Ext._GetLineaByRelacion(c._Relacion_d_pedicoes);
                        }
                    }


                    //Comprobamos que quedan unidades pendientes de servirse en pedido de compra.
                    Decimal lnPendientes = loLineaPedidoCompra._Unidades - loLineaPedidoCompra._Servidas;


                    if (loLinPedVenta != null)
                    {
                        //Abimos la linea del pedido de venta correspondiente.
                        obveVanLinPED loLineaPedVenta = (obveVanLinPED)loLinPedVenta._LineaDocumento;
                        // The split happens only while the sales line also has unserved units;
                        // when nothing is pending on the purchase side, only the final state
                        // change below applies.
                        if (loLineaPedVenta._Unidades > loLineaPedVenta._Servidas)
                        {
                            if (lnPendientes > 0)
                            {
                                //Creamos una nueva línea de pedido de compras copiando la que se ha processado con las unidades pendientes
                                c._PermitirModificarUnidadesCajasPeso = true;
                                //Antes de crear una nueva línea, ponemos las uniudades del traspaso en esta línea.
                                if (loLineaPedidoCompra._oArticulo._Con_Cajas && loLineaPedidoCompra._Cajas != 0)
                                {
                                    //Cogemos las unidades servidas y lo divimos entre las unidades del artículo
                                    Decimal cajas = Math.Abs(loLineaPedidoCompra._Servidas / loLineaPedidoCompra._oArticulo._Unicaja);
                                    loLineaPedidoCompra._Cajas = cajas;
                                }
                                // _Traspasando is set only around this assignment, so the original
                                // line keeps just the 4 served units of the example.
                                loLineaPedidoCompra._Traspasando = true;
                                loLineaPedidoCompra._Unidades = loLineaPedidoCompra._Servidas;
                                loLineaPedidoCompra._Traspasando = false;

                                c._PermitirModificarUnidadesCajasPeso = false;
                                // The copy carries the 6 pending units and becomes the open
                                // purchase line.
                                ewDocCompraLinPEDIDO loNuevaLineaPedComp = c._Duplicar_Linia_Pedido(lnPendientes);

                                if (loLinPedVenta != null)
                                {
                                    // _MantenerPrecios is static and is set only while the sales
                                    // quantities are rewritten, so prices stay as they are; it is
                                    // reset at the end of this block.
                                    loLinPedVenta._LetPreciosLinea();

                                    _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;

                                    // The sales line's state is saved, set to "NA" while its boxes
                                    // and units are set to the purchase line's new served figures,
                                    // and then put back.
                                    string lcEstado_PendTemp = loLinPedVenta._Estado_d_pedivees;
                                    loLinPedVenta._Estado._SetEstadoPorCodigo("NA");
                                    loLinPedVenta._SetCajasLinea((obveVanLinPED)loLinPedVenta._LineaDocumento, loLineaPedidoCompra._Cajas, false);
                                    loLinPedVenta._SetUnidadesLinea((obveVanLinPED)loLinPedVenta._LineaDocumento, loLineaPedidoCompra._Unidades, false);
                                    loLinPedVenta._Estado._SetEstadoPorCodigo(lcEstado_PendTemp);
                                    loLinPedVenta._Estado_d_pedivees = lcEstado_PendTemp;

                                    // Duplicates the sales line with the pending units; this copy
                                    // becomes the partner of the new purchase line.
                                    obveVanLinPED loLinPedVentaPendiente = loLinPedVenta._Duplicar_Linia_Pedido(lnPendientes, true);
                                    _Extension_Lin_PV loLinPedVentPendienteExt = (_Extension_Lin_PV)loPedVenTemp_Ext._Get_Linea_Ext(loLinPedVentaPendiente);
                                    _Extension_Lin_PC loLinPedCompExt = (_Extension_Lin_PC)loAddOnPedCompra._Get_Linea_Ext(loNuevaLineaPedComp);

                                    // The new sales line takes the state that was restored on the
                                    // original.
                                    loLinPedVentPendienteExt._Estado._SetEstadoPorCodigo(loLinPedVenta._Estado_d_pedivees);
                                    loLinPedVentPendienteExt._Estado_d_pedivees = loLinPedVentPendienteExt._Estado.CodigoEstado;

                                    // Purchase-order references on the sales side and sales-order
                                    // references on the purchase side are copied to the new lines,
                                    // so both point at the same documents as the originals.
                                    loLinPedVentPendienteExt._Rel_Num_d_pedivees = loLinPedVenta._Rel_Num_d_pedivees;
                                    loLinPedVentPendienteExt._Pdc_Pro_d_pedivees = loLinPedVenta._Pdc_Pro_d_pedivees;
                                    loLinPedVentPendienteExt._Ejer_Rel_d_pedivees = loLinPedVenta._Ejer_Rel_d_pedivees;

                                    loLinPedCompExt._Pdv_Num_d_pedicoes = c._Pdv_Num_d_pedicoes;
                                    loLinPedCompExt._Pdv_Let_d_pedicoes = c._Pdv_Let_d_pedicoes;
                                    loLinPedCompExt._Pdv_Cli_d_pedicoes = c._Pdv_Cli_d_pedicoes;
                                    loLinPedCompExt._Ejer_Rel_d_pedicoes = c._Ejer_Rel_d_pedicoes;
                                    // A fresh relation id pairs the two new lines, while the
                                    // original pair keeps its old id.
                                    loLinPedVentPendienteExt._Relacion_d_pedivees = GAPED._NewRelacionId();
                                    loLinPedCompExt._Relacion_d_pedicoes = loLinPedVentPendienteExt._Relacion_d_pedivees;

                                    _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
                                }
                            }

                            if (loLinPedVenta != null)
                            {
                                // The original sales line is set to "DI" and its order is saved
                                // and refreshed. This also happens when the purchase line had
                                // nothing pending.
                                loLinPedVenta._Estado._SetEstadoPorCodigo("DI");
                                loLinPedVenta._Estado_d_pedivees = loLinPedVenta._Estado.CodigoEstado;
                                loPedVenTemp._Save();
                                loPedVenTemp._Refrescar_Form();
                            }
                        }
                    }
                }
            }
            #endregion

            //Hay que grabar el documento origen de pedido de compra.
            loDocumentoOrigenPedCom._Save();

            #endregion
        }

        return llOk;
    }

    /// <summary>
    /// _Printed.
    /// </summary>
    public override void _Printed()
    {
        // The base runs first; the sales-line states are updated after it.
        base._Printed();

        obveVanPED loPedVenta = null;

        foreach (_Extension_Lin_PC loLinPC in this._Lineas)
        {
            if (!String.IsNullOrWhiteSpace(loLinPC._Relacion_d_pedicoes))
            {
                // Reset on each line so the helper fetches the sales order that belongs to this
                // line.
                loPedVenta = null;
                _Extension_Lin_PV loLin = GAPED._GetPedVentaExtLin(loLinPC, ref loPedVenta);
                // Only sales lines in state "PC" move to "PE". Each line is saved through its own
                // document line.
                if (loLin != null && loLin._Estado_d_pedivees == "PC")
                {
                    loLin._Estado._SetEstadoPorCodigo("PE");
                    loLin._Estado_d_pedivees = loLin._Estado.CodigoEstado;

                    // Guardamos el estado de pedido de venta
                    ((dynamic)loLin._LineaDocumento)._Save();
                }
            }
        }
    }

    /// <summary>
    /// _Mantegrid_Vinculado.
    /// </summary>
    public override void _Mantegrid_Vinculado()
    {
        base._Mantegrid_Vinculado();
        // Each call adds another RowPrePaint handler to the grid.
        this._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this._Grid_RowPrePaint);
    }

    /// <summary>
    /// _Grid_RowPrePaint.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
        // Applies only when the client-on-line global is true and the grid, its current row and a
        // "Cliente" column all exist.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lincocl", false)) && this._Grid != null && this._Grid.CurrentRow != null && this._Grid.Columns.Contains("Cliente"))
        {
            //Cogemos la línea
            _Extension_Lin_PC loLin = (_Extension_Lin_PC)this._Get_Linea_Ext((ewDocCompraLinPEDIDO)this._Grid.CurrentRow.DataBoundItem);

            if (loLin != null)
            {
                // The client cell is read-only once the line carries a sales-order number, and
                // editable while it has none.
                bool llValue = !string.IsNullOrWhiteSpace(loLin._Pdv_Num_d_pedicoes);
                // Si el pedido es incompleto el codigo del cliente se puede modificar
                this._Grid.CurrentRow.Cells["Cliente"].ReadOnly = llValue;
            }
        }
    }

    /// <summary>
    /// _GetLineaByRelacion.
    /// </summary>
    /// <param name="relacion"></param>
    /// <returns></returns>
    public _Extension_Lin_PC _GetLineaByRelacion(string relacion)
    {
        // Returns the first line with exactly this relation id, or null when none matches.
        return _Lineas
                .Where(linia => ((_Extension_Lin_PC)linia)._Relacion_d_pedicoes == relacion)
                .Select(linia => (_Extension_Lin_PC)linia)
                .FirstOrDefault();
    }

    /// <summary>
    /// Looks first at the line number stored in the extension, then at the document line's own
    /// number, so it also finds lines whose key has not been filled yet.
    /// </summary>
    public _Extension_Lin_PC _GetLineaByLinea(int linea)
    {
        _Extension_Lin_PC lineResult = _Lineas.Where(linia => ((_Extension_Lin_PC)linia)._Linia_d_pedicoes == linea).Select(linia => (_Extension_Lin_PC)linia).FirstOrDefault();

        if (lineResult == null)
            lineResult =  _Lineas.Where(linia => ((_Extension_Lin_PC)linia)._LineaDocumento._Linea == linea).Select(linia => (_Extension_Lin_PC)linia).FirstOrDefault();

        return lineResult;
    }

    /// <summary>
    /// _Delete.
    /// </summary>
    /// <returns></returns>
    public override bool _Delete()
    {
        bool llOk = true;
        // Runs only when the whole document is being deleted; single-line deletion is handled in
        // _Delete_Linea.
        if (this._Documento._BorrandoDocumento)
        {
            string msg;

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                DataTable ldt = this._PrepararDataTableSeleccionar();
                List<_Extension_Lin_PC> loListLinP = new List<_Extension_Lin_PC>();
                // Lines whose trimmed relation id is non-empty are listed in the dialog.
                loListLinP = this._Lineas
                                .Where(loLin => !String.IsNullOrEmpty(((_Extension_Lin_PC)loLin)._Relacion_d_pedicoes.Trim()))
                                .Select(loLin => (_Extension_Lin_PC)loLin).ToList();

                msg = "Borrar pedido. Líneas con documentos relacionados";

                // On OK, the sales lines are unlinked or deleted as chosen in the table before the
                // base deletes the order. Cancel keeps the order.
                if (DialogResult.OK == this._ShowInfoLineas(msg, ref ldt, loListLinP))
                {
                    this._EliminarRelacionLineaVenta(ldt);
                    llOk = base._Delete();
                }
                else
                {
                    llOk = false;
                }
            }
            else
            {
                // In the After phase, removes every d_pedicoes row of this exercise, company and
                // number with one statement; all three values go through DB.SQLString.
                string lcQuery = string.Format("DELETE FROM {0} WHERE EJERCICI = {1} AND EMPRESA = {2} AND NUMERO = {3} ", DB.SQLDatabase("GAPED", "d_pedicoes"), DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), DB.SQLString(this._Documento._Empresa), DB.SQLString(this._Documento._Numero));

                llOk &= DB.SQLExec(lcQuery);
            }
        }

        return llOk;
    }

    /// <summary>
    /// Handles the table filled by _ShowInfoLineas. For each row it finds the sales order by
    /// company, number and series, and the line with the row's relation id, then unlinks that line.
    /// </summary>
    private void _EliminarRelacionLineaVenta(DataTable toDt)
    {
        foreach (DataRow loRow in toDt.Rows)
        {
            obveVanPED loPedVen = null;
            _Extension_Lin_PV loTempExt = GAPED._GetPedVentaExt(Convert.ToString(loRow["EMPRESA"]), Convert.ToString(loRow["NUMERO"]), Convert.ToString(loRow["LETRA"]), ref loPedVen)
                                            ._Lineas
                                            .Where(loLin => ((_Extension_Lin_PV)loLin)._Relacion_d_pedivees == Convert.ToString(loRow["RELACION"]))
                                            .Select(loLin => (_Extension_Lin_PV)loLin)
                                            .FirstOrDefault();
            if (loTempExt != null)
            {
                obveVanLinPED loTempLin = (obveVanLinPED)loTempExt._LineaDocumento;
                if (loTempLin != null)
                {
                    loTempExt._DesenlazarLinea();

                    // Cambiamos el estado de la línea
                    if (loTempExt._Estado.CodigoEstado != "SV")
                    {
                        loTempExt._Estado._SetEstadoPorCodigo("");
                    }

                    // With Borrar checked, the sales line and its extension are deleted and the
                    // whole sales order is saved.
                    if (Convert.ToBoolean(loRow["Borrar"]))
                    {
                        loTempLin._Delete(false, false, true);
                        loTempExt._Delete(true);
                        loPedVen._Save();
                    }
                    else
                    {
                        // Otherwise the state is recalculated with _borrandoRelacion set only
                        // during the calculation, and only that line is saved.
                        loTempExt._Estado._borrandoRelacion = true;
                        loTempExt._Estado_d_pedivees = loTempExt._Estado._Calcular_Estado().Codigo;
                        loTempExt._Estado._borrandoRelacion = false;
                        ((dynamic)loTempExt._LineaDocumento)._Save();
                    }
                }
            }
        }
    }

    private bool TrabajoEnAutomatico()
    {
        // True when GAPED is configured for automatic relations; this adds a note to the cancel
        // and transfer prompt.
        return GAPED._GAPedConfig._TipoRelacion == FormaRelacion.Automatica;
    }

    /// <summary>
    /// _Print
    /// </summary>
    /// <returns></returns>
    public override bool _Print()
    {
        // If base printing fails, no sales line is touched.
        if (!base._Print())
        {
            return false;
        }
        //Actualizamos el estado de las líneas relacionadas del pedido de venta.
        foreach (_Extension_Lin_PC loLin in this._Lineas.ToList().Select(f => (_Extension_Lin_PC)f).ToList().Where(loLin => !String.IsNullOrEmpty(loLin._Relacion_d_pedicoes)).ToList())
        {
            _Extension_Lin_PV lLinV = GAPED._GetPedVentaExtLin(loLin);
            if (lLinV != null)
            {
                lLinV._Estado_d_pedivees = lLinV._Estado._CambiarEstadoA("PE").Codigo;
                ((dynamic)lLinV._LineaDocumento)._Save();
            }
        }

        return true;
    }

    /// <summary>
    /// _Delete_Linea.
    /// </summary>
    /// <param name="toLineaDocumento"></param>
    /// <returns></returns>
    public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
    {
        bool llOk = true;

        // Skipped while the whole document is being deleted, because _Delete has already handled
        // every related line.
        if (!this._Documento._BorrandoDocumento)
        {
            _Extension_Lin_PC loLinRelComp = (_Extension_Lin_PC)this._Get_Linea_Ext(toLineaDocumento);

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                DataTable ldt = this._PrepararDataTableSeleccionar();
                List<_Extension_Lin_PC> listaLin = new List<_Extension_Lin_PC>();

                // Only a line with a non-blank relation goes into the dialog; other lines pass
                // straight through with OK.
                if (loLinRelComp != null && !String.IsNullOrEmpty(loLinRelComp._Relacion_d_pedicoes.Trim()))
                {
                    listaLin.Add(loLinRelComp);
                }

                string msg = "Borrar línea. Líneas con documentos relacionados";

                if (DialogResult.OK == this._ShowInfoLineas(msg, ref ldt, listaLin))
                {
                    this._EliminarRelacionLineaVenta(ldt);
                    // A line without a relation skips the dialog, which then returns OK; a line
                    // without an extension has nothing of its own to delete.
                    if (loLinRelComp != null)
                    {
                        loLinRelComp._Delete(true);
                    }
                }
                else
                {
                    llOk = false;
                }
            }
            else
            {
                // In the After phase the base removes the line and the view is refreshed.
                llOk = base._Delete_Linea(toLineaDocumento);
                this._Refresh();
            }
        }

        return llOk;
    }

    /// <summary>
    /// _InsertLinea.
    /// </summary>
    /// <param name="toLineaDocumento"></param>
    /// <param name="tnPosLlista"></param>
    /// <returns></returns>
    public override IExtensionDocsDocumentoLinea _InsertLinea(IDocumentLinea toLineaDocumento, int tnPosLlista)
    {
        return base._InsertLinea(toLineaDocumento, tnPosLlista);
    }

    /// <summary>
    /// _AddLinea.
    /// </summary>
    /// <param name="toLineaDocumento"></param>
    /// <returns></returns>
    public override IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento)
    {
        // The extension's key copies the document line's company, number and line, so its
        // d_pedicoes row matches that line.
        _Extension_Lin_PC loLin = (_Extension_Lin_PC)base._AddLinea(toLineaDocumento);
        loLin._Empresa_d_pedicoes = toLineaDocumento._Empresa;
        loLin._Numero_d_pedicoes = toLineaDocumento._Numero;
        loLin._Linia_d_pedicoes = toLineaDocumento._Linea;

        // GESTION-18527 - Problema al añadir líneas en un pedido de compra
        if (toLineaDocumento._Linea < this._Lineas.Count)
        {
            this._Lineas = this._Lineas.OrderBy(loLin => loLin._LineaDocumento._Linea).ToList();
        }

        // Limpiamos el código del cliente porqué no lo mostramos en los pedidos de compra.
        ((ewDocCompraLinPEDIDO)toLineaDocumento)._Cliente = "";

        // The client was cleared on the document line, but the extension keeps its own sales-order
        // client.
        return loLin;
    }

    /// <summary>
    /// Returns OK without any dialog when the list is empty or no row was added, and leaves the
    /// table empty, so _EliminarRelacionLineaVenta then does nothing.
    /// </summary>
    private DialogResult _ShowInfoLineas(string tcTitulo, ref DataTable toDt, List<_Extension_Lin_PC> toList)
    {
        //Si no hay líneas el DataTable será micro.
        if (toList.Count > 0)
        {
            foreach (var loLin in toList)
            {
                // Each row carries the data needed to find the sales line later: company, sales
                // number, series and relation id.
                DataRow loRow = toDt.NewRow();
                loRow["LINEA"] = loLin._LineaDocumento._Linea;
                loRow["ARTICULO"] = loLin._LineaDocumento._Articulo;
                loRow["UNIDADES"] = loLin._LineaDocumento._Unidades;

                loRow["EMPRESA"] = loLin._LineaDocumento._Empresa;
                loRow["NUMERO"] = loLin._Pdv_Num_d_pedicoes;
                loRow["LETRA"] = loLin._Pdv_Let_d_pedicoes;
                loRow["RELACION"] = loLin._Relacion_d_pedicoes;
                loRow["CLIENTE"] = loLin._Pdv_Cli_d_pedicoes;
                loRow["DESC_CLIENTE"] = loLin._Pdv_Cli_Nombre_d_pedicoes;
                // The article description is filled only for purchase-order lines.
                if (loLin._LineaDocumento is ewDocCompraLinPEDIDO)
                {
                    loRow["DESC_ARTICULO"] = ((ewDocCompraLinPEDIDO)loLin._LineaDocumento)._oArticulo._Nombre;
                }

                // Por defecto el campo que hay que borrar.
                loRow["BORRAR"] = true;
                loRow["ICONO"] = "alert";
                loRow["MENSAJE"] = "Borrar línea del pedido de venta";

                toDt.Rows.Add(loRow);
            }

            if (toDt.Rows.Count > 0)
            {
                // The user can change only the "Borrar" column. The first columns are frozen, and
                // the dialog result decides whether the deletion goes ahead.
                var lo = new Seleccionar
                {
                    _CampoSeleccion = "Borrar",
                    _DataTable = toDt,
                    _Titulo = tcTitulo,
                    _Info = "Se ha detectado que existen líneas del pedido de compra que están relacionadas con pedido de venta, debe indicar qué acción realizar sobre estas líneas:",
                    _InmobilizarColumnasHasta = 2
                };
                lo._ShowDialog();
                return lo.DialogResult;
            }
        }

        return DialogResult.OK;
    }

    /// <summary>
    /// _MarcaCancelar.
    /// </summary>
    /// <param name="tlCancelar"></param>
    /// <returns></returns>
    public override bool _MarcaCancelar(bool tlCancelar)
    {
        bool success = true;
        // The relation check runs only when cancelling, not when removing the cancel mark. The
        // base is always called, and a refusal from either side gives false.
        if (tlCancelar)
        {
            var title = "Cancelar documento";
            var msg = "Existen líneas relacionadas con pedidos de venta, al cancelar el pedido, se eliminará la relación y se actualizará el estado de las líneas en pedidos de venta.";
            success = this._CancelarTraspasar(title, msg);
        }
        success &= base._MarcaCancelar(tlCancelar);

        return success;
    }

    /// <summary>
    /// _MarcaTraspasar.
    /// </summary>
    /// <param name="tlTraspaso"></param>
    /// <returns></returns>
    public override bool _MarcaTraspasar(bool tlTraspaso)
    {
        bool success = true;
        // Same rule as _MarcaCancelar: only setting the transfer mark triggers the relation check.
        if (tlTraspaso)
        {
            var title = "Traspasar documento";
            var msg = "Existen líneas relacionadas con pedidos de venta, al marcar como traspasado el pedido, se eliminará la relación y se actualizará el estado de las líneas en pedidos de venta.";
            success = this._CancelarTraspasar(title, msg);
        }

        success &= base._MarcaTraspasar(tlTraspaso);

        return success;
    }

    /// <summary>
    /// _CancelarTraspasar.
    /// </summary>
    /// <param name="lcTitulo"></param>
    /// <param name="lcMessageInfo"></param>
    private bool _CancelarTraspasar(string lcTitulo, string lcMessageInfo)
    {
        bool llOk = true;

        List<_Extension_Lin_PC> loListLinP = new List<_Extension_Lin_PC>();

        // Only lines that are related and still have pending units are affected; with none, the
        // method returns true without asking.
        loListLinP = this._Lineas.ToList().Select(f => (_Extension_Lin_PC)f).ToList();

        loListLinP = loListLinP
                      .Where(loLin => !String.IsNullOrWhiteSpace(loLin._Relacion_d_pedicoes) && loLin._TieneUnidadesPendientes())
                      .ToList();

        //Eliminamos las relaciones de las líneas con unidades pendientes con los pedidos de venta.
        if (loListLinP.Count > 0)
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                string msgD = "";
                string msgF = "";
                // In automatic mode the prompt warns that "PP" states will turn into "PC" by
                // themselves.
                if (TrabajoEnAutomatico())
                {
                    msgF = Environment.NewLine + Environment.NewLine + "Esta trabajando con relaciones automáticas con pedidos compras. Al actualizar el estado 'Pedir al proveedor (PP)' se convertirá de forma automática en 'Relacionado con pedido de compra (PC)'.";
                }
                msgF += Environment.NewLine + Environment.NewLine + "¿Desea continuar?";

                // Only a Yes answer lets the cancel or transfer go on.
                llOk = DialogResult.Yes == FUNCTIONS._MessageBox(lcMessageInfo + msgD + msgF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
            }
            else
            {
                // In the After phase the sales-line side is unlinked first, then the purchase
                // line, and the purchase line is saved.
                foreach (var c in loListLinP)
                {
                    c._DesenlazarLineaPedidoVenta();
                    c._DesenlazarLinea();
                    ((dynamic)c._LineaDocumento)._Save();
                }
            }
        }

        return llOk;
    }

    /// <summary>
    /// <para>
    /// Prepara la estructura del DataTable que se funciona para mostrar información de las líneas
    /// que han sido relacionadas con pedidos de venta.
    /// </para>
    /// </summary>
    /// <returns></returns>
    private DataTable _PrepararDataTableSeleccionar()
    {
        // Empty table whose columns match what _ShowInfoLineas fills and
        // _EliminarRelacionLineaVenta reads.
        DataTable ldt = new DataTable
        {
            Columns =
                            {
                                { "ICONO", typeof(string) },
                                { "BORRAR", typeof(bool) },
                                { "MENSAJE", typeof(string) },
                                { "ARTICULO", typeof(string) },
                                { "DESC_ARTICULO", typeof(string) },
                                { "UNIDADES", typeof(decimal) },
                                { "NUMERO", typeof(string) },
                                { "LETRA", typeof(string) },
                                { "CLIENTE", typeof(string) },
                                { "DESC_CLIENTE", typeof(string) },
                                { "RELACION", typeof(string) },
                                { "LINEA", typeof(string) },
                                { "EMPRESA", typeof(string) }
                            }
        };

        ldt.Columns["ICONO"].Caption = "";
        ldt.Columns["BORRAR"].Caption = "Sí";
        ldt.Columns["MENSAJE"].Caption = "Acción relacionada";
        ldt.Columns["ARTICULO"].Caption = "Artículo";
        ldt.Columns["DESC_ARTICULO"].Caption = "Descripción";
        ldt.Columns["UNIDADES"].Caption = "Unidades";
        ldt.Columns["EMPRESA"].Caption = "Empresa";
        ldt.Columns["NUMERO"].Caption = "P.Venta";
        ldt.Columns["LETRA"].Caption = "Letra";
        ldt.Columns["RELACION"].Caption = "Relacion";
        ldt.Columns["LINEA"].Caption = "Línea";
        ldt.Columns["CLIENTE"].Caption = "Cliente";
        ldt.Columns["DESC_CLIENTE"].Caption = "Descripción";

        // LINEA, EMPRESA and RELACION are hidden but still carry the data used to find each sales
        // line.
        ldt.Columns["ICONO"].ExtendedProperties.Add("IconoNombre", "");
        ldt.Columns["LINEA"].ExtendedProperties.Add("NoVisible", true);
        ldt.Columns["EMPRESA"].ExtendedProperties.Add("NoVisible", true);
        ldt.Columns["RELACION"].ExtendedProperties.Add("NoVisible", true);

        // All the other visible columns are read-only, so BORRAR is the only visible column the
        // user can edit.
        ldt.Columns["ARTICULO"].ReadOnly = true;
        ldt.Columns["UNIDADES"].ReadOnly = true;
        ldt.Columns["NUMERO"].ReadOnly = true;
        ldt.Columns["LETRA"].ReadOnly = true;
        ldt.Columns["ICONO"].ReadOnly = true;
        ldt.Columns["RELACION"].ReadOnly = true;
        ldt.Columns["DESC_ARTICULO"].ReadOnly = true;
        ldt.Columns["DESC_CLIENTE"].ReadOnly = true;
        ldt.Columns["CLIENTE"].ReadOnly = true;
        ldt.Columns["MENSAJE"].ReadOnly = true;

        return ldt;
    }

    /// <summary>
    /// Units cannot be changed when the change comes from the units field and the line already
    /// shows in toResultados; an error box is shown and false returned. Any other case gives true.
    /// </summary>
    public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
    {
        //Si el origen son unidades no se puede modificar si ya  se ha hecho un traspaso de la línea del pedido de compra a otro documento
        if (tlOrigenUnidades && toResultados.Rows.Count > 0)
        {
            this._Mensaje_Error = "Esta línea proviene de otro documento, no se permite modificarla. Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";

            this._Documento._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

            return false;
        }

        return true;
    }
    #endregion "Funciones"
}
