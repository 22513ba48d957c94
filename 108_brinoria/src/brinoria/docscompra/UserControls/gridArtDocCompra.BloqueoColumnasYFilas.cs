/*
 * Controls which grid columns can be edited for a purchase document line, sets up numeric up-down
 * columns from a display mask, and turns grid row deletes and inserts into changes on the
 * document's line list. Grid row indexes are used directly as indexes into `_oDocumento._Lineas`,
 * so the grid rows and the document lines must stay in the same order.
 */
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Looks the column up by the enum member's name and changes it only when it exists; any
        /// exception is swallowed, leaving the column as it was.
        /// </summary>
        public void _Col_ReadOnly(gridArtDocCompra.NomColsArtDocCompra teColumna, bool tbReadOnly)
        {
            try
            {
                if (_Grid.Columns[teColumna.ToString()] != null)
                {
                    _Grid.Columns[teColumna.ToString()].ReadOnly = tbReadOnly;
                }
            }
            catch
            {
            }
        }

        private void _BloquejarColumnesLiniaComentari(ewDocCompraLin toLinia)
        {
            // True when the line has no VAT type, for example a blank `_TipoIva`; this locks the
            // quantity, discount and price columns.
            bool flag = string.IsNullOrWhiteSpace(toLinia._TipoIva);
            this._Col_ReadOnly(NomColsArtDocCompra.Unidades, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto1, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto2, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto3, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto4, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto5, flag);
            this._Col_ReadOnly(NomColsArtDocCompra.Dto6, flag);
            // The amount columns are read-only whatever the line type.
            this._Col_ReadOnly(NomColsArtDocCompra.Importe, true);
            this._Col_ReadOnly(NomColsArtDocCompra.ImporteDivisa, true);
            // In a multi-currency grid the base price is also locked, so only the currency price
            // can be edited.
            this._Col_ReadOnly(NomColsArtDocCompra.Precio, flag || this._GridMultidivisa);
            this._Col_ReadOnly(NomColsArtDocCompra.PrecioDivisa, flag);
            if (this._lNoEsAlbaran)
            {
                this._Col_ReadOnly(NomColsArtDocCompra.Servidas, true);
                // The `cajaserv` column is optional, so it is only touched when the grid has it.
                if (this._Grid.Columns.Contains("cajaserv"))
                {
                    this._Col_ReadOnly(NomColsArtDocCompra.Cajaserv, true);
                }
            }
        }

        private void _Bloquejar_Preus_Divisa(ewDocCompraLin toLinia)
        {
            this._Col_ReadOnly(NomColsArtDocCompra.Precio, true);
        }

        private void NumeriUpDownColProperties(DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            // Maximum and minimum have the same magnitude with opposite signs, at six decimal
            // places.
            toCol.Maximum = new decimal(-1530494977, 232830, 0, false, 6);
            toCol.Minimum = new decimal(-1530494977, 232830, 0, true, 6);
            toCol.Increment = new decimal(1);
            toCol.ThousandsSeparator = false;
            toCol._Tactil = _Tactil;
        }

        protected override void _DataSource_Row_Delete(DataGridViewRow trRowDelete)
        {
            int rowIndex = trRowDelete.Index;
            // Deleting the document line at the same index relies on grid and line order matching.
            _oDocumento._Lineas[rowIndex]._Delete();
        }

        protected override void _DataSource_Row_New(int tnInsertLinea = -1)
        {
            _oDocumento._AddLinea(tnInsertLinea);
        }

        protected override bool _Validar_Ultima_Linea(int tnIndice)
        {
            bool flag = false;
            List<IDocCompraLin> list = _oDocumento._Lineas[tnIndice]._Lineas_Asociadas();
            // True when the line has associated lines that come after it and they run to the end
            // of the list. For example, index 3 with 2 associated lines in 6 total: 3+2 = 5 = 6-1.
            if (list != null && list.Count > 0 && _oDocumento._Lineas[tnIndice]._Linea < list[0]._Linea && tnIndice + list.Count == _oDocumento._Lineas.Count - 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }
    }
}
