// File: Clases/btConvertirPlantillaVenta.cs

using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.@global;

using brinoria.interficies;

namespace brinoria.botones.Clases
{
    /// <summary>
    /// A button that turns the document on screen into a template. The host assigns the document
    /// through _Documento. On click, the button checks that a document is present, has a number and
    /// has at least one line. It then calls _Convertir_en_Plantilla with the header currency, but
    /// only when that currency differs from the accounting currency stored in the global variable
    /// "wc_moneda". Errors are shown in a message box.
    /// </summary>
    public class btConvertirPlantillaVenta : ewbutton, IObjetoDocumento
    {
        #region Campos

        /// <summary>
        /// Typed as object but exposed as dynamic, so members such as _Numero or
        /// _Convertir_en_Plantilla are resolved only at run time.
        /// </summary>
        private object _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        #endregion

        public btConvertirPlantillaVenta()
        {
            Text = @"Convertir en plantilla";

            Click += btConvertirPlantillaVenta_Click;
        }

        private void btConvertirPlantillaVenta_Click(object sender, EventArgs e)
        {
            String sError = String.Empty;

            // The else-if chain stops at the first failure, so later checks never dereference a
            // null document.
            if (_Documento == null)
            {
                sError = "Debe haber un número de documento en pantalla";
            }
            else if (String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                sError = "Debe haber un número de documento en pantalla";
            }
            else if (_Documento._Documento_Vacio())
            {
                sError = "El documento no tiene ninguna línea.";
            }

            if (String.IsNullOrWhiteSpace(sError))
            {
                string sMonedaContabilidad = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                string sDivisaOrginal = "";

                // An empty or matching header currency leaves sDivisaOrginal empty.
                if (!String.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa) && _Documento._Cabecera._Divisa != sMonedaContabilidad)
                {
                    sDivisaOrginal = _Documento._Cabecera._Divisa;
                }


                bool lConvertido = _Documento._Convertir_en_Plantilla(tcDivisa: sDivisaOrginal);
            }
            else
            {
                // A null document has no _MessageBox, so the standard dialog is used, with the
                // button text as its caption.
                if (_Documento == null)
                    MessageBox.Show(sError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                else
                    _Documento._MessageBox(sError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
    }
}
