/*
 * Before the line grid leaves a column, the stock document form adjusts each column's skip and
 * read-only flags to fit the current row's article, then refreshes stock figures if that column
 * holds stock-related data. The flags depend on whether the article uses sizes and colours, boxes
 * or weight, and on what the line already holds. After a column change, the article search and
 * maintenance buttons are enabled only on the article column.
 */
using brinoria.articulo;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using velnetor;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;


namespace velnetor.Forms
{
    public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<ProgresoProceso>
    {
        protected override void _MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            Articulo loArticulo = null;
            int tnRow = mantegridLinies._Grid.CurrentCell.RowIndex;

            string lcArticulo = mantegridLinies._Grid[NombreColumnas.Articulo, tnRow].Value.ToString();

            // Transfer documents keep their lines in _Detalle._Items and other documents in
            // _oDocumentLineas, both indexed by grid row, so grid rows and line collections must
            // stay in the same order.
            if (_oDocumento is AlbaranTraspaso)
                loArticulo = _oDocumento._Detalle._Items[tnRow]._oArticulo;
            else
                loArticulo = _oDocumento._oDocumentLineas[tnRow]._oArticulo;
            // Column setup runs before the loop, so the per-article flags set below replace
            // whatever it leaves on those columns for this row.
            _Configurar_Columnas();

            string tsMensaje = "";
            foreach (System.Windows.Forms.DataGridViewColumn celdas in mantegridLinies._Grid.Columns)
            {
                tsMensaje = celdas.Name;


                // The size column is skipped when the line already has a size. Otherwise the
                // cursor stops there only if the article's _Tallas table has rows. For example,
                // three rows and an empty size give _NoParar false.
                if (_Color == true)
                {
                    if (tsMensaje == NombreColumnas.Talla.ToString())
                    {
                        if ((loArticulo != null) && (loArticulo._Con_TallasyColores == true))
                        {
                            ewDataGridViewTextBoxColumn dgv = (ewDataGridViewTextBoxColumn)celdas;

                            if (!string.IsNullOrWhiteSpace(_oDocumento._DocumentLineas[tnRow]._Talla))
                            {
                                dgv._NoParar = true;
                            }

                            else
                            {
                                DataTable obtabla = new DataTable();
                                obtabla = loArticulo._Tallas();
                                if (obtabla.Rows.Count > 0)
                                    dgv._NoParar = false;
                                else
                                    dgv._NoParar = true;
                            }

                        }
                    }
                }
                if (_Color == true)
                {
                    // The colour column follows the same rule as size and is decided by the same
                    // _Tallas table. An article with no rows there skips colour even when the
                    // colour is empty.
                    if (tsMensaje == NombreColumnas.Color.ToString())
                    {
                        if ((loArticulo != null) && (loArticulo._Con_TallasyColores == true))
                        {
                            ewDataGridViewTextBoxColumn dgv = (ewDataGridViewTextBoxColumn)celdas;

                            if (!string.IsNullOrWhiteSpace(_oDocumento._DocumentLineas[tnRow]._Color))
                            {
                                dgv._NoParar = true;
                            }

                            else
                            {
                                DataTable obtabla = new DataTable();
                                obtabla = loArticulo._Tallas();
                                if (obtabla.Rows.Count > 0)
                                    dgv._NoParar = false;
                                else
                                    dgv._NoParar = true;
                            }

                        }
                    }
                }

                if (_Cajas == true)
                {
                    if (tsMensaje == NombreColumnas.Cajas.ToString())
                    {
                        if ((loArticulo != null) && (loArticulo._Con_Cajas == true))
                        {
                            DataGridViewNumericUpDownColumn dgvcajas = (DataGridViewNumericUpDownColumn)celdas;
                            // The boxes column stops only when the UNICAJA field converts to a
                            // decimal above zero. A value of 0 or below makes the cursor skip it.
                            if (System.Convert.ToDecimal(loArticulo._Campo("UNICAJA")) > 0)
                            {
                                dgvcajas._NoParar = false;
                            }
                            else
                            {
                                dgvcajas._NoParar = true;
                            }
                        }
                    }
                }

                if (_Peso == true)
                {
                    if (tsMensaje == NombreColumnas.Peso.ToString())
                    {
                        if ((loArticulo != null) && (loArticulo._Con_Peso == true))
                        {
                            DataGridViewNumericUpDownColumn dgvcajas = (DataGridViewNumericUpDownColumn)celdas;
                            // For weight-managed articles the weight column is always skipped.
                            dgvcajas._NoParar = true;
                        }
                    }
                }

                if (_Cajas == true)
                {
                    if (tsMensaje == NombreColumnas.Unidades.ToString())
                    {
                        if ((loArticulo != null) && (loArticulo._Con_Cajas == true))
                        {
                            DataGridViewNumericUpDownColumn dgvcajas = (DataGridViewNumericUpDownColumn)celdas;
                            // For box-managed articles, _lModUniCaja decides whether units can be
                            // edited. A read-only units column is also skipped, so _lModUniCaja
                            // false gives ReadOnly true and _NoParar true.
                            dgvcajas._ReadOnly = dgvcajas.ReadOnly = !(_lModUniCaja);
                            dgvcajas._NoParar = dgvcajas.ReadOnly;
                        }
                    }
                }
            }

            // Only these six columns affect stock. _ActualizarStocks is raised before
            // _Refrescar_Stock so the refresh sees the request.
            tsMensaje = tdgvCurrentCol.Name;
            if ((tsMensaje == NombreColumnas.Articulo.ToString()) ||
                 (tsMensaje == NombreColumnas.Talla.ToString()) ||
                 (tsMensaje == NombreColumnas.Color.ToString()) ||
                 (tsMensaje == NombreColumnas.Unidades.ToString()) ||
                 (tsMensaje == NombreColumnas.Cajas.ToString()) ||
                 (tsMensaje == NombreColumnas.Peso.ToString()))

            {
                _ActualizarStocks = true;
                _Refrescar_Stock();
            }

        } //BeforeColChange





        protected override void _MantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            // With no current cell, the buttons keep their previous state.
            if (tdgvCurrentCel != null)
            {
                string tsMensaje = tdgvCurrentCel.OwningColumn.Name;

                // Article search and maintenance are available only on the article column, and
                // never while the document is read-only or there is no document (as after a delete).
                btBrowArticulo.Enabled = !(_EstadoDocumento == EstadosDocumento.NoHayDocumento) && !(_ReadOnly) && (tsMensaje == NombreColumnas.Articulo.ToString());
                // The maintenance button always mirrors the search button's enabled state.
                btManteArticulo.Enabled = btBrowArticulo.Enabled;
            }
        }

    }
}
