using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEntregasDocumentosFactuCert: frmBaseFactuCert
    {
        public frmEntregasDocumentosFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            ValidarSerieCertiticable();
        }

        private void ValidarSerieCertiticable()
        {
            // The block applies only when certified invoicing is active. Otherwise the screen
            // opens normally.
            if (FACTUCERT.SeConsideraActivadaFacturacionCertificada() == false)
                return; //En caso de no estar activado, permitimos las entregas a cuenta

            try
            {
                // The check is skipped when there is no form or document.
                if (_oForm != null && ((dynamic)_oForm)._Documento != null)
                {
                    // wl_fac_ent_cli chooses the message text. If it is true, the user is told to
                    // use the customer-record section. If false, the user is told to turn that
                    // option on in company configuration.
                    bool lEntregaClientesDesdePer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));
                    //Al ser una FC no podemos modificar las entregas de facturas anteriores ni eliminarlas. Solo se pueden añadir en nuevos docs
                    FUNCTIONS._MessageBox("Opción no operativa, si desea realizar una entrega a cuenta deberá" + (lEntregaClientesDesdePer ? " usar el" : " activar en la configuración de empresa la opción ‘ENTREGAS A CUENTA DESDE LA FICHA DE CLIENTE’ que activará un") + " nuevo apartado en el mantenimiento de clientes para poder realizar entregas a cuenta. Dicha entrega a cuenta se podrá descontar al crear una factura para el cliente.", _oForm._ObtenerText(true), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // Setting read-only before closing is the step that stops a save. If Close is
                    // cancelled or a save path runs on the way out, nothing gets written.
                    _oForm._ReadOnly = true;  //Con esto nos aseguramos de que no guarde nunca
                    ((Form)_oForm).Close(); //Con esto nos aseguramos de que NO imprime (si no el form se queda como tarea de fondo, la función de impresion no se puede cancelar)
                }
            }
            catch (Exception ex)
            {
                // Any exception is swallowed, so opening the screen never fails from here.
                string err = ex.Message;
            }
        }

    }
}
