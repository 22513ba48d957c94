/*
 * Plain data holder for one period, keyed by the year and period integers, with two optional end
 * dates, three more integers and four string fields, and no logic of its own.
 */
using System;
using System.ComponentModel;

namespace brinoria.contabilidad.Clases
{
    public class PeriodoIvaALiquidar
    {
        public int _EjerPeriodo { get; set; }
        public int _Periodo { get; set; }
        /// <summary>
        /// Nullable, so a period can carry no end date here.
        /// </summary>
        public DateTime? _FinPeriodoReper { get; set; }
        public int _PrimPagReper { get; set; }
        public DateTime? _FinPeriodoSopor { get; set; }
        public int _PrimPagSopor { get; set; }
        public int _PrimPagComunit { get; set; }

        /// <summary>
        /// DefaultValue is only metadata for designers and serializers and does not initialize the
        /// property, so these four strings start as null, not "".
        /// </summary>
        [DefaultValue("")]
        public string _Asi_Iva { get; set; }
        [DefaultValue("")]
        public string _Asi_Recc { get; set; }
        [DefaultValue("")]
        public string _Asi_Igic { get; set; }
        [DefaultValue("")]
        public string _Asi_Recc_Igic { get; set; }

    }
}
