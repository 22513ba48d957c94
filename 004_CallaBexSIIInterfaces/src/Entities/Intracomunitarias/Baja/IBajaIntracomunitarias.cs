/*
 * Declares a request to remove intra-community records: a Suministro header plus a list of entries
 * to drop, each paired with a COM-hidden ...Instantiated flag.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IBajaIntracomunitarias
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroBajaIntracomunitariasInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The type is IFacturaList from the Factura namespace, not IIntracomunitariaList, so
        /// removal entries use the invoice list rather than full intra-community records. The name
        /// is spelled out in full because this file has no using for that namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroLRBajaDetOperacionIntracomunitaria")]
        CallaBex.SII.Interfaces.Entities.Factura.IFacturaList RegistroBajaIntracomunitarias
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
