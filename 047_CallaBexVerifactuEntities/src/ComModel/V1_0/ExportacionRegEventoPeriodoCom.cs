using System;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM ExportacionRegEventoPeriodoCom V1.0.</para> 
    /// <para xml:lang="en">COM Entity Class ExportacionRegEventoPeriodoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.ExportacionRegEventoPeriodoCom")]
    [System.Runtime.InteropServices.Guid("122C477A-1894-4E68-8D2F-2A39BC536FE4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IExportacionRegEventoPeriodoCom))]
    public class ExportacionRegEventoPeriodoCom : Interfaces.Entities.ComModel.V1_0.IExportacionRegEventoPeriodoCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// Both period bounds are stored after normalisation by their setters. Read these fields
        /// through the properties, not directly.
        /// </summary>
        private DateTime _fechaHoraHusoInicioPeriodoExport;
        /// <summary>
        /// The end bound is kept apart from the start bound. Neither setter checks that the end
        /// falls after the start.
        /// </summary>
        private DateTime _fechaHoraHusoFinPeriodoExport;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Fecha y Hora del inicio del periodo del que se quieren exportar los registrios de eventos. DateTime</para>
        /// <para xml:lang="en">Date and Hour of the start of the period to which the exported events records belongs. DateTime</para>
        /// </summary>
        public DateTime FechaHoraHusoInicioPeriodoExport 
        {
            get { return _fechaHoraHusoInicioPeriodoExport; }
            set 
            {
                // A value of Unspecified kind is relabelled as Local without shifting its clock
                // time, so 10:00 stays 10:00. Utc and Local values pass through unchanged, so the
                // offset written later always has a defined kind to come from.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // Stores the value already normalised. A default DateTime (Unspecified) assigned
                // here also becomes Local.
                _fechaHoraHusoInicioPeriodoExport = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Fecha y Hora del fin del periodo del que se quieren exportar los registrios de eventos. DateTime</para>
        /// <para xml:lang="en">Date and Hour of the end of the period to which the exported events records belongs. DateTime</para>
        /// </summary>
        public DateTime FechaHoraHusoFinPeriodoExport 
        {
            get { return _fechaHoraHusoFinPeriodoExport; }
            set 
            {
                // Same rule as the start bound: only the Kind label changes, never the ticks.
                // Without it, an Unspecified value would give no reliable time-zone offset when
                // the offset is written out.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // Stored after normalisation, so a COM client passing a plain date never leaves an
                // Unspecified value behind.
                _fechaHoraHusoFinPeriodoExport = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Registro de evento inicial del periodo. Cantidad del campo en bytes entre 927 y 2547. Primer registro de facturación del periodo reportado por el SIF que se exporta.</para>
        /// <para xml:lang="en">Initial event record of the period. Field quantity in bytes between 927 and 2547. First event record of the period reported by the SIF that is exported.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegEventoCom RegistroEventoInicialPeriodo { get; set; }

        /// <summary>
        /// <para xml:lang="es">Registro de evento final del periodo. Cantidad del campo en bytes entre 927 y 2547. Último registro de evento del periodo reportado por el SIF que se exporta.</para>
        /// <para xml:lang="en">Final event record of the period. Field quantity in bytes between 927 and 2547. Last event record of the period reported by the SIF that is exported.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegEventoCom RegistroEventoFinalPeriodo { get; set; }

        /// <summary>
        /// <para xml:lang="es">Recuento del número de Registros de Evento Exportados. Cantidad del campo en bytes entre 1 y 12.</para>
        /// <para xml:lang="en">Counting of the number of Exported Event Records. Field quantity in bytes between 1 and 12.</para>
        /// </summary>
        public string NumeroDeRegEventoExportados { get; set; }

        /// <summary>
        /// <para xml:lang="es">Indicador de que los Registro de Evento exportados dejan de conservarse en el SIF. Lista de valores permitidos: Si = 'S' No = 'N'</para>
        /// <para xml:lang="en">Indicator that Event Records exported are no longer preserved by the SIF. List of allowed values: Yes = 'S' No = 'N'.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SiNoEnum RegEventoExportadosDejanDeConservarse { get; set; }
        #endregion Propiedades
    }
}
