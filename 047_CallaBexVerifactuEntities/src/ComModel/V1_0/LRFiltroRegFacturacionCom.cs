/*
 * A COM-visible filter for a query of invoice records. It gathers the period, series number,
 * counterparty, issue-date choice, system information, external reference and pagination key. Each
 * part is an independent settable property with no defaults and no checks, so any part left unset
 * stays null.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("AE8C5CC5-8B42-4540-8997-DBA699EB035C")]    
    [ProgId("CallaBex_Verifactu_V1_0.LRFiltroRegFacturacionCom")]
    [ComSourceInterfaces(typeof(ILRFiltroRegFacturacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class LRFiltroRegFacturacionCom : ILRFiltroRegFacturacionCom
    {
        public IPeriodoImputacionCom PeriodoImputacion { get; set; }
        public string NumSerieFactura { get; set; }
        public IContraparteConsultaCom Contraparte { get; set; }
        public IFechaExpedicionConsultaCom FechaExpedicionFactura { get; set; }
        public ISistemaInformaticoCom SistemaInformatico { get; set; }
        public string RefExterna { get; set; }
        public IIDFacturaExpedidaBCCom ClavePaginacion { get; set; }
    }
}
