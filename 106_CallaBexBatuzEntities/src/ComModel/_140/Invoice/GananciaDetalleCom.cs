/*
 * Holds the detail of a gain, with GananciaTransmision and GananciaExentaReinversion both kept as
 * strings. GananciaOPerdidaCom stores an instance of it when set through its Ganancia property.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("E62C20B5-FA74-4DD0-833D-AB9EC43A1C8E")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.GananciaDetalleCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IGananciaDetalleCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class GananciaDetalleCom : IGananciaDetalleCom
    {
        #region Public Methods
            public string GananciaTransmision { get; set; }
            public string GananciaExentaReinversion { get; set; }
        #endregion
    }
}
