/*
 * A toolbar button that, when clicked, shows the credit limit of the customer on the document held
 * in _Documento. Subscribers can cancel the click first and are notified afterwards. Quotes for
 * prospective customers, and documents with no customer code, get a message instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.functions;
using brinoria.@global;


namespace brinoria.docsven
{
    public class ewLimiteCredito : ewbutton
    {
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlAceptar);
        public Object _Documento;

        public ewLimiteCredito()
        {
            this.Image = global::brinoria.images.Properties.Resources.credit_limit;
            this.Text = "";
            // Click wiring and hiding are skipped in the designer. The button is hidden for
            // accounting-advisor users unless profiles are being edited.
            if (!this.DesignMode)
            {
                this.Click += new System.EventHandler(ewLimiteCredito_Click);
                if (!EW_GLOBAL._EdicionPerfiles)
                    if (EW_GLOBAL._EsAsesorContable)
                        this.Visible = false;
            }
        }
        public void ewLimiteCredito_Click(object sender, EventArgs e)
        {
            // mlOk starts true, so with no subscriber the click proceeds. A subscriber setting it
            // false cancels everything, including _Click_After.
            Boolean mlOk = true;
            Boolean mlAceptar = false;

            if (_Click_Before != null)
                _Click_Before(ref mlOk);
            if (mlOk)
            {
                // Prospective quotes are rejected first. Other documents reach _Cabecera through
                // run-time dynamic member lookup.
                if (_Documento is obveVanPRESUP && ((dynamic)_Documento)._Cabecera._Futuro)
                    ((dynamic)_Documento)._MessageBox("Opción no disponible para clientes potenciales.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                else if (!string.IsNullOrEmpty(((dynamic)_Documento)._Cabecera._oCliente._Codigo))
                    ((dynamic)_Documento)._Cabecera._oCliente._Show_Limite_Credito(ExtensionesFUNCTIONS.__Abrir_Formulario_En(this));
                else
                    ((dynamic)_Documento)._MessageBox("Debe seleccionar un cliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Raised after whichever of the three outcomes ran.
                if (_Click_After != null)
                    _Click_After(mlAceptar);
            }
        }
    }
}
