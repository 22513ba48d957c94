/*
 * Button that opens the "offrecibir" form through NETVFP with an empty parameter array. It is
 * visible only when profile editing is active or the OFFLINE module is registered.
 */
using System;
using System.Drawing;
using brinoria.db;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.botones
{
    public class btOfflineRecibir : brinoria.objetos.ewbutton
    {
        public btOfflineRecibir()
        {
            this.Text = "Recibir datos";
            this.Click += new System.EventHandler(this.btOfflineRecibir_Click);
            //
            this.TextAlign = ContentAlignment.MiddleRight;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;

            // The looked-up name is trimmed before the exact comparison, so padded values still
            // match; the check runs only at construction.
            if (EW_GLOBAL._EdicionPerfiles || (Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", "OFFLINE", "NOMBRE", "COMUNES")).Trim() == "OFFLINE"))
            {
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }
        }

        //---------------------------------------------------------------------------- 
        public void btOfflineRecibir_Click(object sender, System.EventArgs e)
        {
            //--
            object[] laPrm = new object[0];
            // No owner form is passed to this call.
            netvfp.NETVFP._Abrir_Formulario_VFP("offrecibir", laPrm);
        }
    }
}
