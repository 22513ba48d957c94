namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Suministro;
    using Baja;
    using ISubs=Intracomunitarias.Baja;

    /// <summary>
    /// Alta request for investment goods: the record list plus the send header.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAltaBienesInversion
    {
        [ComVisible(false)]
        bool RegistroBienesInversionInstantiated { get; set; }

        /// <summary>
        /// Serialized under RegistroLRBienesInversion, so renaming the property leaves the XML
        /// element unchanged.
        /// </summary>
        [XmlElement("RegistroLRBienesInversion")]
        IBienInversionList RegistroBienesInversion { get; set; }

        /// <summary>
        /// Per the summary below, callers may change only RefExterna on the header.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// <para>Cabecera de envío de la Suministro de Factura Emitidas.</para>
        /// <para>Puede modificarse desde fuera el RefExterna</para>
        /// <para>El resto de la cabecera no se debe recargar desde fuera.</para>
        /// </summary>
        ICabeceraSii Cabecera { get; set; }
    }
}
