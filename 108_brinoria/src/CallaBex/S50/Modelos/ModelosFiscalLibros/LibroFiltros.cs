using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros
{
    /// <summary>
    /// Clase que almacena los filtros aplicados a un libro
    /// </summary>
    public class LibroFiltros
    {
        private DateTime _dFechaMin;
        public DateTime _FechaMin
        {
            get
            {
                return this._dFechaMin;
            }
        }

        private DateTime _dFechaMax;
        public DateTime _FechaMax
        {
            get
            {
                return this._dFechaMax;
            }
        }

        private string _cNumeroPeriodo;
        public string _NumeroPeriodo
        {
            get
            {
                return this._cNumeroPeriodo;
            }
        }

        private List<string> _lstOpcionesFiltros;
        public List<string> _OpcionesFiltros
        {
            get
            {
                return this._lstOpcionesFiltros;
            }
        }

        private CallaBex.S50.Modelos.enumerados.TipoFiltroModelo _oFiltro;
        public CallaBex.S50.Modelos.enumerados.TipoFiltroModelo _Filtro
        {
            get
            {
                return this._oFiltro;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroFiltros()
        {
            // An unset date is DateTime.MinValue rather than a nullable, so callers test against
            // MinValue to tell "no limit" from a real date. The filter field keeps the enum's
            // default value.
            this._dFechaMin = DateTime.MinValue.Date;
            this._dFechaMax = DateTime.MinValue.Date;
            this._cNumeroPeriodo = string.Empty;
            this._lstOpcionesFiltros = new List<string>();
        }

        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="tdFechaMin">Fecha mínima</param>
        /// <param name="tdFechaMax">Fecha máxima</param>
        /// <param name="tcNumeroPeriodo">Número de periodo</param>
        /// <param name="toFiltro">Filtro seleccionado</param>
        public LibroFiltros(DateTime tdFechaMin, DateTime tdFechaMax, string tcNumeroPeriodo, CallaBex.S50.Modelos.enumerados.TipoFiltroModelo toFiltro)
        {
            this._dFechaMin = DateTime.MinValue.Date;
            this._dFechaMax = DateTime.MinValue.Date;
            this._cNumeroPeriodo = string.Empty;
            this._lstOpcionesFiltros = new List<string>();

            // The defaults written above are all overwritten here. The option list holds only the
            // text of the chosen filter, so it always has exactly one entry.
            this._dFechaMin = tdFechaMin;
            this._dFechaMax = tdFechaMax;
            this._cNumeroPeriodo = tcNumeroPeriodo;
            this._lstOpcionesFiltros = new List<string>();
            this._lstOpcionesFiltros.Add(toFiltro.ToString());
            this._oFiltro = toFiltro;
        }

        /// <summary>
        /// Control para saber si un objeto LibroFiltros es igual a la clase instanciado
        /// </summary>
        /// <param name="toLibroFiltros">Objeto LibroFiltros a revisar</param>
        /// <returns>Devuelve true si los objetos son iguales y false en caso contrario</returns>
        public bool _IsEqual(LibroFiltros toLibroFiltros)
        {
            // Only the dates, the period number and the filter take part in the comparison. The
            // option list is left out, and period numbers are compared as strings with exact case.
            if (toLibroFiltros == null)
                return false;

            return this._dFechaMin == toLibroFiltros._FechaMin && this._dFechaMax == toLibroFiltros._FechaMax && this._cNumeroPeriodo == toLibroFiltros._NumeroPeriodo && this._oFiltro == toLibroFiltros._Filtro;
        }
    }
}
