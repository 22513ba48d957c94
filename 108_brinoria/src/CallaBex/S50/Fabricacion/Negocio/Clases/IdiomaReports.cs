/*
 * Holds one language's report rows for a report type and picks one row as the default. Assigning
 * the row list recomputes the cached default row, while the default code and name getters
 * recompute it only while it is null. The default is the first row after sorting by PREDET_TIPO,
 * then PREDET, both descending. Setting the default code rewrites PREDET_TIPO on the rows before
 * the sort runs again.
 */
namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    using brinoria.listados.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class IdiomaReports
    {
        public int _TipoReport
        {
            get { return _nTipoReport; }
            set { _nTipoReport = value; }
        }
        public string _CodigoIdioma { get; internal set; }
        public string _NombreIdioma { get; internal set; }
        public string _NombreReportDefecto
        {
            get
            {
                if (_oRowDefecto == null)
                    _oRowDefecto = _GetReportDefecto(_oListRows);
                return System.Convert.ToString(_oRowDefecto["NOMBRE_REPORT"]);
            }
        }
        public int _CodigoReportDefecto
        {
            get {   
                if (_oRowDefecto == null)
                    _oRowDefecto = _GetReportDefecto(_oListRows);
                return Convert.ToInt32(_oRowDefecto["ID"]);
            }
            set {
                // A value of zero or less leaves the PREDET_TIPO flags untouched, so the existing
                // flags decide the default.
                _oRowDefecto = _GetReportDefecto(_Reports, value);    
            }
        }

        private string _cIdioma;
        private string _cNombreIdioma;
        private int _nTipoReport;
        private List<DataRow> _oListRows;
        private DataRow _oRowDefecto;

        internal DataTable _DataTableReports()
        {
            return _Reports
                .Select(loRow => new { _Codigo = Convert.ToInt32(loRow["ID"]),
                    _Nombre = Convert.ToString(loRow["NOMBRE_REPORT"]) })
                .__CopyToDataTable();
        }

        internal object _DataTableReportsDefecto()
        {
            // Keeps the rows whose ID matches the current default code, projected to code/name
            // pairs.
            return _Reports
                .Where(loRow => Convert.ToInt32(loRow["ID"]) == _CodigoReportDefecto)
                .Select(loRow => new { _Codigo = Convert.ToInt32(loRow["ID"]),
                    _Nombre = Convert.ToString(loRow["NOMBRE_REPORT"]) })
                .__CopyToDataTable();
        }

        /// <summary>
        /// Returns null when the list is null or empty. Example: ID 5 has PREDET 1 and ID 7 has
        /// PREDET 0. Code 7 flags row 7, and row 7 wins. Code 9 clears every flag, so row 5 wins on
        /// PREDET.
        /// </summary>
        private DataRow _GetReportDefecto(List<DataRow> toList, int toCodigo = 0)
        {
            DataRow row = null;
            if (_Reports != null && _Reports.Count > 0)
            {
                if (toCodigo > 0)
                {
                    // Flags are cleared on the row objects themselves, so at most one row is left
                    // with PREDET_TIPO set to 1.
                    _Reports.ForEach(f => f["PREDET_TIPO"] = 0);
                    DataRow loRowCodigo = _Reports.Where(f => Convert.ToInt32(f["ID"]) == toCodigo ).FirstOrDefault();
                    if (loRowCodigo != null)
                        loRowCodigo["PREDET_TIPO"] = 1; 
                }

                row = _Reports.OrderByDescending(loRowReport => Convert.ToInt32(loRowReport["PREDET_TIPO"]))
			        .ThenByDescending(loRowReport => Convert.ToInt32(loRowReport["PREDET"])).First();
            }
            return row;
        }

        public IdiomaReports() { }
        public IdiomaReports(string tcCodigoIdioma, string tcNombreIdioma, int tnTipo)
        {
            _cIdioma = tcCodigoIdioma;
            _cNombreIdioma = tcNombreIdioma;
            _CodigoIdioma = tcCodigoIdioma;
            _NombreIdioma = tcNombreIdioma;
            _nTipoReport = tnTipo;
        }

        internal List<DataRow> _Reports
        {
            get { return _oListRows; }
            set
            {
                this._oListRows = value;
                // Replacing the list drops any default chosen for the previous list.
                this._oRowDefecto = _GetReportDefecto(this._oListRows);
            }
        }
    }
}
