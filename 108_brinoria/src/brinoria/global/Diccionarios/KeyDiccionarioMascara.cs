/*
 * Keys for the mask dictionary, with CS1591 warnings about missing XML comments turned off across
 * the enum.
 */
#pragma warning disable 1591

namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// KeyDiccionarioMascaras
    /// </summary>
    public enum KeyDiccionarioMascara
    {
        /// <summary>
        /// Values are implicit, starting at 0 here. Inserting a member anywhere but the end
        /// renumbers every later key.
        /// </summary>
        wc_grantotal,
        wc_total,
        wc_subtotal,
        wc_precioven,
        wc_unidades,
        wc_mascarapeso,
        wc_mascaracajas,
        wc_granunidades,
        wc_tpc,
        wc_tpcdto,
        wc_tpcrec,
        // Written from their callers in 024 (DatosRectificativa.cs, btBrowMultiTickets.cs, VerificacionRegistrosFacturacion.cs, VerificacionRegistrosEventos.cs)
        DIAGLOB,
        Articulos,
        Decimal_NETsistema,
        Factura
    }
}

#pragma warning restore 1591
