/*
 * Gives the document kind when creating an invoice. Members are declared out of numeric order:
 * NoCertificada, listed third, is 0 and the default, Borrador is 1, Certificada 2 and
 * CertificadaTerceros 3.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoDocCrearFactura
    {
        [Description("Borrador")] Borrador = 1,
        [Description("Certificada")] Certificada = 2,
        [Description("No certificada/certificada otro software")] NoCertificada = 0,
        [Description("Certificada enviada terceros")] CertificadaTerceros = 3
    }
}
