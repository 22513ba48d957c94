/*
 * Declares one travel-agency record for submission: the counterparty, a total amount held as a
 * string, a tax period and a successor entity. Each of the three object members pairs with a bool
 * ...Instantiated flag that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IAgenciasViaje
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ContraparteInstantiated
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica Contraparte
        {
            get;
            set;
        }

        /// <summary>
        /// The amount is a string, not a number, so this interface sets no rule on its format or
        /// range.
        /// </summary>
        string ImporteTotal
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
        /// Uses the shared Entities.IPeriodoImpositivo, which the query filter also reuses.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool EntidadSucedidaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This has the same IPersonaFisicaJuridica type as Contraparte. IDatosOperacion declares
        /// these members too, but this interface does not inherit from it.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica EntidadSucedida
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
