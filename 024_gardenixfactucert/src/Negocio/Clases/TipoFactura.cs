/*
 * Certified or not; Certificada is 0, so default(TipoFactura) is Certificada.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Clases
{
    public enum TipoFactura
    {
        [Description ("Certificada")]Certificada,

        [Description ("NoCertificada")]NoCertificada
    }
}
