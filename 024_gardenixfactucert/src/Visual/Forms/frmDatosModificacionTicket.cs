// Written from its callers (TabDocAddonVenta, LibroEmitidasCertificadas, frmEntregaFactuCert): the
// ticket counterpart of frmDatosModificacionFactura. It is 108's cash-collection form on the ticket
// (callers set _CobrosCaja), which frmEntregaFactuCert extends with the ticket's data controls but
// does not hook for certification; accepting saves the data edited in those controls and certifies
// the ticket again, as frmDatosModificacionFactura does for invoices.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.tpv.Forms;
using gardenix.factucert.Negocio.Documentos;

namespace gardenix.factucert.Visual.Forms
{
    public class frmDatosModificacionTicket : frmCobrosCaja
    {
        private readonly dynamic _oDocumento;
        private readonly TipoAccion _oTipoAccion;

        public enum TipoAccion
        {
            [Description("Modificar y certificar")]
            ModificarCertificar,
            [Description("Modificar ticket enviado")]
            ModificarTicketEnviado
        }

        public frmDatosModificacionTicket(object toDocumento, TipoAccion toTipoAccion = TipoAccion.ModificarCertificar) : base()
        {
            _oDocumento = toDocumento;
            _oTipoAccion = toTipoAccion;
            Name = nameof(frmDatosModificacionTicket);
            Text = toTipoAccion.__GetDescription();
        }

        protected override void _DoAceptar()
        {
            if (_oTipoAccion == TipoAccion.ModificarTicketEnviado &&
                DialogResult.Yes != FUNCTIONS._MessageBox($"Al aceptar, el registro del documento quedará marcado como modificado y en el próximo envío se enviará la modificación de este.{Environment.NewLine}{Environment.NewLine}¿Desea continuar y marcar el registro como modificado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (!_SaveCustomUserControls()) return;
            string lcError = "";
            ExtensionAlbaranVenta loExtension = _oDocumento._Addons[FACTUCERT._NombreAddOn] as ExtensionAlbaranVenta;
            if (loExtension != null && !loExtension._ReCertificarTicket(out lcError) && !string.IsNullOrWhiteSpace(lcError))
            {
                FUNCTIONS._MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
