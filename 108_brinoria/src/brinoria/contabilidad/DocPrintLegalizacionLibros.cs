/*
 * Prints a book legalization document by first asking the user, through a report action dialog,
 * how to print or export it, then printing with the chosen settings.
 */
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.contabilidad
{
  public class DocPrintLegalizacionLibros : DocPrint
  {
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public override bool _Print()
    {
      // A cancelled dialog makes this return true without printing; only after OK does the result
      // come from _PrintNET.
      return !this._Show_Print(1) || this._PrintNET();
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public override bool _Show_Print(int tnAbrirEn = 1)
    {
      brinoria.formul.Forms.frmReportAction actionForm = new brinoria.formul.Forms.frmReportAction();
      actionForm._ReportBase = _Documento._ReportBase;
      actionForm._Nombre = _Documento._Nombre;
      actionForm._Printer = _Printer;
      actionForm._ImpresionNormalMultiple = _ImpresionNormalMultiple;
      actionForm._UserControlAdicional = _UserControlAdicional;
      actionForm._PrinterCopies = System.Convert.ToInt16(_Numero_Copias);
      // The dialog is opened with CSV export and the colour option hidden, and edit mode offered.
      actionForm._MostrarExportacionCSV = false;
      actionForm._MostrarOpcionColores = false;

      actionForm._ShowEditMode = true;
      actionForm._ShowDialog();
      // Only on OK are the dialog's choices copied back onto this printer; on cancel the earlier
      // values stay.
      if (actionForm.DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        _Vista_Preliminar = actionForm._VistaPreliminar;
        _Ruta_Fichero = actionForm._FilePath;
        _Printer = actionForm._Printer;
        _Exportar = actionForm._Exportar;
        _EditMode = actionForm._EditMode;
        _FieldRandomBackColor = actionForm._FieldRandomBackColor;
        _Formato_exportacion = actionForm._FormatoExportacion;
        return true;
      }
      return false;
    }

    /// <summary>
    /// The document's _ReportBase and _Nombre are later passed to the dialog.
    /// </summary>
    public DocPrintLegalizacionLibros(IDocumentoImprimible toLegalizacion)
    {
      this._Documento = toLegalizacion;
    }
  }
}
