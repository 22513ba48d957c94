/*
 * Unlocks parts of an existing on-account entries form when the shown document is a certified till
 * ticket that has no invoice yet. _Init runs PreparaFormulario, which casts the base form's _oForm
 * to frmEntregasCuenta and hooks its Shown event, but only while the FACTUCERT configuration is
 * active. When the form appears, FormEntregas_Shown checks the document and access level, then
 * enables the delete button and lets the user tick rows in the grid. The cast form is kept in
 * _oFormEntregas, and a null value there makes the Shown handler do nothing.
 */
using brinoria.formul;
using brinoria.docsven;
using brinoria.docventatpv;
using System;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.Documentos;
using FuctuCert = gardenix.factucert.Negocio.Clases.FunctionsFactuCert;
using brinoria.formul.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEntregasCuentaFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Stays null when the configuration is inactive or the cast fails.
        /// </summary>
        frmEntregasCuenta _oFormEntregas = null;

        public frmEntregasCuentaFactuCert(brinoria.interficies.IFormBase _toFormBase) : base(_toFormBase)
        { }
        ~frmEntregasCuentaFactuCert()
        {
            if (_oFormEntregas != null)
                _oFormEntregas.Shown -= new EventHandler(FormEntregas_Shown);

        }
        public override void _Init()
        {
            this.PreparaFormulario();
        }

        private void PreparaFormulario()
        {
            if (!FACTUCERT._FactuCertConfig._Activar) return;
            try
            {
                this._oFormEntregas = (frmEntregasCuenta)this._oForm;
                // Removing the handler before adding it keeps a single subscription if _Init runs
                // more than once.
                this._oFormEntregas.Shown -= new EventHandler(FormEntregas_Shown);
                this._oFormEntregas.Shown += new EventHandler(FormEntregas_Shown);
            }
            catch (Exception ex)
            {
                // After a failed cast the handler is not attached and the form keeps its default
                // behaviour.
                this._oFormEntregas = null;
                string sDebug = ex.Message;
            }
        }


        private void FormEntregas_Shown(object sender, EventArgs e)
        {
            // Every condition must hold, so a read-only or partial access level leaves the form
            // unchanged.
            if (_oFormEntregas != null &&
                _oFormEntregas._Documento != null &&
                this._oFormEntregas._NivelAcceso == _TiposAccesosPantalla.Completo &&
                this.IsTicketCertificadoSinFactura(this._oFormEntregas._Documento))
            {
                object ctrl = this._oFormEntregas._FindControl("ewbuttonBorrarEntregas");
                if (ctrl != null)
                    ((Button)ctrl).Enabled = true;

                object toCtrlGridEntregas = this._oFormEntregas._FindControl("ewgridEntregas");
                if (toCtrlGridEntregas != null)
                {
                    ((DataGridView)toCtrlGridEntregas).ReadOnly = false;
                    foreach (DataGridViewColumn toCol in ((DataGridView)toCtrlGridEntregas).Columns)
                    {
                        // Names are lowercased before comparing, so a column named "_SEL" also
                        // stays editable while every other column is read-only.
                        toCol.ReadOnly = toCol.Name.ToLower() != "_sel";
                    }
                }
            }
        }


        #region Functions

        private bool IsTicketCertificadoSinFactura(dynamic toDocumento)
        {
            bool bRet = false;
            IExtensionBase oExtensionBase = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);

            // A null, empty or whitespace-only _Factura on the header means no invoice has been
            // issued for the document.
            if (oExtensionBase is ExtensionAlbaranVenta && toDocumento is obveVanTPV && 
                String.IsNullOrWhiteSpace(toDocumento._Cabecera._Factura))
            {
                // The certified check applies only to a till document of the delivery-note type,
                // the only one whose extension is the delivery-note kind.
                if (toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta)
                    bRet = ((ExtensionAlbaranVenta)oExtensionBase)._IsTicketCERTIFICADO();
            }

            return bRet;
        }
        #endregion
    }
}
