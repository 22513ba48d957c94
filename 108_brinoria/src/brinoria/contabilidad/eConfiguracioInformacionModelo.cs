/*
 * Whether all movement under a tax code goes to one model block, IGIC or VAT; SinInformacion, 0,
 * means neither.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eConfiguracioInformacionModelo
    {
        [Description("")]
        SinInformacion,
        [Description("Todo el movimiento realizado en este código de IGIC irá a parar a este bloque")]
        TodoIGIC,
        [Description("Todo el movimiento realizado en este código de IVA irá a parar a este bloque")]
        TodoIVA
    }
}
