/*
 * Lists causes of a non-subject operation. Nada is 0 and so is the default, and the other two
 * members carry the texts shown.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum CausaOperacionNoSujetaModelos
    {
        [Description("")]
        Nada,
        [Description("No sujeción por artículo 7, 14, otros")]
        NoSujecionArticulo,
        [Description("No sujetas en el TAI por reglas de localización")]
        NoSujetasTAI
    }
}
