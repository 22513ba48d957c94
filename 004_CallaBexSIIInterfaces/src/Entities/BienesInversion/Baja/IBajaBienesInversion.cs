namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Baja
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Suministro;

    /// <summary>
    /// IBajaBienesInversion
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBajaBienesInversion
    {
        /// <summary>
        /// Reuses the list type of the Alta request; keep each request within the 1000-record limit
        /// stated below.
        /// </summary>
        [ComVisible(false)]
        bool RegistroBajaBienesInversionInstantiated { get; set; }
        /// <summary>
        /// Este tipo representa un campo para recoger los registros de Bienes de Inversión que se desean dar de baja.\n 
        /// El número de registros máximo admitido es de 1000.
        /// </summary>
        [XmlElement("RegistroLRBajaBienesInversion")]
        IBienInversionList RegistroBajaBienesInversion { get; set; }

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
