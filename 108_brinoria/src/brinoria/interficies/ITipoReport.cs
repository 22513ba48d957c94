/*
 * Report type with a read-only code, description and base report, plus a settable
 * _CrearRegistroDefecto flag.
 */
using brinoria.reports;

namespace brinoria.interficies
{
    public interface ITipoReport
    {
        int _Codigo { get; }
        string _Descripcion { get; }
        string _ReportBase { get; }
        bool _CrearRegistroDefecto { get; set; }
    }
}
