/*
 * Declares one intra-community record for submission, combining the invoice identifier, the
 * counterparty, the operation detail and the tax period. Each of the four object members has a
 * bool ...Instantiated partner marked ComVisible(false), so COM clients work with the objects
 * alone.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IIntracomunitaria
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool IDFacturaInstantiated
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ContraparteInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This shares the IPersonaFisicaJuridica type with EntidadSucedida in
        /// IDetalleIntracomunitaria, so one person-or-company shape serves both roles.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica Contraparte
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool OperacionIntracomunitariaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The type is the detail interface from this Alta namespace, and the query result detail
        /// reuses it for its OperacionIntracomunitarias.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.IDetalleIntracomunitaria OperacionIntracomunitaria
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
        /// Uses the shared Entities.IPeriodoImpositivo, which the query filter also uses.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
