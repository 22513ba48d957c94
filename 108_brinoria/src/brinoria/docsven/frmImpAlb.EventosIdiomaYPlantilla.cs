/*
 * Event handlers and setup for a print dialog form. Changing the language or template reloads the
 * last user action, and the sort combo marks which sort field is selected. Print-mode setup shows
 * or hides the bulk-printing and mail options. The "post collection" box can only stay checked
 * while "post invoice" is checked.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using CallaBex.FaceB2B;
using CallaBex.SII.Interfaces;
using System.Windows.Forms;
#pragma warning disable 0108

namespace brinoria.docsven
{
  public partial class frmImpAlb : FormPrintDialog
  {
    #region txtIdioma
    private void txtIdioma__Codigo_Cambiado()
    {
      _LoadLastUserAction(false, false);
    }
    #endregion

    #region Ordenar 
    private void cmbOrdenar_SelectedIndexChanged(object sender, EventArgs e)
    {
      CargarValorCmbOrdenacion();
    }

    /// <summary>
    /// Uses the invoice print settings when _nTipoImpresion is 2, and otherwise the document's own
    /// print settings. Each sort field's _Seleccionado is set true only for the combo's selected
    /// item, so every other field is cleared.
    /// </summary>
    private void CargarValorCmbOrdenacion()
    {
      ((List<CampoOrdenacion>)(_nTipoImpresion == 2 ? _oDocPrintFra._CamposOrdenacion : _Documento._DocPrint._CamposOrdenacion)).ForEach(x => x._Seleccionado = (x == (CampoOrdenacion)cmbOrdenar.SelectedItem));
    }
    #endregion

    #region Botones de selección de plantilla e idioma

    private void printTemplateSelector__CodigoIdiomaCambiado()
    {
      _LoadLastUserAction(false, false);
    }

    private void printTemplateSelector__CodigoCambiado()
    {
      // This is the only handler here that passes true as the second argument; both language
      // handlers pass false.
      _LoadLastUserAction(false, true);
    }
    #endregion

    #region Configuración de Tipo Impresion
    private void _ConfiguraTipoImpresion()
    {
      var _oDocPrint = ((IDocPrint)_oDocumento._DocPrint);
      _TipoImpresion = _oDocPrint._ImpresionNormalMultiple;

      // In multiple mode, the mail export panel and the multiple-options table are shown and wired
      // up.
      if (_TipoImpresion == ImpresionNormalMultiple.Multiple)
      {
        UserControl oCtrlAdicionalUsuario = _oDocPrint._UserControlAdicional;
        ewImpresionMasivaMail.Visible = true;
        ewImpresionMasivaMail._RutaExportacion = _RutaExportacion;

        ewTableOpcionesMultiple.Visible = true;
        // The optional extra user control is added to the bulk panel only when the print settings
        // supply one.
        if (oCtrlAdicionalUsuario != null)
        {
          ewPanelImpresionMasiva.Controls.Add(oCtrlAdicionalUsuario);
        }

        btDocAceptar1.Text = "Aceptar";

        printTemplateSelector._ValorVacio = true;
        printTemplateSelector._ToolTip = $"Si no se selecciona idioma ni plantilla, se utilizará la plantilla correspondiente al idioma del cliente {Environment.NewLine}y si no tiene definido un idioma se utilizará la plantilla predeterminada en la empresa";

        // Invoice printing is turned off for multiple printing.
        _PermitirImpresionFactura = false;
      }
      else
      {
        // Single mode only hides the panels and does not reset the template selector or
        // invoice-printing flag.
        ewImpresionMasivaMail.Visible = false;
        ewTableOpcionesMultiple.Visible = false;
      }
    }

    #endregion

    #region Opciones Multiples Control
    #region Contabilizar Cobro
    private void chContabilizarCobro_CheckedChanged(object sender, EventArgs e)
    {
      // Solo se puede marcar si la factura tiene marcada la contabilizacion
      if (chContabilizarCobro.Checked && !ContabilizarFacturaMarcado(chContabilizarCobro.Text.Trim()))
      {
        // Unchecking fires this handler again, but Checked is then false, so the check is skipped
        // and the handler does not loop.
        chContabilizarCobro.Checked = false;
      }
    }

    private bool ContabilizarFacturaMarcado(string tcMensaje)
    {
      if (!chContabilizarFactura.Checked)
      {
        _MessageBox("Para marcar la opción '" + tcMensaje.Trim() + "' debe estar marcada la opción 'Contabilizar factura'.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
        return false;
      }

      return true;
    }
    #endregion
    #endregion
  }
}
