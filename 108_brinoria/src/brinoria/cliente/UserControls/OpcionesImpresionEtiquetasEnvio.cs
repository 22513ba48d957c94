/*
 * Lets the user pick a report template and a copy count for shipping labels, writing each choice
 * straight into the DocPrintEtiquetasEnvioBase given to the constructor. _Initialize must run
 * after construction. It loads the company's templates into both selectors, shows only the
 * selector that matches _TipoImpresion and hooks the change events that keep the document's
 * template and copy count in step with the controls.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.ewbase.UserControls;
using brinoria.empresa;
using brinoria.@global;

namespace brinoria.cliente.UserControls {
  public partial class OpcionesImpresionEtiquetasEnvio : brinoria.formul.UserControls.OpcionesAdicionalesImpresion {

    private DocPrintEtiquetasEnvioBase _DocPrint;

    /// <summary>
    /// Número de copias.
    /// </summary>
    public int Copias { get; set; }


    /// <summary>
    /// Accesso a la ventana padre.
    /// </summary>
    private frmReportAction _Parent { get => (this.FindForm() is frmReportAction) ? (frmReportAction)this.FindForm() : null; }

    /// <summary>
    /// Private, so it only runs through the public constructor and _DocPrint is set before
    /// _Initialize reads it. Copies are whole numbers from 0 to 99.
    /// </summary>
    private OpcionesImpresionEtiquetasEnvio()
    : base() {
      InitializeComponent();
      txtCopias.DecimalPlaces = 0;
      txtCopias.Maximum = 99;
    }

    public OpcionesImpresionEtiquetasEnvio(DocPrintEtiquetasEnvioBase docprint)
    : this() {
      _DocPrint = docprint;
    }

    public override void _Initialize() {
      base._Initialize();
      var _Emp = EW_GLOBAL._Empresa;
      txtCopias.ValueChanged += TxtCopias_ValueChanged;

      txtReportSelectorEtiqueta._ReportTemplates = _Emp._ReportTemplates;
      txtReportSelectorHojaReparto._ReportTemplates = _Emp._ReportTemplates;

      // Type 0 uses the label selector and any other value uses the delivery-sheet one. The
      // current code is copied here so the document has a template even if the user never changes
      // the selection.
      if (_DocPrint._TipoImpresion == 0) {        
        PanelSeleccionFormatoHojaReparto.Visible = false;
        txtReportSelectorEtiqueta._CodigoCambiado += TxtReportSelectorEtiqueta__CodigoCambiado;
        _DocPrint._Template = txtReportSelectorEtiqueta._Codigo;
      } else {
        PanelSeleccionFormatoEtiqueta.Visible = false;
        txtReportSelectorHojaReparto._CodigoCambiado += TxtReportSelectorHojaReparto__CodigoCambiado;
        _DocPrint._Template = txtReportSelectorHojaReparto._Codigo;
      }
    }

    private void TxtReportSelectorHojaReparto__CodigoCambiado() {
      _DocPrint._Template = txtReportSelectorHojaReparto._Codigo;
    }

    private void TxtReportSelectorEtiqueta__CodigoCambiado() {
      _DocPrint._Template = txtReportSelectorEtiqueta._Codigo;
    }

    /// <summary>
    /// Example: choosing 3 sets the host form's printer copies and the document's copy count to 3.
    /// The 99 maximum keeps the value within Int16. Outside a frmReportAction, only the document is
    /// updated.
    /// </summary>
    private void TxtCopias_ValueChanged(object sender, EventArgs e) {
      if (_Parent != null)
        _Parent._PrinterCopies = Convert.ToInt16(txtCopias.Value);

      _DocPrint._Numero_Copias = Convert.ToInt32(txtCopias.Value);
    }
  }
}
