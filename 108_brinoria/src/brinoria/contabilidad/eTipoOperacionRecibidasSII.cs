/*
 * SII received-invoice operation kinds with display Descriptions; Ninguna is 0 and
 * NacionalesCorrientes is pinned to 1.
 */
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public enum eTipoOperacionRecibidasSII
    {
        [Description("Ninguna")]
        Ninguna = 0,
        [Description("Nacionales corrientes")]
        NacionalesCorrientes=1,
        /// <summary>
        /// From here values are implicit: this one is 2 and FacturaRecibidaNoSujeta ends at 10, so
        /// a member added mid-list renumbers everything after it.
        /// </summary>
        [Description("Adquisiciones intracomunitarias de bienes o servicios")]
        IntracomunitariasBienesServicios,
        [Description("Importaciones de bienes")]
        ImportacionesBienes,
        [Description("Operaciones sujetas a ISP")]
        OperacionesSujetasISP,
        [Description("Operaciones sujetas a IPSI/IGIC")]
        OperacionesSujetasIPSI_IGIC,
        [Description("Compensaciones agrícolas")]
        CompensacionesAgricolas,
        [Description("Arrendamiento de local de negocio")]
        ArrendamientoLocalNegocio,
        [Description("Aduana liquidación complementaria")]
        AduanaLiquidacionComplementaria,
        [Description("Factura recibida - REBU")]
        FacturaRecibidaREBU,
        [Description("Factura recibida no sujeta")]
        FacturaRecibidaNoSujeta
    }
}
