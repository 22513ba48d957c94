namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM LanzamientoProcesoDeteccionAnomaliasRegEventoCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class LanzamientoProcesoDeteccionAnomaliasRegEventoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.LanzamientoProcesoDeteccionAnomaliasRegEventoCom")]
    [System.Runtime.InteropServices.Guid("939F4E69-EC0B-483D-B53B-5ACCBD1422FC")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.ILanzamientoProcesoDeteccionAnomaliasRegEventoCom))]
    public class LanzamientoProcesoDeteccionAnomaliasRegEventoCom : Interfaces.Entities.ComModel.V1_0.ILanzamientoProcesoDeteccionAnomaliasRegEventoCom
    {
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre integridad de las huellas de los registros de evento. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on integrity of the fingerprints of the events records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadHuellasRegEvento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Evento Procesados sobre la integridad de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Events Records Processed on the integrity of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre integridad de las firmas electrónicas de los registros de evento. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on integrity of the electronic signatures of the events records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadFirmasRegEvento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Evento Procesados sobre la integridad de sus firmas electrónicas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Events Records Processed on the integrity of their electronic signatures. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre trazabilidad de la cadena de  huellas de los registros de evento. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on traceability of the fingerprint chain of the events records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadCadenaRegEvento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Evento Procesados sobre la trazabilidad de la cades de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Event Records Processed on the traceability of the chain of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre trazabilidad de las fechas de los registros de evento. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on traceability of the dates of the events records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadFechasRegEvento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Evento Procesados sobre la trazabilidad de las fechas de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Event Records Processed on the traceability of the dates of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas { get; set; }
        #endregion Propiedades
    }
}
