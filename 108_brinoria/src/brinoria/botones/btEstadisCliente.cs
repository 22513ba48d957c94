/*
 * Opens a customer sales statistics window for the customer of the current document when the
 * button is clicked. The click first requires a document, passes a terminal permission check and a
 * document validation, and stops silently if any of these fails. Before-handlers can then cancel
 * through a shared flag, a form is opened by one of two routes, and after-handlers receive the
 * final flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.botones;
using sage;
using brinoria.formul.Forms;
using brinoria.formul.Clases;
using brinoria.netvfp;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.botones
{
    public class btEstadisCliente : ewbutton, IObjetoDocumento
    {

        /// <summary>
        /// Declared dynamic, so every member used on it is resolved only at runtime, when the
        /// button is clicked.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        public string _Cliente;
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public btEstadisCliente()
        {
            this.Text = "Estadísticas de clientes";
            this.Image = brinoria.images.Properties.Resources.customer_sales_statistics;
            this.Click += new EventHandler(this.btEstadisCliente_Click);

            this._ControlTerminalSeguridad = true;
        }

        public void btEstadisCliente_Click(object sender, EventArgs e)
        {
            // Se crea la variable que se pasará por referencia para capturar quien llama al 
            // valor del evento y modificarlo a su vez, almacenarlo y, posteriormente,
            // devolverselo al evento.
            bool tlOk = true;

            // Each of these early returns also skips both the before and the after events.
            if (_Documento == null)
            {
                return;
            }
            else if (!this._PermitirEnTerminalIndependiente(_Documento) == true)
            {
                return;
            }
            else if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento) == true)
            {
                return;
            }

            // Stored before _Click_Before is raised, so handlers can read the customer code
            // through _Cliente.
            this._Cliente = (string)_Documento._Cabecera._oCliente._Codigo;

            // Se efectúan las acciones del evento before
            if (_Click_Before != null)
            {
                _Click_Before(ref tlOk);
            }
            if (tlOk)
            {

                // Case 2 opens the .NET form with the customer object. Cases 0 and 1 pass code,
                // name and currency to the VFP form "VEN_CLI". Any other value opens nothing.
                switch (this.__Abrir_Formulario_En())
                {
                    case 2:
                        brinoria.formul.Forms.frmLisEstVentasCliente fvenc = new frmLisEstVentasCliente(_Documento._Cabecera._oCliente);
                        fvenc._ShowDialog();
                        break;
                    case 0:
                    case 1:
                        object[] lvxPar = new object[3];
                        lvxPar[0] = _Documento._Cabecera._oCliente._Codigo;
                        lvxPar[1] = _Documento._Cabecera._oCliente._Campo("nombre");
                        lvxPar[2] = _Documento._Cabecera._Divisa;
                        NETVFP._Abrir_Formulario_VFP("VEN_CLI", lvxPar, FindForm());
                        break;
                }
            }

            //Se efectúan las acciones del evento after
            if (_Click_After != null)
            {
                // Raised even when a before-handler set tlOk to false, and it receives that false.
                _Click_After(tlOk);
            }
        }
    }

}
