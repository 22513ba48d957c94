/*
 * Holds a set of paired origin and destination values as plain get/set properties, with no
 * validation and no links between them. It has four strings that start empty, four dates that
 * start at DateTime.MinValue, and a year kept as text. Callers fill in whichever values they need
 * before handing the object on, and nothing here enforces an order of assignment.
 */
using System;

namespace CallaBex.S50.NuevoEjercicio
{
    public class _Ejercicio
    {
        #region "Variables"
        
        /// <summary>
        /// Strings start as empty rather than null, so a read returns null only if a caller assigns
        /// null.
        /// </summary>
        private string _cEjerOrigen = "";
        public string _EjerOrigen
        {
            get { return _cEjerOrigen; }
            set { _cEjerOrigen = value; }
        }

        private string _cEjerDestino = "";
        public string _EjerDestino
        {
            get { return _cEjerDestino; }
            set { _cEjerDestino = value; }
        }

        private string _cBDOrigen = "";
        public string _BdOrigen
        {
            get { return _cBDOrigen; }
            set { _cBDOrigen = value; }
        }

        private string _cBdDestino = "";
        public string _BdDestino
        {
            get { return _cBdDestino; }
            set { _cBdDestino = value; }
        }

        //EJER FECHA
        private DateTime _dFechaIniOrigen = DateTime.MinValue;
        public DateTime _FechaIniOrigen
        {
            get { return _dFechaIniOrigen; }
            set { _dFechaIniOrigen = value; }
        }

        /// <summary>
        /// Every date defaults to DateTime.MinValue, so an unset date can be detected by comparing
        /// against it; nothing checks that a start date precedes its end date.
        /// </summary>
        private DateTime _dFechaFinOrigen = DateTime.MinValue;
        public DateTime _FechaFinOrigen
        {
            get { return _dFechaFinOrigen; }
            set { _dFechaFinOrigen = value; }
        }

        private DateTime _dFechaIniDestino = DateTime.MinValue;
        public DateTime _FechaIniDestino
        {
            get { return _dFechaIniDestino; }
            set { _dFechaIniDestino = value; }
        }

        private DateTime _dFechaFinDestino = DateTime.MinValue;
        public DateTime _FechaFinDestino
        {
            get { return _dFechaFinDestino; }
            set { _dFechaFinDestino = value; }
        }

        /// <summary>
        /// Taken from the local clock's year when the instance is constructed, and then fixed
        /// unless a caller sets it.
        /// </summary>
        private string _cEjerFecha = DateTime.Now.Year.ToString();
        public string _EjerFecha
        {
            get { return _cEjerFecha; }
            set { _cEjerFecha = value; }
        }

        #endregion

    }
}
