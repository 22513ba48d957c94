/*
 * Standard ledger accounts. Each is tied through its Description to a short key beginning wc_
 * rather than to a readable label.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// No value is explicit, so the members run 0 to 22 in declaration order. Inserting a member
    /// renumbers all that follow, and any stored number depends on this order.
    /// </summary>
    public enum eCuentasEstandar
    {
        [Description("wc_acreed")]
        Acreedores,
        [Description("wc_ctaent")]
        AnticipoDeClientes,
        [Description("wc_anticiprem")]
        AnticipoDeRemuneraciones,
        [Description("wc_ctaentp")]
        AnticipoDeProveedores,
        [Description("wc_cliente")]
        Clientes,
        [Description("wc_clidudco")]
        Clientesdedudosocobro,
        [Description("wc_clivarios")]
        Clientesvarios,
        [Description("wc_deudor")]
        Deudores,
        [Description("wc_hpubacre")]
        HPacreedora,
        [Description("wc_hpubdeud")]
        HPdeudora,
        [Description("wc_proveed")]
        Proveedores,
        [Description("wc_ctaivadec")]
        IVAnodeducible,
        [Description("wc_ivarep")]
        IVArepercutido,
        /// <summary>
        /// Each criteriodecaja member follows its ordinary counterpart, except in the two surcharge
        /// (Recargo) pairs, where the criteriodecaja member comes first.
        /// </summary>
        [Description("wc_pendevrep")]
        IVArepercutidocriteriodecaja,
        [Description("wc_ivasop")]
        IVAsoportado,
        [Description("wc_pendedsop")]
        IVAsoportadocriteriodecaja,
        [Description("wc_recrepcdev")]
        Recargorepercutidocriteriodecaja,
        [Description("wc_recrep")]
        Recargorepercutido,
        [Description("wc_recsopcdev")]
        Recargosoportadocriteriodecaja,
        [Description("wc_recsop")]
        Recargosoportado,
        [Description("wc_remupenpag")]
        Remuneracionespendientesdepago,
        [Description("wc_retreper")]
        Retencionrepercutida,
        [Description("wc_retsopor")]
        Retencionsoportada
    }
}
