/*
 * Handles the sales-order side of invoicing, transferring, reporting and printing. Before
 * invoicing, Validacion_Facturacion checks the order. Facturacion_Traspasar_Albaran then rechecks
 * each line, marks every line for a full transfer and passes a settings dictionary to _To_Albaran.
 * Traspasar_Entregas and Traspasar_Portes move payments already taken and shipping costs onto a
 * target document. The Sage Reports overrides force series printing off and add order-specific
 * filters. Printing goes either through a modal dialog or through VFP forms and functions that
 * take positional parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.netvfp;
using brinoria.docventatpv;
using brinoria.functions;
namespace brinoria.docsven
{
    public partial class obveVanPED : Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP, brinoria.interficies.IDocumentoMarcas
    {
        #region "Private members"

        /// <summary>
        /// Only the first entry's _Traspaso is called, so that call must cover the whole payment
        /// collection. It receives the target document, the initial amount and whether this
        /// document was transferred in full.
        /// </summary>
        void Traspasar_Entregas(brinoria.docventatpv.obveVanTPV toDocVenta, decimal tnImporteIncialAlbaran)
        {
            // A null or empty collection means there are no payments to move, and the call does
            // nothing.
            if (_Entregas != null && _Entregas.Count > 0)
            {
                var config = new Dictionary<string, object> { { "Albaran", toDocVenta }, { "ImporteInicial", tnImporteIncialAlbaran }, { "TraspasarTodo", _Documento_Traspasado_Totalmente() } };
                _Entregas[0]._Traspaso(config);
            }
        }

        /// <summary>
        /// Does nothing unless the transfer configuration asks for shipping costs. The footer's
        /// portes object receives the destination and the amount taken from the configuration, not
        /// from this order's own footer.
        /// </summary>
        void Traspasar_Portes(brinoria.docventatpv.obveVanTPV toDocVenta, Docsven.ConfiguracionTraspasoVenta toConfig)
        {
            if (!toConfig._TraspasoPortes)
                return;

            var config = new Dictionary<string, object> { { "Destino", toDocVenta }
                                                        , { "Portes", toConfig._Portes} };
            _Pie._Portes._Traspaso(config);
        }

        /// <summary>
        /// Hides the base method with new, so it runs only when called through this type. Checks
        /// run in order and the first failure shows a stop message and returns false. Traspasado is
        /// tested before Cancelado, so a document that is both reports only the first message.
        /// </summary>
        new bool Validacion_Facturacion()
        {
            //comprobamos que el pedido no esté traspasado
            if (_Cabecera._Traspasado)
            {
                _MessageBox("Documentos traspasados no se pueden facturar.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            //comprobamos que el pedido no esté cancelado
            if (_Cabecera._Cancelado)
            {
                _MessageBox("Documentos cancelados no se pueden facturar.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            //comprobamos que tenga líneas
            if (_Lineas.Count <= 0)
            {
                _MessageBox("El documento no tiene líneas, no se puede facturar.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            //comprobamos que el documento tenga forma de pago
            if (string.IsNullOrWhiteSpace(_Cabecera._FormaPago))
            {
                _MessageBox("El documento no tiene forma de pago, no se puede facturar.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            //comprobamos que el documento tenga vendedor
            if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
            {
                _MessageBox("Se requiere vendedor para facturar", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            //comprobamos que no tenga líneas traspasadas a albarán.
            int liTraspasado = _Lineas.ToList().Count(lcConsulta => lcConsulta._Servidas != 0);
            // Any line with a nonzero served quantity blocks invoicing, because part of it has
            // already gone to a delivery note.
            if (liTraspasado != 0)
            {
                _MessageBox("El pedido no se puede facturar. Existen líneas que han sido traspasadas a albarán.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            //comprobamos que no trabaje con lotes
            if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes == true)
            {
                // Only runs when the global lots configuration enables the module. Each line
                // builds a fresh Articulo and tests lots against that line's own date.
                foreach (obveVanLinPED loLinea in this._Lineas)
                {
                    brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(loLinea._Articulo, "", "");
                    if (loArticulo._Con_Lotes(loLinea._Fecha) == true)
                    {
                        _MessageBox("El documento contiene artículos que trabajan con lotes, no se puede facturar.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the value from _To_Albaran when every check passes. If a line fails, it returns
        /// an empty string after showing a message.
        /// </summary>
        string Facturacion_Traspasar_Albaran(
              DateTime tdFechaAlbaran
            , DateTime tdFechaFactura
            , string tcAlmacen = ""
            , decimal? tnCambioFactura = null)
        {
            bool llOk = true;
            // Global flag. Stock is checked only when this flag is on and the article's own stock
            // field is false.
            bool llComprobarStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            string lcfactura = string.Empty;

            foreach (obveVanLinPED loLinea in this._Lineas)
            {
                // Lines without an article or VAT type skip the series, lots and stock checks, but
                // are still marked for full transfer below.
                if (string.IsNullOrWhiteSpace(loLinea._Articulo) == false && string.IsNullOrWhiteSpace(loLinea._TipoIva) == false)
                {
                    if (loLinea._oArticulo._UsaSeries == true)
                    {
                        _MessageBox("No se puede facturar el pedido." + Environment.NewLine + "El artículo " + loLinea._Articulo + " trabaja con series.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llOk = false;
                        break;
                    }

                    if (loLinea._oArticulo._Con_Lotes(tdFechaAlbaran) == true)
                    {
                        _MessageBox("No se puede facturar el pedido." + Environment.NewLine + "El artículo " + loLinea._Articulo + " trabaja con lotes.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llOk = false;
                        break;
                    }

                    //Comprobación de stock
                    if (!Convert.ToBoolean(loLinea._oArticulo._Campo("stock")) & llComprobarStock == true)
                    {
                        // Stock is read for the requested warehouse at the delivery-note date, not
                        // at the invoice date.
                        loLinea._oArticulo._Stock._Almacen = tcAlmacen;
                        loLinea._oArticulo._Stock._Fecha = tdFechaAlbaran;
                        loLinea._oArticulo._Stock._GetStock();

                        // For example, 5 units in stock against a line for 8 gives -3, which stops
                        // the transfer. A result of exactly 0 is allowed.
                        if (loLinea._oArticulo._Stock._Total_Existencias - loLinea._Unidades < 0)
                        {
                            _MessageBox("No se puede facturar el pedido." + Environment.NewLine + "No hay stock disponible para el artículo " + loLinea._Articulo + ".", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            llOk = false;
                            break;
                        }
                    }
                }
                // Se traspasan todas las unidades y cajas de la línea.
                loLinea._TraspasarLinea = true;
                // The whole line is copied: units, boxes and weight. No partial quantities are
                // transferred.
                loLinea._Traspasar_Unidades = loLinea._Unidades;
                loLinea._Traspasar_Cajas = loLinea._Cajas;
                // Traspaso peso en factura.
                loLinea._Traspasar_Peso = loLinea._Peso;
            }

            if (llOk)
            {
                var lddata = new System.Collections.Generic.Dictionary<string, object>();
                lddata.Add("tipodoc", 2);
                lddata.Add("fecha", tdFechaAlbaran);
                lddata.Add("fechafactura", tdFechaFactura);
                lddata.Add("almacen", tcAlmacen);
                lddata.Add("letra", _Letra);
                lddata.Add("obra", _Cabecera._Obra);
                lddata.Add("divisa", _Divisa);
                lddata.Add("vendedor", _Cabecera._Vendedor);
                // The exchange-rate keys are added only when the caller supplies a rate. Otherwise
                // _To_Albaran receives no cambio entry at all.
                if (tnCambioFactura.HasValue)
                {
                    lddata.Add("cambio", Convert.ToDecimal(tnCambioFactura));
                    lddata.Add("actualizarcambio", true);
                    lddata.Add("facturarpedido", true);
                }
                lddata.Add("pedidotoalbaran", true);
                lddata.Add("traspasoportes", true);
                // Unlike Traspasar_Portes, this always passes this order's own footer shipping
                // object.
                lddata.Add("portes", this._Pie._Portes);

                lcfactura = _To_Albaran(lddata);
            }
            return lcfactura;
        }
        #endregion

        #region "Events"
        public event _Event_Camps_Cab_Ped_Change_Handler _Event_Camps_Cab_Ped_Change;
        public event _Event_Camps_Lin_Ped_Change_Handler _Event_Camps_Lin_Ped_Change;
        public event _Event_Camps_Pie_Ped_Change_Handler _Event_Camps_Pie_Ped_Change;

        #endregion

        #region "Public members"
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {
            // Overwrites or adds the flag in the caller's dictionary, so the caller sees the
            // change after the call returns.
            if (tdicParametros.ContainsKey("_Imprimir_Series"))
                tdicParametros["_Imprimir_Series"] = false;
            else
                tdicParametros.Add("_Imprimir_Series", false);
            
            // This is a direct cast, so a _DocPrint of another type throws here before the base
            // method runs. The flag is set on both the parameters and the print object so that
            // both paths agree.
            var docPrint = (DocPrintVentaPedido)this._DocPrint;
            docPrint._Imprimir_Series = false;

            return base._Obtener_Datos_SageReports(tdicParametros);
        }

        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
        {
            var ldFiltros = new Dictionary<string, object>();
            // The base filters come first. The two keys below are added only when missing, so
            // values already set by the base class take priority.
            ldFiltros = base._Obtener_Filtros_SageReports(tdicParametros);

            bool lbProforma = false;
            if (tdicParametros.ContainsKey("_Proforma"))
                lbProforma = Convert.ToBoolean(tdicParametros["_Proforma"]);

            // When the _Proforma parameter is absent, the default is false, which gives PEDIDO.
            string lcProforma = lbProforma ? "PROFORMA" : "PEDIDO";

            if (!ldFiltros.ContainsKey("wc_Proforma"))
                ldFiltros.Add("wc_Proforma", lcProforma);

            // Formats the delivery date as day, month and two-digit year separated by slashes.
            string lcFechaEntrega = string.Format("{0:dd/MM/yy}", _Cabecera._Entrega);

            if (!ldFiltros.ContainsKey("wc_FechaEntrega"))
                ldFiltros.Add("wc_FechaEntrega", lcFechaEntrega);

            return ldFiltros;
        }

        /// <summary>
        /// Reads the accounting entry references (asi) of this document's payments and passes them
        /// to _ActualizarAsientosEntregas. If the query fails, nothing is updated and the method
        /// returns true.
        /// </summary>
        public override bool _ActualizarClienteEntregas(string tcClienteAnterior, string tcClienteNuevo)
        {
            bool llOK = true;

            DataTable tbEntregas = new DataTable();

            // The three parts of the key, empresa, numero and letra, identify this one document's
            // payment rows.
            string lcSql = "SELECT asi FROM " + DB.SQLDatabase("gestion", "entre_pv")
                + " WHERE" + " empresa="  + DB.SQLString(_Empresa, 0, ' ', false)
                          + " AND numero =" + DB.SQLString(_Numero, 0, ' ', false)
                          + " AND letra="   + DB.SQLString(_Letra, 0, ' ', false);

            if (DB.SQLExec(lcSql, ref tbEntregas))
            {
                llOK = _ActualizarAsientosEntregas(tbEntregas, tcClienteAnterior, tcClienteNuevo);
            }
            // The table is disposed whether or not the query succeeded.
            FUNCTIONS._DisposeDatatable(ref tbEntregas);

            return llOK;
        }

        #endregion

        #region "Impresión"
        /// <summary>
        /// Mode 2 opens the print dialog and succeeds only if the user confirms with OK. Any other
        /// value opens a VFP form directly.
        /// </summary>
        bool brinoria.interficies.IDocumentoImprimible._Show_Print(int tnAbrirEn)
        {
            object[] laParametros = null;
            bool llOk = true;

            if(tnAbrirEn == 2)
            {
                var loFrmImprimirDocVenta = new frmImprimirDocVenta(this);
                loFrmImprimirDocVenta._ShowDialog();
                llOk = loFrmImprimirDocVenta.DialogResult == DialogResult.OK;
            }
            else
            {
                // Any exception from opening the form is logged and reported as false instead of
                // being rethrown.
                try
                {
                    //PEDIVEN - Informe de ventas de pedidos.
                    laParametros = new object[3];
                    laParametros[0] = this._Cabecera._Divisa;
                    laParametros[1] = this._Cabecera._Cliente;
                    // Number and letter are joined into a single string parameter.
                    laParametros[2] = this._Numero + this._Letra;

                    if (laParametros != null)
                        NETVFP._Abrir_Formulario_VFP("IMP_PEDV", laParametros);
                }
                catch (Exception lEx)
                {
                    DB.Registrar_Error(lEx);
                    llOk = false;
                }
            }           
            return llOk;
        }

        bool brinoria.interficies.IDocumentoImprimibleVFP._PrintVFP()
        {
            bool llOk = true;
            // Uses a safe cast, unlike the Sage Reports method. A failed cast is thrown as
            // NullReferenceException outside the try block, so callers get an exception rather
            // than false.
            DocPrintVentaPedido loDocPrint = this._DocPrint as DocPrintVentaPedido;

            if (loDocPrint == null) 
                throw new NullReferenceException("_PrintVFP: No se ha podido convertir IDocPrint a ewDocPrintPedido.");

            try
            {
                object[] p;
                // The VFP function reads these 19 values by position, so their order and count
                // must not change. Slot 15 is always false.
                p = new object[19];
                p[0] = "PEDIVEN";
                p[1] = _Numero;
                p[2] = _Cabecera._Divisa;
                p[3] = _Cabecera._Cliente;
                p[4] = _DocPrint._IVA_Desglosado;
                p[5] = _DocPrint._Valorado;
                p[6] = _DocPrint._Numero_Copias;
                p[7] = loDocPrint._Tipo_Report;
                p[8] = loDocPrint._Proforma;
                p[9] = loDocPrint._Idioma;
                p[10] = loDocPrint._Imprimir_Series;
                p[11] = _Letra;
                p[12] = _Cabecera._IvaInc;
                p[13] = loDocPrint._Destinatario_Email;
                p[14] = loDocPrint._Ruta_Fichero;
                p[15] = false;
                p[16] = loDocPrint._Agrupar_Articulo;
                p[17] = loDocPrint._EmailAut;
                p[18] = _DocPrint._Vista_Preliminar;                
                // Failures inside the VFP call are logged and turned into a false result.
                NETVFP._Ejecutar_Funcion_VFP("REPORT_VENTAS", p, false);
            }
            catch (Exception lEx)
            {
                DB.Registrar_Error(lEx);
                llOk = false;
            }

            return llOk;
        }

        #endregion
    }
}
