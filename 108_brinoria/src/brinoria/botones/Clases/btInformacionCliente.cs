/*
 * Shows a button for showing the client of a document. It is visible only when the global
 * "wl_series" variable is true or profile editing is on. A click reads the client from the
 * document's header through dynamic access. __Abrir_Formulario_En then decides whether to open the
 * external BUSCCLI form or frmInformacionCliente.
 */
using System;
using brinoria.serie.Clases;
using brinoria.serie.Forms;
using brinoria.cliente;

namespace brinoria.botones.Clases
{
    public class btInformacionCliente : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        
        public btInformacionCliente()
        {
            //Codi Inicialització dels botons
            this.Text = "Información del cliente";
            this.Click += new System.EventHandler(this.btInformacionCliente_Click);
            if (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_series")) || brinoria.@global.EW_GLOBAL._EdicionPerfiles)
                this.Visible = true;
            else
                this.Visible = false;
            
        }
        private object _oDocumento;
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        /// <summary>
        /// Set on every click from _Documento, so it reflects the document at click time.
        /// </summary>
        public Cliente _Cliente;
        public void btInformacionCliente_Click(object sender, System.EventArgs e)
        {

            // Dynamic access: _Documento must expose _Cabecera._oCliente, or this throws at run
            // time.
            this._Cliente = ((dynamic)this._Documento)._Cabecera._oCliente;
            // Values other than 0, 1 and 2 open nothing.
            switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
            {
                case 0:
                case 1:
                    //VFP
                    string lcCodigo = string.Empty;
                    // Passes an empty code when there is no client or no code.
                    if (this._Cliente != null && this._Cliente._Codigo != null && !string.IsNullOrEmpty(this._Cliente._Codigo))
                        lcCodigo = this._Cliente._Codigo;
                    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("BUSCCLI", new object[] { lcCodigo });
                    break;
                case 2:
                    //Form
                    var loInformacionCliente = new frmInformacionCliente(this._Cliente);
                    loInformacionCliente._ShowDialog();
                    break;
            }
        }

    }
}
