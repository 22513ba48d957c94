/*
 * Binds document addons to the transfer detail grid and fills and checks the per-row columns that
 * limit how much of each line can be transferred. _InsertarObjetoAddon adds control binding and
 * refresh on top of the base insertion, and AddonsVincularGridTraspaso points each transferable
 * addon at ewgridDetalle. calcularColumnasAuxiliares walks every grid row to fill weight, box,
 * working-unit and maximum columns, and when TrabajaConCajas is set, a second pass runs
 * ActualizarColumnasControl on every row. _Cantidades_Validas checks a quantity against its
 * maximum through Evaluar_Cantidades_Maximas and, if exceeding pending amounts is allowed, falls
 * back to a stock check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using velnetor;
using brinoria.txtbox.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<ProgresoProceso>
    {
        #region _VARIABLES...
        #region _PUBLICAS...
        /// <summary>
        /// The document binding and refresh only happen when the base insertion succeeds, and the
        /// binding is skipped while no document is loaded.
        /// </summary>
        public override bool _InsertarObjetoAddon(Control toControl)
        {
            bool retorno = base._InsertarObjetoAddon(toControl);

            if (retorno)
            {
                if (_oDocumento != null)
                {
                    _ControlDocumento(toControl, _oDocumento, true);
                }

                _ControlRefresh(toControl, true);
            }

            return retorno;
        }

         /// <summary>
         /// Requires _oDocumento to be set. Each addon runs in its own try block, so one failing
         /// addon does not stop the rest, and its error is shown only when the "wl_prueva" variable
         /// is true or a debugger is attached.
         /// </summary>
         private void AddonsVincularGridTraspaso()
        {
            if (_oDocumento._Addons.Count <= 0)
            {
                return;
            }

            _ExtensionDocumento odocExtension = null;
            foreach (KeyValuePair<string, object> unAddonItem in _oDocumento._Addons)
            {
                try
                {
                    // A value of another type throws here and lands in the catch below.
                    odocExtension = (_ExtensionDocumento)unAddonItem.Value;
                    /// Los addons no deberían usar la propiedad _Mensaje_Error porque la utiliza el motor aunque deberían utilizarla con prudencia. Para prevenirlo, siempre
                    /// vaciamos esa propiedad.
                    odocExtension._Mensaje_Error = "";
                    if (odocExtension != null && odocExtension._IsTraspasable())
                    {
                        // The previous grid is saved before it is overwritten, otherwise the addon
                        // would lose its own grid reference.
                        odocExtension._GridCopia = odocExtension._Grid;
                        odocExtension._Grid = this.ewgridDetalle;
                        /// Verificamos si un addon ha introducido algún mensaje de error en el control de traspasos siguiendo el flujo normal del motor.
                        if (String.IsNullOrWhiteSpace(odocExtension._Mensaje_Error) == false)
                        {
                            // The collected message is shown only in the same test-or-debugger
                            // case, but it is cleared either way.
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                            {
                                mostrarMensajeInformativo(odocExtension._Mensaje_Error);
                            }
                            /// Si hemos recogido el mensaje, lo vaciamos.
                            odocExtension._Mensaje_Error = String.Empty;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                    {
                        _MessageBox("Se ha producido la siguiente incidencia en la ejecución de los documentos traspasables del Addon " + unAddonItem.Key + ": " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
            /// Si al componer la lista de productos hemos detectado que existen en un addon, (y ese addon realmente funciona*), lo primero es que cambiemos a la pestaña de los artículos.
            /// Solo documentos de venta (presupuestos y pedidos de venta) *;
            if (EsUnDocumentoDeVenta() && ewtabcontrol1.SelectedTab != tabPage1)
            {
                // The simulated click runs the btOpciones handler, but only for sale documents
                // while tabPage1 is not the selected tab.
                btOpciones.PerformClick();
            }
        }
        #endregion
        #endregion

         /// <summary>
         /// Returns the plain maximum check unless it fails and ExcederPendientes is set. Opposite
         /// signs then always fail, and so does an assembly line whose origin is a budget, or an
         /// order line with _Doc_Num filled. Otherwise the quantity is re-read and, if stock
         /// applies, checked against total stock in warehouse txtAlmacen1. Example: quantity 12,
         /// maximum 10, stock 15 gives true, and stock 8 gives false.
         /// </summary>
         private bool _Cantidades_Validas(decimal tnCantidad, decimal tnMaximo, int tnIndexFila)
        {
            bool lCantidades_Validas = Evaluar_Cantidades_Maximas(tnCantidad, tnMaximo);

            if (!lCantidades_Validas && ExcederPendientes)
            {
                if ((tnCantidad > 0 && tnMaximo < 0) || (tnCantidad < 0 && tnMaximo > 0))
                {
                    return false;
                }

                if (_EsLineaMontaje(tnIndexFila, true))
                {
                    if (_TipoDocOrigen.Equals(eTipoDocumento.PresupuestoVenta))
                    {
                        return false;
                    }
                    else if (_TipoDocOrigen.Equals(eTipoDocumento.PedidoVenta) && !String.IsNullOrWhiteSpace((ewgridDetalle.Rows[tnIndexFila].DataBoundItem as obveVanLinPED)._Doc_Num))
                    {
                        return false;
                    }
                }
               // The line amount is recalculated first, and the quantity is then re-read from the
               // transfer column, so the grid value replaces the parameter.
               _ActualizarImporteLinea(tnIndexFila);
                tnCantidad = Convert.ToDecimal(ewgridDetalle[this._nIndexColUnidadesTraspaso, tnIndexFila].Value);

                /// 20130423 se pone la condición que la cantidad del traspaso no puede ser negativa para no controlar el stock, así
                /// en las devoluciones no dará stock insuficiente.
                if (_Tengo_Controlar_Stock(tnIndexFila) && tnCantidad > 0)
                {                   
                    string articulo = ewgridDetalle[_nIndexColArticulo, tnIndexFila].Value.ToString().Trim();
                    string talla = ewgridDetalle[_nIndexColTalla, tnIndexFila].Value.ToString().Trim();
                    string color = ewgridDetalle[_nIndexColColor, tnIndexFila].Value.ToString().Trim();

                    StockArt octStockArt = Consultar_Stock_Articulo(articulo, talla, color, tnIndexFila, txtAlmacen1._Codigo);

                    lCantidades_Validas = Evaluar_Cantidades_Maximas(tnCantidad, octStockArt._Total_Existencias);
                }
                else
                {
                    // Without stock control, a same-sign quantity over the maximum is accepted.
                    lCantidades_Validas = true;
                }
            }

            return lCantidades_Validas;
        }

        /// <summary>
        /// Fails on mixed signs, and within one sign when the quantity's magnitude exceeds the
        /// maximum's. Examples: 9 vs 8 fails, -3 vs -5 passes, and -6 vs -5 fails. Zero quantity
        /// always passes, and so does a negative quantity against a zero maximum, while 1 vs 0
        /// fails.
        /// </summary>
        private bool Evaluar_Cantidades_Maximas(decimal cantidad, decimal maximo)
        {
            if ((cantidad >= 0 && maximo >= 0 && maximo != Math.Max(cantidad, maximo)) ||
                (cantidad < 0 && maximo < 0 && cantidad != Math.Max(cantidad, maximo)) ||
                (cantidad > 0 && maximo < 0) || (cantidad < 0 && maximo > 0))
            {
                return false;
            }

            return true;
        }
        private void calcularColumnasAuxiliares()
        {
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
            {
                decimal unidadesServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value);
                /// Puede haber artículos sin unidades.
                if ((_EsArticulo(i) || _EsUnEscandallo(i)) && unidadesServidas != 0)
                {
                    decimal lnMaxTraspasoTrabajoCajas;
                    lnMaxTraspasoTrabajoCajas = 0;

                    /// Lineas con peso, mostrarán las columnas correspondientes y se calculará el valor del ratio de peso.
                    calcularColumnasAuxiliaresPeso(i, unidadesServidas);


                    ////////////////////////////////////////////////////////
                    /// Cálculos para las columnas de cajas.
                    ////////////////////////////////////////////////////////
                    calcularColumnasAuxiliaresCajas(i, unidadesServidas);

                    if (string.IsNullOrWhiteSpace((string)ewgridDetalle[_nIndexColUnidadTrabajo, i].Value))
                    {
                        // An empty working unit defaults to units, so the maximum below is
                        // computed in units.
                        ewgridDetalle[_nIndexColUnidadTrabajo, i].Value = UnidadesTrabajo.unidades.ToString();
                    }

                    /// El cálculo es unificado para todos y se hará a la salida de la columna de unidades a traspasar.
                    lnMaxTraspasoTrabajoCajas = _CalcularMaxTraspaso(i, "");

                    if (System.Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, i].Value) == UnidadesTrabajo.cajas.ToString())
                    {
                        ewgridDetalle[_nIndexColMaximoCajas, i].Value = lnMaxTraspasoTrabajoCajas;
                        ewgridDetalle[_nIndexColUnidadTrabajo, i].Value = UnidadesTrabajo.unidades.ToString();
                        lnMaxTraspasoTrabajoCajas = _CalcularMaxTraspaso(i, "");
                        /// Con el máximo calculado totalmente pasamos a asignar a la columna y le ponemos como máximo traspasable, 
                        /// lo que quede de la cifra obtenida previamente.
                        ewgridDetalle[_nIndexColMaximoUnidades, i].Value = lnMaxTraspasoTrabajoCajas;
                        ewgridDetalle[_nIndexColUnidadTrabajo, i].Value = UnidadesTrabajo.cajas.ToString();
                    }
                    else
                    {
                        ewgridDetalle[_nIndexColMaximoUnidades, i].Value = lnMaxTraspasoTrabajoCajas;
                    }
                }
                else
                {
                    establecerFilaComoDeComentarios(i);
                }
            }
            // This pass runs only after every row has its maxima, and only when the form works
            // with boxes.
            if (TrabajaConCajas)
            {
                for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
                {
                    ActualizarColumnasControl(i);
                }
            }
        }
        /// <summary>
        /// For article rows with boxes and units, stores the article's "unicaja" ratio and a unit
        /// remainder whose sign follows the boxes. Example: units 26, served 2, boxes 3, boxes
        /// served 1, unicaja 12 gives 26-2-(3-1-1)*12 = 12, or -12 for negative boxes.
        /// </summary>
        private void ActualizarColumnasControl(int lnIndexFila )
        {
            if (_EsArticulo(lnIndexFila) || _EsUnEscandallo(lnIndexFila))
            {
                decimal cajas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajas, lnIndexFila].Value);
                decimal unidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, lnIndexFila].Value);

                if (cajas != 0)
                {
                    if (unidades != 0)
                    {
                        decimal servidas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasServidas, lnIndexFila].Value);
                        decimal unidadesServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, lnIndexFila].Value);

                        // The article is read from _oDocumento._Lineas at the grid row index, so
                        // grid rows must be in the same order as document lines.
                        decimal unicaj = Convert.ToDecimal(_oDocumento._Lineas[lnIndexFila]._oArticulo._Campo("unicaja"));
                        ewgridDetalle[_nIndexColRatioCajas, lnIndexFila].Value = unicaj;
                        if (cajas > 0)
                        {
                            ewgridDetalle[_nIndexColRestoUnidades, lnIndexFila].Value = System.Math.Abs(unidades) - System.Math.Abs(unidadesServidas) - (System.Math.Abs(cajas) - System.Math.Abs(servidas) - 1) * unicaj;
                        }
                        else
                        {
                            ewgridDetalle[_nIndexColRestoUnidades, lnIndexFila].Value = ((-1) * (System.Math.Abs(unidades) - System.Math.Abs(unidadesServidas) - (System.Math.Abs(cajas) - System.Math.Abs(servidas) - 1) * unicaj));
                        }

                        // Marks the row as working in boxes, which is the value
                        // calcularColumnasAuxiliares compares against.
                        ewgridDetalle[_nIndexColUnidadTrabajo, lnIndexFila].Value = UnidadesTrabajo.cajas.ToString();
                    }

                    // When a row has boxes, its unit transfer and unit maximum stay editable only
                    // if _lModUnicaja is true.
                    ewgridDetalle[_nIndexColUnidadesTraspaso, lnIndexFila].ReadOnly = !_lModUnicaja;
                    ewgridDetalle[_nIndexColMaximoUnidades, lnIndexFila].ReadOnly = !_lModUnicaja;
                }
                else
                {
                    // Without boxes, only the box columns are locked, and unit editing is left
                    // untouched.
                    ewgridDetalle[_nIndexColCajasTraspaso, lnIndexFila].ReadOnly = true;
                    ewgridDetalle[_nIndexColMaximoCajas, lnIndexFila].ReadOnly = true;
                }
            }
            else
            {
                // Non-article rows get locked box columns and zero ratio and remainder.
                ewgridDetalle[_nIndexColCajasTraspaso, lnIndexFila].ReadOnly = true;
                ewgridDetalle[_nIndexColMaximoCajas, lnIndexFila].ReadOnly = true;
                ewgridDetalle[_nIndexColRatioCajas, lnIndexFila].Value = 0m;
                ewgridDetalle[_nIndexColRestoUnidades, lnIndexFila].Value = 0m;
            }
        }

        /// <summary>
        /// Locks the weight and box transfer cells, zeroes the ratios, remainder and box maximum,
        /// and sets the working unit to ninguna. The unit maximum is left as it was.
        /// </summary>
        private void establecerFilaComoDeComentarios(int lnIndexFila)
        {
            ewgridDetalle[_nIndexColPesoTraspaso, lnIndexFila].ReadOnly = true;
            ewgridDetalle[_nIndexColRatioPeso, lnIndexFila].Value = 0m;
            ewgridDetalle[_nIndexColRatioCajas, lnIndexFila].Value = 0m;
            ewgridDetalle[_nIndexColRestoUnidades, lnIndexFila].Value = 0m;
            ewgridDetalle[_nIndexColMaximoCajas, lnIndexFila].Value = 0m;
            ewgridDetalle[_nIndexColCajasTraspaso, lnIndexFila].ReadOnly = true;
            ewgridDetalle[_nIndexColUnidadTrabajo, lnIndexFila].Value = UnidadesTrabajo.ninguna.ToString();
        }
    }
}
