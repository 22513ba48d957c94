/*
 * Classifies a third party as third party (1), operation recipient (2), or without type (0, the
 * default).
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoTercero
    {
        [Description("Tercero")]
        Tercero = 1,
        /// <summary>
        /// destinatario de operaciones
        /// </summary>
        [Description("Destinatario")]
        Destinatario = 2,
        [Description("")]
        SinTipo = 0,
    }
}
