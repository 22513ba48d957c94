/*
 * Describes a report type by code, description and base report, exposed through ITipoReport. Only
 * _CrearRegistroDefecto can change after construction, and it starts as true.
 */
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class TipoReport : ITipoReport
    {
        private bool _bCrearRegistroDefecto = true;

        private int _nCodigo;
        public int _Codigo
        {
            get { return _nCodigo; }
        }

        private string _cDescripcion;
        public string _Descripcion
        {
            get { return _cDescripcion; }
        }

        private string _cReportBase;
        public string _ReportBase
        {
            get { return _cReportBase; }
        }

        public bool _CrearRegistroDefecto
        {
            get { return _bCrearRegistroDefecto; }
            set { _bCrearRegistroDefecto = value; }
        }

        /// <summary>
        /// Values are stored as given, with no trimming or null checks.
        /// </summary>
        public TipoReport(int tnCodigo, string tcDescripcion, string tcReportBase)
        {
            _nCodigo = tnCodigo;
            _cDescripcion = tcDescripcion;
            _cReportBase = tcReportBase;
        }
    }
}
