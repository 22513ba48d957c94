/*
 * A button labelled for cash-register collections that holds a dynamically typed document and
 * routes its clicks to a handler.
 */
using System;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.tpv;

namespace brinoria.tpv
{
    public partial class btCobrosCaja : ewbutton,IObjetoDocumento
    {
        /// <summary>
        /// Being dynamic, members of whatever document is assigned are resolved only at run time.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public btCobrosCaja()
        {
            this.Text = "Cobros caja";
            this.Image = brinoria.images.Properties.Resources.payment_methods;
            this.Click += new EventHandler(btCobrosCaja_Click);
        }
    }
}
