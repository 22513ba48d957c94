/*
 * Declares one row of an intra-community query result: the invoice identifier, a detail object
 * with counterparty and operation data, presentation data and the record's state. Each object
 * member has a bool ...Instantiated partner marked ComVisible(false), so COM clients see exactly
 * four properties.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaIntracomunitaria
    {
        #region properties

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

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool DetalleRespuestaIntracomunitariaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Counterparty and operation detail sit one level down in this detail object, whereas
        /// IIntracomunitaria holds them directly.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta.IDetalleRespuestaConsultaIntracomunitaria DetalleRespuestaIntracomunitaria
        {
            get;
            set;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool DatosPresentacionInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Presentation data of the stored record, using the shared Entities type.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool EstadoFacturaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The state comes as IEstadoFactura from the Factura namespace, the same type the
        /// AgenciasViaje query rows use for their Estado member.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.IEstadoFactura EstadoFactura
        {
            get;
            set;
        }

        #endregion
    }
    #endregion
}
