/*
 * Declares a travel-agency removal request: a Suministro header and a list of records to remove,
 * each with a bool ...Instantiated flag that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IBajaAgenciasViajes
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroBajaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The type is the Alta IAgenciasViajeList, so each removal entry has the full record
        /// shape. The intra-community removal uses IFacturaList instead.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroLRBajaAgenciasViajes")]
        CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.IAgenciasViajeList RegistroBaja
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
        /// This is the same ICabeceraSii header as the submission request uses.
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
