/*
 * Declares access to report templates: the database name, the list of report types, templates per
 * company with an optional language, the report path, and a TPV report built from a type, a file
 * and a document.
 */
using System.Collections.Generic;
using ewbase = brinoria.ewbase;

namespace brinoria.interficies
{
    public interface IConfigReportTemplates 
    {

        string _DB { get; }

        List<ITipoReport> _ListadoTiposReport { get; }

        ewbase.ReportTemplatesBase _GetReportTemplates(string tcEmpresa);
        ewbase.ReportTemplatesBase _GetReportTemplates(string tcEmpresa, string tcIdioma);
        brinoria.reports.BaseReportPath _GetReportPath();
        ewbase.Clases.ReportTPV _GetReportTPV(int tnTipo, string tcFichero, object toDoc);
    }
}
