/*
 * Decides, on the first cell click in the points-factor grid, whether the grid may be edited. The
 * clicked row's line supplies the key fields, SoloLecturaOffline evaluates them on factorPuntos,
 * and its _bSoloLectura result sets the grid's ReadOnly flag, with a message shown when editing is
 * blocked.
 */
using System;
using System.Collections.Generic;
using brinoria.functions;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.Forms
{
	public partial class ExtensionFrmFactorPuntos : IDisposable
    {
        private void GridFactorPuntos__CellClick(System.Windows.Forms.DataGridViewCell tdgvCurrentCel)
        {
            if (factorPuntos != null)
            {
                // The check runs only while _esPrimeraVez is set, so later clicks keep whatever
                // ReadOnly state the first click chose.
                if (_esPrimeraVez)
                {
                    // The flag is cleared before the lookup, so the check is not repeated on the
                    // next click even if the lookup throws.
                    _esPrimeraVez = false;

                    Dictionary<string, string> sSQLString_Condition = new Dictionary<string, string>();

                    // The clicked cell's RowIndex indexes _FactorPuntosLinea directly, so grid
                    // rows must follow that collection's order.
                    sSQLString_Condition.Add("cliente", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Cliente);
                    sSQLString_Condition.Add("articulo", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Articulo);
                    sSQLString_Condition.Add("familia", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Familia);
                    sSQLString_Condition.Add("subfamilia", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Subfamilia);
                    sSQLString_Condition.Add("marca", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Marca);
                    sSQLString_Condition.Add("actividad", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Actividad);
                    sSQLString_Condition.Add("tarifa", _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Tarifa);
                    // Only catalogo and linea pass through _offlineConfig.SQLString; the other
                    // values go in unchanged.
                    sSQLString_Condition.Add("catalogo", (_offlineConfig.SQLString(_oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Catalogo)));
                    sSQLString_Condition.Add("linea", (_offlineConfig.SQLString(_oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea[tdgvCurrentCel.RowIndex]._Linea)));

                    factorPuntos.SoloLecturaOffline(sSQLString_Condition);

                    if (factorPuntos._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("No se puede modificar, este incremento de punto se ha enviado o recibido.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                        // This locks the whole DataGridView, not just the clicked cell.
                        tdgvCurrentCel.DataGridView.ReadOnly = true;
                    }
                    else
                    {
                        tdgvCurrentCel.DataGridView.ReadOnly = false;
                    }

                }
            }
        }
    }
}
