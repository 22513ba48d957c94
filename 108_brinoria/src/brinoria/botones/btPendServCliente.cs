/*
 * Opens the view of a customer's orders pending delivery for the document that hosts this button.
 * On click it checks the terminal, lets _Click_Before subscribers cancel through a ref flag, and
 * requires a non-blank customer code on the document header. The value from __Abrir_Formulario_En
 * then picks the target: 0 or 1 opens the VFP form "SERVIR" with code, name and currency and
 * raises _Click_After; 2 opens a .NET dialog; any other value does nothing.
 */
using System;
using brinoria.netvfp;

namespace brinoria.botones
{

    public class btPendServCliente : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Subscribers set tlOk to false to stop the click before any check on the customer runs.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;


        public dynamic _Documento // Objeto que representa el documento que contiene este boton
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        private dynamic _oDocumento;

        public string _Cliente;

        public btPendServCliente()
        {
            this.Text = "Pendientes de servir del cliente";

            this.Click += new EventHandler(this.btPendServCliente_Click);
            _ControlTerminalSeguridad = true;
        }

        public void btPendServCliente_Click(object sender, EventArgs e)
        {
            bool llOk = true;
            if (!_PermitirEnTerminalIndependiente(_Documento))
            { return; }

            if (_Click_Before != null) { _Click_Before(ref llOk); }
            if (llOk == true)
            {
                // Trim makes a code of only spaces count as missing.
                if (_oDocumento._Cabecera._oCliente._Codigo.Trim() == "")
                {
                    _oDocumento._MessageBox("No se ha especificado el cliente.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }
                int lnAbrirEn = brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
                if (lnAbrirEn == 0 || lnAbrirEn == 1)
                {

                    object[] loParam = new object[]{_oDocumento._Cabecera._oCliente._Codigo,
                        _oDocumento._Cabecera._oCliente._Campo("nombre"),
                        _oDocumento._Cabecera._Divisa}; // 1- Parámetros de entrada.

                    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("SERVIR", loParam, this.FindForm()); // 3- Abrir formulario en VFP.

                    // Receives the flag as left by the before handlers, which is always true at
                    // this point.
                    if (_Click_After != null) { _Click_After(llOk); }
                }
                else if (lnAbrirEn == 2)
                {
                    new brinoria.formul.Forms.frmPedidosPendientesServir(_oDocumento._Cabecera._oCliente)._ShowDialog();
                }
            }
        }
    }
}
