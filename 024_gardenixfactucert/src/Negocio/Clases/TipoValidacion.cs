/*
 * Validation outcome; Error is 0 and Correcto is 1, so default(TipoValidacion) is Error.
 */
using System.ComponentModel;


namespace gardenix.factucert.Negocio.Clases
{   
        public enum TipoValidacion
        {
            [Description("Error")]Error,
            [Description("Correcto")]Correcto
        }
}
