/*
 * Helper methods of the transfer dialog that recompute the editable columns of the detail grid for
 * one row at a time and keep the rows' look and locks in step. Units come from boxes and the box
 * ratio, weight comes from boxes and the weight ratio, and the amount comes from the transferred
 * weight, with the running total shown in ewTxtImporte1. Every method reads and writes the grid
 * through the _nIndexCol* column indexes. It finds each row's document line in _oTraspaso by the
 * same row index, so grid rows and transfer lines must stay aligned. Other helpers colour and
 * select rows, carry a parent row's quantity down to its detail lines, lock finished rows, give
 * the leftover grid width to the description column and build the window titles from the
 * destination document.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.interficies;
using brinoria.ewbase;
using static brinoria.functions.FUNCTIONS;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region "Funciones privadas"
        /// <summary>
        /// Prices the transferred weight at the row's own price per unit of weight. For example,
        /// origin weight 10, sale amount 50 and transferred weight 4 give 4 * (50 / 10) = 20,
        /// rounded to the decimals of the document currency's amount mask.
        /// </summary>
        private void ActualizarImporteLineaPorPeso(int tnIndexRow)
        {
            var lnCantOrigen = Convert.ToDecimal(ewgridDetalle[_nIndexColPeso, tnIndexRow].Value);
            var lnImporteVenta = Convert.ToDecimal(ewgridDetalle[_nIndexColImporte, tnIndexRow].Value);
            var lnPesoTraspasado = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, tnIndexRow].Value);

            // A row with no origin weight has no price per weight, so its transferred amount is
            // left unchanged instead of dividing by zero.
            if (!lnCantOrigen.Equals(0))
            {
                lnPesoTraspasado = _Round(lnPesoTraspasado, 6);
                ewgridDetalle[_nIndexColImporteTraspaso, tnIndexRow].Value = ((Math.Round(lnPesoTraspasado * (lnImporteVenta / lnCantOrigen), brinoria.ewbase.Divisa._Decimals_Mascara(_oDocumento._Cabecera._oDivisa._MascaraImporte._Mascara_VFP))));
            }

            // The total is summed again over every row instead of adjusted by a difference, so it
            // stays right whichever row changed; a null cell counts as zero.
            ewTxtImporte1.Value = ewgridDetalle.Rows.Cast<DataGridViewRow>().Sum(x => Convert.ToDecimal(x.Cells[_nIndexColImporteTraspaso].Value));
        }

        /// <summary>
        /// Derives the transferred weight from the transferred boxes. For example, 3 boxes at a
        /// ratio of 2.5 give 7.5; with a zero ratio the weight cell keeps its previous value.
        /// </summary>
        private void ActualizarPesoTraspaso(int tnIndexRow, decimal lnCantidadTrasp)
        {
            //APLICAMOS EL RATIO PESO/CAJAS QUE HEMOS IMPORTADO AL PRINCIPIO
            var lnRatioCajaPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColRatioPeso, tnIndexRow].Value);

            if (lnRatioCajaPeso != 0)
            {
                ewgridDetalle[_nIndexColPesoTraspaso, tnIndexRow].Value = lnCantidadTrasp * lnRatioCajaPeso;
            }
        }

        /// <summary>
        /// Returns the units to transfer for a row, worked out from its boxes, and also writes the
        /// unrounded value into the row's transfer-units cell. When exceeding pending quantities is
        /// allowed, it first records in the current row's excess cell how far the boxes go beyond
        /// the pending boxes (boxes minus served boxes). It stores zero there when
        /// Evaluar_Cantidades_Maximas accepts the absolute values.
        /// </summary>
        private decimal _Calcular_Unidades(int tnIndexRow)
        {
            decimal lnUnidades = 0;
            if (ExcederPendientes)
            {
                var lnCajasTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value);
                
                var lnCajasPendientes = Convert.ToDecimal(ewgridDetalle[_nIndexColCajas, tnIndexRow].Value) - Convert.ToDecimal(ewgridDetalle[_nIndexColCajasServidas, tnIndexRow].Value);

                if (!Evaluar_Cantidades_Maximas(Math.Abs(lnCajasTraspaso), Math.Abs(lnCajasPendientes)))
                {
                    ewgridDetalle.CurrentRow.Cells[_nIndexColExceso].Value = lnCajasTraspaso - lnCajasPendientes;
                }
                else
                {
                    ewgridDetalle.CurrentRow.Cells[_nIndexColExceso].Value = 0;
                }
            }

            //ESTABLECEMOS LAS UNIDADES TRASPASADAS CALCULANDO SUS CAJAS
            if ((Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) != 0) && (Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value) != 0))
            {
                lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value);
                //HALLAMOS LAS UNIDADES DE LAS CAJAS Y LE SUMAMOS LAS UNIDADES DE LA ULTIMA CAJA
                //CON EL QUE LA ULTIMA CAJA TENDRÁ LAS UNIDADES QUE LE CORRESPONDEN
                if (_lModUnicaja)
                {
                    //OMITIMOS LA ÚLTIMA CAJA
                    if (Math.Abs(Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoCajas, tnIndexRow].Value)) <= Math.Abs(Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value)))
                    {
                        if (Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) > 0)
                        {
                            lnUnidades = (Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) - 1) * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value);
                        }
                        else
                        {
                            lnUnidades = (Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) + 1) * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value);
                        }

                        lnUnidades += 1 * Convert.ToDecimal(ewgridDetalle[_nIndexColRestoUnidades, tnIndexRow].Value);
                    }
                    else
                    {
                        lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value) * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value);
                    }
                    //COMPROBAMOS SI ESTÁ PASANDO TODAS LAS UNIDADES DE UNA LÍNEA CUYO ARTÍCULO TIENE RATIO POR CAJA
                    var lnUnidadesPendientes = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tnIndexRow].Value) - Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tnIndexRow].Value);
                    // An accepted excess widens the pending units by the excess boxes times the
                    // ratio, so the cap below does not cut off the allowed overrun.
                    if (ExcederPendientes && Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[_nIndexColExceso].Value) != 0)
                    {
                        lnUnidadesPendientes += Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[_nIndexColExceso].Value) * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tnIndexRow].Value);
                    }

                    // no se puede traspasar mas del máximo de unidades
                    if (lnUnidades >= 0)
                    {
                        lnUnidades = Math.Min(lnUnidades, lnUnidadesPendientes);
                    }
                    else
                    {
                        lnUnidades = Math.Max(lnUnidades, lnUnidadesPendientes);
                    }
                }
            }

            ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value = lnUnidades;
            // Only the returned value is rounded to the unit mask's decimals; the grid cell keeps
            // the full value.
            return Math.Round(lnUnidades, loMascaraUnidades._Num_Decimales);
        }

        /// <summary>
        /// Selects or clears every comment line that is not itself a detail line, following the
        /// comments checkbox.
        /// </summary>
        private void _MarcarComentarios()
        {
            (from loLinea in _oTraspaso._Lineas where loLinea._EsComentario && !loLinea._EsDetalle select loLinea).ToList().ForEach(loLinea =>
            {
                establecerSeleccionDeLaFila(loLinea._IndiceLinea, chkComentarios.Checked);
            });
        }

        /// <summary>
        /// Sets a row's selected cell and its background colour. A cleared row always gets the
        /// default colour.
        /// </summary>
        void establecerSeleccionDeLaFila(int tnIndex, bool seleccionada)
        {
            // With excess allowed, a selected row is coloured as exceeded unless the transferred
            // quantity passes Evaluar_Cantidades_Maximas against its maximum. Rows worked in
            // "cajas" are checked in boxes, others in units, and in unicaja mode the units must
            // also pass against the pending units (units minus served).
            if (ExcederPendientes)
            {
                ewgridDetalle[_nIndexColSeleccionada, tnIndex].Value = seleccionada;

                decimal lnUnidadesTraspasadas = 0;
                decimal lnUnidadesMáximas = 0;

                if (Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, tnIndex].Value) == "cajas")
                {
                    lnUnidadesTraspasadas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndex].Value);
                    lnUnidadesMáximas = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoCajas, tnIndex].Value);
                }
                else
                {
                    lnUnidadesTraspasadas = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndex].Value);
                    lnUnidadesMáximas = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoUnidades, tnIndex].Value);
                }
                bool validarcantidad = true;
                if (_lModUnicaja)
                {
                    decimal unidTraspasar = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndex].Value);
                    decimal pendiente = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tnIndex].Value) - Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tnIndex].Value);
                    validarcantidad = Evaluar_Cantidades_Maximas(unidTraspasar, pendiente);

                }//if (_lModUnicaja)

                if (Evaluar_Cantidades_Maximas(lnUnidadesTraspasadas, lnUnidadesMáximas) && validarcantidad)
                {
                    ewgridDetalle.Rows[tnIndex].DefaultCellStyle.BackColor = seleccionada ? _oColorActivos : _oColorPerDefecte;
                }
                else
                {
                    ewgridDetalle.Rows[tnIndex].DefaultCellStyle.BackColor = seleccionada ? _oColorExcedidos : _oColorPerDefecte;
                }
            }
            else
            {
                ewgridDetalle[_nIndexColSeleccionada, tnIndex].Value = seleccionada;
                ewgridDetalle.Rows[tnIndex].DefaultCellStyle.BackColor = seleccionada ? _oColorActivos : _oColorPerDefecte;
            }


        }

        /// <summary>
        /// Only escandallo lines can count as assembly lines. Detail lines of an assembly always
        /// count, and the assembly line itself counts only while llIncluirLineaPrincipal is true,
        /// which is the default.
        /// </summary>
        private Boolean _EsLineaMontaje(Int32 tnRowIndex, bool llIncluirLineaPrincipal = true)
        {
            bool llEsMontaje = false;

            if (_oTraspaso[tnRowIndex]._EsUnEscandallo)
            {
                llEsMontaje = _oTraspaso[tnRowIndex]._EsUnLineaDeDetalleDeUnMontaje();

                if (llIncluirLineaPrincipal)
                    llEsMontaje = llEsMontaje || _oTraspaso[tnRowIndex]._EsUnMontaje;
            }

            return llEsMontaje;
        }

        /// <summary>
        /// Applies _Marcar_Fila to each detail line of the row, addressing each by its own line
        /// index, and does nothing for rows without detail lines.
        /// </summary>
        private void _MarcarLineasDetalle(int tnRowIndex, bool tlMarcar)
        {
            if (_oTraspaso._TieneLineasDetalle(tnRowIndex))
                _oTraspaso._ObtenerDetalle(tnRowIndex).ForEach(loLineaDetalle =>
                {
                    _Marcar_Fila(loLineaDetalle._IndiceLinea, tlMarcar);
                });
        }

        /// <summary>
        /// Spreads a principal row's transferred units over its detail lines; non-principal rows
        /// are ignored. The units used are read from the row's transfer-units cell.
        /// </summary>
        private void _ActualizarLineasDetalle(int tnRowIndex, decimal tnUnidades)
        {
            if (_oTraspaso[tnRowIndex]._EsPrincipal)
            {
                decimal lnUnidadesOrigen = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tnRowIndex].Value);
                tnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnRowIndex].Value);
                bool lnMarcar = lnUnidadesOrigen == tnUnidades;

                var list = _oTraspaso._ObtenerDetalle(tnRowIndex);
                // Comment detail lines without units carry no quantity, so they are only selected
                // while the parent transfers a non-zero amount.
                var comentarios = list.Where(loLinea => loLinea._EsComentario && !loLinea._TieneUnidades()).ToList();
                if (comentarios.Any())
                {
                    var marcado = tnUnidades != 0.0m;
                    comentarios.ForEach(loLinea =>
                    {
                        establecerSeleccionDeLaFila(loLinea._IndiceLinea, marcado);
                    });

                }
                list = list.Where(loLinea => !loLinea._EsComentario || loLinea._EsComentario && loLinea._TieneUnidades()).ToList();
                // When the parent transfers exactly its origin units, each detail line takes its
                // full origin units.
                if (lnMarcar)
                {
                    list.ForEach(lineaDetalle =>
                    {
                        var lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, lineaDetalle._IndiceLinea].Value);
                        actualizarLineasDetalle_Updatevalue(lineaDetalle._IndiceLinea, lnUnidades);

                        bool lnMarcarFila = lnUnidades != 0.0m;
                        establecerSeleccionDeLaFila(lineaDetalle._IndiceLinea, lnMarcarFila);

                        if (_Es_Linea_Extendida(lineaDetalle._IndiceLinea) && _revisandoTraspaso)
                        {
                            _ExtensionesTraspasoAutomatico(lineaDetalle._IndiceLinea, ref lnUnidades, true);
                        }
                    });
                }
                else
                {
                    // Otherwise each detail keeps the same share of its units as the parent. For
                    // example, origin 10 and transfer 4 give a ratio of 0.6, so a detail of 5
                    // units gets 5 - 5 * 0.6 = 2. A zero origin gives a ratio of 0, which keeps
                    // the full units.
                    decimal lnRatioUnidades = lnUnidadesOrigen != 0 ? (lnUnidadesOrigen - tnUnidades) / lnUnidadesOrigen : 0;

                    list.ForEach(lineaDetalle =>
                    {
                        var lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, lineaDetalle._IndiceLinea].Value);
                        // The result is rounded to the decimals of the global units mask.
                        lnUnidades = Math.Round(lnUnidades - (lnUnidades * lnRatioUnidades), (new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades))))._Num_Decimales);

                        actualizarLineasDetalle_Updatevalue(lineaDetalle._IndiceLinea, lnUnidades);

                        bool lnMarcarFila = lnUnidades != 0.0m;
                        establecerSeleccionDeLaFila(lineaDetalle._IndiceLinea, lnMarcarFila);

                        // The transfer extensions are only re-run for extended lines while the
                        // transfer is being reviewed; lnUnidades is passed by reference.
                        if (_Es_Linea_Extendida(lineaDetalle._IndiceLinea) && _revisandoTraspaso)
                        {
                            _ExtensionesTraspasoAutomatico(lineaDetalle._IndiceLinea, ref lnUnidades, true);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The units cell is written before _ActualizarImporteLinea runs, so that the amount is
        /// worked out from the new quantity.
        /// </summary>
        private void actualizarLineasDetalle_Updatevalue(int tnIndexFila, decimal tnValor)
        {
            ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value = tnValor;
            _ActualizarImporteLinea(tnIndexFila);
        }

        /// <summary>
        /// Gives the description column whatever width the other visible columns leave free.
        /// </summary>
        private void _DimensionarGrid()
        {
            // Without columns the lookups by name below would find nothing to measure or resize.
            if (ewgridDetalle.Columns.Count == 0)
            {
                return;
            }
            // The 3 pixels are taken off together with the horizontally scrolled-out width of the
            // first displayed column.
            var lnAnchoDisponible = ewgridDetalle.Width - 3 - ewgridDetalle.FirstDisplayedScrollingColumnHiddenWidth;

            //Primero eliminamos el ancho fijo de las columnas fijas (pedido #39892)
            lnAnchoDisponible = lnAnchoDisponible
                                - ewgridDetalle.Columns[NomColsLinea._Articulo.ToString()].Width
                                - ewgridDetalle.Columns[NomColsLinea._ImporteTraspaso.ToString()].Width
                                - ewgridDetalle.Columns[NomColsLinea._TraspasarLinea.ToString()].Width
                                - ewgridDetalle.Columns[NomColsLinea._Servidas.ToString()].Width
                                - ewgridDetalle.Columns[NomColsLinea._Traspasar_Unidades.ToString()].Width
                                - ewgridDetalle.Columns[NomColsLinea._Unidades.ToString()].Width;

            // Size and colour columns are only subtracted when the global wl_color variable is on.
            // Each column subtracted under a flag must exist in the grid whenever that flag is
            // set.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                lnAnchoDisponible = lnAnchoDisponible
                    - ewgridDetalle.Columns[NomColsLinea._Talla.ToString()].Width
                    - ewgridDetalle.Columns[NomColsLinea._Color.ToString()].Width;
            }

            if (TrabajaConPeso)
            {
                lnAnchoDisponible -= ewgridDetalle.Columns[NomColsLinea._Peso.ToString()].Width;
                lnAnchoDisponible -= ewgridDetalle.Columns[NomColsLinea._Traspasar_Peso.ToString()].Width;
            }

            if (TrabajaConCajas)
            {
                lnAnchoDisponible -= ewgridDetalle.Columns[NomColsLinea._Cajas.ToString()].Width;
                lnAnchoDisponible -= ewgridDetalle.Columns[NomColsLinea._CajaServ.ToString()].Width;

                if (EsUnTorbetro)
                {
                    lnAnchoDisponible = lnAnchoDisponible
                        - ewgridDetalle.Columns[NomColsLinea._RatioUnidadesCaja.ToString()].Width
                        - ewgridDetalle.Columns[NomColsLinea._Agrupacion.ToString()].Width;
                }
            }

            //Y luego restamos la barra vertical si está visible
            try
            {
                // First throws when the grid holds no VScrollBar control. The catch shows the
                // message and the width is still applied afterwards.
                var scrollVertical = ewgridDetalle.Controls.OfType<VScrollBar>().First();
                if (scrollVertical.Visible)
                {
                    lnAnchoDisponible -= scrollVertical.Width;
                }
            }
            catch (Exception exc)
            {
                _MessageBox(exc.Message);
            }


            ewgridDetalle.Columns[NomColsLinea._Definicion.ToString()].Width = lnAnchoDisponible;
        }

        /// <summary>
        /// Locks the rows that may no longer be edited. Comment rows lose only their editable
        /// quantity cells, while article rows are locked whole.
        /// </summary>
        private void _BloquearCompletos()
        {
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
            {
                if (_EsComentario(i) == true)
                {
                    ewgridDetalle[_nIndexColCajasTraspaso, i].ReadOnly = true;
                    ewgridDetalle[_nIndexColMaximoCajas, i].ReadOnly = true;
                    ewgridDetalle[_nIndexColUnidadesTraspaso, i].ReadOnly = true;
                    ewgridDetalle[_nIndexColPesoTraspaso, i].ReadOnly = true;
                }
                else if (_EsArticulo(i) == true || _EsArticuloDolar(i) == true)
                {
                    // Outside conversion to sale, a row is locked when FilaServida reports it
                    // served. During conversion it is locked as soon as its sale delivery note
                    // cell holds text.
                    if (!_lConvertirEnVenta)
                    {
                        if (FilaServida(i))
                        {
                            ewgridDetalle.Rows[i].ReadOnly = true;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(ewgridDetalle[_nIndexColAlbaranVenta, i].Value.ToString()))
                        {
                            ewgridDetalle.Rows[i].ReadOnly = true;
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Builds the dialog's captions from the destination document name and the general and
        /// origin document types.
        /// </summary>
        private void Adaptar_Titulos_Documento_Destino(string tcDocDestinoTraspaso)
        {
            // Plain names are given their accents, and "devoluciondeposito" is shown as
            // "depósito", because the return is already worded in the titles below.
            tcDocDestinoTraspaso = tcDocDestinoTraspaso == "albaran" ? "albarán" : tcDocDestinoTraspaso;
            tcDocDestinoTraspaso = tcDocDestinoTraspaso == "deposito" ? "depósito" : tcDocDestinoTraspaso;
            tcDocDestinoTraspaso = tcDocDestinoTraspaso == "devoluciondeposito" ? "depósito" : tcDocDestinoTraspaso;

            // The first letter is upper-cased and the rest lower-cased, so "albaran" shows "Nº
            // Albarán:". An empty name would make Substring throw.
            lblAlbaran.Text = "Nº " + tcDocDestinoTraspaso.Substring(0, 1).ToUpper() + tcDocDestinoTraspaso.Substring(1).ToLower() + ":";
            switch (_TipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    tabPage1.Text = "Datos " + tcDocDestinoTraspaso + " de venta";
                    chkOpPresentar.Text = "Presentar " + tcDocDestinoTraspaso.Trim().ToLower() + " de venta";
                    switch (_TipoDocOrigen)
                    {
                        case eTipoDocumento.DepositoVenta:
                            // Only returns from deposits, orders, quotes and proposals get the
                            // "devolución de" wording, and the purchase delivery note origin never
                            // does. Origin types not listed leave the window title as it was.
                            Text = "Traspaso de depósito de venta a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de venta";
                            break;
                        case eTipoDocumento.PedidoVenta:
                            Text = "Traspaso de pedido de venta a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de venta";
                            break;
                        case eTipoDocumento.PresupuestoVenta:
                            Text = "Traspaso de presupuesto de venta a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de venta";
                            break;
                        case eTipoDocumento.AlbaranCompra:
                            Text = "Traspaso de albarán de compra a " + tcDocDestinoTraspaso + " de venta";
                            break;
                    }
                    break;
                case eTipoDocumentoGeneral.Compras:
                    tabPage1.Text = "Datos " + tcDocDestinoTraspaso + " de compra";
                    chkOpPresentar.Text = "Presentar " + tcDocDestinoTraspaso.Trim().ToLower() + " de compra";

                    switch (_TipoDocOrigen)
                    {
                        case eTipoDocumento.DepositoCompra:
                            Text = "Traspaso de depósito de compra a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de compra";
                            break;
                        case eTipoDocumento.PropuestaCompra:
                            Text = "Traspaso de propuesta de compra a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de compra";
                            break;
                        case eTipoDocumento.PedidoCompra:
                            Text = "Traspaso de pedido de compra a " + (_lEsDevolucion ? "devolución de " : "") + tcDocDestinoTraspaso + " de compra";
                            break;
                    }
                    break;
            }
            // The freight control copies the window title, so this must follow the switch that
            // sets it.
            ewTxtPortes1._Titulo = Text;
        }
    }
}
