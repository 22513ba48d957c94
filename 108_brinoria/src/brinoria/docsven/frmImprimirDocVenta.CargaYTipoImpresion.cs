/*
 * Adapts the sales-document print form to single or multiple printing, and checks the
 * multiple-printing options before the form accepts. On load the form is configured and a
 * before-accept handler is attached. In Multiple mode, the document printer's extra user control
 * is hosted in the bulk-printing panel. The handler then requires both that control and the
 * mail/export panel to pass validation.
 */
using System;

using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;


using System.Windows.Forms;

namespace brinoria.docsven
{
    partial class frmImprimirDocVenta
    {
        private void _ConfiguraTipoImpresion()
        {
            IDocPrint loPrint = _oDocumento._DocPrint;

            if (_TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
                UserControl loControl = loPrint._UserControlAdicional;

                this.ewTableOpcionesMultiple.Visible = true;
                this.ewPanelImpresionMasiva.Visible = true;

                this.ewImpresionMasivaMail._RutaExportacion = this._RutaExportacion;

                if (loControl != null)
                {
                    this.ewPanelImpresionMasiva.Controls.Add(loControl);
                }

                // Lets the template be left empty in multiple mode; the tooltip explains which
                // template is used instead.
                printTemplateSelector._ValorVacio = true;
                printTemplateSelector._ToolTip = $"Si no se selecciona idioma ni plantilla, se utilizará la plantilla correspondiente al idioma del cliente {Environment.NewLine}y si no tiene definido un idioma se utilizará la plantilla predeterminada en la empresa";
            }
            else
            {
                // The form shrinks by the mail panel's height before the panel is hidden, so no
                // blank space is left.
                this.Height = this.Height - this.ewImpresionMasivaMail.Height;
                ewImpresionMasivaMail.Visible = false;
                this.ewTableOpcionesMultiple.Visible = false;
            }
        }

        private void FrmImprimirDocumentoVenta_Load(object sender, EventArgs e)
        {
            this._Configurar_Formulario();
            // The handler can stop acceptance by clearing the ref flag.
            this._Click_Before_Aceptar += FrmImprimirDocVenta__Click_Before_Aceptar;
        }

        private void FrmImprimirDocVenta__Click_Before_Aceptar(ref bool tlOk)
        {
            if (_TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
                IDocPrint loPrint = _oDocumento._DocPrint;

                // Only this control type is checked; any other extra control leaves tlOk as it was
                // passed in.
                if (loPrint._UserControlAdicional is brinoria.formul.UserControls.OpcionesAdicionalesImpresion)
                {
                    UserControl loControl = loPrint._UserControlAdicional;
                    tlOk = ((brinoria.formul.UserControls.OpcionesAdicionalesImpresion)loControl)._Valida();
                }
                // The non-short-circuit & means the mail panel's _Valida still runs after the
                // extra control has failed.
                tlOk = tlOk & ewImpresionMasivaMail._Valida();
            }
        }
    }
}
