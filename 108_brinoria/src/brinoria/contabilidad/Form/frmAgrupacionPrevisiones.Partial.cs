/*
 * Reacts to changes in the grouping object _oAgrupacion. Its PropertyChanged handler shows and
 * then clears error messages, and sends currency, bank number and mandate changes to the matching
 * visual adjustments. A load timer reveals the form once it is visible and chooses where input
 * starts from the grouping's state. The navigation button hooks lock the form before an accepted
 * action and unlock it afterwards.
 */
#region Assemblys

using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#endregion Assemblys

namespace brinoria.contabilidad.Form
{
    public partial class frmAgrupacionPrevisiones : brinoria.formul.FormBaseDocumento
    {
        private void _oAgrupacion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null)
            {
                switch (e.PropertyName)
                {
                    case "_Error_Message":
                        // The message is cleared after it is shown so the same error is not
                        // displayed twice; if that reset raises the event again, the blank-value
                        // check stops the loop.
                        if (!string.IsNullOrWhiteSpace(_oAgrupacion._Error_Message))
                        {
                            brinoria.functions.FUNCTIONS._MessageBox(_oAgrupacion._Error_Message, "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            _oAgrupacion._Error_Message = string.Empty;
                        }
                        break;
                    case "_Divisa":
                        ajustesVisualesDivisa();
                        break;
                    case "_Num_Banco":
                        ajustesVisualesNumBanco();
                        break;
                    case "_Mandato":
                        // _Mandato has no routine of its own, so the shared adjustment routine
                        // receives the property name instead.
                        ajustesVisualesPropiedaesNoEnBase("_Mandato");
                        break;
                }
            }
        }

        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            if (Visible)
            {
                ((System.Windows.Forms.Timer)sender).Enabled = false;

                base.Opacity = 100;
                this.BringToFront();

                // A grouping still at EsperandoCodigo has no data yet, so input starts at the number field;
                // otherwise the stamps are refreshed and the default cell selected.
                if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo)
                {
                    ewtextboxNumero.Focus();
                }
                else
                {
                    refrescarSellos();
                    selCeldaDefecto();
                }
            }
        }

        private void btNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            // An action already refused (tlOk false) leaves the form unlocked, while the after
            // hook always unlocks it.
            if (!tlOk) return;

            brinoria.functions.FUNCTIONS._BloquearFormulario(this, true);
        }

        private void btNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClave)
        {
            brinoria.functions.FUNCTIONS._BloquearFormulario(this, false);
        }

        private void preparaComboEmisionOperacion()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(string));
            // The ids 0 and 1 become the combo values through ValueMember below, and the names are
            // the text the user sees.
            dt.Rows.Add(0, "Emisión");
            dt.Rows.Add(1, "Operación");
            ewcmbCalcVencim.DataSource = dt;
            ewcmbCalcVencim.ValueMember = "id";
            ewcmbCalcVencim.DisplayMember = "nombre";
        }
    }
}
