namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// An interface for the body of an Operaciones Seguros line.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOperacionesSeguro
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
        /// Operation Key.
        /// </summary>
        ClaveOperacionType ClaveOperacion { get; set; }
        /// <summary>
        /// Operation gross amount.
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
