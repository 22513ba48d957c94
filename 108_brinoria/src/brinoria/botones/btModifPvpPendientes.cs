using System;
using System.Collections.Generic;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Botón de acceso a Modificaciones de PVP pendientes.
    /// </summary>
    public class btModifPvpPendientes : ewbutton
    {
        /// <summary>
        /// These rates are passed unchanged to the pending changes form. The list reference is
        /// kept, not copied.
        /// </summary>
        private List<string> _lstTarifas;
        /// <summary>
        /// Delegado previo al click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        /// <summary>
        /// Delegado posterior al click.
        /// </summary>
        public delegate void _Click_After_Handler(bool tlOk);
        /// <summary>
        /// Evento previo al click.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Evento posterior al click.
        /// </summary>
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Constructor
        /// </summary>
        public btModifPvpPendientes(List<string> tlstTarifas)
        {
            _lstTarifas = tlstTarifas;
            _Tooltip = "Consulta de cambios de PVP pendientes de aplicar en las tarifas visualizadas.";
            this.Text = "Modificaciones PVP pendientes";
            this.Size = new System.Drawing.Size(190,40);
            // In design mode no handler is attached, so the designer never opens the form.
            if (!base.DesignMode)
                this.Click += new EventHandler(btModifPvpPendientes_Click);
        }

        /// <summary>
        /// Evento al hacer click sobre el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btModifPvpPendientes_Click(object sender, EventArgs e)
        {
            // This starts false, so _Click_After receives false unless a _Click_Before handler
            // sets it to true. Nothing here cancels the dialog.
            bool lbClickOk = false;
            if (_Click_Before != null)
                _Click_Before(ref lbClickOk);

            frmModifPvpPendientes frmModifPvpPendientes = new frmModifPvpPendientes(false, _lstTarifas);
            frmModifPvpPendientes._ShowDialog();

            
            if (_Click_After != null)
                _Click_After(lbClickOk);
        }
    }
}
