/*
 * Lists the template kinds a communication can use, each labelled by its Description text;
 * Personalizada is declared first, so it is 0 and the default value.
 */
using System.ComponentModel;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public enum TipoPlantillaComunicados
    {
        [Description("Personalizada")]
        Personalizada,
        [Description("Circular modelo 347")]
        CircularModelo347,
        [Description("Carta autorización SEPA")]
        CartaAutorizacionSepa,
        [Description("RGPD/LOPDGDD")]
        RGPDLOPDGDD,
        [Description("Documentos")]
        Documentos,
        [Description("Listados")]
        Listados
    }
}
