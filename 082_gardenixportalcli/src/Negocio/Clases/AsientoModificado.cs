/*
 * Read-only record built from one DataRow. The constructor reads the asiento, referencia, concepto
 * and fecha columns, trims the text values, and exposes them through getter-only properties.
 */
using System;
using System.Data;

namespace gardenix.portalcli.Negocio.Clases
{
    public class AsientoModificado
    {
        private string _cReferencia = string.Empty;
        private string _cConcepto = string.Empty;
        private int _nAsiento = 0;
        private DateTime _dFecha;
        private string _cEjercicio = string.Empty;
        public int _Asiento { get { return _nAsiento; } }
        public string _Concepto { get { return _cConcepto; } }
        public DateTime _Fecha { get { return _dFecha; } }
        public string _Referencia { get { return _cReferencia; } }
        public string _Ejercicio { get { return _cEjercicio; } }

        public AsientoModificado(DataRow toDataRow)
        {
            _nAsiento = Convert.ToInt32(toDataRow["asiento"]);
            _cReferencia = Convert.ToString(toDataRow["referencia"]).Trim();
            _cConcepto = Convert.ToString(toDataRow["concepto"]).Trim();
            _dFecha = Convert.ToDateTime(toDataRow["fecha"]);
            // The ejercicio column is optional. When the row's table has no such column, the value
            // stays an empty string instead of the lookup throwing.
            _cEjercicio = toDataRow.Table.Columns.Contains("ejercicio") ? Convert.ToString(toDataRow["ejercicio"]).Trim() : "";
        }
    }
}
