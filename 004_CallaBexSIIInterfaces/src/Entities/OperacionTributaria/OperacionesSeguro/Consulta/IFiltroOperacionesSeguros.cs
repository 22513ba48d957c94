namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// Operation query filter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFiltroOperacionesSeguros
    {
        /// <summary>
        /// Indicates whether PeriodoImpositivo has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        /// <summary>
        /// Fiscal period.
        /// </summary>
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        /// <summary>
        /// Indicates whether Contraparte has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool ContraparteInstantiated { get; set; }
        /// <summary>
        /// The other personal details involved in the operation.
        /// </summary>
        IPersonaFisicaJuridica Contraparte { get; set; }
        /// <summary>
        /// Operation Key.
        /// </summary>
        ClaveOperacionType ClaveOperacion { get; set; }
        /// <summary>
        /// Valid indicator for ClaveOperacion field.
        /// </summary>
        [XmlIgnore]
        bool ClaveOperacionSpecified { get; set; }
        /// <summary>
        /// Indicates whether FechaPresentacion has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool FechaPresentacionInstantiated { get; set; }
        /// <summary>
        /// Submission date range.
        /// </summary>
        IRangoFechaPresentacionType FechaPresentacion { get; set; }
        /// <summary>
        /// Indicator of whether the invoice is modified.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.FacturaModificadaType FacturaModificada { get; set; }
        /// <summary>
        /// Valid indicator for FacturaModificada field.
        /// </summary>
        [XmlIgnore]
        bool FacturaModificadaSpecified { get; set; }
        /// <summary>
        /// Indicates whether ClavePaginacion has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool ClavePaginacionInstantiated { get; set; }
        /// <summary>
        /// Counterparty that starts pagination.
        /// </summary>
        IPersonaFisicaJuridica ClavePaginacion { get; set; }
    }
}
