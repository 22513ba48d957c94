/*
 * Whether an invoice is corrective and, if so, with or without data; values run 0 to 2, and
 * NoRectificativa is the default.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoFacturaRectificativaDatos
    {
        [Description("No rectificativa")]
        NoRectificativa,
        [Description("Rectificativa con datos")]
        RectificativaConDatos,
        [Description("Rectificativa sin datos")]
        RectificativaSinDatos
    }
}
