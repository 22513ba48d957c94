/*
 * Builds the list of labels to print and binds it to the article grid, and feeds the size and
 * colour browse buttons from the selected label. Labels come either from the loose article, unit,
 * size and colour lists, matched by position, or, when a document is loaded, from the rows
 * ConsultarDatos returns, filtered by the chosen label type. Lot-managed articles expand into one
 * label per lot in stock. _lisCodigos is the shared state: the grid is bound to a copy of it, and
 * the browse handlers index it by the grid's current row, so its order must match the grid.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Cryptography;
using System.Resources;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using brinoria.articulo.Clases;
using System.Linq;
using static brinoria.articulo.Clases.Etiquetas;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// tbInicial is only passed through to _RecalcularGrid, and tipoEtiqueta only matters when
        /// a document is loaded.
        /// </summary>
        private void _RecalcularDatos(TipoEtiqueta tipoEtiqueta, bool tbInicial = false)
        {
            if (_Documento == null)
            {
                _oProgressBar.Visible = true;
                _oProgressBar.Minimum = 0;
                // One step per article, matching the single increment at the end of each loop
                // pass.
                _oProgressBar.Maximum = _Articulos.Count;
                _oProgressBar.Value = 0;
                _oStatusLabel.Text = "Cargando artículos ...";

                //cada linea del documento genera como mínimo una etiqueta, si hay lote habrá n lineas por línea del documento
                //el número de etiquetas es el número de unidades de la línea del documento en cualquier caso
                //con lotes hay que discriminar el número de etiquetas de cada lote     
                _lTieneLotes = false;
                // Position in _Articulos; the unit, size and colour lists are read at the same
                // position and may be shorter.
                int i = 0;
                foreach (string Articulo in _Articulos)
                {
                    brinoria.articulo.Articulo oArticulo = new brinoria.articulo.Articulo(Articulo, "", "");

                    int unidades = 0;
                    string sTalla = string.Empty;
                    string sColor = string.Empty;

                    // Example: three articles with units {5, 2} give 5, 2 and a default of 1 for
                    // the third, and missing sizes or colours stay empty.
                    if (_Unidades.Count > i)
                        unidades = _Unidades[i];
                    else
                        unidades = 1;

                    if (_Tallas.Count > i)
                        sTalla = _Tallas[i];

                    if (_Colores.Count > i)
                        sColor = _Colores[i];

                    if (oArticulo._Con_Lotes())
                    {
                        _lTieneLotes = true;
                        // Stock by lot for this article, narrowed by size and colour when they are
                        // given.
                        DataTable oDt = brinoria.lote.Clases.Lote._Stocklote_Tabla(Articulo.Trim(), "", "", sTalla, sColor, "");
                        if (oDt.Rows.Count > 0)
                        {
                            foreach (DataRow oRow in oDt.Rows)
                            {
                                // Each lot row yields a label whose quantity is that lot's units
                                // in stock, in place of the count taken from _Unidades.
                                var oEtiqueta = new EtiquetaImprimir(oArticulo, Convert.ToInt32(oRow["unidades"]), oRow["talla"].ToString(), oRow["color"].ToString());
                                oEtiqueta._Lote = oRow["lote"].ToString();

                                // Expiry is copied only when the lot configuration tracks it and
                                // the row has a value.
                                if (!_oLotesConfig._Sin_Caducidad && oRow["caducidad"] != DBNull.Value)
                                    oEtiqueta._Caducidad = Convert.ToDateTime(oRow["caducidad"]);

                                _lisCodigos.Add(oEtiqueta);
                            }
                        }
                        else
                        {
                            // With no lot stock the article still gets one label with the
                            // requested units.
                            _lisCodigos.Add(new EtiquetaImprimir(oArticulo, unidades, sTalla, sColor));
                        }
                    }
                    else
                    {
                        _lisCodigos.Add(new EtiquetaImprimir(oArticulo, unidades, sTalla, sColor));
                    }
                    _oProgressBar.Value++;
                    i++;
                    // Lets the form repaint the progress bar and status text while the loop runs.
                    Application.DoEvents();
                }
            }
            else
            {
                int intEtiquetas = 0;
                DataTable dt = ConsultarDatos(tipoEtiqueta);
                _oProgressBar.Visible = true;
                _oProgressBar.Minimum = 0;
                _oProgressBar.Maximum = dt.Rows.Count;
                _oProgressBar.Value = 0;
                _oStatusLabel.Text = "Cargando artículos ...";

                // This branch rebuilds the label list from scratch.
                _lisCodigos.Clear();
                _lTieneLotes = false;
                foreach (DataRow row in dt.Rows)
                {
                    // Set once any row carries a lot, so after the loop it reflects all rows.
                    _lTieneLotes = _lTieneLotes || !(String.IsNullOrWhiteSpace(Convert.ToString(row["Lote"])));
                    switch (tipoEtiqueta)
                    {
                        case TipoEtiqueta.Todas:
                            _lisCodigos.Add(new EtiquetaImprimir(row));
                            // Besides the row's own label, a lot row with weight adds the same
                            // per-unit weight label that PesoLote produces.
                            if (!(String.IsNullOrWhiteSpace(Convert.ToString(row["Lote"]))) && Convert.ToDecimal(row["Peso"]) > 0)
                            {
                                EtiquetaImprimir oEtiquetasLote = new EtiquetaImprimir(row);
                                intEtiquetas = Convert.ToInt32(row["Unidades"]);
                                // Zero units count as one, so the division below is never by zero.
                                intEtiquetas = intEtiquetas == 0 ? 1 : intEtiquetas;
                                oEtiquetasLote._Unidades = 1;
                                oEtiquetasLote._UnidadesEnvase = 1;
                                // Example: Peso 2.5 with 5 units gives an entry with _Etiquetas 5,
                                // _Unidades 1 and _Peso 0.5.
                                oEtiquetasLote._Peso = Convert.ToDecimal(row["Peso"]) / Convert.ToDecimal(intEtiquetas);
                                oEtiquetasLote._Etiquetas = intEtiquetas;
                                _lisCodigos.Add(oEtiquetasLote);
                            }
                            break;
                        case TipoEtiqueta.PesoArticulo:
                            EtiquetaImprimir oEtiquetas = new EtiquetaImprimir(row);
                            _lisCodigos.Add(oEtiquetas);
                            break;
                        case TipoEtiqueta.SoloLotes:
                            // Rows without a lot add nothing in this mode.
                            if (!(String.IsNullOrWhiteSpace(Convert.ToString(row["Lote"]))))
                            {
                                _lisCodigos.Add(new EtiquetaImprimir(row));
                            }
                            break;
                        case TipoEtiqueta.PesoLote:
                            // Lot rows whose weight is zero or negative produce no label in this
                            // mode.
                            if (!(String.IsNullOrWhiteSpace(Convert.ToString(row["Lote"]))) && Convert.ToDecimal(row["Peso"]) > 0)
                            {
                                EtiquetaImprimir oEtiquetasLote = new EtiquetaImprimir(row);
                                intEtiquetas = Convert.ToInt32(row["Unidades"]);
                                intEtiquetas = intEtiquetas == 0 ? 1 : intEtiquetas;
                                oEtiquetasLote._Unidades = 1;
                                oEtiquetasLote._UnidadesEnvase = 1;
                                oEtiquetasLote._Peso = Convert.ToDecimal(row["Peso"]) / Convert.ToDecimal(intEtiquetas);
                                oEtiquetasLote._Etiquetas = intEtiquetas;
                                _lisCodigos.Add(oEtiquetasLote);
                            }
                            break;
                        default:
                            break;
                    }
                    _oProgressBar.Value++;
                    Application.DoEvents();                    
                }
            }

            _oStatusLabel.Text = "";
            _oProgressBar.Visible = false;
            Application.DoEvents();

            // ToList binds a separate copy, so later changes to _lisCodigos need a new bind to
            // show in the grid.
            grdArticulos._Grid.DataSource = _lisCodigos.ToList();
            _RecalcularGrid(tbInicial);
        }

        /// <summary>
        /// Runs before the size browse opens, and setting tlOk to false cancels it.
        /// </summary>
        private void _btBrowTalla__Click_Before(ref bool tlOk)
        {
            if (grdArticulos._Grid.CurrentRow == null)
            {
                tlOk = false;
                return;
            }

            // The grid row index is used directly on _lisCodigos, because the grid was bound to a
            // copy of that list in the same order.
            int iRowIndex = grdArticulos._Grid.CurrentRow.Index;
            if (string.IsNullOrWhiteSpace(_lisCodigos[iRowIndex]._Codigo) || !_lisCodigos[iRowIndex]._UsaTyc)
            {
                // Sin código de artículo no hay ficha; ni T&C gestionados: sin datos que mostrar.
                tlOk = false;
                return;
            }

            // The browse offers only the sizes defined for that row's article.
            _btBrowTalla._DatatablePersonalizado = _lisCodigos[iRowIndex]._Articulo._Tallas();
        }

        /// <summary>
        /// Applies the same checks as the size handler, but loads the article's colours.
        /// </summary>
        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            if (grdArticulos._Grid.CurrentRow == null)
            {
                tlOk = false;
                return;
            }

            int iRowIndex = grdArticulos._Grid.CurrentRow.Index;
            if (string.IsNullOrWhiteSpace(_lisCodigos[iRowIndex]._Codigo) || !_lisCodigos[iRowIndex]._UsaTyc)
            {
                tlOk = false;
                return;
            }

            _btBrowColor._DatatablePersonalizado = _lisCodigos[iRowIndex]._Articulo._Colores();
        }
    } // End Class
} // End Namespace
