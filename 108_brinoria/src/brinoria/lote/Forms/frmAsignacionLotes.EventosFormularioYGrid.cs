/*
 * Handles the lot-assignment form's events. Showing the form runs its setup. The weighings button
 * opens a weighing dialog for the lot entry behind the selected grid row, then reads the recorded
 * units and weight back by the weighing key and writes them into that entry. A row-validation
 * handler rejects rows without a lot code. A helper compares the sign of the document's units with
 * the sum of the lot units.
 */
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.global;
using brinoria.lote.Clases;
using brinoria.objetos.UserControls;
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : brinoria.formul.Forms.FormSatelite
    {
        #region Funciones Privadas

        /// <summary>
        /// Returns true when the summed units of all lot entries differ in sign from the document's
        /// units. When the document has zero units, only a negative sum counts. Example: document
        /// -5 and lots summing 3 gives signs -1 and 1, so true. Document 0 and sum 0 gives false.
        /// </summary>
        private bool HayCambioSigno()
        {
            bool tlCambioSigno = false;

            if (_Obtener_Unidades_Documento() == 0)
            {
                if (System.Math.Sign(_LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades)) < 0)
                {
                    tlCambioSigno = true;
                }
            }
            else
            {
                if (System.Math.Sign(_Obtener_Unidades_Documento()) != System.Math.Sign(_LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades)))
                {
                    tlCambioSigno = true;
                }
            }

            return tlCambioSigno;
        }

        #endregion

        #region ----------- EVENTOS DEL FORMULARIO ----------- //

        private void frmVentaLotes_Shown(object sender, EventArgs e)
        {
            // Setup runs on Shown rather than in the constructor.
            _PrepararFormulario();
        }

        #endregion

        #region ----------- EVENTOS DE CONTROLES ----------- //

        private void btPesadas_Click(object sender, EventArgs e)
        {
            string tsAsi = string.Empty;
            bool tlPesadasOk = false;
            // tiFilaSelec stays -1 when the grid has no rows, which leads to the selection warning
            // below.
            int tiFilaSelec = -1, tiIndiceLotes = 0;
            decimal ldUnidades = 0, ldPeso = 0;

            if (ewgridLotes._Grid.RowCount > 0)
            {
                tiFilaSelec = ewgridLotes._Grid.CurrentCell.RowIndex;
            }

            if (tiFilaSelec < 0)
            {
                _MessageBox("Seleccione una linia para poder entrar las pesadas."
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Grid rows are 0-based while _Posicion is 1-based, so grid row 2 matches the entry
            // with _Posicion 3. The loop leaves tiIndiceLotes at the matching list index.
            foreach (var ele in _LinVenDetLotes._lisCodigos)
            {
                if (ele._Posicion == (tiFilaSelec + 1))
                {
                    break;
                }
                tiIndiceLotes++;
            }

            // Weighings are tied to a lot code, so an entry without one is refused.
            if (string.IsNullOrWhiteSpace(_LinVenDetLotes._lisCodigos[tiIndiceLotes]._Codigo))
            {
                _MessageBox("Debe asignar un código de " + _oLotesConfig._Definicion.Trim() + " para poder entrar las pesadas."
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // An existing key on the entry is reused so its earlier weighings are found again.
            // Otherwise obveVanLin lines always get a fresh random 14-character key padded with
            // '0'. Other line types reuse the line's own key when it is not empty.
            if (!string.IsNullOrWhiteSpace(_LinVenDetLotes._lisCodigos[tiIndiceLotes]._Asi))
            {
                tsAsi = _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Asi;
            }
            else
            {
                if (_LinVenDetLotes._Lineas is obveVanLin)
                {
                    tsAsi = FUNCTIONS._Random_Asi(14, '0');
                }
                else
                {
                    tsAsi = !string.IsNullOrEmpty(_LinVenDetLotes._Lineas._Asi) ? (string)_LinVenDetLotes._Lineas._Asi : FUNCTIONS._Random_Asi(14, '0');
                }
            }

            if (!string.IsNullOrWhiteSpace(tsAsi))
            {
                // The dialog receives the article, the document definition, units and weight, the
                // lot and warehouse, the key, the lot's stock and stock weight, the entry-stock
                // flag and boxes.
                var dicParam = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "Articulo", _LinVenDetLotes._Lineas._Articulo },
                    { "Definicion", _Obtener_Definicion_Documento() },
                    { "Unidades", _Obtener_Unidades_Documento() },
                    { "Peso", _Obtener_Peso_Documento() },
                    { "Lote", _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Codigo },
                    { "Almacen", _LinVenDetLotes._Lineas._Almacen },
                    { "Asi", tsAsi },
                    { "Stock", _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Stock },
                    { "Stockpeso", _LinVenDetLotes._lisCodigos[tiIndiceLotes]._StockPeso },
                    { "Docentrada", _LinVenDetLotes._TratarEntradaStock },
                    { "Cajas", _LinVenDetLotes._Lineas._Cajas }
                };

                frmLotesPesadas oLotesPesada = new frmLotesPesadas(dicParam);
                oLotesPesada._ShowDialog();

                // The stored weighings are queried by key only when the dialog closes with OK.
                // _Consultar_Pesadas reports success and fills units and weight through ref.
                if (oLotesPesada.DialogResult == DialogResult.OK)
                {
                    tlPesadasOk = _oLote._Consultar_Pesadas(tsAsi, ref ldUnidades, ref ldPeso);
                }
            }


            // On cancel or a failed query, the lot entry and grid are left unchanged.
            if (tlPesadasOk)
            {
                // The key is cleared before the units are set, and it is restored when the
                // weighings hold units or weight; otherwise the row loses weight and key.
                _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Asi = string.Empty;
                _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Unidades = ldUnidades;

                if (!_lSoloLectura)
                {
                    // The current cell is moved to each updated column only when the form is
                    // editable.
                    ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Unidades.ToString()];
                }

                // Rows with weighed units or weight are selected and keep weight and weighing key.
                if (ldUnidades != 0 || ldPeso != 0)
                {
                    _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Sel = true;

                    // The selection column is not focused when handling entry stock.
                    if (!_LinVenDetLotes._TratarEntradaStock && !_lSoloLectura)
                    {
                        ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Sel.ToString()];
                    }

                    _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Peso = ldPeso;

                    if (!_lSoloLectura)
                    {
                       ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Peso.ToString()];
                    }

                    _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Asi = tsAsi;
                }
                else
                {
                    _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Peso = 0;

                    if (!_lSoloLectura)
                    {
                        ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Peso.ToString()];
                    }

                    _LinVenDetLotes._lisCodigos[tiIndiceLotes]._Asi = string.Empty;
                }

                // The header is recalculated after the entry's units, weight and key change.
                _Refrescar_Capçalera();

            }
        }

        #endregion

        #region ----------- EVENTOS GRIDS ----------- //

        /// <summary>
        /// Only vetoes. It sets tlOk to false when the current row's code cell is empty or blank
        /// and otherwise leaves tlOk as received. It checks CurrentRow, not tdgvRowLastInsert.
        /// </summary>
        private void ewgridLotes__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            if (ewgridLotes._Grid.RowCount > 0)
            {
                // Convert.ToString turns a null cell value into an empty string, so an unset cell
                // counts as blank.
                if (string.IsNullOrWhiteSpace(Convert.ToString(ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Codigo.ToString()].Value)))
                {
                    tlOk = false;
                }
            }
        }

        #endregion
    }
}
