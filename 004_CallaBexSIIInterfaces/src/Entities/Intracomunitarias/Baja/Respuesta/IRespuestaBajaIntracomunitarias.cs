/*
 * Declares the response to an intra-community removal request, with the same members and types as
 * the Alta response: result lines, CSV, presentation data, send state and a Suministro header. The
 * two interfaces share no base interface, so a member added to one does not appear in the other.
 * Member order also fixes the dual interface's vtable layout.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaBajaIntracomunitarias
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Result lines use IRespuestaFacturaList, as in the Alta response.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RespuestaLinea")]
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaFacturaList RespuestaLinea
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
        /// Reuses the shared Entities presentation data type.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        /// <summary>
        /// This enum has no flag, so it reads as the enum's default value until it is set.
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
        /// The header is the Suministro ICabeceraSii, the same one the Baja request carries, not
        /// the query header ICabeceraConsultaSii.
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
