namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom")]
    [System.Runtime.InteropServices.Guid("32766A33-29FD-442A-96A0-E71774ABA9F1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.ILanzamientoProcesoDeteccionAnomaliasRegFacturacionCom))]
    public class LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom : Interfaces.Entities.ComModel.V1_0.ILanzamientoProcesoDeteccionAnomaliasRegFacturacionCom
    {
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre integridad de las huellas de los registros de facturación. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on integrity of the fingerprints of the invoice records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadHuellasRegFacturacion { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Facturación Procesados sobre la integridad de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Invoice Records Processed on the integrity of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre integridad de las firmas electrónicas de los registros de facturación. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Process on integrity of the electronic signatures of the invoice records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadFirmasRegFacturacion { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Facturación Procesados sobre la integridad de sus firmas electrónicas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Invoice Records Processed on the integrity of their electronic signatures. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre trazabilidad de la cadena  de huellas de los registros de facturación. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on traceability of the fingerprint chain of the invoice records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Facturación Procesados sobre la trazabilidad de las cadenas de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Invoice Records Processed on the traceability of the chains of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de haber realizado proceso sobre trazabilidad de las fechas de los registros de facturación. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator of having performed a process on traceability of the dates of the invoice records. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadFechasRegFacturacion { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento de Registros de Facturación Procesados sobre la trazabilidad de las fechas de sus huellas. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Count of Invoice Records Processed on the traceability of the dates of their fingerprints. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas { get; set; }
        #endregion Propiedades
    }
}
