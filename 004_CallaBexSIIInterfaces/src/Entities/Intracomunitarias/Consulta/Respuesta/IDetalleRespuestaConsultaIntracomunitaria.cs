/*
 * Declares the detail part of one intra-community query result: the counterparty and the operation
 * detail, each with a bool ...Instantiated partner that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IDetalleRespuestaConsultaIntracomunitaria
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
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool OperacionIntracomunitariasInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This reuses the Alta IDetalleIntracomunitaria, so a query result has the same detail
        /// shape used for submission. The property name ends in an s, unlike
        /// OperacionIntracomunitaria in IIntracomunitaria.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.IDetalleIntracomunitaria OperacionIntracomunitarias
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
