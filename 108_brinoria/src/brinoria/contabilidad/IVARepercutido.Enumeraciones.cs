/*
 * Two nested enumerations of the partial IVARepercutido class, one for the listing type and one
 * for the date type.
 */
namespace brinoria.contabilidad
{
    public partial class IVARepercutido : IVA
    {

        /// <summary>
        /// Internal, so other code in the assembly can use it; the date enum is private to this
        /// class.
        /// </summary>
        internal enum eTipoListadoIva
        {
            Normal = 0,
            Oficial = 1
        }

        // FormatoFecha
        private enum eTipoFecha
        {
            Expedicion = 0,
            Operacion = 1
        }
    }
}
