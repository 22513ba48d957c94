/*
 * Entity for a riesgo row. It holds EMPRESA and CLIENTE text and decimal amounts for PEDSERV,
 * ALBFACT, FACTPEN, FACTNEG, PREVIMP and EFECIMP, plus the common columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class riesgo
    {
        public string EMPRESA { get; set; }
        public string CLIENTE { get; set; }
        public decimal PEDSERV { get; set; }
        /// <summary>
        /// Every amount comes in two forms, plain and with a DIV suffix. Both are decimal and are
        /// set independently, so nothing here derives one from the other.
        /// </summary>
        public decimal PEDSERVDIV { get; set; }
        public decimal ALBFACT { get; set; }
        public decimal ALBFACTDIV { get; set; }
        public decimal FACTPEN { get; set; }
        public decimal FACTPENDIV { get; set; }
        public decimal FACTNEG { get; set; }
        public decimal FACTNEGDIV { get; set; }
        public decimal PREVIMP { get; set; }
        public decimal PREVIMPDIV { get; set; }
        public decimal EFECIMP { get; set; }
        public decimal EFECIMPDIV { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public DateTime CREATED { get; set; }
        public DateTime MODIFIED { get; set; }
    }
}
