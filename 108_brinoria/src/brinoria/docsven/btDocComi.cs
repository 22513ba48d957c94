using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Button that opens the legacy commissions form for the loaded document; _Documento must be
    /// set before a click.
    /// </summary>
    public class btDocComi : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private dynamic _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        //Se crea el constructor de la clase btDocComi
        public btDocComi()
        {
            // Click is wired here, so each instance handles its own click.
            this.Click += new EventHandler(this.btDocComi_Click);
            this.Text = "Comisiones";
        }

        //Lógica de la clase btDocComi
        public void btDocComi_Click(Object sender, EventArgs e)
        {
            //Si esta en blanco el cuadro de número...
            if (String.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                //Se muestra mensaje de error.
                _Documento._MessageBox("Para visualizar las comisiones debe tener cargado un documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                
                //Se sale.
                return;
            }
            else
            {
                //Sino, se declaran las variables.
                String number = (String)_oDocumento._Numero;
                // Casts from dynamic fail at run time if the member is not a string.
                String header = (String)_oDocumento._Cabecera._Cliente;
                String letter = (String)_oDocumento._Letra;

                //Se llama al formulario de comisiones.
                object[] param = new object[] { number, header, letter };
                // The form receives number, customer and series letter in that order, so this
                // array order must match what "ALBCOMI" reads.
                brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("ALBCOMI", param);
            }
        }
    }
}
