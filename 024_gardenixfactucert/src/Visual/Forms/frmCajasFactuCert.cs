/*
 * Attaches to a frmCajas form and limits its rectifying-series code box to certified rectifying
 * series whenever the FACTUCERT configuration exists and is active. _Init finds the box and
 * subscribes three handlers. The browser and maintenance handlers reload the box's custom browser
 * table through Txtseries_RefreshSource. The code-change handler checks the typed code and then
 * passes it to ValidarCert. When the configuration is absent or inactive, the custom table is
 * cleared and typed codes are not checked here.
 */
using brinoria.cliente.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.tpv.Forms;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// En esta clase podemos sobrecargar todos o algunos de los métodos de la clase
    /// de la dll a la que estamos pasando las llamadas de su nombre
    /// </summary>
    public class frmCajasFactuCert : frmBaseFactuCert
    {
        private txtSerie txtserierectificativa;
        private ewlabel ewlabeltxtserierectificativa;
        private frmCajas _oFormMiClase;

        public frmCajasFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            // _oForm is cast directly, so the attached form must be a frmCajas or an
            // InvalidCastException is thrown.
            _oFormMiClase = (frmCajas)_oForm;
            txtserierectificativa = (txtSerie)_oFormMiClase.__FindControlRecursive("txtSerieRectificativa");
            if (txtserierectificativa != null)
            {

                ewlabeltxtserierectificativa = (ewlabel)txtserierectificativa.__FindControlRecursive("ewlabel");


                // The handlers are subscribed only when the box exists, which is why the
                // code-change handler uses the field without a null check.
                txtserierectificativa._Codigo_Cambiado_Before_Extended += Txtseries__Codigo_Cambiado_Before_Extended;
                txtserierectificativa._Browser_Click_Before += Txtseries__Browser_Click_Before;
                txtserierectificativa._Mante_Click_After += Txtseries__Mante_Click_After;
            }
            // Runs even when the control was not found; the refresh then leaves the null field
            // untouched.
            Txtseries_RefreshSource(true);
        }

        private void Txtseries__Mante_Click_After()
        {
            Txtseries_RefreshSource(true);
        }

        private void Txtseries__Browser_Click_Before(ref bool tlOk)
        {
            Txtseries_RefreshSource(true);
        }

        /// <summary>
        /// With the configuration active, the table is replaced only when certifacdas is true, and
        /// every call in this class passes true; otherwise the custom table is set to null.
        /// </summary>
        private void Txtseries_RefreshSource(bool certifacdas)
        {
            if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Activar)
            {
                if (certifacdas && txtserierectificativa != null)
                {
                    txtserierectificativa._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesRectifCertificadas();
                }
            }
            else
            {
                if (txtserierectificativa != null)
                {
                    txtserierectificativa._Browser_Datatable_Personalizado = null;
                }
            }
        }

        private void Txtseries__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Activar)
            {
                if (txtserierectificativa._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Combo || txtserierectificativa._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Combo)
                {
                    // The custom table is cleared around _Existe_Codigo and then reloaded, so the
                    // existence check runs without the certified-series table installed and the
                    // box keeps the filtered list afterwards.
                    txtserierectificativa._Browser_Datatable_Personalizado = null;
                    tlOk = txtserierectificativa._Existe_Codigo(ref tcValorCandidato);
                    txtserierectificativa._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesRectifCertificadas();
                }
                // A false tlOk here, whether from _Existe_Codigo or as passed in by the caller,
                // rejects the code without running the certified-series check.
                if (!tlOk)
                {
                    return;
                }
                else
                {
                    tlOk = ValidarCert(tcValorCandidato);
                }
            }
        }
        private bool ValidarCert(string codigo)
        {
            bool retorno = true;
            DataTable series = FACTUCERT._GetSeriesRectifCertificadas();
            if (series.Rows.Count > 0)
            {
                // Single quotes are doubled for the DataTable.Select filter, so the code A'B
                // becomes codigo = 'A''B'. A null code is compared as an empty string. An empty
                // certified-series table skips this check and accepts any code.
                retorno = series.Select("codigo = '" + (codigo ?? "").Replace("'", "''") + "'").Count() > 0;
            }
            if (!retorno)
            {
                FUNCTIONS._MessageBox("La serie indicada está marcada como serie para documentos no certificables/certificables por otro software. " +
                    "No puede indicar esta serie. Revise la serie en el mantenimiento de series de documentos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return retorno;
        }

    }
}
