/*
 * Stops payments on account from being invoiced from the customer maintenance form when the
 * company option for creating management invoices for them is off and the add-on is active. _Init
 * subscribes to the form's page-created event. When the payments-on-account tab is built, a click
 * check is attached to its invoice button. That check shows a message and cancels the click.
 */
using gardenix.factucert.Negocio;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmClientesFactuCert : frmBaseFactuCert
    {
        public frmClientesFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            FormMante _oFormMante = (FormMante)_oForm;
            // Only pages created after this subscription get the button check.
            _oFormMante._PageCreated += new FormMante.PageCreated_Handler(FrmClientesEntregasACuenta__PageCreated);

        }

        private void FrmClientesEntregasACuenta__PageCreated(System.Windows.Forms.TabPage tabpage, System.Windows.Forms.Control control)
        {
            if (tabpage.Name == "tpEntregasACuenta")
            {
                ewbutton _oBtFacturarEntrega = (ewbutton)_FindControl("ewbtFacturarEntrega");
                // If the tab has no such button, no handler is attached and clicks go through
                // unchecked.
                if (_oBtFacturarEntrega != null)
                {
                    _oBtFacturarEntrega.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(EwbtFacturarEntrega_OnClickInvalidate);
                }
            }
        }

        private void EwbtFacturarEntrega_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The global value is converted to a boolean, so only a true setting lets invoicing
            // proceed while the add-on is active.
            bool _lbCrearFacturaGestionEntregaCuenta = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_fac_ent_cli"));
            if (!_lbCrearFacturaGestionEntregaCuenta && _AddonActivado())
            {
                FUNCTIONS._MessageBox("Tiene activo Sistema de certificación en la configuración del Add-on Facturación certificada. Para facturar entregas a cuenta es necesario que active la opción de configuración de empresa ‘Crear facturas de gestión para entregas a cuenta desde la ficha de cliente’ ", _oForm._ObtenerText(false), MessageBoxButtons.OK,MessageBoxIcon.Hand);
                // Setting the ref flag tells the button to drop this click.
                tlCancel = true;
            }
        }
    }
}
