/*
 * Declares the full intra-community query response: the list of result rows, the response's tax
 * period, a paging indicator, the query result enum and a query header. Object members come with
 * COM-hidden ...Instantiated flags, and the two enums have none.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IRespuestaConsultaIntracomunitarias
    {
        #region properties

        /// <summary>
        /// This is paired with the list below and hidden from COM like the other ...Instantiated
        /// flags.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroRespuestaConsultaIntracomunitariasInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The element name RegistroRespuestaConsultaLRDetOperIntracomunitarias differs from the
        /// property name, and only an attribute on the implementing class takes effect for
        /// XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroRespuestaConsultaLRDetOperIntracomunitarias")]
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta.IRespuestaConsultaIntracomunitariaList RegistroRespuestaConsultaIntracomunitarias
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This uses IRespuestaConsultaPeriodoImpositivo from the Respuesta namespace, not the
        /// shared IPeriodoImpositivo that the filter carries.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }

        /// <summary>
        /// This enum has no flag, so it always holds a value, the enum's default if it is never
        /// set.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.IndicadorPaginacionType IndicadorPaginacion
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.ResultadoConsultaType ResultadoConsulta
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
        /// The header is the query header type, the same one the request in
        /// IConsultaIntracomunitarias carries.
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
