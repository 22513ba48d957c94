/*
 * Third-party role, with every value set explicitly.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoTercero
    {
        [Description("Tercero")]
        Tercero = 1,
        [Description("Destinatario")]
        Destinatario = 2,
        /// <summary>
        /// Declared last yet valued 0, so it is the default.
        /// </summary>
        [Description("")]
        SinTipo = 0
    }
}
