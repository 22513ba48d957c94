// Written from its callers (EmpresaPaginaContadoresVentas): the codes of the company options
// (OPCEMP.TIPO_OPC) that the sales counters page reads through Empresa._GetOpcEmpMemory(int).
namespace brinoria.empresa.UserControls
{
    internal enum Variable
    {
        /// <summary>
        /// Trabajar con series de facturas (option 9020, as the purchase and accounting counter
        /// pages and the company form read it): invoice counters go by series.
        /// </summary>
        lgn_FacDes = 9020,
        /// <summary>
        /// Trabajar con depósitos (option 12245, as the purchase counters page, the sales
        /// documents page and the reports page read it): the deposit counters are shown.
        /// </summary>
        gnn_FacDepComp = 12245
    }
}
