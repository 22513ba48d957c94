/*
 * Handles the article-line grid of a purchase document just before it leaves a column, acting on
 * the line at the current row. An empty article cell opens frmArticulosSinCodificar for that line,
 * unless the document is _EnUso. Cancelling that dialog sets the caller's ref flag tlOk to false.
 * Size, colour and currency-price handling then follows for any non-null column.
 */
#region

using System;
using System.Windows.Forms;
using static brinoria.docscompra.DocsCompra;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.cliente;
using brinoria.formul.Forms;

#endregion

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocCompra__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref Boolean tlOk)
        {
            // With no column there is nothing to check, so tlOk keeps its incoming value.
            if (tdgvCurrentCol == null)
            {
                return;
            }

            // Lines are indexed by grid row, so row 3 reads _Lineas[3]; every later step works on
            // this line.
            ewDocCompraLin _DocCompraLin = _oDocumento._Lineas[_Grid.CurrentRow.Index];
            if (tdgvCurrentCol.Name == NomColsArtDocCompra.Articulo.ToString())
            {
                if (String.IsNullOrWhiteSpace(Convert.ToString(_Grid.CurrentCell.Value)))
                {
                    if (!_oDocumento._EnUso)
                    {
                        // The global wl_obra decides whether a header obra's VAT type is passed to
                        // the dialog as well as the supplier's.
                        Boolean lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
                        frmArticulosSinCodificar _frm = new frmArticulosSinCodificar
                        {
                            _Tipo_IVA_Proveedor = _oDocumento._Cabecera._oProveedor._Campo("tipo_iva"),
                        };
                        if (lObra && !String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Obra))
                        {
                            Obra oObra = new Obra(_oDocumento._Cabecera._Obra);
                            if (!String.IsNullOrWhiteSpace(oObra._TipoIVA))
                            {
                                _frm._Tipo_IVA_ObraProveedor = oObra._TipoIVA;
                            }
                        }

                        _frm._DocCompraLin = _oDocumento._Lineas[_Grid.CurrentRow.Index];
                        _frm._Proveedor = _oDocumento._Cabecera._oProveedor;
                        _frm._ShowDialog();
                        DialogResult _DialogResult = _frm.DialogResult;
                        _Grid.Focus();
                        // Any result other than Cancel moves the current cell to the definicion
                        // column of the same row.
                        if (_DialogResult != DialogResult.Cancel)
                        {
                            _Grid.CurrentCell = _Grid["definicion", _Grid.CurrentRow.Index];
                        }

                        if (_DialogResult == DialogResult.Cancel)
                        {
                            tlOk = false;
                        }

                        // tlOk may already be false on entry, and then the locking is skipped even
                        // after an accepted dialog.
                        if (tlOk)
                        {
                            _BloquejarColumnesLiniaComentari(_DocCompraLin);
                        }
                    }
                }
                else
                {
                    ConfiguraColumnes();
                }
            }

            // For example, a line with a Talla but a blank Color sets _NoParar true on Talla and
            // false on Color.
            if (_lColor)
            {
                (_Grid.Columns[NomColsArtDocCompra.Talla.ToString()]as ewDataGridViewTextBoxColumn)._NoParar = !String.IsNullOrWhiteSpace(_DocCompraLin._Talla);
                (_Grid.Columns[NomColsArtDocCompra.Color.ToString()]as ewDataGridViewTextBoxColumn)._NoParar = !String.IsNullOrWhiteSpace(_DocCompraLin._Color);
            }

            if (_lDivisa && _oDocumento._Cabecera._Divisa != _cMoneda)
            {
                _Bloquejar_Preus_Divisa(_DocCompraLin);
            }
        }
    }
}
