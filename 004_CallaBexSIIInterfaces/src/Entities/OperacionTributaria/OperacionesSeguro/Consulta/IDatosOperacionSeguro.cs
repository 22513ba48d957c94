namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// An interface for the body of request data to query Operaciones Seguros operations.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosOperacionSeguro
    {
        /// <summary>
        /// Operation Key.
        /// </summary>
        ClaveOperacionType ClaveOperacion { get; set; }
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
        /// Operation gross amount.
        /// </summary>
        string ImporteTotal { get; set; }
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
