using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul;
using brinoria.docventatpv;
using brinoria.tpv.Forms;

namespace brinoria.tpv
{
    /// <summary>
    /// Toolbar button that swaps the current sale document for a parked ticket chosen in a dialog;
    /// it does nothing until a document is assigned.
    /// </summary>
    public class btTiquetsAparcados : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento = null;
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        public btTiquetsAparcados()
        {
            Text = "Tickets aparcados";
            Image = brinoria.images.Properties.Resources.list_delay_tickets;
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            //Verificamos la existencia del Documento
            if (_oDocumento == null) { return; }

            //si el documento es nuevo o no esta guardado obtendremos un error 1126
            //así que lo primero guardaremos
            _oDocumento._Save();

            frmTickApar frm = new frmTickApar();
            // The cast fails at run time if the assigned document is not a TPV sale document.
            frm._Documento = (obveVanTPV)_oDocumento;
            if (this._Tactil == true)
            {
                frm._TipoFormulario = _TiposFormulario.Tactil;
            }
            else
            {
                frm._TipoFormulario = _TiposFormulario.Normal;
            }
            frm._ShowDialog();
            // The swap happens only on OK with a ticket number; cancelling leaves the current
            // document untouched.
            if (frm.DialogResult == DialogResult.OK && !String.IsNullOrWhiteSpace(frm._Numero))
            {
                string _Empresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
                //Primero tenemos que eliminar el documento que estamos trabajando actualmente
                //ya que el aparcado lo cargara por encima
                _oDocumento._DescargarDatos();

                //y finalmente recargamos con el documento aparcado que ya tenemos sus datos
                _oDocumento._Load(_Empresa, frm._Numero, frm._Letra);
                
            }
            
        }
    }
}
