/*
 * Holds one invoice row as plain mutable properties: invoice, date, customer code and name,
 * currency, two amounts and a selection flag.
 */
using System;

namespace brinoria.docsven.Clases
{
    public class DatosFraElectronica
    {
        public string Factura { get; set; }
        public DateTime Fecha { get; set; }
        public string Cliente { get; set; }
        public string Nombre_Cliente { get; set; }
        public string Divisa { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporteDiv { get; set; }
        public bool Sel { get; set; }
    }
}
