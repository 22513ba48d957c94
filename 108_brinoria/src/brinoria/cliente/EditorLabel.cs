using brinoria.reports;

namespace brinoria.cliente
{
    /// <summary>
    /// Written from its caller (DocPrintEtiquetasEnvioBase._Show_Print): the shipping-label
    /// designs and the output the print dialog opens on for each. The value is given to
    /// frmReportAction._Tipo, which reads it as a Report.ReportAction, so each member holds one.
    /// </summary>
    public enum EditorLabel : short
    {
        /// <summary>
        /// The simple design offers no edit mode, so its dialog opens on the print panel with
        /// the preview, the dialog's own default action.
        /// </summary>
        DisenoEditorEtiquetasEnvioSIMPLE = (short)Report.ReportAction.preview
    }
}
