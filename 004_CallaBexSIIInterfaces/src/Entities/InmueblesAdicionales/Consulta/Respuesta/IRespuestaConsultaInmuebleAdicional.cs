/*
 * Declares one result row of an additional-property query as a dual COM interface. It pairs
 * presentation data with property data from the FacturasEmitidas namespace, and each object member
 * has a bool ...Instantiated partner that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaInmuebleAdicional
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool DatosPresentacionInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The type name is unqualified, so the compiler binds it through the enclosing namespaces
        /// and the FacturasEmitidas using. Adding or removing a using can change which
        /// IDatosPresentacion this names.
        /// </summary>
        IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool DatosInmueblesInstantiated
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.IDatosInmueble DatosInmuebles
        {
            get;
            set;
        }

        #endregion properties
    }
    #endregion
}
