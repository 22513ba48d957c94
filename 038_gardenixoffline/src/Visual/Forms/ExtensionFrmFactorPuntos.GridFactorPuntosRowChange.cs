/*
 * Runs when the grid's current row changes. It copies the matching line's key fields into a
 * dictionary and passes them to factorPuntos.SoloLecturaOffline, then reads _bSoloLectura to lock
 * or unlock the whole grid, with a message when locked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;
using brinoria.functions;

namespace gardenix.offline.Visual.Forms
{
    public partial class ExtensionFrmFactorPuntos : IDisposable
    {
        private void GridFactorPuntos__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            // With no row or no factorPuntos, the grid's ReadOnly state is left as it was.
            if (tdgvCurrentRow == null || factorPuntos == null) { return; }

            Dictionary<string, string> oDiccionario = new Dictionary<string, string>();
            // The grid row index is used directly as the index into _FactorPuntosLinea, so grid
            // row order must match that list.
            oDiccionario.Add("cliente", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Cliente);
            oDiccionario.Add("articulo", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Articulo);
            oDiccionario.Add("familia", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Familia);
            oDiccionario.Add("subfamilia", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Subfamilia);
            oDiccionario.Add("marca", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Marca);
            oDiccionario.Add("actividad", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Actividad);
            oDiccionario.Add("tarifa", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Tarifa);
            // Only catalogo and linea go through _offlineConfig.SQLString; the other values are
            // added as stored.
            oDiccionario.Add("catalogo", _offlineConfig.SQLString(_oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Catalogo));
            oDiccionario.Add("linea", _offlineConfig.SQLString(_oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentRow.Index]._Linea));

            // _bSoloLectura is read straight after this call and decides the branch below.
            factorPuntos.SoloLecturaOffline(oDiccionario);
            if (factorPuntos._bSoloLectura)
            {
                FUNCTIONS._MessageBox("No se puede modificar, este incremento de punto se ha enviado o recibido.",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk,
                   MessageBoxDefaultButton.Button1,
                   DialogResult.OK,
                   true,
                   "");

                // This locks the entire DataGridView, not only the current row.
                tdgvCurrentRow.DataGridView.ReadOnly = true;

                return;
            }
            else
            {
                // Clears a lock left by an earlier locked row, so editable rows become editable
                // again.
                tdgvCurrentRow.DataGridView.ReadOnly = false;
            }
        }
    }
}
