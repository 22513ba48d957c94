/*
 * Operation types for accounting entries, with sparse values. 0 has an empty label, 5 is insurance
 * premiums, and 14 is consideration received.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoOperacionAsientos
    {
        [Description("")]
        Op0 = 0,
        [Description("Primas de seguros")]
        PrimasSeguros = 5,
        [Description("Contraprestaciones recibidas")]
        ContraprestacionesRecibidas = 14
    }
}
