/*
 * Declares the response to a travel-agency submission: result lines, a CSV string, presentation
 * data, the send state enum and a Suministro header. It matches the intra-community Alta response
 * member for member, except that its result lines use IRespuestaOperacionTributariaList.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaAltaAgenciasViajes
    {
        #region properties
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Both intra-community responses use IRespuestaFacturaList here, so code that reads lines
        /// from both families must handle the two list types separately.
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
        /// Uses the shared Entities presentation type, as Intracomunitarias does.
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
        /// <summary>
        /// The header is the same Suministro ICabeceraSii type that the submission request carries.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Suministro.ICabeceraSii Cabecera
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
