/*
 * Declares an intra-community query request made of a filter, IFiltroIntracomunitarias, and a
 * query header, each with a COM-hidden ...Instantiated flag.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IConsultaIntracomunitarias
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool FiltroFacturasInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The property is named FiltroFacturas while its type is the intra-community filter. The
        /// AgenciasViaje query names the matching member FiltroConsulta.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.IFiltroIntracomunitarias FiltroFacturas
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
        /// Query requests take ICabeceraConsultaSii, whereas Alta and Baja requests take
        /// ICabeceraSii.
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
