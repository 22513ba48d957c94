/*
 * Lists the kinds of information a model can hold, each with display text: VAT charged, borne and
 * exempt, RECC collections and payments, removals, capital goods and insurance. Vacio is 0 and so
 * is the default.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum InformacionModelos
    {
        [Description("")]
        Vacio,
        [Description("IVA Repercutido")]
        IVARepercutido,
        [Description("IVA Soportado")]
        IVASoportado,
        [Description("IVA Exento")]
        IvaExento,
        [Description("EOS")]
        EOS,
        [Description("Cobros RECC")]
        CobrosRECC,
        [Description("Pagos RECC")]
        PagosRECC,
        [Description("Cobros en metálico")]
        CobrosEnMetalico,
        [Description("Bajas IVA Repercutido")]
        BajasIvaRepercutido,
        [Description("Bajas IVA Soportado")]
        BajasIvaSoportado,
        [Description("Bajas IVA Exento")]
        BajasIvaExento,
        [Description("Bienes de inversión")]
        BienesInversion,
        [Description("Abonos de Cobros RECC")]
        AbonosCobrosRECC,
        [Description("Abonos de Pagos RECC")]
        AbonosPagosRECC,
        [Description("Bajas EOS")]
        BajasEOS,
        [Description("Operaciones de Seguros")]
        OperacionesSeguros,
        [Description("Determinadas Operaciones Intracomunitarias")]
        DetOperIntracomunitarias,
        // Written from their callers in 024 (CallaBex/S50/Modelos/_240/LibroEmitidasCertificadas.cs, LibroArrendamientosLocalNegocio.cs)
        LibroFacturasAnuladas,
        /// <summary>
        /// The last three members, LibroFacturasAnuladas 17, LibroBienesInversionExentas 18 and
        /// IVARegularizacionArrendamiento 19, come after DetOperIntracomunitarias at 16 and have no
        /// Description attribute.
        /// </summary>
        LibroBienesInversionExentas,
        IVARegularizacionArrendamiento
    }
}
