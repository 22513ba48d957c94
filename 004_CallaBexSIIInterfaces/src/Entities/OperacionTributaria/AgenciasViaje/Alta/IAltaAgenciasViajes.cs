/*
 * Declares a travel-agency submission: a Suministro header and a list of IAgenciasViaje records,
 * each with a bool ...Instantiated flag that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IAltaAgenciasViajes
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The element name RegistroLRAgenciasViajes differs from the property name Registro. The
        /// removal request reuses this same list type under RegistroLRBajaAgenciasViajes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroLRAgenciasViajes")]
        CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.IAgenciasViajeList Registro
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
        /// This is the same ICabeceraSii header type as the intra-community submission uses.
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
