/*
 * Declares one row of a travel-agency query result: operation data, presentation data and the
 * record's state, each with a bool ...Instantiated flag that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaAgenciasViaje
    {
        #region properties
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool DatosInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The type is IDatosOperacion rather than IAgenciasViaje, so a result row carries
        /// counterparty, total amount and successor entity but no tax period.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.OperacionTributaria.IDatosOperacion Datos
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
        CallaBex.SII.Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool EstadoInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This is named Estado here but has the same IEstadoFactura type that the intra-community
        /// query row calls EstadoFactura.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.IEstadoFactura Estado
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
