/*
 * Sources of an invoice number; the Description texts echo the member names, except SerieFactura,
 * which is described as Serie/Factura.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Clases
{
    public enum OrigenFactura
    {
        [Description("SinNumero")]SinNumero,

        [Description("Serie/Factura")]SerieFactura,

        [Description ("FacturaEx")]FacturaEx,

       [Description ("Documento")] Documento,

        [Description ("ValorXML")] ValorXML
    }
}
