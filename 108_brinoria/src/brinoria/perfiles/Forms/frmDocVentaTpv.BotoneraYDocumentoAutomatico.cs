/*
 * Refreshes the document's navigation condition before the button bar changes its current value.
 * Also opens a new sales document automatically for a given company and client, closing the form
 * when creation fails.
 */
using System;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, brinoria.interficies.IFormReadOnlyFactura
    {
        private void _oBotonera__ValorActual_Change_Before(ref bool tlOk)
        {
            if (tlOk)
            {
                // The condition is recomputed only while the change is still allowed, so a
                // cancelled change leaves the previous condition in place.
                _Documento._Navegacion._Condicion = _Navegacion_Condicion();
            }
        }

        private bool DocumentoAutomatico(object[] taParams)
        {
            string str = "";
            string str2 = "";
            str = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            // The global company is only a fallback: a non-null second parameter overrides it, so
            // params {x, " 02 ", "C1"} give company "02".
            if (taParams.Length >= 2 && taParams[1] != null)
            {
                str = taParams[1].ToString().Trim();
            }
            str2 = taParams[2].ToString().Trim();
            _Documento._Empresa = str;
            _Documento._Cabecera._Tipo_Doc = 2;
            if (_Documento._New(str))
            {
                // The client is set only once _New has succeeded, and focus moves to the grid only
                // when a number was assigned.
                _Documento._Cabecera._Cliente = str2;

                if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    _PasarFocoGrid("_Init");
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
                {
                    _MessageBox(_Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // On failure the form closes after showing any error message, and returning false
                // tells the caller that no document was opened.
                Close();
                return false;
            }

            return true;
        }
    }
}
