/*
 * Enforces gift-card rules on sales document lines. When a line's item changes to a gift item for
 * the document's tariff and the line has no card yet, a gift-card dialog is shown: cancelling
 * deletes the line, accepting keeps it with at least one unit. When units change on a gift item,
 * the new value is forced to 1 or -1. The ewCampo overloads act only when the field actually
 * changed.
 */
using System;
using System.Data.Common;
using brinoria.db;
using brinoria.ewbase;
using gardenix.fideliza;
using System.Windows.Forms;
using brinoria.reports;
using gardenix.fideliza.Negocio.Clases;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza:_ExtensionDocVentaDocumento
    {
        private void _Articulo_Change(dynamic toLinia, string tcArticulo)
        {
            #region fideliza
            if (_ofideliza._FidelizaFuncs._Es_Articulo_Regalo(tcArticulo, _Documento._Cabecera._Tarifa))
            {
                _Extension_Lin_AV lo_Linea = _Get_Linea_Ext(toLinia);
                if (lo_Linea != null)
                {
                    // Only lines without a card reference open the dialog, so a line that already
                    // holds a card is left as it is.
                    if (string.IsNullOrWhiteSpace(lo_Linea._TarjetaReg))
                    {
                        TarjetasRegalo ofRegalo = new TarjetasRegalo { _DocLinea = toLinia };
                        if (ofRegalo._Show() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            toLinia._Delete(false);
                            toLinia.DocVenta._Borrar_Capsalera();
                        }
                        else
                        {
                            // An accepted dialog on a line with zero units gets one unit.
                            if (toLinia._Unidades == 0)
                            {
                                toLinia._Unidades = 1;
                            }
                        }
                        // Runs after both the cancel and the accept branch, reloading by company,
                        // number and letter.
                        _Load(toLinia._Empresa, toLinia._Numero, toLinia._Letra);
                    }
                }
            }
            #endregion
        
        }

        private void _Articulo_Change(dynamic toLinia, ewCampo toewCampo)
        {
            #region fideliza
            if (toewCampo._Changed())
            {
                string lcArticulo = toewCampo._NewVal.ToString();
                _Articulo_Change(toLinia, lcArticulo);
            }
            #endregion
        }
        private void _Unidades_Change(dynamic toLinia, ewCampo toewCampo)
        {
            #region fideliza
            if (toewCampo._Changed())
            {
                // For gift items, 5 becomes 1, while -3 and also 0 become -1, since 0 is not above
                // zero.
                if (Convert.ToInt32(toewCampo._NewVal) != 1 && Convert.ToInt32(toewCampo._NewVal) != -1)
                {
                    if (_ofideliza._FidelizaFuncs._Es_Articulo_Regalo(toLinia._Articulo, this._Documento._Cabecera._Tarifa))
                    {
                        if (Convert.ToInt32(toewCampo._NewVal) > 0)
                        {
                            toewCampo._NewVal = 1;
                        }
                        else
                        {
                            toewCampo._NewVal = -1;
                        }
                    }

                }
            }
            #endregion
        }
    }
}
