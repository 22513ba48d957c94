/*
 * Declares a travel-agency query request: a filter and a query header, each paired with a bool
 * ...Instantiated flag that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IConsultaAgenciasViajes
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool FiltroConsultaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The filter is named FiltroConsulta here, while the intra-community query calls its
        /// filter FiltroFacturas. The filter type lives in this same Consulta namespace.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.IFiltroAgenciasViajes FiltroConsulta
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
        /// This is ICabeceraConsultaSii, the query header, as in the other query requests.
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
