/*
 * Plain data holder for one payment-schedule entry of a client invoice, with no behaviour besides
 * its default values.
 */
using brinoria.usuario.Clases;
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SincroPreviClDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Cliente { get; set; } = string.Empty;
        public string Factura { get; set; } = string.Empty;
        public int Orden { get; set; }
        /// <summary>
        /// Dates default to DateTime.MinValue rather than null, so an unset date is
        /// indistinguishable from that value.
        /// </summary>
        public DateTime Cobro { get; set; } = DateTime.MinValue;
        public int Periodo { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporteDiv { get; set; }
        public decimal Cambio { get; set; }
        public int Impagado { get; set; }
        public bool Efectivo { get; set; }
        public bool Domibanc { get; set; }
        public string Concepto { get; set; } = "";
        public string Divisa { get; set; } = "";
        public string Banco { get; set; } = "";
        public string GUID_ID { get; set; } = string.Empty;
        public DateTime Created { get; set; } = DateTime.MinValue;
        public DateTime Modified { get; set; } = DateTime.MinValue;
        public string FraeFPag { get; set; } = "";
        /// <summary>
        /// Defaults to 1 unless set by the caller; every other numeric field starts at zero.
        /// </summary>
        public int CSB34 { get; set; } = 1;

        public SincroPreviClDTO()
        {

        }
    }


}
