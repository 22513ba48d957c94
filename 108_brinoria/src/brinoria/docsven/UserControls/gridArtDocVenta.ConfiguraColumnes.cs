/*
 * Sets which grid columns the user can edit for the currently selected document line, based on the
 * line's article and the grid's feature flags. ConfiguraColumnes reads the document line at the
 * same index as the grid's current row. It then applies each enabled feature block in turn,
 * calling helper methods of the class for comment lines, currency prices and single columns.
 * ConfigurarColumnasReadOnly is called last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using brinoria.objetos.UserControls;


namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void ConfiguraColumnes()
        {
            // Without a selected row there is no line to read from _Lineas, so nothing changes.
            if (_Grid.CurrentRow == null)
            {
                return;
            }
            // Column states are left untouched while a saved document is being loaded.
            if (_oDocumento._CarregantDocGuardat)
            {
                return;
            }
            // The grid row index is used directly as the index into _Lineas.
            obveVanLin objDocVentaLinea = (obveVanLin)_oDocumento._Lineas[_Grid.CurrentRow.Index];
            _BloquejarColumnesLiniaComentari(objDocVentaLinea);
            // Talla and Color become editable only when the article's lcolor field converts to
            // true. Their Selected state is set to the same value as ReadOnly.
            if (_lColor)
            {
                var lColor = Convert.ToBoolean(objDocVentaLinea._oArticulo._Campo("lcolor"));
                _Grid.Columns[NomColsArtDocVenta.Talla.ToString()].ReadOnly = (lColor == false);
                _Grid.Columns[NomColsArtDocVenta.Color.ToString()].ReadOnly = (lColor == false);
                _Grid.Columns[NomColsArtDocVenta.Talla.ToString()].Selected = (lColor == false);
                _Grid.Columns[NomColsArtDocVenta.Color.ToString()].Selected = (lColor == false);
            }
            if (_lCajas && _lTorbetro)
            {
                // Agrupacion and NumAgrup open only for articles that have groupings. UnidAgrup is
                // always locked. Any text in the row's Agrupacion cell also locks Unidades.
                bool MostrarColumnaAgrupacion = _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._TieneAgrupaciones;
                _Grid.Columns[NomColsArtDocVenta.Agrupacion.ToString()].ReadOnly = !MostrarColumnaAgrupacion;
                _Grid.Columns[NomColsArtDocVenta.NumAgrup.ToString()].ReadOnly = !MostrarColumnaAgrupacion;
                _Grid.Columns[NomColsArtDocVenta.UnidAgrup.ToString()].ReadOnly = true;
                if (_Grid.CurrentRow.Cells[NomColsArtDocVenta.Agrupacion.ToString()].Value != null && !string.IsNullOrWhiteSpace(_Grid.CurrentRow.Cells[NomColsArtDocVenta.Agrupacion.ToString()].Value.ToString()))
                    _Grid.Columns[NomColsArtDocVenta.Unidades.ToString()].ReadOnly = true;
            }
            if (_lCajas && _lTorbetro)
            {
                _Grid.Columns[NomColsArtDocVenta.UnidAgrup.ToString()].ReadOnly = true;
                if (_Grid.CurrentRow.Cells[NomColsArtDocVenta.Agrupacion.ToString()].Value != null && !string.IsNullOrWhiteSpace(_Grid.CurrentRow.Cells[NomColsArtDocVenta.Agrupacion.ToString()].Value.ToString()))
                    _Grid.Columns[NomColsArtDocVenta.Unidades.ToString()].ReadOnly = true;
            }
            if (_lCajas && !_lTorbetro)
            {
                // Cajas is editable only when the article's unicaja is above zero; for example, 12
                // gives true and 0 locks the column.
                bool lEnabled =  Convert.ToDecimal(objDocVentaLinea._oArticulo._Campo("unicaja")) > 0;
                _Grid.Columns[NomColsArtDocVenta.Cajas.ToString()].ReadOnly = (lEnabled == false);
                // Units are locked only once the line has both an article and a VAT type. For
                // example, with unicaja 6, _Cajas 2 and _lmodunicaja false, Unidades becomes
                // read-only; with _Cajas 0 it stays editable.
                if (!string.IsNullOrWhiteSpace(objDocVentaLinea._Articulo) && !string.IsNullOrWhiteSpace(objDocVentaLinea._TipoIva))
                {
                    lEnabled = (lEnabled == true && objDocVentaLinea._Cajas != 0);
                    _Grid.Columns[NomColsArtDocVenta.Unidades.ToString()].ReadOnly = (lEnabled == true && !(_lmodunicaja) == true);
                }
            }
            if (_lPuntoVerde)
            {
                // PuntoVerde is locked by default. For an article with a code and pverde set, it
                // stays locked only when p_tan equals 1.
                bool PuntoVerde = true;
                if (!string.IsNullOrWhiteSpace(objDocVentaLinea._oArticulo._Codigo) && Convert.ToBoolean(objDocVentaLinea._oArticulo._Campo("pverde")))
                {
                    PuntoVerde = Convert.ToInt16(objDocVentaLinea._oArticulo._Campo("p_tan")) == 1;
                }

                _Grid.Columns[NomColsArtDocVenta.PuntoVerde.ToString()].ReadOnly = PuntoVerde;
            }
            if (_lPeso)
            {
                // Peso is locked when the article's peso field is blank or the line has zero
                // units.
                var consWOpePre = (string.IsNullOrWhiteSpace(Convert.ToString(objDocVentaLinea._oArticulo._Campo("peso")))) || (objDocVentaLinea._Unidades == 0);
                _Grid.Columns[NomColsArtDocVenta.Peso.ToString()].ReadOnly = consWOpePre;
            }
            // Price columns are handled separately when the document's currency differs from
            // _cMoneda.
            if (_dDivisa && _oDocumento._Cabecera._Divisa != _cMoneda)
            {
                _Bloquejar_Preus_Divisa(objDocVentaLinea);
            }
            if (_lEsUnPedido || _lEsUnPresupuesto || _lEsUnDeposito)
            {
                _Grid.Columns[NomColsArtDocVenta.Servidas.ToString()].ReadOnly = true;
                // Cajaserv is checked with Contains before use because the grid may not have that
                // column.
                if (_Grid.Columns.Contains(NomColsArtDocVenta.Cajaserv.ToString()))
                {
                    _Grid.Columns[NomColsArtDocVenta.Cajaserv.ToString()].ReadOnly = true;
                }
            }
            if (!_lEsUnPedido && !_lEsUnPresupuesto && !_lEsUnDeposito)
            {
                // Users without permission to change prices and discounts get every price and
                // discount column locked.
                if (!_Documento._oUsuario._Modificar_Precios_Dtos)
                {
                    _Col_ReadOnly(NomColsArtDocVenta.Precio, true);
                    _Col_ReadOnly(NomColsArtDocVenta.PrecioDivisa, true);
                    _Col_ReadOnly(NomColsArtDocVenta.PrecioDivisaIVA, true);
                    _Col_ReadOnly(NomColsArtDocVenta.PrecioIVA, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto1, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto2, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto3, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto4, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto5, true);
                    _Col_ReadOnly(NomColsArtDocVenta.Dto6, true);
                }
            }
            if (_lPuntos)
            {
                _Grid.Columns[NomColsArtDocVenta.Puntos.ToString()].ReadOnly = true;
            }

            // Suplido is locked only when the company works with suplidos and the column exists.
            if (EW_GLOBAL._Empresa._TrabajaSuplidos && _Grid.Columns.Contains(NomColsArtDocVenta.Suplido.ToString()))
            {
                _Grid.Columns[NomColsArtDocVenta.Suplido.ToString()].ReadOnly = true;
            }
            // Runs after all the per-line settings above have been applied.
            ConfigurarColumnasReadOnly();
        }

    }
}
