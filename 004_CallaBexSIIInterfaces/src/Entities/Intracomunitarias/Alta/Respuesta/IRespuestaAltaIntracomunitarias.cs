/*
 * Declares the response to an intra-community submission: per-record result lines, a CSV string,
 * presentation data, the send state enum and a Suministro header. Object members pair with
 * COM-hidden ...Instantiated flags, and CSV and EstadoEnvio have no flag at all.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta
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
    public partial interface IRespuestaAltaIntracomunitarias
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Result lines use IRespuestaFacturaList, the same list type as the Baja response. The
        /// AgenciasViaje responses use IRespuestaOperacionTributariaList instead.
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
        /// The shared Entities type. The Baja response and the query response reuse
        /// this same type.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }

        /// <summary>
        /// This enum has no Specified or Instantiated flag, so it always holds a value, which is
        /// the enum's default if it is never set.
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
        /// The header is the Suministro ICabeceraSii, the same type the submission request carries.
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
