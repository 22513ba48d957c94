/*
 * Declares a submission of intra-community operation records, made of a Suministro header and a
 * list of IIntracomunitaria records. Each object member is paired with a bool ...Instantiated flag
 * that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IAltaIntracomunitarias
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool RegistroIntracomunitariaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The element name RegistroLRDetOperacionIntracomunitaria differs from the property name.
        /// An implementing class needs the same attribute for XmlSerializer to use it, because
        /// attributes on interface members are not inherited.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroLRDetOperacionIntracomunitaria")]
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.IIntracomunitariaList RegistroIntracomunitaria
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
    }
    #endregion
}
