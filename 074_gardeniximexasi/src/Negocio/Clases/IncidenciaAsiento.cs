/*
 * Holds the data of an incidence tied to one entry: _Asiento, _Fecha, the _Debe and _Haber
 * amounts, and the line incidences grouped under it. It extends IncidenciaBase with plain get/set
 * properties over private fields.
 */
using brinoria.contabilidad.Clases;
using System;
using System.Collections.Generic;

namespace gardenix.imexasi.Negocio.Clases
{
    public class IncidenciaAsiento : IncidenciaBase
    {
        int _nAsiento;
        DateTime _dFecha;
        decimal _nDebe;
        decimal _nHaber;
        /// <summary>
        /// This list starts empty, so callers can add line incidences without assigning a list
        /// first.
        /// </summary>
        List<IncidenciaLineaAsiento> _oIncidenciasAsiento = new List<IncidenciaLineaAsiento>();

        public int _Asiento
        {
            get { return _nAsiento; }
            set { _nAsiento = value; }
        }
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }
        public decimal _Debe
        {
            get { return _nDebe; }
            set { _nDebe = value; }
        }
        public decimal _Haber
        {
            get { return _nHaber; }
            set { _nHaber = value;}
        }
        public List<IncidenciaLineaAsiento> _IncidenciasLineasAsiento
        {
            get { return _oIncidenciasAsiento; }
            set { _oIncidenciasAsiento = value; }
        }
        public IncidenciaAsiento() { }
    }
}
