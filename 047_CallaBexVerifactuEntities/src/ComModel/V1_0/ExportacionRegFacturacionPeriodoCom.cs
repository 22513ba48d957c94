using System;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM ExportacionRegFacturacionPeriodoCom V1.0.</para> 
    /// <para xml:lang="en">COM Entity Class ExportacionRegFacturacionPeriodoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.ExportacionRegFacturacionPeriodoCom")]
    [System.Runtime.InteropServices.Guid("4736A230-2433-4F66-8EEA-95F73139EBBB")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IExportacionRegFacturacionPeriodoCom))]
    public class ExportacionRegFacturacionPeriodoCom : Interfaces.Entities.ComModel.V1_0.IExportacionRegFacturacionPeriodoCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// Holds the start of the exported invoice period, always with Local or Utc kind once set
        /// through the property.
        /// </summary>
        private DateTime _fechaHoraHusoInicioPeriodoExport;
        /// <summary>
        /// Holds the end of the period. Ordering against the start is not enforced here.
        /// </summary>
        private DateTime _fechaHoraHusoFinPeriodoExport;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Fecha y Hora del inicio del periodo del que se quieren exportar los registrios de facturas. DateTime</para>
        /// <para xml:lang="en">Date and Hour of the start of the period to which the exported invoice records belongs. DateTime</para>
        /// </summary>
        public DateTime FechaHoraHusoInicioPeriodoExport 
        {
            get { return _fechaHoraHusoInicioPeriodoExport; }
            set 
            {
                // SpecifyKind relabels an Unspecified value as Local and keeps its clock time; for
                // example 2024-01-31 23:59 stays 23:59. Utc and Local values keep their own kind,
                // so a Utc end bound is not converted to local time.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // The stored value always carries a kind, which the offset in the exported
                // date-time needs.
                _fechaHoraHusoInicioPeriodoExport = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Fecha y Hora del fin del periodo del que se quieren exportar los registrios de facturas. DateTime</para>
        /// <para xml:lang="en">Date and Hour of the end of the period to which the exported invoice records belongs. DateTime</para>
        /// </summary>
        public DateTime FechaHoraHusoFinPeriodoExport 
        {
            get { return _fechaHoraHusoFinPeriodoExport; }
            set 
            {
                // Same normalisation as the start bound. Changing only one of the two setters
                // would let the period bounds carry mismatched kinds for the same input.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // Stored after normalisation.
                _fechaHoraHusoFinPeriodoExport = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Identificación de factura con huella incorporada: ID del emisor de la factura, número de serie de la factura, Fecha de expedición de la factura y huella de la misma. Primer registro de facturación del periodo reportado por el SIF que se exporta.</para>
        /// <para xml:lang="en">Identification of invoice with incorporated fingerprint: Invoice issuer ID, invoice serial number, invoice expedition date and invoice fingerprint. First invoice record of the period reported by the SIF that is exported.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionInicialPeriodo { get; set; }

        /// <summary>
        /// <para xml:lang="es">Identificación de factura con huella incorporada: ID del emisor de la factura, número de serie de la factura, Fecha de expedición de la factura y huella de la misma. Último registro de facturación del periodo reportado por el SIF que se exporta.</para>
        /// <para xml:lang="en">Identification of invoice with incorporated fingerprint: Invoice issuer ID, invoice serial number, invoice expedition date and invoice fingerprint. Last invoice record of the period reported by the SIF that is exported.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionFinalPeriodo { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento del número de Registros de Facturación de Tipo Alta Exportados. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Counting of the number of Exported Invoice Records. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionAltaExportados { get; set; }

        /// <summary>
        /// <para xml:lang="es">Sumatorio del importe de las cuotas devengadas o repercutidas consignadas en los registros de facturacion alta del periodo. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Sum of the amount of the accrued or repercussed fees recorded in the registers of high invoicing of the period. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string SumaCuotaTotalAlta { get; set; }

        /// <summary>
        /// <para xml:lang="es">Sumatorio del importe de los importes totales consignadas en los registros de facturacion alta del periodo. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Sum of the amount of the total amounts recorded in the registers of high invoicing of the period. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string SumaImporteTotalAlta { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento del número de Registros de Facturación de Tipo Anulación Exportados. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Counting of the number of Anulation Exported Invoice Records. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegistrosFacturacionAnulacionExportados { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de que los Registros de Facturación exportados dejan de conservarse en el SIF. Lista de valores permitidos: Si = 'S' No = 'N' Valor por defecto 'N'.</para>
        /// <para xml:lang="en">Indicator that Invoice Records exported are no longer preserved by the SIF. List of allowed values: Yes = 'S' No = 'N'. Default value 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RegistrosFacturacionExportadosDejanDeConservarse { get; set; }
        #endregion Propiedades
    }
}
