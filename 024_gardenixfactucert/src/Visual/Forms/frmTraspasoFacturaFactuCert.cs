/*
 * Keeps the ewchkContabilizarFactura checkbox of the invoice transfer form unticked whenever
 * FACTUCERT.SerieNoCertificada returns false for the source document's series. _Init stores the
 * series letter, clears the box, and hooks both its CheckedChanged event and the Accept button's
 * OnClickBefore event. As a result, the box is reset whether the user ticks it or it is ticked at
 * the moment of accepting. Warnings appear only after the form reports _loadCompletado.
 */
using brinoria.botones;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmTraspasoFacturaFactuCert : frmBaseFactuCert
    {
        protected frmTraspasoFactura _oFormMiClase;
        protected ewcheckbox _checkContabilizar;
        protected btDocAceptar _btDocAceptar;
        protected string _letra;

        public frmTraspasoFacturaFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            //Obtenemos los formularios y controles
            _oFormMiClase = (frmTraspasoFactura)_oForm;
            _checkContabilizar = (ewcheckbox)_oFormMiClase._FindControl("ewchkContabilizarFactura");
            // The letter is read once here, and both handlers compare against this stored value.
            _letra = _oFormMiClase._Documento._Letra;

            //Nos subscribimos a los eventos
            _oFormMiClase._Aceptar.OnClickBefore += EventoAceptar_OnClickBefore;

            if (_checkContabilizar != null)
            {
                // The box is cleared before the handler is attached, so this reset raises no
                // warning.
                _checkContabilizar.Checked = false;
                _checkContabilizar.CheckedChanged += EventoContabilizarFactura_CheckedChanged;
            }
        }

        private void EventoAceptar_OnClickBefore(object sender, EventArgs e)
        {
            // Unticking here, before acceptance goes ahead, means the invoice is still created but
            // without the box ticked.
            if (_checkContabilizar.Checked && !FACTUCERT.SerieNoCertificada(_letra))
            {
                if (_oFormMiClase._loadCompletado)
                {
                    FUNCTIONS._MessageBox("La serie del documento es certificable. Se creará la factura pero no se contabilizará",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // The box is also unticked when loading is not complete, but without a message.
                _checkContabilizar.Checked = false;
            }
        }

        private void EventoContabilizarFactura_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox oCheck = (ewcheckbox)sender;
            if (oCheck.Checked && !FACTUCERT.SerieNoCertificada(_letra))
            {
                if (_oFormMiClase._loadCompletado)
                {
                    string tipo;
                    // The message names the source as pedido, presupuesto or documento, depending
                    // on the document's runtime type.
                    if (_oFormMiClase._Documento is obveVanPED)
                    {
                        tipo = "pedido";
                    }else if (_oFormMiClase._Documento is obveVanPRESUP)
                    {
                        tipo = "presupuesto";
                    }
                    else
                    {
                        tipo = "documento";
                    }
                    FUNCTIONS._MessageBox("No se puede contabilizar factura porque la serie del " + tipo + " es certificable." +
                    "\r\n\r\nSi factura el documento se creará una factura borrador que podrá contabilizar y certificar desde la propia factura o con el proceso de contabilización de facturas.", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                      MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // Unticking raises CheckedChanged again, but the guard then fails on an unticked
                // box, so the handler does not loop.
                oCheck.Checked = false;
            }
        }
    }
}
