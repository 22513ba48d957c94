/*
 * Declares the full response to an additional-property query: the queried invoice identifier, the
 * query result enum, a list of result rows and a query header. Object members pair with COM-hidden
 * ...Instantiated flags, and the rows come as the collection interface so COM clients can walk
 * them with Count and Get.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaInmueblesAdicionales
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

        /// <summary>
        /// This member is an enum, so it cannot be null and has no Instantiated flag, unlike the
        /// object members here.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.ResultadoConsultaType ResultadoConsulta
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroRespuestaConsultaInmuebleAdicionalesInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The element name RegistroRespuestaConsultaInmueblesAdicionales differs from the property
        /// name, and attributes on interface members are not inherited by implementing classes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroRespuestaConsultaInmueblesAdicionales")]
        CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmuebleAdicionalList RegistroRespuestaConsultaInmuebleAdicionales
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool CabeceraInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This is the query header ICabeceraConsultaSii, not the Suministro ICabeceraSii carried
        /// by the Alta and Baja requests.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Consulta.ICabeceraConsultaSii Cabecera
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
