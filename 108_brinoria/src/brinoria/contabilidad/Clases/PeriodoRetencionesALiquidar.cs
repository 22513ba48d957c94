/*
 * Holds the settings of one withholding period to settle: year, period, end dates, first page
 * numbers and a seat field.
 */
using System;

namespace brinoria.contabilidad.Clases
{
    public class PeriodoRetencionesALiquidar
    {
        #region "DECLARACION PROPIEDADES"
        public int _EjerPeriodo { get; set; }
        public int _Periodo { get; set; }
        public DateTime? _FinPeriodoReper { get; set; }
        public int _PrimPagReper { get; set; }
        public DateTime? _FinPeriodoSopor { get; set; }
        public int _PrimPagSopor { get; set; }
        public int _PrimPagComunit { get; set; }
        /// <summary>
        /// DefaultValue does not initialize the property, so it stays null until it is assigned.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Asi_Ret { get; set; }
        #endregion
    }
}
