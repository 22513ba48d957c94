namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Consulta;

    /// <summary>
    /// An interface for the body of an operations query.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConsultaCobrosMetalicos
    {
        /// <summary>
        /// Indicates whether FiltroConsulta has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool FiltroConsultaInstantiated { get; set; }
        /// <summary>
        /// Query filter.
        /// </summary>
        IFiltroCobrosMetalicos FiltroConsulta { get; set; }
        /// <summary>
        /// Indicates whether Cabecera has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// SII Header.
        /// </summary>
        ICabeceraConsultaSii Cabecera { get; set; }
    }
}
