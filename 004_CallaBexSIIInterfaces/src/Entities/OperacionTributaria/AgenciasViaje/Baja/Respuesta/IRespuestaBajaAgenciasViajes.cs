/*
 * Declares the response to a travel-agency removal request, with the same members and types as the
 * travel-agency submission response. The two share no base interface, so a member added to one is
 * not added to the other.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaBajaAgenciasViajes
    {
        #region properties
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Result lines use IRespuestaOperacionTributariaList, as the submission response in this
        /// family does.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RespuestaLinea")]
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaOperacionTributariaList RespuestaLinea
        {
            get;
            set;
        }

        string CSV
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
        /// This is the fully named Entities IDatosPresentacion, the same type the other
        /// AgenciasViaje and intra-community responses use.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        /// <summary>
        /// This enum has no flag, so it holds the enum's default until it is set.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.EstadoEnvioType EstadoEnvio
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
        CallaBex.SII.Interfaces.Entities.Suministro.ICabeceraSii Cabecera
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
