/*
 * Value-type bundle of the billing software's licence, NIF, name and version strings.
 */
using System;

namespace gardenix.factucert.Negocio.Clases
{
    public struct SoftwareFacturacionDTO
    {
        public string Licencia;
        public string Nif;
        public string Nombre;
        public string Version;
    }
}
