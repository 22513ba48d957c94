/*
 * Adds a button that opens the customer-labels form, seeds it with the current document's customer
 * and its _Env_cli value, and raises before and after events around the click.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.cliente.Forms;

namespace brinoria.botones.Clases
{
    public class btEtiquetasCliente: brinoria.objetos.ewbutton, IObjetoDocumento
    {
        public dynamic _Documento { get; set; }
        public object _DocLinea { get; set; }
        public btEtiquetasCliente()
        {
            Text = "Etiquetas de Cliente";

            if (!DesignMode)
            {

                Click += btEtiquetasCliente_Click;

            }

        }
        

        public void btEtiquetasCliente_Click(object sender, EventArgs e)
        {

            bool lOk = true;
            if (_Click_Before != null)
                _Click_Before(ref lOk);

            // Stays empty when no document is attached, so the form then receives an empty
            // customer map.
            Dictionary<string, int> _Clientes = new Dictionary<string, int>();

            if (_Documento != null)
            {
                // _Documento is dynamic, so _Cliente and _Env_cli are resolved at run time and
                // must convert to string and int.
                _Clientes.Add(_Documento._Cliente, _Documento._Cabecera._Env_cli);
            }


                frmEtiquetasClientes f = new frmEtiquetasClientes();
                f._Documento = _Documento;
                f._Clientes = _Clientes;
                f._Show();

            // lOk only decides whether this after-event fires; the form above opens whatever a
            // before-handler set.
            if (lOk & _Click_After != null)
                _Click_After(lOk);
        }
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;
    }
}
