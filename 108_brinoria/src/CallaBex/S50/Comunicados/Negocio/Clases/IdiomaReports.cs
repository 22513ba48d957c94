/*
 * Holds the report templates of one language and report type as DataRows, and picks which of them
 * is the default. Assigning _Reports stores the rows and selects the default row at once;
 * _CodigoReportDefecto and _NombreReportDefecto read that cached row and recompute it if it is
 * still null. The default comes from sorting on PREDET_TIPO and then PREDET, both descending, so a
 * row flagged for the current communication type beats the general default. Setting
 * _CodigoReportDefecto rewrites PREDET_TIPO on the shared rows so that only the chosen ID is
 * flagged.
 */
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class IdiomaReports
    {
        private string _cIdioma;
        private string _cNombreIdioma;
        private int _nTipoReport;
        private List<DataRow> _oListRows;
        private DataRow _oRowDefecto;
        /// <summary>
        /// Projects each row to a code (ID) and name (NOMBRE_REPORT) pair and copies the pairs into
        /// a new table.
        /// </summary>
        internal DataTable _DataTableReports()
        {
            DataTable loData = new DataTable();
            loData = _Reports.Select(loRow => new { _Codigo = System.Convert.ToInt32(loRow["ID"]), _Nombre = System.Convert.ToString(loRow["NOMBRE_REPORT"]) })
                .__CopyToDataTable();
            return loData;
        }
        /// <summary>
        /// Same projection as _DataTableReports, limited to rows whose ID equals
        /// _CodigoReportDefecto.
        /// </summary>
        internal object _DataTableReportsDefecto()
        {
            DataTable loData = new DataTable();

            loData = _Reports.Where(loRow => System.Convert.ToInt32(loRow["ID"]) == this._CodigoReportDefecto)
                .Select(loRow => new { _Codigo = System.Convert.ToInt32(loRow["ID"]), _Nombre = System.Convert.ToString(loRow["NOMBRE_REPORT"]) })
                .__CopyToDataTable();
            return loData;
        }
        public IdiomaReports()
        {

        }
        public IdiomaReports(string tcCodigoIdioma, string tcNombreIdioma, int tnTipo)
        {
            _CodigoIdioma = tcCodigoIdioma;
            _NombreIdioma = tcNombreIdioma;
            _nTipoReport = tnTipo;
        }
        public int _TipoReport
        {
            get
            {
                return _nTipoReport;
            }
            set
            {
                _nTipoReport = value;
            }
        }
        public string _CodigoIdioma { get; internal set; }
        public string _NombreIdioma { get; internal set; }
        /// <summary>
        /// With no rows assigned, the default row stays null and reading the name throws a
        /// NullReferenceException.
        /// </summary>
        public string _NombreReportDefecto
        {
            get
            {
                if (_oRowDefecto == null)
                {
                    _oRowDefecto = _GetReportDefecto(_oListRows);
                }
                return Convert.ToString(_oRowDefecto["NOMBRE_REPORT"]);
            }
        }
        public int _CodigoReportDefecto
        {
            get
            {
                if (_oRowDefecto == null)
                {
                    _oRowDefecto = _GetReportDefecto(_oListRows);
                }
                return System.Convert.ToInt32(_oRowDefecto["ID"]);
            }
            // A positive code sets PREDET_TIPO to 0 on every row and to 1 on the row with that ID,
            // which makes that row the default. A code of 0 or less leaves the flags unchanged and
            // only recomputes the default.
            set
            {
                _oRowDefecto = _GetReportDefecto(_Reports, value);
            }
        }
        /// <summary>
        /// Example: if ID 3 has PREDET_TIPO 0 and PREDET 1, and ID 5 has PREDET_TIPO 1 and PREDET
        /// 0, the result is ID 5, because PREDET_TIPO is compared first. If both rows have
        /// PREDET_TIPO 0, ID 3 wins on PREDET. Returns null when there are no rows.
        /// </summary>
        private System.Data.DataRow _GetReportDefecto(List<DataRow> toList, int toCodigo = 0)
        {
            DataRow loRow = null;
            if (_Reports != null && _Reports.Count > 0)
            {
                if (toCodigo > 0)
                {
                    _Reports.ForEach(loF => { loF["PREDET_TIPO"] = 0; });

                    _Reports.Where(loF => System.Convert.ToInt32(loF["ID"]) == toCodigo).FirstOrDefault()["PREDET_TIPO"] = 1;
                }
                loRow = _Reports.OrderByDescending(loReport => System.Convert.ToInt32(loReport["PREDET_TIPO"])).ThenByDescending(loReport => System.Convert.ToInt32(loReport["PREDET"])).First();
            }
            return loRow;
        }

        /// <summary>
        /// ReportTemplatesComunicados sets this when it groups the query rows; each assignment
        /// recomputes the default.
        /// </summary>
        internal List<DataRow> _Reports
        {
            get
            {
                return _oListRows;
            }
            set
            {
                _oListRows = value;
                _oRowDefecto = _GetReportDefecto(_oListRows);
            }
        }
    }
}
