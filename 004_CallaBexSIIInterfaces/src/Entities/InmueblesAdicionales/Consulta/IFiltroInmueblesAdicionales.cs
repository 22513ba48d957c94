/*
 * Declares the filter for querying additional properties as a dual COM interface that holds one
 * invoice identifier, IIDFactura from the Factura namespace, beside a bool flag.
 */
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IFiltroInmueblesAdicionales
    {
        #region properties

        /// <summary>
        /// ComVisible(false) hides this flag from COM clients, so only .NET callers can read or set
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool IDFacturaInstantiated
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get;
            set;
        }

        #endregion
    }
    #endregion
}
