namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for the body of a cash collection line.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICobroMetalico
    {
        /// <summary>
        /// Indicates whether Contraparte has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool ContraparteInstantiated { get; set; }
        /// <summary>
        /// Tax details of the other person involved in the operation.
        /// </summary>
        IPersonaFisicaJuridica Contraparte { get; set; }
        /// <summary>
        /// Amount of money.
        /// </summary>
        string ImporteTotal { get; set; }
        /// <summary>
        /// Indicates whether PeriodoImpositivo has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        /// <summary>
        /// Fiscal period of the invoice.
        /// </summary>
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        /// <summary>
        /// Indicates whether EntidadSucedida has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool EntidadSucedidaInstantiated { get; set; }
        /// <summary>
        /// Tax identification of the entity being replaced.
        /// </summary>
        IPersonaFisicaJuridica EntidadSucedida { get; set; }
    }
}
