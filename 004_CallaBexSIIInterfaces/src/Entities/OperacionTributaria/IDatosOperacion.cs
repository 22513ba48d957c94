/*
 * Declares the operation data held by a travel-agency query row: counterparty, total amount and
 * successor entity, with COM-hidden ...Instantiated flags on the two object members. It has the
 * members of IAgenciasViaje minus the tax period, and neither interface inherits from the other.
 */
namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IDatosOperacion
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
        /// The amount is a string, not a number, and no format rule on it is set here.
        /// </summary>
        string ImporteTotal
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
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica EntidadSucedida
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
